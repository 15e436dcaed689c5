using System;
using System.Collections.Generic;

namespace WeChatImageHelper
{
    /// <summary>
    /// 微信登录与小区报价用的小工具：按标记或位置截取、13 位时间戳、解析 JSON、挑最相近的候选。
    /// </summary>
    public static class Std
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>当前时间的 13 位（毫秒）时间戳。</summary>
        public static long NowTick13
        {
            get { return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds; }
        }

        /// <summary>
        /// 从 startIndex 起找 start，取其后到第一个 end 之前的文本；找不到时为空串。
        /// </summary>
        public static string TrySubString(string s, string start, string end, int startIndex)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            int a = s.IndexOf(start, Math.Min(s.Length, Math.Max(0, startIndex)), StringComparison.Ordinal);
            if (a < 0)
            {
                return string.Empty;
            }
            a += start.Length;
            int b = s.IndexOf(end, a, StringComparison.Ordinal);
            return b < 0 ? string.Empty : s.Substring(a, b - a);
        }

        /// <summary>
        /// 取 endIndex 之前最后一个 start 之后、到 endIndex 为止的文本（如路径中的文件名）。
        /// </summary>
        public static string TrySubString(string s, string start, int endIndex)
        {
            if (string.IsNullOrEmpty(s) || endIndex < 0 || endIndex > s.Length)
            {
                return string.Empty;
            }
            int a = endIndex == 0 ? -1 : s.LastIndexOf(start, endIndex - 1, StringComparison.Ordinal);
            a = a < 0 ? 0 : a + start.Length;
            return a > endIndex ? string.Empty : s.Substring(a, endIndex - a);
        }

        /// <summary>
        /// 取两个位置之间的文本（不含两端位置上的字符），如括号内的内容。
        /// </summary>
        public static string TrySubString(string s, int startIndex, int endIndex)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            int a = Math.Max(0, startIndex + 1);
            int b = Math.Min(s.Length, endIndex);
            return b <= a ? string.Empty : s.Substring(a, b - a);
        }

        /// <summary>
        /// 解析 JSON：对象为 Hashtable，数组为 ArrayList；不是 JSON 时为 null。
        /// </summary>
        public static object GetRootNode(string json)
        {
            return HouseClient.JSON.JsonDecode(json);
        }

        /// <summary>
        /// 在 list 中找与 text 最相近的一项（最长公共子序列最长，相同时取靠前的），返回其下标。
        /// </summary>
        public static int GetPossibleIndex(List<string> list, string text)
        {
            int best = 0;
            int bestScore = -1;
            for (int i = 0; i < list.Count; i++)
            {
                int score = CommonLength(list[i] ?? string.Empty, text ?? string.Empty);
                if (score > bestScore)
                {
                    best = i;
                    bestScore = score;
                }
            }
            return best;
        }

        private static int CommonLength(string a, string b)
        {
            int[] row = new int[b.Length + 1];
            for (int i = 1; i <= a.Length; i++)
            {
                int diagonal = 0;
                for (int j = 1; j <= b.Length; j++)
                {
                    int up = row[j];
                    row[j] = a[i - 1] == b[j - 1] ? diagonal + 1 : Math.Max(row[j], row[j - 1]);
                    diagonal = up;
                }
            }
            return row[b.Length];
        }
    }
}
