namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 网站的一个列表页：属于哪个网站、哪种列表，列表名称和网址（{0}为城市站点）。
    /// </summary>
    public class WebSiteUrl
    {
        public WebSite WebSite;

        public WebSiteType WebSiteType;

        /// <summary>列表名称，为空时用网站名称</summary>
        public string ListName;

        /// <summary>列表页网址，{0}处填城市站点</summary>
        public string Url;
    }
}
