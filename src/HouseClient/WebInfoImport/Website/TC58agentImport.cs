/*
 * Imports one account's posted listings from a fixed start page, with caps on pages and items.
 * NextPage downloads each page and reads the div blocks with CSS class divpos inside the "basetb"
 * table. Each block gives a deal type, a sub-type, and the URL and text of its top-level link.
 * TryGegNextPageUrl advances _overPageCount and NextPage advances _overDataCount. Both counters
 * live on the instance and are not reset here. GetCurrentHouseData waits 10 seconds and fills a
 * TC58SpiderForBrowser from the detail HTML.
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
    public class TC58agentImport : HouseClient.Collect.Import.WebInfoImportBase
    {
        /// <summary>
        /// The caps are static and shared by all instances, while the counters below are kept per
        /// instance.
        /// </summary>
        private static int pageMaxCount = 10;//取页的最大数
        private static int dataMaxCount = 100;//取信息的最大数
        private int _overPageCount = 0;
        private int _overDataCount = 0;
        private string _rootUrl = "http://mypost.58.com/xinxiguanli/";
        public TC58agentImport(string key)
            : base(key)
        {
            this.Encoding = Encoding.UTF8;
        }
        public override void LoadViewList()
        {
            NextPage(_rootUrl);
            LoadViewDataOverHandler();
        }
        //下一页
        private void NextPage(string startPage)
        {
            HtmlDocument doc = null;
            string nextPageUrl = startPage;
            // doc starts null, so the start page is fetched without a next-page check; later the
            // out argument supplies each URL.
            while (doc == null || TryGegNextPageUrl(doc, out nextPageUrl))//下一页
            {
                try
                {
                    string html = HousePost.PostHelper.DownloadString(nextPageUrl);

                    doc = HtmlDocument.Create(html);

                    HtmlElement e = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Attribute, "table", "basetb", ref e))
                    {
                        foreach (HtmlElement he in e.GetElementsByTagName("div"))
                        {
                            // Only div blocks whose class is exactly divpos are treated as
                            // listings.
                            if (!FFHelper.EqualsString(he.CssClass, "divpos"))
                                continue;


                            // A block whose text passes the 二手房/（出售） check is Sell; every other
                            // block is Rent.
                            var type = !FFHelper.ContainsString(he.Text, "二手房", "（出售）") ? HouseDataType.Rent : HouseDataType.Sell;

                            var subType = HouseDataSubType.Home;
                            // 厂房 is tested first, so a block mentioning both 厂房 and 商铺 becomes
                            // AgencyFactory; a block with neither stays Home.
                            if (FFHelper.ContainsString(he.Text, "厂房"))
                            {
                                subType = HouseDataSubType.AgencyFactory;
                            }
                            else if (FFHelper.ContainsString(he.Text, "商铺"))
                            {
                                subType = HouseDataSubType.AgencyShop;
                            }
                            HtmlElement hec = null;
                            // A block without a top-level link is skipped and not counted.
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(he, "a", ref hec))
                            {
                                string url = hec.GetAttributeString("href", string.Empty);
                                string _simpleInfo = hec.Text;

                                string simpleInfo = _simpleInfo;

                                if (string.IsNullOrEmpty(simpleInfo) || string.IsNullOrEmpty(url))
                                    continue;

                                ImportDataItem item = new ImportDataItem();
                                item.ViewData = new ViewData() { Url = url, SimpleInfo = simpleInfo, Type = type, SubType = subType };
                                this.ImportData.Add(item);

                                this.GetNewViewDataHandler(item);

                                // Example: after the 100th item the count is 100, and 101 > 100
                                // returns at once, skipping the pause and later pages, so at most
                                // 100 items are taken; LoadViewList still continues.
                                _overDataCount++;
                                if (_overDataCount + 1 > dataMaxCount)
                                    return;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("GanjiVipImport NextPage error", ex);
                    // If nothing was parsed yet, paging stops. Otherwise the last parsed doc is
                    // reused, so its 下一页 link is tried again, and each retry counts toward
                    // pageMaxCount.
                    if (doc == null)
                        break;
                }
                SimpleThread.SleepBySeconds(3);
            }
        }
        //获得下一页
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, out string url)
        {
            url = string.Empty;
            // With pageMaxCount 10, the start page and 10 followed links are read, and
            // _overPageCount ends at 10.
            if (_overPageCount + 1 > pageMaxCount)//实际会取pageMaxCount+1个页面
                return false;

            HtmlElement a = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.AttributeOrText, "a", "下一页", ref a))
            {
                if(! string.IsNullOrEmpty(a.GetAttributeString("href","")))
                {
                    // The href is resolved against _rootUrl, and a page is counted only when a
                    // non-empty href is found.
                    url = FFHelper.GetAbsoluteUrl(a.GetAttributeString("href", string.Empty), _rootUrl);
                    _overPageCount++;
                }                
            }
            return !string.IsNullOrEmpty(url);
        }
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Each detail conversion is delayed 10 seconds.
            SimpleThread.SleepBySeconds(10);

            TC58SpiderForBrowser tc58 = new TC58SpiderForBrowser();
            // A new Guid per call gives repeated imports of one URL distinct ids.
            tc58.Id = Guid.NewGuid().ToString();
            
            tc58.SetData(url,html);

            return tc58;
        }
    }
}
