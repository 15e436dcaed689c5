using System.Text.RegularExpressions;

namespace HouseClient
{
    /// <summary>
    /// 从房源网址中取网站上的房源编号。
    /// </summary>
    public static class HouseIdHelper
    {
        private static readonly Regex LastNumber = new Regex(@"(\d+)(?!.*\d)");

        /// <summary>
        /// 最后一个 start 之后、其后第一个 end 之前的部分，如 ("http://a/house_123.html", '_', '.') 为 "123"；
        /// 没有 start 时返回空串，其后没有 end 时取到末尾。
        /// </summary>
        public static string Substring(string s, char start, char end)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            int from = s.LastIndexOf(start);
            if (from < 0)
            {
                return string.Empty;
            }
            from++;
            int to = s.IndexOf(end, from);
            return to < 0 ? s.Substring(from) : s.Substring(from, to - from);
        }

        /// <summary>
        /// 房源网址中的编号：网址路径（不含参数）中的最后一串数字，没有时为空串。
        /// </summary>
        public static string GetHouseIdFromSourceUrl(string siteKey, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            int query = url.IndexOfAny(new char[] { '?', '#' });
            string path = query < 0 ? url : url.Substring(0, query);
            int host = path.IndexOf("://");
            if (host >= 0)
            {
                int slash = path.IndexOf('/', host + 3);
                path = slash < 0 ? string.Empty : path.Substring(slash);
            }
            Match m = LastNumber.Match(path);
            return m.Success ? m.Groups[1].Value : string.Empty;
        }
    }
}
