using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace HouseClient
{
    /// <summary>
    /// 发布与采集用的网页访问：在 HttpClient（BrowseModel，保存 Cookie）之上按网站编码
    /// （HtmEncoding）取网页、取图片、提交表单（HousePostWebPage）和上传图片，记下最后到达的网址（Url）。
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

        #region 表单提交

        public bool PostForm(string url, HousePostWebPage page, ref string body)
        {
            return PostForm(url, null, page, null, ref body);
        }

        public bool PostForm(string url, HousePostWebPage page, out string body, bool outForm = true)
        {
            body = null;
            return PostForm(url, null, page, null, ref body);
        }

        public bool PostForm(string url, string referer, HousePostWebPage page, out string body)
        {
            body = null;
            return PostForm(url, referer, page, null, ref body);
        }

        public bool PostForm(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, out string body, bool outForm = true)
        {
            body = null;
            return PostForm(url, referer, page, header, ref body);
        }

        /// <summary>
        /// 提交表单：有文件字段时按 multipart/form-data，只有一个 JSON/纯文本字段或请求头给了
        /// 非表单的 Content-Type 时把字段值原样作请求体，其余按 application/x-www-form-urlencoded
        /// （用 HtmEncoding 编码）。body 为响应内容。
        /// </summary>
        public bool PostForm(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, ref string body)
        {
            return PostForm(url, referer, page, header, ref body, HtmEncoding);
        }

        public bool PostForm(Uri url, string referer, HousePostWebPage page, Dictionary<string, string> header, ref string body, Encoding encoding)
        {
            return PostForm(url.AbsoluteUri, referer, page, header, ref body, encoding);
        }

        private bool PostForm(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, ref string body, Encoding encoding)
        {
            string contentType;
            byte[] content = Encode(page, header, encoding ?? Encoding.UTF8, false, out contentType);
            byte[] data = Request("POST", url, referer, header, content, contentType);
            body = BrowseModel.Decode(data, encoding ?? BrowseModel.Encoding);
            return data != null;
        }

        /// <summary>
        /// 按 multipart/form-data 提交表单（含文件字段中的图片），body 为响应内容。
        /// </summary>
        public bool UploadData(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, ref string body)
        {
            string contentType;
            byte[] content = Encode(page, header, HtmEncoding ?? Encoding.UTF8, true, out contentType);
            byte[] data = Request("POST", url, referer, header, content, contentType);
            body = Text(data);
            return data != null;
        }

        public bool UploadData(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, out string body, bool outForm = true)
        {
            body = null;
            return UploadData(url, referer, page, header, ref body);
        }

        /// <summary>
        /// GET，或以 multipart/form-data 提交 page（page 为 null 时请求体为空），data 为响应的原始内容，
        /// charset 为响应声明的编码名（没有时为空串）。没有响应时最多试 tryCount 次。
        /// </summary>
        public bool UploadData(Uri url, string referer, HousePostWebPage page, Dictionary<string, string> header, HttpMethod method, ref byte[] data, ref string charset, int tryCount = 1)
        {
            string contentType = null;
            byte[] content = null;
            if (method == HttpMethod.Post && page != null)
            {
                content = Encode(page, header, HtmEncoding ?? Encoding.UTF8, true, out contentType);
            }
            data = null;
            for (int i = 0; i < Math.Max(1, tryCount) && data == null; i++)
            {
                data = Request(method == HttpMethod.Post ? "POST" : "GET", url.AbsoluteUri, referer, header, content, contentType);
            }
            Encoding encoding = data == null ? null : BrowseModel.ResponseEncoding(null);
            charset = encoding == null ? string.Empty : encoding.WebName;
            return data != null;
        }

        public bool UploadData(Uri url, string referer, HousePostWebPage page, Dictionary<string, string> header, HttpMethod method, out byte[] data, out string charset, bool outForm = true)
        {
            data = null;
            charset = null;
            return UploadData(url, referer, page, header, method, ref data, ref charset);
        }

        public bool UploadImages(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, ref string body)
        {
            return UploadData(url, referer, page, header, ref body);
        }

        public bool UploadImages(string url, string referer, HousePostWebPage page, Dictionary<string, string> header, out string body, bool outForm = true)
        {
            body = null;
            return UploadData(url, referer, page, header, ref body);
        }

        #endregion

        #region 编码

        private class FilePart
        {
            public string Name;
            public string FileName;
            public string ContentType;
            public byte[] Data;
        }

        /// <summary>
        /// 读出表单要提交的字段：未选中的单选、复选框不提交；文件字段读其图片的本地文件；
        /// ApplicationJson、PlainText 字段给出原样提交时的 Content-Type。
        /// </summary>
        private static void ReadPage(HousePostWebPage page, List<KeyValuePair<string, string>> values, List<FilePart> files, out string rawType)
        {
            rawType = null;
            if (page == null)
            {
                return;
            }
            foreach (TextField field in page.Fields)
            {
                if (!field.Checked)
                {
                    continue;
                }
                FileTextField file = field as FileTextField;
                if (file != null)
                {
                    string path = file.Image == null ? null : file.Image.LocalImage;
                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        files.Add(new FilePart { Name = file.FieldName, FileName = Path.GetFileName(path), ContentType = file.ContentType, Data = File.ReadAllBytes(path) });
                    }
                    continue;
                }
                if (field.FieldType == TextFieldType.ApplicationJson)
                {
                    rawType = "application/json";
                }
                else if (field.FieldType == TextFieldType.PlainText)
                {
                    rawType = "text/plain";
                }
                values.Add(new KeyValuePair<string, string>(field.FieldName, field.FieldValue ?? string.Empty));
            }
        }

        private static byte[] Encode(HousePostWebPage page, Dictionary<string, string> header, Encoding encoding, bool multipart, out string contentType)
        {
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
            List<FilePart> files = new List<FilePart>();
            string rawType;
            ReadPage(page, values, files, out rawType);
            string headerType = null;
            if (header != null)
            {
                foreach (KeyValuePair<string, string> kv in header)
                {
                    if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        headerType = kv.Value;
                    }
                }
            }
            if (files.Count == 0 && (rawType != null || (headerType != null && headerType.IndexOf("form", StringComparison.OrdinalIgnoreCase) < 0)))
            {
                contentType = headerType ?? rawType + "; charset=" + encoding.WebName;
                StringBuilder raw = new StringBuilder();
                foreach (KeyValuePair<string, string> kv in values)
                {
                    raw.Append(kv.Value);
                }
                return encoding.GetBytes(raw.ToString());
            }
            if (multipart || files.Count > 0)
            {
                return EncodeMultipart(values, files, encoding, out contentType);
            }
            contentType = "application/x-www-form-urlencoded";
            return EncodeForm(values, encoding);
        }

        private static byte[] EncodeForm(List<KeyValuePair<string, string>> values, Encoding encoding)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in values)
            {
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                sb.Append(HttpUtility.UrlEncode(kv.Key, encoding)).Append('=').Append(HttpUtility.UrlEncode(kv.Value, encoding));
            }
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        private static byte[] EncodeMultipart(List<KeyValuePair<string, string>> values, List<FilePart> files, Encoding encoding, out string contentType)
        {
            string boundary = "----WebKitFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);
            contentType = "multipart/form-data; boundary=" + boundary;
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (KeyValuePair<string, string> kv in values)
                {
                    Write(ms, encoding, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
                }
                foreach (FilePart file in files)
                {
                    Write(ms, encoding, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Name + "\"; filename=\"" + file.FileName + "\"\r\nContent-Type: " + (file.ContentType ?? "application/octet-stream") + "\r\n\r\n");
                    ms.Write(file.Data, 0, file.Data.Length);
                    Write(ms, encoding, "\r\n");
                }
                Write(ms, encoding, "--" + boundary + "--\r\n");
                return ms.ToArray();
            }
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            byte[] bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        #endregion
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
