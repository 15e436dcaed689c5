using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 网页与界面的零散工具：取网址参数、取页面脚本中的变量、取纯文本、解析 JS 调用参数、
    /// 简单的 GET 请求、颜色换算、开双缓冲、截断字符串。
    /// </summary>
    public class HouseHelper
    {
        private static readonly HouseHelper _instance = new HouseHelper();

        public static HouseHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 取网址中参数 name 的值（参数名不分大小写，值已解码）；没有时为空串。
        /// </summary>
        public string GetUrlParamByName(string url, string name)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            int q = url.IndexOf('?');
            string query = q < 0 ? url : url.Substring(q + 1);
            int hash = query.IndexOf('#');
            if (hash >= 0)
            {
                query = query.Substring(0, hash);
            }
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && string.Equals(pair.Substring(0, eq), name, StringComparison.OrdinalIgnoreCase))
                {
                    return HttpUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 在页面（脚本、网址参数或 JSON）中找 name 的值，形如 name = "v"、name: 'v'、"name":"v"、name=v&amp;；
        /// 找不到时返回 defaultValue。
        /// </summary>
        public string GetValueByParamName(string html, string name, string defaultValue)
        {
            if (string.IsNullOrEmpty(html) || string.IsNullOrEmpty(name))
            {
                return defaultValue;
            }
            Match m = Regex.Match(html, @"(?<![\w$])[""']?" + Regex.Escape(name) + @"[""']?\s*[:=]\s*(?:""([^""]*)""|'([^']*)'|([^\s""'&;,<>\)\}]+))");
            if (!m.Success)
            {
                return defaultValue;
            }
            for (int i = 1; i <= 3; i++)
            {
                if (m.Groups[i].Success)
                {
                    return m.Groups[i].Value;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// HTML 转纯文本：去掉标签，解码实体，保留换行。
        /// </summary>
        public string GetInnerText(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string s = Regex.Replace(html, @"<(script|style)\b.*?</\1\s*>|<!--.*?-->", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(s).Replace('\u00A0', ' ');
        }

        /// <summary>
        /// 取出 JS 调用中用 quote 括起的各个参数，如 f('a','b') 为 ["a", "b"]。
        /// </summary>
        public string[] ParseJsParam(string js, char quote)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(js))
            {
                int start = js.IndexOf(quote);
                while (start >= 0)
                {
                    int end = js.IndexOf(quote, start + 1);
                    while (end > 0 && js[end - 1] == '\\')
                    {
                        end = js.IndexOf(quote, end + 1);
                    }
                    if (end < 0)
                    {
                        break;
                    }
                    list.Add(js.Substring(start + 1, end - start - 1));
                    start = js.IndexOf(quote, end + 1);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// GET 请求，返回响应（调用方读取并关闭）；出错时抛出 WebException。
        /// </summary>
        public HttpWebResponse doGet(string url, string referer, CookieContainer cookies, bool allowAutoRedirect)
        {
            HttpClient client = new HttpClient(cookies, null);
            HttpWebRequest request = client.CreateRequest(new Uri(url), "GET", referer, null, null, allowAutoRedirect);
            request.CookieContainer = client.Cookies;
            return (HttpWebResponse)request.GetResponse();
        }

        /// <summary>
        /// 把参数拼到网址后 GET，返回网页内容；失败时为空串。
        /// </summary>
        public string doGetResponseBody(string url, Dictionary<string, string> dicParams)
        {
            StringBuilder sb = new StringBuilder(url);
            if (dicParams != null)
            {
                foreach (KeyValuePair<string, string> kv in dicParams)
                {
                    sb.Append(sb.ToString().IndexOf('?') < 0 ? '?' : '&');
                    sb.Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value ?? string.Empty));
                }
            }
            using (HttpClient client = new HttpClient())
            {
                return client.DownloadString(sb.ToString());
            }
        }

        /// <summary>
        /// 0xRRGGBB 形式的整数转颜色（不透明）。
        /// </summary>
        public static Color GetColor(int rgb)
        {
            return Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }

        /// <summary>
        /// 打开或关闭控件的双缓冲（控件的 DoubleBuffered 属性不公开）。
        /// </summary>
        public static void SetDoubleBuffered(Control control, bool enabled)
        {
            PropertyInfo property = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            if (property != null)
            {
                property.SetValue(control, enabled, null);
            }
        }

        /// <summary>
        /// 最多取前 length 个字符。
        /// </summary>
        public static string SubString(string s, int length)
        {
            return CrawlHelper.SubString(s, length);
        }
    }
}
