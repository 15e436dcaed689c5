using System.Text.RegularExpressions;

namespace HouseClient
{
    /// <summary>
    /// 清理房源描述中网站不接受的代码：脚本、样式、注释、Word 粘贴来的标记和属性、事件属性。
    /// </summary>
    public static class ScriptClear
    {
        private static readonly Regex[] Blocks =
        {
            new Regex(@"<(script|style|iframe|object|xml)\b[^>]*>.*?</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline),
            new Regex(@"<!--.*?-->", RegexOptions.Singleline),
            new Regex(@"</?\w+:[^>]*>", RegexOptions.IgnoreCase),
            new Regex(@"<(script|style|iframe|object|embed|link|meta)\b[^>]*>", RegexOptions.IgnoreCase)
        };

        private static readonly Regex Attributes = new Regex(@"\s(on\w+|style|class|lang|id)\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.IgnoreCase);
        private static readonly Regex Script = new Regex(@"javascript\s*:", RegexOptions.IgnoreCase);

        public static string CleanWord(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }
            foreach (Regex block in Blocks)
            {
                html = block.Replace(html, string.Empty);
            }
            html = Attributes.Replace(html, string.Empty);
            html = Script.Replace(html, string.Empty);
            return html.Trim();
        }
    }
}
