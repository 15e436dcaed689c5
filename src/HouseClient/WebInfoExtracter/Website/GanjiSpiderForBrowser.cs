using System.Text;

namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// 赶集网房源页的采集类：按页面标题判断种类（求租、求购、写字楼、商铺、厂房/仓库/土地/车位）和出租出售，
    /// 交给对应的 GanjiBrowser_* 模板解析。住宅出租出售页没有模板，只记日志。
    /// </summary>
    public class GanjiSpiderForBrowser : HouseData
    {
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
            context.Encoding = Encoding.UTF8;

            this.CurrentUrl = context.PageUrl;
            GetHouseData(context, this);
        }

        public static void GetHouseData(CollectContext context, HouseData data)
        {
            string title = string.Empty;
            FFHelper.TrySubString1(context.Html, "<title>", "</title>", out title);

            GanjiBrowserContext browserContext = new GanjiBrowserContext();
            browserContext.SpiderType = FFHelper.ContainsString(title, "出租") ? SpiderType.Rent : SpiderType.Sell;

            if (FFHelper.ContainsString(title, "求租"))
            {
                GanjiBrowser_House_ToHire.GetDetailResult(context, ref data);
            }
            else if (FFHelper.ContainsString(title, "求购"))
            {
                GanjiBrowser_House_ToBuy.GetDetailResult(context, ref data);
            }
            else if (FFHelper.ContainsString(title, "写字楼"))
            {
                GanjiBrowser_Offic.GetData(context, browserContext, ref data);
            }
            else if (FFHelper.ContainsString(title, "商铺"))
            {
                GanjiBrowser_Shop.GetData(context, browserContext, ref data);
            }
            else if (FFHelper.ContainsString(title, "厂房", "仓库", "土地", "车位"))
            {
                GanjiBrowser_Other.GetData(context, browserContext, ref data);
            }
            else
            {
                RemindLogManager.Error(string.Format("GanjiSpiderForBrowser: no template, url:{0}", context.PageUrl));
            }
        }
    }
}
