using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Ui
{
    /// <summary>
    /// 简单的输入对话框:一行一项(文字 + 控件),点"确定"关闭
    /// </summary>
    public class ErpFieldsForm : DialogBaseForm
    {
        private int _y = 12;

        public ErpFieldsForm(string title)
        {
            this.label_Title.Text = title;
            this.Size = new Size(420, 120);
            this.StartPosition = FormStartPosition.CenterParent;
            this.button_submit.Text = "确定";
            this.button_submit.Click += delegate
            {
                this.IsUpdate = true;
                this.Close();
            };
        }

        public void AddField(string text, Control control)
        {
            Label label = new Label() { Text = text, AutoSize = true, Location = new Point(12, _y + 4) };
            control.Location = new Point(100, _y);
            if (control.Width < 200)
            {
                control.Width = 260;
            }
            this.panel_body.Controls.Add(label);
            this.panel_body.Controls.Add(control);
            _y += Math.Max(control.Height, 22) + 10;
            this.Height += Math.Max(control.Height, 22) + 10;
        }

        /// <summary>
        /// 显示对话框;点了"确定"时返回true
        /// </summary>
        public bool ShowOk()
        {
            this.ShowDialog();
            return this.IsUpdate;
        }
    }
}
