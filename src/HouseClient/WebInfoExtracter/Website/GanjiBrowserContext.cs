namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// 赶集网房源页的种类（出租或出售），由列表页带给房源页的解析。
    /// </summary>
    public class GanjiBrowserContext
    {
        public SpiderType SpiderType;
    }
}
