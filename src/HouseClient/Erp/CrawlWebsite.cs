using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;

namespace HouseClient
{
    /// <summary>
    /// 把已取得的房源(如门店房源)下载图片并存入个人版:交给主窗口的下载保存(WebInfoImportBase.DownloadImgAndSaveDBHandler)
    /// </summary>
    public class CrawlWebsite
    {
        public CrawlHouseContext Context;

        public CrawlWebsite(CrawlHouseContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// 下载房源图片并保存,完成后回调(失败时回调null);须在界面线程调用
        /// </summary>
        public void DownloadHouseData(CrawlHouseContext context, string websiteKey, System.Action<HouseData> callback)
        {
            WebInfoImportBase.DownloadImgAndSaveDBHandler(context.HouseData, websiteKey, callback);
        }
    }
}
