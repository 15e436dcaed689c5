using System.Text.RegularExpressions;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 列表页翻页的通用方法。
    /// </summary>
    public static class Listpagers
    {
        /// <summary>
        /// 把网址中的页码参数（不分大小写）加 step；网址中没有该参数时当作第 1 页，加上小写的参数名。
        /// </summary>
        public static string GetNextPageUrl(string url, string param, int step)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            Regex regex = new Regex(@"([?&])(" + Regex.Escape(param) + @")=(\d*)", RegexOptions.IgnoreCase);
            Match m = regex.Match(url);
            if (m.Success)
            {
                int page;
                if (!int.TryParse(m.Groups[3].Value, out page))
                {
                    page = 1;
                }
                return url.Substring(0, m.Index) + m.Groups[1].Value + m.Groups[2].Value + "=" + (page + step) + url.Substring(m.Index + m.Length);
            }
            return url + (url.Contains("?") ? "&" : "?") + param.ToLower() + "=" + (1 + step);
        }

        /// <summary>
        /// 取页面上“下一页”链接的绝对网址，没有时为空串。
        /// </summary>
        public static string GetNextPageUrl2(HtmlDocument doc, string url)
        {
            if (doc == null)
            {
                return string.Empty;
            }
            foreach (HtmlElement a in doc.GetElementsByTagName("a"))
            {
                string text = (a.Text ?? string.Empty).Trim();
                if (text.StartsWith("下一页") || text == "下页")
                {
                    string href = a.GetAttributeString("href", "");
                    if (string.IsNullOrEmpty(href) || href.StartsWith("javascript", System.StringComparison.OrdinalIgnoreCase) || href == "#")
                    {
                        return string.Empty;
                    }
                    return FFHelper.GetAbsoluteUrl(href, url);
                }
            }
            return string.Empty;
        }
    }
}
