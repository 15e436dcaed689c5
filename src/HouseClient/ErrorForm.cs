using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 未处理异常的提示窗口
    /// </summary>
    public class ErrorForm : Form
    {
        private TextBox txtError;

        public ErrorForm()
        {
            Label lblInfo = new Label();
            lblInfo.Text = "程序出现错误，错误信息已记入日志。如果问题反复出现，请把以下信息发给客服：";
            lblInfo.SetBounds(12, 12, 456, 36);
            txtError = new TextBox();
            txtError.Multiline = true;
            txtError.ReadOnly = true;
            txtError.ScrollBars = ScrollBars.Both;
            txtError.SetBounds(12, 52, 456, 200);
            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(388, 262, 80, 28);
            this.Controls.Add(lblInfo);
            this.Controls.Add(txtError);
            this.Controls.Add(btnOk);
            this.AcceptButton = btnOk;
            this.ClientSize = new Size(480, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "错误";
        }

        public void SetException(Exception e)
        {
            LogManager.Error("未处理的异常", e);
            txtError.Text = e.ToString();
        }
    }
}
