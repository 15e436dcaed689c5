namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 网站页面的种类。
    /// </summary>
    public enum WebsitePageTypeEnum
    {
        /// <summary>列表页</summary>
        List = 0,
    }
}
