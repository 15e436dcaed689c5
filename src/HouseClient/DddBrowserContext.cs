namespace HouseClient
{
    /// <summary>
    /// 内嵌浏览器打开房源页时带入的信息。
    /// </summary>
    public class DddBrowserContext
    {
        /// <summary>列表页上取到的房东电话</summary>
        public string CustomerTel;
    }
}
