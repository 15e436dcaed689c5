using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 内网抓取工具：在浏览器中打开房产网的房源页，按网址选抓取类读出房源，加到房源列表
    /// </summary>
    public class CaptureMainForm : BaseForm
    {
        private readonly TextBox txtUrl = new TextBox();
        private readonly WebBrowser web = new WebBrowser();

        /// <summary>
        /// 支持抓取的网站：网址中的关键字
        /// </summary>
        public static readonly string[] Sites = new string[] { "czcjfdc", "rongyizhaofang", "guodafdc", "lzhsfc", "55555558" };

        public Control InvokeControl = null;
        public Action<string> ShowTipHandler = null;
        public Action<HouseData> AddHouseDataHandler = null;

        public CaptureMainForm()
        {
            Panel pnlTop = new Panel();
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 32;
            Label lblUrl = new Label();
            lblUrl.Text = "网址：";
            lblUrl.SetBounds(8, 8, 45, 20);
            txtUrl.SetBounds(55, 5, 500, 23);
            Button btnGo = new Button();
            btnGo.Text = "打开";
            btnGo.SetBounds(565, 4, 70, 25);
            btnGo.Click += delegate { web.Navigate(txtUrl.Text.Trim()); };
            Button btnCapture = new Button();
            btnCapture.Text = "抓取房源";
            btnCapture.SetBounds(645, 4, 90, 25);
            btnCapture.Click += new EventHandler(btnCapture_Click);
            pnlTop.Controls.AddRange(new Control[] { lblUrl, txtUrl, btnGo, btnCapture });
            web.Dock = DockStyle.Fill;
            web.ScriptErrorsSuppressed = true;
            web.Navigated += delegate { txtUrl.Text = web.Url == null ? string.Empty : web.Url.ToString(); };
            this.Controls.Add(web);
            this.Controls.Add(pnlTop);
            this.ClientSize = new Size(1000, 650);
            this.Text = "内网抓取工具";
        }

        public void Initial()
        {
            ShowTip("打开房源详细页后点 [抓取房源]");
        }

        private void ShowTip(string msg)
        {
            if (ShowTipHandler != null)
            {
                ShowTipHandler(msg);
            }
        }

        private void btnCapture_Click(object sender, EventArgs e)
        {
            string url = web.Url == null ? txtUrl.Text : web.Url.ToString();
            HouseData data = new HouseData();
            data.CurrentUrl = url;
            try
            {
                Action<HouseData> callback = AddHouseDataHandler ?? delegate { };
                if (url.Contains("czcjfdc"))
                {
                    CzcjfdcCapture.Capture(web, data, callback);
                }
                else if (url.Contains("rongyizhaofang"))
                {
                    RongyizhaofangCapture.Capture(web, data, callback);
                }
                else if (url.Contains("guodafdc"))
                {
                    GuodafdcCapture.Capture(web, data, callback);
                }
                else if (url.Contains("lzhsfc"))
                {
                    LzhsfcCapture.Capture(web, data, callback);
                }
                else if (url.Contains("55555558") && Jy55555558Capture.IsDetail(url))
                {
                    Jy55555558Capture.Capture(web, data, callback);
                }
                else
                {
                    ShowTip("不支持抓取此网页：" + url);
                    return;
                }
                ShowTip("已抓取：" + data.Title);
            }
            catch (Exception ex)
            {
                LogManager.Error("CaptureMainForm.Capture " + url, ex);
                ShowTip("抓取失败，请打开房源详细页后再试");
            }
        }
    }
}
