// Stand-in for the embedded browser engine (the IE and Chrome kernels the program embeds): a plain
// control that fetches the page through the program's HTTP layer (HousePostData/HttpClient, so
// HostMap.txt points it at a stand-in site), shows the page's text and its links, and raises the
// browser's events with the page's HTML. It runs no scripts.
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient
{
    /// <summary>
    /// 内嵌浏览器的替身：下载网页，显示网页文字和链接；双击链接即打开，target=_blank 的链接先问 NewWindowHander。
    /// </summary>
    public class WinWebbrowser : IDddWebBrowser
    {
        /// <summary>浏览器内核的 Cookie，所有浏览器窗口共用</summary>
        internal static readonly CookieContainer Cookies = new CookieContainer();

        private readonly BrowserType _browserType;
        private readonly SplitContainer _view;
        private readonly TextBox _text;
        private readonly ListBox _links;
        private readonly HousePostData _http;
        private readonly DddBrowserContext _context = new DddBrowserContext();
        private string _html = string.Empty;
        private string _url = string.Empty;

        public WinWebbrowser(Control host, BrowserType browserType)
        {
            _browserType = browserType;
            _http = new HousePostData(new HttpClient(Cookies, null));
            _http.IsSleep = false;

            _view = new SplitContainer();
            _view.Dock = DockStyle.Fill;
            _view.Orientation = Orientation.Horizontal;
            _text = new TextBox();
            _text.Multiline = true;
            _text.ReadOnly = true;
            _text.ScrollBars = ScrollBars.Vertical;
            _text.Dock = DockStyle.Fill;
            _text.BackColor = Color.White;
            _links = new ListBox();
            _links.Dock = DockStyle.Fill;
            _links.DisplayMember = "Text";
            _links.DoubleClick += Links_DoubleClick;
            _view.Panel1.Controls.Add(_text);
            _view.Panel2.Controls.Add(_links);
            if (host != null)
            {
                host.Controls.Add(_view);
            }
        }

        public string Html
        {
            get { return _html; }
        }

        public string Url
        {
            get { return _url; }
        }

        public BrowserType BrowserType
        {
            get { return _browserType; }
        }

        /// <summary>显示网页的控件</summary>
        public object Kernel
        {
            get { return _view; }
        }

        public DddBrowserContext Context
        {
            get { return _context; }
        }

        public Action DocumentCompletedHandler { get; set; }

        public Action LoadHtmlCompletedHandler { get; set; }

        public Action<string, IDddWebBrowser> NavigatingHandler { get; set; }

        public NewWindowHandler NewWindowHander { get; set; }

        /// <summary>
        /// 下载网页并显示；和真正的内核一样，LoadHtmlCompletedHandler、DocumentCompletedHandler
        /// 随后在消息循环中触发（创建浏览器的窗口这时已挂上事件）。
        /// </summary>
        public void Nav(string url)
        {
            if (NavigatingHandler != null)
            {
                NavigatingHandler(url, this);
            }
            _html = _http.DownloadString(url) ?? string.Empty;
            _url = string.IsNullOrEmpty(_http.Url) ? url : _http.Url;
            Show();
            Timer completed = new Timer();
            completed.Interval = 1;
            completed.Tick += delegate
            {
                completed.Dispose();
                if (!_view.IsDisposed && LoadHtmlCompletedHandler != null)
                {
                    LoadHtmlCompletedHandler();
                }
                if (!_view.IsDisposed && DocumentCompletedHandler != null)
                {
                    DocumentCompletedHandler();
                }
            };
            completed.Start();
        }

        public void Reload()
        {
            Nav(_url);
        }

        /// <summary>
        /// 替身浏览器不运行脚本。
        /// </summary>
        public void ExecuteScript(string script)
        {
        }

        public void Dispose()
        {
            _view.Dispose();
        }

        private void Show()
        {
            HtmlDocument doc = HtmlDocument.Create(_html);
            _text.Text = doc.Text;
            _links.Items.Clear();
            foreach (HtmlElement a in doc.GetElementsByTagName("a"))
            {
                string href = a.GetAttributeString("href", "");
                if (string.IsNullOrEmpty(href) || href.StartsWith("#") || href.StartsWith("javascript", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                _links.Items.Add(new Link(a.Text.Trim(), FFHelper.GetAbsoluteUrl(href, _url), a.GetAttributeString("target", "") == "_blank"));
            }
        }

        private void Links_DoubleClick(object sender, EventArgs e)
        {
            Link link = _links.SelectedItem as Link;
            if (link == null)
            {
                return;
            }
            bool cancel = false;
            if (link.NewWindow && NewWindowHander != null)
            {
                NewWindowHander(link.Url, _url, ref cancel);
            }
            if (!cancel)
            {
                Nav(link.Url);
            }
        }

        private class Link
        {
            public Link(string text, string url, bool newWindow)
            {
                Text = string.IsNullOrEmpty(text) ? url : text + "  " + url;
                Url = url;
                NewWindow = newWindow;
            }

            public bool NewWindow { get; private set; }

            public string Text { get; private set; }

            public string Url { get; private set; }
        }
    }
}
