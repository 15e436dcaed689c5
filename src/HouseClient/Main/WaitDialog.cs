using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// "请稍候"窗口：在后台线程做完一件事后关闭；事中的异常在调用处重新抛出
    /// </summary>
    public class WaitDialog : Form
    {
        private WaitDialog()
        {
            Label lbl = new Label();
            lbl.Text = "正在处理，请稍候...";
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Dock = DockStyle.Fill;
            this.Controls.Add(lbl);
            this.ClientSize = new Size(240, 70);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请稍候";
        }

        public static void Show(Action action)
        {
            Exception error = null;
            using (WaitDialog dlg = new WaitDialog())
            {
                dlg.Shown += delegate
                {
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        dlg.BeginInvoke(new MethodInvoker(dlg.Close));
                    });
                };
                dlg.ShowDialog();
            }
            if (error != null)
            {
                throw new InvalidOperationException(error.Message, error);
            }
        }
    }
}
