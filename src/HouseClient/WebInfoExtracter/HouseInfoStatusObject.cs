namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 房源查看窗口的状态：打开它的网站列表页。
    /// </summary>
    public class HouseInfoStatusObject
    {
        public HouseInfoStatusObject(WebSiteUrl webSiteUrl)
        {
            CurrentUrl = webSiteUrl;
        }

        public WebSiteUrl CurrentUrl { get; private set; }
    }
}
