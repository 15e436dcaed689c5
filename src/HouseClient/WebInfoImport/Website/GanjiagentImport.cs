/*
 * Imports one account's posted listings from a single start URL, stopping at page and item caps.
 * NextPage downloads each page and scans the rows of the "t-comment" table. In each row it picks
 * the link whose gjalog attribute contains "detail@atype=click" and keeps the row only if its
 * "fc-000" link mentions 房产; 二手房 marks a sale, and anything else is a rental. Found items go into
 * ImportData and to GetNewViewDataHandler. TryGegNextPageUrl counts pages in _overPageCount, and
 * NextPage counts items in _overDataCount. Neither counter is reset here, so a second LoadViewList
 * on the same instance starts from the earlier totals.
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
    public class GanjiagentImport : HouseClient.Collect.Import.WebInfoImportBase
    {
        /// <summary>
        /// Both caps are static, so they are shared by every instance, while the counters below are
        /// kept per instance.
        /// </summary>
        private static int pageMaxCount = 10;//取页的最大数
        private static int dataMaxCount = 100;//取信息的最大数
        private int _overPageCount = 0;
        private int _overDataCount = 0;
        private string _rootUrl = "http://www.ganji.com/vip/my_post_list.php?source=display_post";
        public GanjiagentImport(string key)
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
            // On the first pass doc is null, so the start page is fetched without a next-page
            // check.
            while (doc == null || TryGegNextPageUrl(doc, out nextPageUrl))//下一页
            {
                try
                {
                    string html = HousePost.PostHelper.DownloadString(nextPageUrl);

                    doc = HtmlDocument.Create(html);

                    HtmlElement e = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Attribute, "table", "t-comment", ref e))
                    {
                        foreach (HtmlElement tr in e.GetElementsByTagName("tr"))
                        {
                            HtmlElement he = null;
                            foreach (HtmlElement hec in tr.GetElementsByTagName("a"))
                            {

                                // Only the first link with the matching gjalog marker is used for
                                // the row.
                                if (FFHelper.ContainsString(hec.GetAttributeString("gjalog",""), "detail@atype=click"))
                                {
                                    he = hec;
                                    break;
                                }
                            }
                            if(he==null)
                                continue;
                            string url = he.GetAttributeString("href", string.Empty);
                            string _simpleInfo = he.Text;

                            string simpleInfo = _simpleInfo;

                            if (string.IsNullOrEmpty(simpleInfo) || string.IsNullOrEmpty(url))
                                continue;

                            HtmlElement hec1 = null;
                            // This search is made within the current row, so each row is judged by
                            // its own category link.
                            if (!OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.Attribute, "a", "fc-000", ref hec1))
                            {
                                continue;
                            }
                            if (!FFHelper.ContainsString(hec1.Text, "房产"))
                            {
                                continue;
                            }
                            // A 房产 category without 二手房 falls to Rent.
                            var type = FFHelper.ContainsString(hec1.Text, "二手房") ? HouseDataType.Sell : HouseDataType.Rent;
                            
                            ImportDataItem item = new ImportDataItem();
                            item.ViewData = new ViewData() { Url = url, SimpleInfo = simpleInfo, Type = type };
                            this.ImportData.Add(item);

                            this.GetNewViewDataHandler(item);

                            // Example: after the 100th item the count is 100, and 100 + 1 > 100
                            // returns at once, skipping the pause and any further pages, so at
                            // most 100 items are taken.
                            _overDataCount++;
                            if (_overDataCount + 1 > dataMaxCount)
                                return;
                        }
                    }

                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("GanjiagentImport NextPage error", ex);
                    // If no page was ever parsed, the method returns. Otherwise doc keeps the last
                    // parsed page, so the next loop test reads its 下一页 link again and each retry
                    // counts toward pageMaxCount.
                    if (doc == null)
                        return;
                }
                SimpleThread.SleepBySeconds(3);
            }
        }
        //获得下一页
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, out string url)
        {
            url = string.Empty;
            if (_overPageCount + 1 > pageMaxCount)//实际会取pageMaxCount+1个页面
                return false;

            HtmlElement a = null;
            // The first link matched by attribute or text 下一页 is used, and a link with an empty
            // href ends paging.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.AttributeOrText, "a", "下一页", ref a))
            {
                if(! string.IsNullOrEmpty(a.GetAttributeString("href","")))
                {
                    // The href is resolved against _rootUrl, not against the page that was just
                    // read. Example: with pageMaxCount 10, the start page plus 10 followed links
                    // are fetched.
                    url = FFHelper.GetAbsoluteUrl(a.GetAttributeString("href", string.Empty), _rootUrl);
                    _overPageCount++;
                }                
            }
            return !string.IsNullOrEmpty(url);
        }
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            SimpleThread.SleepBySeconds(10);

            GanjiSpiderForBrowser ganji = new GanjiSpiderForBrowser();
            ganji.Id = Guid.NewGuid().ToString();
            // CurrentUrl is set before SetData, so the spider has the URL when it parses.
            ganji.CurrentUrl = url;
            
            ganji.SetData(url,html);

            return ganji;
        }
    }
}
