using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 只有一个内嵌浏览器的窗口
    /// </summary>
    public class DddWebbrowserBlankForm : Form
    {
        private readonly IDddWebBrowser _browser;

        public DddWebbrowserBlankForm(string url)
        {
            this.ClientSize = new Size(1000, 650);
            this.StartPosition = FormStartPosition.CenterScreen;
            _browser = DddWebbrowserManager.Create(this, url);
        }

        public IDddWebBrowser Browser
        {
            get { return _browser; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _browser.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
