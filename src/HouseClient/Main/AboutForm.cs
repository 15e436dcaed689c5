using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 关于：程序名称和版本
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Label lblName = new Label();
            lblName.Text = "房产经纪人房源管理";
            lblName.Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
            lblName.SetBounds(20, 20, 320, 26);
            Label lblVersion = new Label();
            lblVersion.Name = "lblVersion";
            lblVersion.Text = "版本：" + HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion;
            lblVersion.SetBounds(20, 55, 320, 20);
            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(130, 90, 90, 28);
            this.Controls.AddRange(new Control[] { lblName, lblVersion, btnOk });
            this.AcceptButton = btnOk;
            this.ClientSize = new Size(360, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于";
        }
    }
}
