using System;
using System.Globalization;
using System.Text.RegularExpressions;
using HouseClient.WebInfoExtracter;

namespace HouseClient
{
    /// <summary>
    /// 发布用的字符串工具。截取规则与 FFHelper 相同（TrySubString 即 FFHelper.TrySubString1）。
    /// ref 形式找不到时不改动 result；out 形式找不到时 result 为空串，
    /// out 形式多出的最后一个参数只为与 ref 形式区分，调用时不用传。
    /// </summary>
    public static class CrawlHelper
    {
        public static bool TrySubString(string s, string start, string end, ref string result)
        {
            return Keep(FFHelper.TrySubString1(s, start, end, out string value), value, ref result);
        }

        public static bool TrySubString(string s, string start, string end, out string result, bool outForm = true)
        {
            return FFHelper.TrySubString1(s, start, end, out result);
        }

        public static bool TrySubString1(string s, string start, string end, ref string result)
        {
            return Keep(FFHelper.TrySubString1(s, start, end, out string value), value, ref result);
        }

        public static bool TrySubString2(string s, string start, string end, ref string result)
        {
            return Keep(FFHelper.TrySubString2(s, start, end, out string value), value, ref result);
        }

        public static bool TrySubString2(string s, string start, string end, out string result, bool outForm = true)
        {
            return FFHelper.TrySubString2(s, start, end, out result);
        }

        public static bool TrySubString3(string s, string start, string end, ref string result)
        {
            return Keep(FFHelper.TrySubString3(s, start, end, out string value), value, ref result);
        }

        private static bool Keep(bool found, string value, ref string result)
        {
            if (found)
            {
                result = value;
            }
            return found;
        }

        public static bool ContainsString(string s, string value)
        {
            return FFHelper.ContainsString(s, value);
        }

        public static bool EqualsString(string a, string b)
        {
            return FFHelper.EqualsString(a, b);
        }

        /// <summary>
        /// 最多取前 length 个字符。
        /// </summary>
        public static string SubString(string s, int length)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return s.Length > length ? s.Substring(0, Math.Max(0, length)) : s;
        }

        private static readonly Regex UnicodeEscape = new Regex(@"\\u([0-9a-fA-F]{4})");

        /// <summary>
        /// 把返回内容中的 \uXXXX 转义还原成汉字。
        /// </summary>
        public static string ConvertUnionToGB2312(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            return UnicodeEscape.Replace(s, m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }

        private static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>
        /// 数字转中文小写，如 3 为"三"、12 为"十二"；0 到 99 以外原样输出。
        /// </summary>
        public static string CovertIntToToUpper(int n)
        {
            if (n < 0 || n > 99)
            {
                return n.ToString();
            }
            if (n < 10)
            {
                return Digits[n];
            }
            int tens = n / 10;
            int ones = n % 10;
            return (tens == 1 ? string.Empty : Digits[tens]) + "十" + (ones == 0 ? string.Empty : Digits[ones]);
        }
    }
}
