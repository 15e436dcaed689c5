using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace HouseClient
{
    /// <summary>
    /// 发布与采集用的网页访问：在 HttpClient（BrowseModel，保存 Cookie）之上按网站编码
    /// （HtmEncoding）取网页、取图片，记下最后到达的网址（Url）。
    /// 失败时返回空串（或 null 的图片/数据），不抛出。
    /// ref/out 两种写法的重载中，out 形式多一个不用传的最后参数，只为与 ref 形式区分。
    /// </summary>
    public class HousePostData
    {
        private static readonly Random SleepRandom = new Random();

        /// <summary>
        /// 网页按 client 的编码解码，client 没有编码时按响应声明的编码。
        /// </summary>
        public HousePostData(HttpClient client)
            : this(null, client)
        {
        }

        public HousePostData(Encoding encoding, HttpClient client)
        {
            HtmEncoding = encoding;
            BrowseModel = client ?? new HttpClient();
            IsSleep = true;
            Timeout = 60000;
            Url = string.Empty;
        }

        public HttpClient BrowseModel { get; private set; }

        /// <summary>网站的编码：解码网页、编码表单都用它；为 null 时用 BrowseModel 的编码或响应声明的编码。</summary>
        public Encoding HtmEncoding { get; set; }

        /// <summary>最近一次请求最后到达的网址；不跟随跳转时是跳转指向的网址。</summary>
        public string Url { get; private set; }

        /// <summary>每次请求前稍停一下（0.2～0.5 秒），像人在浏览；下载图片等批量请求时关掉。</summary>
        public bool IsSleep { get; set; }

        /// <summary>请求超时（毫秒）。</summary>
        public int Timeout { get; set; }

        public string DownloadString(string url)
        {
            return DownloadString(url, null);
        }

        public string DownloadString(string url, string referer)
        {
            return Text(Request("GET", url, referer, null, null, null));
        }

        /// <summary>
        /// 带请求头取网页：body 为网页内容，msg 为响应状态说明（连不上时为错误信息）。
        /// </summary>
        public bool DownloadString(string url, string referer, Dictionary<string, string> header, ref string body, ref string msg)
        {
            byte[] data = Request("GET", url, referer, header, null, null);
            body = Text(data);
            msg = BrowseModel.StatusText ?? string.Empty;
            return data != null;
        }

        public bool DownloadString(string url, string referer, Dictionary<string, string> header, out string body, out string msg, bool outForm = true)
        {
            body = null;
            msg = null;
            return DownloadString(url, referer, header, ref body, ref msg);
        }

        public Image GetImage(string url, string referer)
        {
            return GetImage(url, referer, null);
        }

        /// <summary>
        /// 取图片；取不到或不是图片时返回 null。
        /// </summary>
        public Image GetImage(string url, string referer, Dictionary<string, string> header)
        {
            byte[] data = GetResponseBody(url, referer, header);
            if (data == null || data.Length == 0)
            {
                return null;
            }
            try
            {
                return Image.FromStream(new MemoryStream(data));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// 取响应的原始内容；连不上时返回 null。
        /// </summary>
        public byte[] GetResponseBody(string url, string referer, Dictionary<string, string> header)
        {
            return Request("GET", url, referer, header, null, null);
        }

        /// <summary>
        /// 加入一个 Cookie（须带域名）。
        /// </summary>
        public void SetCookie(Cookie cookie)
        {
            try
            {
                BrowseModel.Cookies.Add(cookie);
            }
            catch (CookieException)
            {
            }
        }

        /// <summary>
        /// 找出访问 url 时会带上的、名为 name 的 Cookie；没有时返回 null。
        /// </summary>
        public Cookie FindCookie(string url, string name)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return null;
            }
            foreach (Cookie cookie in BrowseModel.Cookies.GetCookies(uri))
            {
                if (cookie.Name == name)
                {
                    return cookie;
                }
            }
            return null;
        }

        /// <summary>
        /// 解析 Set-Cookie 响应头，没有 domain 属性的 Cookie 的域名用 host。
        /// </summary>
        public CookieCollection GetCookiesFromReponseHead(string setCookie, string host)
        {
            return HttpClient.ParseSetCookie(setCookie, host);
        }

        public CookieCollection GetCookiesFromReponseHeadEx(string setCookie, string host)
        {
            return HttpClient.ParseSetCookie(setCookie, host);
        }

        private byte[] Request(string method, string url, string referer, Dictionary<string, string> header, byte[] body, string contentType)
        {
            if (IsSleep)
            {
                int wait;
                lock (SleepRandom)
                {
                    wait = SleepRandom.Next(200, 500);
                }
                Thread.Sleep(wait);
            }
            BrowseModel.Timeout = Timeout;
            byte[] data = BrowseModel.Send(method, url, referer, header, body, contentType);
            if (BrowseModel.Location != null)
            {
                Url = BrowseModel.Location;
            }
            else if (BrowseModel.FinalUri != null)
            {
                Url = BrowseModel.FinalUri.AbsoluteUri;
            }
            else
            {
                Url = url ?? string.Empty;
            }
            return data;
        }

        private string Text(byte[] data)
        {
            return BrowseModel.Decode(data, HtmEncoding ?? BrowseModel.Encoding);
        }
    }
}
