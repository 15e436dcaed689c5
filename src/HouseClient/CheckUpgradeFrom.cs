using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 升级蒙板：检查新版本时显示，Program.CheckUpdater在不需要升级时关闭它
    /// </summary>
    public class CheckUpgradeFrom : Form
    {
        public CheckUpgradeFrom()
        {
            Label lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            lblInfo.Text = "正在检查新版本，请稍候……";
            this.Controls.Add(lblInfo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 80);
            this.BackColor = Color.White;
            this.ShowInTaskbar = false;
            this.Text = "检查升级";
            // 检查结果可能在ShowDialog之前回来，先建好句柄以便Invoke
            this.CreateHandle();
        }
    }
}
