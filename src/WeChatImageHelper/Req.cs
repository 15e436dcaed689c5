using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;

namespace WeChatImageHelper
{
    /// <summary>
    /// A browser-like HTTP client: one cookie jar and user agent across requests, optional
    /// redirects (the Location of the last reply is kept), replies read in AcceptEncoding.
    /// </summary>
    public class Req
    {
        public string UserAgent;
        public bool AllowAutoRedirect = true;
        public string Location;
        public Encoding AcceptEncoding = Encoding.UTF8;
        public ReqCookies Cookies = new ReqCookies();

        public string DownloadString(string url)
        {
            return DownloadString(url, null);
        }

        public virtual string DownloadString(string url, string referer)
        {
            return AcceptEncoding.GetString(GetData(url, referer, null, null));
        }

        public string PostString(string url, string contentType, string postData, string referer)
        {
            return AcceptEncoding.GetString(GetData(url, referer, contentType ?? "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(postData)));
        }

        public Image DownloadImage(string url)
        {
            return DownloadImage(url, null);
        }

        public Image DownloadImage(string url, string referer)
        {
            return Image.FromStream(new MemoryStream(GetData(url, referer, null, null)));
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

        private byte[] GetData(string url, string referer, string contentType, byte[] body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = UserAgent;
            request.Referer = referer;
            request.AllowAutoRedirect = AllowAutoRedirect;
            request.CookieContainer = Cookies.Container;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream data = new MemoryStream())
            {
                Location = response.Headers["Location"];
                Cookies.Received(response.Cookies);
                stream.CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
