using System.IO;
using System.Text;
using WebBrowser = System.Windows.Forms.WebBrowser;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集上下文：一个房源页面的网址、HTML 和解析好的文档，交给各网站的解析方法。
    /// 页面来自浏览器（用户正在看的页面）或按任务网址下载。
    /// </summary>
    public class CollectContext
    {
        public string PageUrl;

        public string Html;

        /// <summary>HtmlDocument.Create(Html)</summary>
        public HtmlDocument HtmlDocument;

        /// <summary>是否浏览器中打开的页面：是则还要解析描述、图片和配套设施</summary>
        public bool IsBrowser;

        /// <summary>网页的编码</summary>
        public Encoding Encoding;

        /// <summary>按任务下载时的任务房源，浏览器中打开时为 null</summary>
        public RemindHouseInfo RemindInfo;

        public CollectContext()
        {
        }

        /// <summary>
        /// 取浏览器当前的页面；browser 为 null 时页面为空。
        /// </summary>
        public CollectContext(IDddWebBrowser browser, Encoding encoding)
        {
            Encoding = encoding;
            IsBrowser = true;
            if (browser != null)
            {
                PageUrl = browser.Url;
                Html = browser.Html;
            }
            SetHtml(Html);
        }

        /// <summary>
        /// 取 WinForms 浏览器当前的页面，按 encoding 解码；browser 为 null 时页面为空。
        /// </summary>
        public CollectContext(WebBrowser browser, Encoding encoding)
        {
            Encoding = encoding;
            IsBrowser = true;
            if (browser != null)
            {
                PageUrl = browser.Url != null ? browser.Url.ToString() : string.Empty;
                Stream stream = browser.DocumentStream;
                if (stream != null && encoding != null)
                {
                    using (StreamReader reader = new StreamReader(stream, encoding))
                    {
                        Html = reader.ReadToEnd();
                    }
                }
                else
                {
                    Html = browser.DocumentText;
                }
            }
            SetHtml(Html);
        }

        /// <summary>
        /// 按 encoding 下载任务房源的详细页（info.PageURL）。
        /// </summary>
        public CollectContext(RemindHouseInfo info, Encoding encoding)
        {
            Encoding = encoding;
            IsBrowser = false;
            RemindInfo = info;
            PageUrl = info.PageURL;
            HousePostData postData = new HousePostData(encoding, info.Client ?? new HttpClient());
            postData.IsSleep = false;
            SetHtml(postData.DownloadString(PageUrl));
        }

        private void SetHtml(string html)
        {
            Html = html ?? string.Empty;
            HtmlDocument = HtmlDocument.Create(Html);
        }
    }
}
