namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 抓取一个房源页面的过程数据：网址、下载的页面、解析结果及各步是否完成。
    /// </summary>
    public class CrawlHouseContext
    {
        /// <summary>房源所在网站的列表页</summary>
        public WebSiteUrl WebSiteUrl;

        public string Url;

        public string Html;

        /// <summary>接收解析结果的房源（网站的解析类）</summary>
        public HouseData HouseData;

        /// <summary>是否直接下载网页（而不是用浏览器打开）</summary>
        public bool IsCrawlWebsite;

        /// <summary>页面是否已解析</summary>
        public bool IsAnalyzeOver;
    }
}
