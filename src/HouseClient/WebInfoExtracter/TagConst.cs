namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 解析网页用的标签名和结束标记。
    /// </summary>
    public static class TagConst
    {
        public const string aTag = "a";
        public const string divTag = "div";
        public const string h1Tag = "h1";
        public const string imgTag = "img";
        public const string liTag = "li";
        public const string spanTag = "span";
        public const string ulTag = "ul";

        public const string liHtmlEndMark = "</li>";
        public const string tdHtmlEndMark = "</td>";
    }
}
