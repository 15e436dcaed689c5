/*
 * Creates the site-specific Spider for a list task or a detail-page task. Both overloads find the
 * website's configuration by website key, build a SpiderKey from the website key and the task's
 * city text, and load the spider class named in that configuration.
 */
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.A;
using HouseClient;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 爬虫工厂
    /// </summary>
    public class ObletixSVSpiderFactory
    {
        /// <summary>
        /// 创建网站爬虫
        /// </summary>
        /// <param name="listTaskItem">列表任务项</param>
        public static Spider Create(TaskGlobalListV3Args listTaskItem)
        {
            Website webSite = null;
            WebsiteConfig.TryGetWebsiteFromAll(listTaskItem.WebsiteKey, out webSite);

            // The list overload takes the city from Region.City.Text, the detail overload from
            // CityText; otherwise both build the spider the same way.
            var spiderKEY = new SpiderKey(listTaskItem.WebsiteKey, listTaskItem.Region.City.Text);
            var spider = Spider.CreateSpider(webSite.SpiderAssembly, webSite.SpiderClassName, spiderKEY);

            return spider;
        }

        /// <summary>
        /// 创建网站爬虫
        /// </summary>
        /// <param name="infoPageTask">详细页任务</param>
        public static Spider Create(InfopageTaskDetails infoPageTask)
        {
            Website webSite = null;
            WebsiteConfig.TryGetWebsiteFromAll(infoPageTask.WebsiteKey, out webSite);

            var spiderKEY = new SpiderKey(infoPageTask.WebsiteKey, infoPageTask.CityText);
            var spider = Spider.CreateSpider(webSite.SpiderAssembly, webSite.SpiderClassName, spiderKEY);

            return spider;
        }
    }
}
