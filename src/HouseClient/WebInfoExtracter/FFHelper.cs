using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集用的字符串工具：按起止标记截取、清除HTML、包含/相等判断、取数字、拼接网址。
    /// 全部可作为 string 的扩展方法使用。
    /// 截取规则：起始标记为空表示从头开始，结束标记为空表示截到末尾；结果不含两个标记；
    /// 找不到标记时返回 false，out 结果为空串。
    /// </summary>
    public static class FFHelper
    {
        #region 截取

        /// <summary>
        /// 取第一个 start 之后、其后第一个 end 之前的文本。
        /// </summary>
        public static bool TrySubString1(this string s, string start, string end, out string result)
        {
            return Cut(s, start, false, 0, end, false, out result);
        }

        /// <summary>
        /// 同上，但 end 从 start 之后跳过 skip 个字符才开始找；结果仍从 start 之后算起，
        /// 所以被跳过的字符（例如标签的结尾）也在结果里。
        /// </summary>
        public static bool TrySubString1(this string s, string start, int skip, string end, out string result)
        {
            return Cut(s, start, false, skip, end, false, out result);
        }

        /// <summary>
        /// 取第一个 start 之后、最后一个 end 之前的文本。
        /// </summary>
        public static bool TrySubString2(this string s, string start, string end, out string result)
        {
            return Cut(s, start, false, 0, end, true, out result);
        }

        /// <summary>
        /// 取最后一个 start 之后、其后第一个 end 之前的文本（如网址最后一段、扩展名）。
        /// </summary>
        public static bool TrySubString3(this string s, string start, string end, out string result)
        {
            return Cut(s, start, true, 0, end, false, out result);
        }

        /// <summary>
        /// 取最后一个 start 之后、最后一个 end 之前的文本。
        /// </summary>
        public static bool TrySubString4(this string s, string start, string end, out string result)
        {
            return Cut(s, start, true, 0, end, true, out result);
        }

        /// <summary>
        /// 取带有 mark 的那个元素的内容：mark 所在标签的 '>' 之后，到同名结束标签之前
        /// （同名标签嵌套时配对）。mark 不在标签里时取 mark 之后到下一个 '<' 为止。内容不清除HTML。
        /// </summary>
        public static bool TrySubString5(this string s, string mark, out string result)
        {
            result = string.Empty;
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(mark))
            {
                return false;
            }
            int index = s.IndexOf(mark, StringComparison.Ordinal);
            if (index < 0)
            {
                return false;
            }
            int lt = mark[0] == '<' ? index : s.LastIndexOf('<', index);
            int gt = s.IndexOf('>', index);
            string tagName = null;
            if (lt >= 0 && (lt == index || s.IndexOf('>', lt) >= index))
            {
                Match m = Regex.Match(s.Substring(lt + 1), @"^[A-Za-z][\w:-]*");
                if (m.Success)
                {
                    tagName = m.Value;
                }
            }
            int begin;
            int stop;
            if (tagName == null)
            {
                begin = index + mark.Length;
                stop = s.IndexOf('<', begin);
                stop = stop < 0 ? s.Length : stop;
            }
            else
            {
                if (gt < 0)
                {
                    return false;
                }
                begin = gt + 1;
                stop = FindCloseTag(s, tagName, begin);
            }
            if (stop < 0)
            {
                return false;
            }
            result = s.Substring(begin, stop - begin);
            return true;
        }

        private static int FindCloseTag(string s, string tagName, int begin)
        {
            Regex tag = new Regex(@"<(/?)" + Regex.Escape(tagName) + @"(?=[\s>/])", RegexOptions.IgnoreCase);
            int depth = 1;
            Match m = tag.Match(s, begin);
            while (m.Success)
            {
                if (m.Groups[1].Value.Length > 0)
                {
                    depth--;
                    if (depth == 0)
                    {
                        return m.Index;
                    }
                }
                else
                {
                    int close = s.IndexOf('>', m.Index);
                    if (close < 0 || s[close - 1] != '/')
                    {
                        depth++;
                    }
                }
                m = m.NextMatch();
            }
            return -1;
        }

        /// <summary>
        /// 依次取出所有 start…end 之间的文本。
        /// </summary>
        public static List<string> Split(string s, string start, string end)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(start) || string.IsNullOrEmpty(end))
            {
                return list;
            }
            int pos = 0;
            while (pos < s.Length)
            {
                int a = s.IndexOf(start, pos, StringComparison.Ordinal);
                if (a < 0)
                {
                    break;
                }
                a += start.Length;
                int b = s.IndexOf(end, a, StringComparison.Ordinal);
                if (b < 0)
                {
                    break;
                }
                list.Add(s.Substring(a, b - a));
                pos = b + end.Length;
            }
            return list;
        }

        internal static bool Cut(string s, string start, bool lastStart, int skip, string end, bool lastEnd, out string result)
        {
            result = string.Empty;
            if (s == null)
            {
                return false;
            }
            int begin = 0;
            if (!string.IsNullOrEmpty(start))
            {
                int a = lastStart ? s.LastIndexOf(start, StringComparison.Ordinal) : s.IndexOf(start, StringComparison.Ordinal);
                if (a < 0)
                {
                    return false;
                }
                begin = a + start.Length;
            }
            int stop = s.Length;
            if (!string.IsNullOrEmpty(end))
            {
                int from = Math.Min(s.Length, begin + Math.Max(0, skip));
                stop = lastEnd ? s.LastIndexOf(end, StringComparison.Ordinal) : s.IndexOf(end, from, StringComparison.Ordinal);
                if (stop < from)
                {
                    return false;
                }
            }
            result = s.Substring(begin, stop - begin);
            return true;
        }

        #endregion

        #region 清除

        private static readonly Regex BlockRegex = new Regex(@"<(script|style)\b.*?</\1\s*>|<!--.*?-->", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex TagRegex = new Regex(@"<[^>]*>", RegexOptions.Singleline);

        /// <summary>
        /// 清除HTML：去掉脚本、样式、注释和标签，去掉回车换行和制表符，解码实体（&amp;nbsp; 为空格），去首尾空白。
        /// </summary>
        public static string ClearHTML(this string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string s = BlockRegex.Replace(html, string.Empty);
            s = TagRegex.Replace(s, string.Empty);
            s = s.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
            s = WebUtility.HtmlDecode(s).Replace('\u00A0', ' ');
            return s.Trim();
        }

        /// <summary>
        /// 去掉所有给出的字符串，再去首尾空白。
        /// </summary>
        public static string ClearStrings(this string s, params string[] strs)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            if (strs != null)
            {
                foreach (string item in strs)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        s = s.Replace(item, string.Empty);
                    }
                }
            }
            return s.Trim();
        }

        /// <summary>
        /// 先清除HTML，再去掉给出的字符串。
        /// </summary>
        public static string ClearHtmlAndStrings(this string s, params string[] strs)
        {
            return ClearStrings(ClearHTML(s), strs);
        }

        /// <summary>
        /// 超过 length 个字符时截到 length 个并加"…"。
        /// </summary>
        public static string CutLength(this string s, int length)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return s.Length > length ? s.Substring(0, length) + "…" : s;
        }

        /// <summary>
        /// 取出 html 中每个 tagName 元素的文本（已清除HTML），空文本不计。
        /// </summary>
        public static List<string> SplitByHtmlElement(this string html, string tagName)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(html) || string.IsNullOrEmpty(tagName))
            {
                return list;
            }
            Regex open = new Regex(@"<" + Regex.Escape(tagName) + @"(?=[\s>/])[^>]*>", RegexOptions.IgnoreCase);
            Match m = open.Match(html);
            while (m.Success)
            {
                int begin = m.Index + m.Length;
                int stop = FindCloseTag(html, tagName, begin);
                if (stop < 0)
                {
                    break;
                }
                string text = ClearHTML(html.Substring(begin, stop - begin));
                if (text.Length > 0)
                {
                    list.Add(text);
                }
                m = open.Match(html, stop);
            }
            return list;
        }

        #endregion

        #region 判断

        /// <summary>
        /// s 含有任一给出的字符串时为 true（区分大小写）；空串不算。
        /// </summary>
        public static bool ContainsString(this string s, params string[] values)
        {
            if (string.IsNullOrEmpty(s) || values == null)
            {
                return false;
            }
            foreach (string v in values)
            {
                if (!string.IsNullOrEmpty(v) && s.IndexOf(v, StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 不分大小写比较；null 与空串相等。
        /// </summary>
        public static bool EqualsString(this string a, string b)
        {
            return string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region 数字

        private static readonly Regex NumberRegex = new Regex(@"\d+(\.\d+)?");
        private static readonly Regex IntRegex = new Regex(@"\d+");

        /// <summary>
        /// 最后一个整数，没有时为 0。
        /// </summary>
        public static int SubLastIntFromString(this string s)
        {
            string n = LastMatch(IntRegex, s);
            int value;
            return n != null && int.TryParse(n, out value) ? value : 0;
        }

        /// <summary>
        /// 第一个 mark 之前的最后一个整数，如 ("建于2005年", "年") 为 2005。
        /// </summary>
        public static int SubLastIntFromString(this string s, string mark)
        {
            string before;
            if (!TrySubString1(s, string.Empty, mark, out before))
            {
                return 0;
            }
            return SubLastIntFromString(before);
        }

        /// <summary>
        /// 最后一个数（可带小数），没有时为 0。
        /// </summary>
        public static float SubLastFloatFromString(this string s)
        {
            return (float)SubLastDoubleFromString(s);
        }

        public static double SubLastDoubleFromString(this string s)
        {
            string n = LastMatch(NumberRegex, s);
            double value;
            return n != null && double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 所有数中最大的一个，没有时为 0。
        /// </summary>
        public static float SubMaxFloatFromString(this string s)
        {
            float max = 0;
            if (string.IsNullOrEmpty(s))
            {
                return max;
            }
            foreach (Match m in NumberRegex.Matches(s))
            {
                float value;
                if (float.TryParse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > max)
                {
                    max = value;
                }
            }
            return max;
        }

        private static string LastMatch(Regex regex, string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            MatchCollection all = regex.Matches(s);
            return all.Count == 0 ? null : all[all.Count - 1].Value;
        }

        #endregion

        #region 网址

        /// <summary>
        /// 把相对地址按 baseUrl 变成绝对地址；已是绝对地址或无法合成时原样返回。
        /// </summary>
        public static string GetAbsoluteUrl(this string url, string baseUrl)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            url = url.Trim();
            Uri absolute;
            if (Uri.TryCreate(url, UriKind.Absolute, out absolute) && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
            {
                return absolute.AbsoluteUri;
            }
            Uri baseUri;
            if (!string.IsNullOrEmpty(baseUrl) && Uri.TryCreate(baseUrl.Trim(), UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, url, out absolute))
            {
                return absolute.AbsoluteUri;
            }
            return url;
        }

        /// <summary>
        /// 拼接两段地址，中间只留一个 '/'。第二段是绝对地址时取第二段；第一段是指向页面的
        /// 绝对地址（最后一段带 '.' 或 '?'）或第二段以 '/' 开头时，按网页相对地址合成。
        /// </summary>
        public static string CombineUrl1(this string first, string second)
        {
            first = first ?? string.Empty;
            second = second ?? string.Empty;
            Uri baseUri;
            Uri combined;
            if (Uri.TryCreate(second, UriKind.Absolute, out combined) && combined.Scheme.StartsWith("http"))
            {
                return second;
            }
            if (Uri.TryCreate(first, UriKind.Absolute, out baseUri) && baseUri.Scheme.StartsWith("http"))
            {
                string last = baseUri.AbsolutePath.Substring(baseUri.AbsolutePath.LastIndexOf('/') + 1);
                if (second.StartsWith("/") || last.Contains(".") || baseUri.Query.Length > 0)
                {
                    if (Uri.TryCreate(baseUri, second, out combined))
                    {
                        return combined.AbsoluteUri;
                    }
                }
            }
            if (first.Length == 0)
            {
                return second;
            }
            if (second.Length == 0)
            {
                return first;
            }
            return first.TrimEnd('/') + "/" + second.TrimStart('/');
        }

        #endregion

        #region HTML元素

        public static string GetAttributeString(HtmlElement ele, string name, string defaultValue)
        {
            return ele == null ? defaultValue : ele.GetAttributeString(name, defaultValue);
        }

        public static List<HtmlElement> GetElementsByTagName(HtmlElement ele, string tagName)
        {
            return ele == null ? new List<HtmlElement>() : ele.GetElementsByTagName(tagName);
        }

        public static List<HtmlElement> GetElementsByTagName(HtmlDocument doc, string tagName)
        {
            return doc == null ? new List<HtmlElement>() : doc.GetElementsByTagName(tagName);
        }

        #endregion
    }
}
