namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 直接下载房源页并解析的抓取方式，每个网站一个子类。
    /// </summary>
    public abstract class CrawlWebsiteBase
    {
        protected CrawlWebsiteBase(CrawlHouseContext context)
        {
            Context = context;
        }

        public CrawlHouseContext Context { get; private set; }

        /// <summary>
        /// 下载 Context.Url 到 Context.Html；下载失败（含验证码页）返回 false。
        /// </summary>
        public abstract bool TryDownloadPage();

        /// <summary>
        /// 解析 Context.Html 到 Context.HouseData，完成时置 Context.IsAnalyzeOver。
        /// </summary>
        public abstract void Analyze();
    }
}
