using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace HouseClient
{
    /// <summary>
    /// 模拟浏览器的 HTTP 客户端：自带 Cookie（跨请求保留）、自己跟随跳转（每一跳的 Cookie 都记下）、
    /// 自动解压、按响应或页面声明的编码解码。
    /// 程序目录下有 HostMap.txt 时，其中列出的主机改发到指定的地址（本机的替身服务），
    /// 原主机名放在 X-Forwarded-Host 头里；Cookie 与跳转仍按原网址处理（替身跳转时应给相对地址）。
    /// 文件格式见 MapUri。
    /// </summary>
    public class HttpClient : IDisposable
    {
        public const string HostMapFileName = "HostMap.txt";
        private const string UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/55.0.2883.87 Safari/537.36";

        public HttpClient()
            : this(null, null)
        {
        }

        /// <summary>
        /// cookies 为 null 时新建一个 Cookie 容器；encoding 为 null 时按响应声明的编码解码。
        /// </summary>
        public HttpClient(CookieContainer cookies, Encoding encoding)
        {
            Cookies = cookies ?? new CookieContainer();
            Encoding = encoding;
            Redirect = true;
            Timeout = 60000;
        }

        /// <summary>所有请求共用的 Cookie。</summary>
        public CookieContainer Cookies { get; set; }

        public bool KeepAlive { get; set; }

        /// <summary>是否跟随 3xx 跳转（默认跟随）。</summary>
        public bool Redirect { get; set; }

        /// <summary>代理；为 null 时用系统设置。发往本机（含 HostMap.txt 改到本机的主机）的请求不走代理。</summary>
        public IWebProxy Proxy { get; set; }

        internal int Timeout { get; set; }

        /// <summary>构造时给的编码，为 null 时按响应声明的编码解码。</summary>
        internal Encoding Encoding { get; private set; }

        /// <summary>最近收到的响应（跳转时是最后一跳；请求失败时仍是上一个）。ResponseUri 是原网址，不是替身地址。</summary>
        public WebResponse Response { get; private set; }

        /// <summary>最近一次请求的状态说明，连不上时是错误信息。</summary>
        internal string StatusText { get; private set; }

        /// <summary>最近一次请求最后到达的网址，请求失败时为 null。</summary>
        internal Uri FinalUri { get; private set; }

        /// <summary>不跟随跳转时，最近一次 3xx 响应指向的地址（已是绝对地址）。</summary>
        internal string Location { get; private set; }

        public string DownloadString(string url)
        {
            byte[] data = DownloadData(url);
            return data == null ? string.Empty : Decode(data, Encoding);
        }

        public byte[] DownloadData(string url)
        {
            return Send("GET", url, null, null, null, null);
        }

        /// <summary>
        /// 把 data 作为请求体 POST 出去，返回响应内容；失败时返回 null。
        /// </summary>
        public byte[] UploadData(string url, byte[] data)
        {
            return Send("POST", url, null, null, data ?? new byte[0], "application/octet-stream");
        }

        /// <summary>
        /// 复制一个共用同一 Cookie 容器和设置的客户端。
        /// </summary>
        public HttpClient Clone()
        {
            HttpClient client = new HttpClient(Cookies, Encoding);
            client.KeepAlive = KeepAlive;
            client.Redirect = Redirect;
            client.Proxy = Proxy;
            client.Timeout = Timeout;
            return client;
        }

        public void Dispose()
        {
            Response = null;
        }

        /// <summary>
        /// 直接用 TCP 发一个 GET 请求，返回原始响应（状态行、响应头和内容）。
        /// </summary>
        public static string GetHTMLTCP(string url, Encoding encoding)
        {
            Uri uri = new Uri(url);
            Uri target = MapUri(uri);
            using (TcpClient tcp = new TcpClient())
            {
                tcp.Connect(target.Host, target.Port);
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("GET {0} HTTP/1.1\r\n", uri.PathAndQuery);
                sb.Append("Connection: close\r\n");
                sb.AppendFormat("Host: {0}\r\n", target.Authority);
                if (target != uri)
                {
                    sb.AppendFormat("X-Forwarded-Host: {0}\r\n", uri.Authority);
                }
                sb.Append("Accept: */*\r\n");
                sb.Append("Accept-Language: zh-cn\r\n");
                sb.AppendFormat("User-Agent: {0}\r\n\r\n", UserAgent);
                byte[] bytes = Encoding.ASCII.GetBytes(sb.ToString());
                NetworkStream stream = tcp.GetStream();
                stream.Write(bytes, 0, bytes.Length);
                using (StreamReader reader = new StreamReader(stream, encoding ?? Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        #region 发送

        /// <summary>
        /// 发送一个请求并跟随跳转，返回最后一个响应的内容（错误页也返回其内容）；连不上时返回 null。
        /// header 中的 Accept、Content-Type、User-Agent、Referer、Host 等按对应属性设置；
        /// header 给了 Cookie 时用它，否则带上 Cookie 容器中的。
        /// </summary>
        internal byte[] Send(string method, string url, string referer, IDictionary<string, string> header, byte[] body, string contentType)
        {
            FinalUri = null;
            Location = null;
            StatusText = null;
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri) || !uri.Scheme.StartsWith(Uri.UriSchemeHttp))
            {
                StatusText = "无效的网址: " + url;
                return null;
            }
            for (int hop = 0; hop < 10; hop++)
            {
                HttpWebRequest request = CreateRequest(uri, method, referer, header, contentType, false);
                string cookieHeader = Cookies.GetCookieHeader(uri);
                if (cookieHeader.Length > 0 && string.IsNullOrEmpty(request.Headers[HttpRequestHeader.Cookie]))
                {
                    request.Headers[HttpRequestHeader.Cookie] = cookieHeader;
                }
                HttpWebResponse response = null;
                byte[] data;
                try
                {
                    if (method != "GET")
                    {
                        byte[] content = body ?? new byte[0];
                        request.ContentLength = content.Length;
                        using (Stream stream = request.GetRequestStream())
                        {
                            stream.Write(content, 0, content.Length);
                        }
                    }
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException ex)
                    {
                        response = ex.Response as HttpWebResponse;
                        if (response == null)
                        {
                            StatusText = ex.Message;
                            return null;
                        }
                    }
                    data = ReadAll(response);
                }
                catch (IOException ex)
                {
                    StatusText = ex.Message;
                    return null;
                }
                catch (WebException ex)
                {
                    StatusText = ex.Message;
                    return null;
                }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                StoreCookies(uri, response.Headers[HttpResponseHeader.SetCookie]);
                Response = new Reply(response, uri, data);
                FinalUri = uri;
                StatusText = response.StatusDescription;
                int status = (int)response.StatusCode;
                string location = response.Headers[HttpResponseHeader.Location];
                if (status < 300 || status > 399 || string.IsNullOrEmpty(location))
                {
                    return data;
                }
                Uri next;
                if (!Uri.TryCreate(uri, location, out next) || !next.Scheme.StartsWith(Uri.UriSchemeHttp))
                {
                    return data;
                }
                if (!Redirect)
                {
                    Location = next.AbsoluteUri;
                    return data;
                }
                if (status != 307 && status != 308)
                {
                    method = "GET";
                    body = null;
                    contentType = null;
                }
                referer = uri.AbsoluteUri;
                uri = next;
            }
            return null;
        }

        /// <summary>
        /// 建一个请求：网址按 HostMap.txt 改到替身地址，Host 头保留原主机；不处理 Cookie 与跳转。
        /// </summary>
        internal HttpWebRequest CreateRequest(Uri uri, string method, string referer, IDictionary<string, string> header, string contentType, bool autoRedirect)
        {
            Uri target = MapUri(uri);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(target);
            if (target != uri)
            {
                request.Headers["X-Forwarded-Host"] = uri.Authority;
            }
            if (target.IsLoopback)
            {
                request.Proxy = null;
            }
            else if (Proxy != null)
            {
                request.Proxy = Proxy;
            }
            request.Method = method;
            request.AllowAutoRedirect = autoRedirect;
            request.KeepAlive = KeepAlive;
            request.Timeout = Timeout;
            request.ReadWriteTimeout = Timeout;
            request.ServicePoint.Expect100Continue = false;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.UserAgent = UserAgent;
            request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,*/*;q=0.8";
            request.Headers[HttpRequestHeader.AcceptLanguage] = "zh-CN,zh;q=0.8";
            if (!string.IsNullOrEmpty(referer))
            {
                request.Referer = referer;
            }
            if (!string.IsNullOrEmpty(contentType))
            {
                request.ContentType = contentType;
            }
            if (header != null)
            {
                foreach (KeyValuePair<string, string> kv in header)
                {
                    SetHeader(request, kv.Key, kv.Value);
                }
            }
            return request;
        }

        private static void SetHeader(HttpWebRequest request, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "accept":
                    request.Accept = value;
                    break;
                case "content-type":
                    request.ContentType = value;
                    break;
                case "user-agent":
                    request.UserAgent = value;
                    break;
                case "referer":
                    request.Referer = value;
                    break;
                case "host":
                    request.Host = value;
                    break;
                case "connection":
                    request.KeepAlive = value.IndexOf("keep-alive", StringComparison.OrdinalIgnoreCase) >= 0;
                    break;
                case "content-length":
                case "expect":
                case "transfer-encoding":
                case "proxy-connection":
                    break;
                case "if-modified-since":
                    DateTime since;
                    if (DateTime.TryParse(value, out since))
                    {
                        request.IfModifiedSince = since;
                    }
                    break;
                default:
                    request.Headers[name] = value;
                    break;
            }
        }

        private static byte[] ReadAll(HttpWebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    if (stream != null)
                    {
                        stream.CopyTo(ms);
                    }
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// 把响应的 Set-Cookie 按原网址存入 Cookie 容器；域不符或格式不对的 Cookie 跳过。
        /// </summary>
        private void StoreCookies(Uri uri, string setCookie)
        {
            foreach (Cookie cookie in ParseSetCookie(setCookie, null))
            {
                try
                {
                    if (string.IsNullOrEmpty(cookie.Domain))
                    {
                        Cookies.Add(uri, cookie);
                    }
                    else
                    {
                        string domain = cookie.Domain.TrimStart('.');
                        string host = uri.Host;
                        if (!host.Equals(domain, StringComparison.OrdinalIgnoreCase) && !host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        if (!cookie.Domain.StartsWith("."))
                        {
                            cookie.Domain = "." + cookie.Domain;
                        }
                        Cookies.Add(cookie);
                    }
                }
                catch (CookieException)
                {
                }
            }
        }

        private static readonly Regex CookieSplit = new Regex(@",(?=\s*[^;,=\s]+=)");

        /// <summary>
        /// 解析 Set-Cookie 头（多个 Cookie 以逗号相连，expires 中的逗号不算分隔）。
        /// 没有 domain 属性的 Cookie 用 defaultDomain（为 null 时留空）。
        /// </summary>
        internal static CookieCollection ParseSetCookie(string setCookie, string defaultDomain)
        {
            CookieCollection result = new CookieCollection();
            if (string.IsNullOrEmpty(setCookie))
            {
                return result;
            }
            foreach (string one in CookieSplit.Split(setCookie))
            {
                string[] parts = one.Split(';');
                int eq = parts[0].IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                try
                {
                    Cookie cookie = new Cookie(parts[0].Substring(0, eq).Trim(), parts[0].Substring(eq + 1).Trim());
                    cookie.Path = "/";
                    if (!string.IsNullOrEmpty(defaultDomain))
                    {
                        cookie.Domain = defaultDomain;
                    }
                    for (int i = 1; i < parts.Length; i++)
                    {
                        string attr = parts[i].Trim();
                        int aeq = attr.IndexOf('=');
                        string key = (aeq < 0 ? attr : attr.Substring(0, aeq)).Trim().ToLowerInvariant();
                        string value = aeq < 0 ? string.Empty : attr.Substring(aeq + 1).Trim();
                        switch (key)
                        {
                            case "domain":
                                if (value.Length > 0)
                                {
                                    cookie.Domain = value;
                                }
                                break;
                            case "path":
                                if (value.Length > 0)
                                {
                                    cookie.Path = value;
                                }
                                break;
                            case "expires":
                                DateTime expires;
                                if (DateTime.TryParse(value.Replace("-", " "), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal, out expires))
                                {
                                    cookie.Expires = expires.ToLocalTime();
                                }
                                break;
                            case "max-age":
                                int seconds;
                                if (int.TryParse(value, out seconds))
                                {
                                    cookie.Expires = DateTime.Now.AddSeconds(seconds);
                                }
                                break;
                            case "httponly":
                                cookie.HttpOnly = true;
                                break;
                            case "secure":
                                cookie.Secure = true;
                                break;
                        }
                    }
                    result.Add(cookie);
                }
                catch (CookieException)
                {
                }
            }
            return result;
        }

        #endregion

        #region 编码

        private static readonly Regex MetaCharset = new Regex(@"<meta[^>]+charset\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// 解码响应内容：encoding 不为 null 时用它，否则依次看响应头、页面 meta 声明的编码，都没有时用 UTF-8。
        /// </summary>
        internal string Decode(byte[] data, Encoding encoding)
        {
            if (data == null)
            {
                return string.Empty;
            }
            if (encoding == null)
            {
                encoding = ResponseEncoding(data) ?? Encoding.UTF8;
            }
            return encoding.GetString(data);
        }

        internal Encoding ResponseEncoding(byte[] data)
        {
            string name = null;
            if (Response != null && !string.IsNullOrEmpty(Response.ContentType))
            {
                Match m = Regex.Match(Response.ContentType, @"charset\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    name = m.Groups[1].Value;
                }
            }
            if (name == null && data != null)
            {
                Match m = MetaCharset.Match(Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 4096)));
                if (m.Success)
                {
                    name = m.Groups[1].Value;
                }
            }
            if (name == null)
            {
                return null;
            }
            try
            {
                return Encoding.GetEncoding(name);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        #endregion

        #region 主机映射

        private static readonly object MapSync = new object();
        private static Dictionary<string, string> _hostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static DateTime _hostMapTime = DateTime.MinValue;

        /// <summary>
        /// 按 HostMap.txt 把网址改到替身地址，未列出的主机原样返回。
        /// 文件每行一条：主机名=地址:端口，如 "www.58.com=127.0.0.1:8058"；
        /// "*.58.com=127.0.0.1:8058" 表示 58.com 及其所有子域名；以 # 开头的行是注释。
        /// 改写后一律用 http，路径和参数不变。文件改动后下次请求即生效。
        /// </summary>
        internal static Uri MapUri(Uri uri)
        {
            Dictionary<string, string> map = LoadHostMap();
            if (map.Count == 0)
            {
                return uri;
            }
            string target;
            if (!map.TryGetValue(uri.Host, out target))
            {
                string host = uri.Host;
                int dot = host.IndexOf('.');
                while (dot >= 0 && !map.TryGetValue("*" + host.Substring(dot), out target))
                {
                    dot = host.IndexOf('.', dot + 1);
                }
                if (target == null)
                {
                    return uri;
                }
            }
            return new Uri("http://" + target + uri.PathAndQuery);
        }

        private static Dictionary<string, string> LoadHostMap()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HostMapFileName);
            DateTime time = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
            lock (MapSync)
            {
                if (time == _hostMapTime)
                {
                    return _hostMap;
                }
                Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (time != DateTime.MinValue)
                {
                    try
                    {
                        foreach (string raw in File.ReadAllLines(path))
                        {
                            string line = raw.Trim();
                            int eq = line.IndexOf('=');
                            if (line.Length == 0 || line.StartsWith("#") || eq <= 0)
                            {
                                continue;
                            }
                            map[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                        }
                    }
                    catch (IOException)
                    {
                        return _hostMap;
                    }
                }
                _hostMap = map;
                _hostMapTime = time;
                return map;
            }
        }

        #endregion

        /// <summary>
        /// 已读完的响应：保留状态、响应头和内容，ResponseUri 为原网址。
        /// </summary>
        private class Reply : WebResponse
        {
            private readonly WebHeaderCollection _headers = new WebHeaderCollection();
            private readonly Uri _uri;
            private readonly byte[] _data;

            public Reply(HttpWebResponse response, Uri uri, byte[] data)
            {
                foreach (string key in response.Headers.AllKeys)
                {
                    _headers[key] = response.Headers[key];
                }
                _uri = uri;
                _data = data;
            }

            public override WebHeaderCollection Headers
            {
                get { return _headers; }
            }

            public override Uri ResponseUri
            {
                get { return _uri; }
            }

            public override string ContentType
            {
                get { return _headers[HttpResponseHeader.ContentType]; }
                set { _headers[HttpResponseHeader.ContentType] = value; }
            }

            public override long ContentLength
            {
                get { return _data.Length; }
                set { }
            }

            public override Stream GetResponseStream()
            {
                return new MemoryStream(_data, false);
            }
        }
    }
}
