/*
 * Imports rent and sale listings from management pages whose URLs come from the HousePost, which
 * LoadViewList casts to MyToPhomePost. NextPage fetches each page with that object's header
 * through the ref overload of DownloadString and parses it. Every link in the "ShopManTable" div
 * whose HTML contains showTips( yields a URL and a summary cut from the showTips argument. Items
 * go to ImportData and GetNewViewDataHandler, and LoadViewDataOverHandler follows both lists.
 * GetCurrentHouseData builds a CollectContext without a browser and fills a
 * MytophomeSpiderForBrowser through its static GetHouseData.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.Website;

namespace HouseClient.WebInfoImport.Website
{
    public class MytophomeImport : HouseClient.Collect.Import.WebInfoImportBase
    {
        private string _rootUrl = string.Empty;
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;

        private MyToPhomePost _myToPhomePost = null;
        public MytophomeImport(string key)
            : base(key)
        {
            // gb2312 is also passed to the CollectContext in GetCurrentHouseData, so pages and
            // detail parsing use the same encoding.
            this.Encoding = Encoding.GetEncoding("gb2312");
        }
        public override void LoadViewList()
        {
            // _myToPhomePost must be set here before paging, because NextPage reads its header on
            // every download.
            _myToPhomePost =  this.HousePost as MyToPhomePost;
            _rentUrl =_myToPhomePost.rentMaUrl;
            _sellUrl =_myToPhomePost.selMageUrl;

            // Rent paging completes before sale paging starts.
            NextPage(_rentUrl, HouseDataType.Rent);
            NextPage(_sellUrl, HouseDataType.Sell);
            LoadViewDataOverHandler();
        }
        //下一页
        private void NextPage(string startPage, HouseDataType dataType)
        {
            HtmlDocument doc = null;
            string nextPageUrl = startPage;
            // This loop has no page or item cap. Paging stops when no 下一页 link is found or a page fails.
            while (doc == null || TryGegNextPageUrl(doc, nextPageUrl, out nextPageUrl))//下一页
            {
                try
                {
                    string postData = string.Empty;
                    string html = string.Empty;

                    // html is filled through the ref argument, and postData stays empty.
                    HousePost.PostHelper.DownloadString(nextPageUrl, nextPageUrl, _myToPhomePost.header, ref html, ref postData);

                    doc = HtmlDocument.Create(html);

                    HtmlElement e = null;
                    // Pages without the "ShopManTable" div add nothing, but paging continues.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Attribute, "div", "ShopManTable", ref e))
                    {
                        foreach (HtmlElement he in e.GetElementsByTagName("a"))
                        {
                            // Links whose HTML lacks showTips( are not listing entries here and
                            // are skipped.
                            if (!FFHelper.ContainsString(he.HTML, "showTips("))
                                continue;

                            string url = he.GetAttributeString("href", string.Empty);
                            string _simpleInfo = string.Empty;
                            // The summary is the text from after "showTips(event,'" up to the next
                            // quote; for example, showTips(event,'3室90㎡') gives 3室90㎡.
                            FFHelper.TrySubString1(he.XHTML, "showTips(event,'", "'", out _simpleInfo);

                            string simpleInfo = _simpleInfo;

                            // A link with no summary or no href is dropped.
                            if (string.IsNullOrEmpty(simpleInfo) || string.IsNullOrEmpty(url))
                                continue;

                            ImportDataItem item = new ImportDataItem();
                            item.ViewData = new ViewData() { Url = url, SimpleInfo = simpleInfo, Type = dataType };
                            this.ImportData.Add(item);

                            this.GetNewViewDataHandler(item);
                        }
                    }

                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("SylerioImport NextPage error", ex);
                    // Any failure ends paging for this list, and LoadViewList moves on to the next
                    // one.
                    break;
                }
                SimpleThread.SleepBySeconds(3);
            }
        }
        //获得下一页
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;
            foreach (HtmlElement he in htmlDoc.GetElementsByTagName("a"))
            {
                // ContainsString accepts any link text that includes 下一页, and the last such link
                // on the page wins.
                if (FFHelper.ContainsString(he.Text, "下一页"))
                {
                    // The href is made absolute against the page that was just read.
                    nextUrl = FFHelper.GetAbsoluteUrl(he.GetAttributeString("href", ""), currUrl);
                }
            }
            return !string.IsNullOrEmpty(nextUrl);
        }
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            SimpleThread.SleepBySeconds(10);

            MytophomeSpiderForBrowser mytophome = new MytophomeSpiderForBrowser();
            mytophome.Id = Guid.NewGuid().ToString();


            // There is no browser instance; IsBrowser, PageUrl, Html and a freshly parsed document
            // are what GetHouseData reads from.
            CollectContext context = new CollectContext((IDddWebBrowser)null,Encoding.GetEncoding("gb2312"));
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument = HtmlDocument.Create(html);
            
            MytophomeSpiderForBrowser.GetHouseData(context , mytophome);
            return mytophome;
        }
    }
}
