using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 抓取设置：内网抓取工具支持的网站
    /// </summary>
    public class CaptureSetting : BaseForm
    {
        public CaptureSetting()
        {
            ListView list = new ListView();
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.Columns.Add("支持抓取的网址（含有）", 300);
            foreach (string site in CaptureMainForm.Sites)
            {
                list.Items.Add(site);
            }
            this.Controls.Add(list);
            this.ClientSize = new Size(320, 200);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "抓取设置";
        }
    }
}
