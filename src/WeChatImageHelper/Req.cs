using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using HouseClient;

namespace WeChatImageHelper
{
    /// <summary>
    /// A browser-like HTTP client over the program's HTTP layer (HousePostData, so HostMap.txt
    /// applies): one cookie jar and user agent across requests, optional redirects (the Location of
    /// the last reply is kept), replies read in AcceptEncoding. A request that gets no reply throws;
    /// an image that can't be had is null.
    /// </summary>
    public class Req
    {
        private readonly HousePostData _post = new HousePostData(new HttpClient());

        public string UserAgent;
        public string Location;
        public Encoding AcceptEncoding = Encoding.UTF8;
        public ReqCookies Cookies;

        public Req()
        {
            _post.IsSleep = false;
            Cookies = new ReqCookies(_post.BrowseModel);
        }

        public bool AllowAutoRedirect
        {
            get { return _post.BrowseModel.Redirect; }
            set { _post.BrowseModel.Redirect = value; }
        }

        public string DownloadString(string url)
        {
            return DownloadString(url, null);
        }

        public virtual string DownloadString(string url, string referer)
        {
            _post.HtmEncoding = AcceptEncoding;
            string body = null;
            string msg = null;
            return Done(_post.DownloadString(url, referer, Header(null), ref body, ref msg), msg) ? body : null;
        }

        public string PostString(string url, string contentType, string postData, string referer)
        {
            _post.HtmEncoding = AcceptEncoding;
            HousePostWebPage page = new HousePostWebPage();
            page.Fields.Add(new TextField(string.Empty, postData, TextFieldType.PlainText));
            string body = null;
            return Done(_post.PostForm(url, referer, page, Header(contentType), ref body), url) ? body : null;
        }

        public Image DownloadImage(string url)
        {
            return DownloadImage(url, null);
        }

        public Image DownloadImage(string url, string referer)
        {
            Image image = _post.GetImage(url, referer, Header(null));
            Done(true, url);
            return image;
        }

        /// <summary>
        /// Through WinHttp, apart from this client's cookies; a GET without postData.
        /// </summary>
        public byte[] DownloadDataWinHttp(string url, string referer, string postData)
        {
            WinHttpClass http = new WinHttpClass();
            http.Open(postData == null ? "GET" : "POST", url, false);
            if (UserAgent != null) http.SetRequestHeader("User-Agent", UserAgent);
            if (referer != null) http.SetRequestHeader("Referer", referer);
            http.Send(postData);
            return (byte[])http.ResponseBody;
        }

        private Dictionary<string, string> Header(string contentType)
        {
            Dictionary<string, string> header = new Dictionary<string, string>();
            if (UserAgent != null) header["User-Agent"] = UserAgent;
            if (contentType != null) header["Content-Type"] = contentType;
            return header;
        }

        private bool Done(bool replied, string msg)
        {
            WebResponse response = _post.BrowseModel.Response;
            Location = response == null ? null : response.Headers["Location"];
            if (!replied)
            {
                throw new WebException(msg);
            }
            return true;
        }
    }
}
