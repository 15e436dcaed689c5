using System.Text;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 搜房（房天下）房源页的采集类：判断页面种类（经纪人后台的修改页、住宅/写字楼/商铺的出租出售页、求租求购页）
    /// 和模板编号，交给 SoufunBrowser_House / SoufunBrowser_Offic / SoufunBrowser_Shop 或修改页模板解析，
    /// 最后整理图片地址。模板按它们各自读取的页面标记选择。
    /// </summary>
    public class SouFunSpiderForBrowser : HouseData
    {
        /// <summary>
        /// 抓取时用浏览器中已打开的页面（GetData），所以页面载入完成前不能抓取。
        /// </summary>
        public static bool GetHtmlFromBrowser = true;

        public override void GetData(IDddWebBrowser browser)
        {
            SetData(browser.Url, browser.Html);
        }

        public void SetData(string url, string html)
        {
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);
            context.Encoding = Encoding.GetEncoding("gb2312");

            this.CurrentUrl = context.PageUrl;
            this.GetHouseData(context, this);
        }

        public HouseData GetHouseData(CollectContext context, HouseData housedata)
        {
            SoufunBrowserContext browserContext = GetBrowserContext(context);
            if (browserContext.DataTemplateNO == 100)
            {
                SoufunBrowser_EditHouse_Template1.GetDetailResult(context, ref housedata);
            }
            else if (browserContext.SubType == HouseDataSubType.Office)
            {
                SoufunBrowser_Offic.GetData(context, browserContext, ref housedata);
            }
            else if (browserContext.SubType == HouseDataSubType.Shop)
            {
                SoufunBrowser_Shop.GetData(context, browserContext, ref housedata);
            }
            else
            {
                SoufunBrowser_House.GetData(context, browserContext, ref housedata);
            }

            if (string.IsNullOrEmpty(housedata.CurrentUrl))
            {
                housedata.CurrentUrl = context.PageUrl;
            }
            SoufunSpiderGlobal.ReSetImageUrl(housedata);
            return housedata;
        }

        /// <summary>
        /// 后台（/magent/）的页面是修改页，模板 100；其余按网址分写字楼（/office/）、商铺（/shop/）和住宅，
        /// 求租、求购页按页面上的“求租地点/求购区域”，出租按网址（zu. 或 chuzu、lease），其余为出售。
        /// </summary>
        private static SoufunBrowserContext GetBrowserContext(CollectContext context)
        {
            string url = context.PageUrl ?? string.Empty;
            string html = context.Html ?? string.Empty;
            SoufunBrowserContext browserContext = new SoufunBrowserContext();

            if (FFHelper.ContainsString(url, "/magent/"))
            {
                browserContext.DataTemplateNO = 100;
                return browserContext;
            }

            if (FFHelper.ContainsString(html, "求租地点："))
            {
                browserContext.SpiderType = SpiderType.找房;
            }
            else if (FFHelper.ContainsString(html, "求购区域："))
            {
                browserContext.SpiderType = SpiderType.求购;
            }
            else if (FFHelper.ContainsString(url, "://zu.", ".zu.", "/chuzu/", "lease"))
            {
                browserContext.SpiderType = SpiderType.出租房源;
            }
            else
            {
                browserContext.SpiderType = SpiderType.出售房源;
            }

            if (FFHelper.ContainsString(url, "/office/"))
            {
                browserContext.SubType = HouseDataSubType.Office;
                browserContext.DataTemplateNO = FFHelper.ContainsString(html, "\"inforTxt\"") ? 4 : FFHelper.ContainsString(html, "tab-cont-right") ? 5 : 6;
            }
            else if (FFHelper.ContainsString(url, "/shop/"))
            {
                browserContext.SubType = HouseDataSubType.Shop;
                browserContext.DataTemplateNO = FFHelper.ContainsString(html, "\"inforTxt\"") ? 4 : FFHelper.ContainsString(html, "tab-cont-right") ? 5 : 6;
            }
            else if (browserContext.SpiderType == SpiderType.出租房源)
            {
                browserContext.SubType = HouseDataSubType.House;
                browserContext.DataTemplateNO = FFHelper.ContainsString(html, "tr-line hasewm") ? 6 : FFHelper.ContainsString(html, "\"bread\"") ? 7 : 8;
            }
            else
            {
                browserContext.SubType = HouseDataSubType.House;
                browserContext.DataTemplateNO = FFHelper.ContainsString(html, "\"fl zlhx\"") ? 200 : FFHelper.ContainsString(html, "\"inforTxt\"") ? 4 : 5;
            }
            return browserContext;
        }
    }
}
