/*
 * Imports a broker's rent and sale listings by paging a site's list pages. LoadViewList pages the
 * rent list and then the sale list. For each page, NextPage downloads HTML through
 * HousePost.PostHelper, reads the rows of the table matched by "table01", adds an ImportDataItem
 * to ImportData and raises GetNewViewDataHandler for each. TryGegNextPageUrl picks the next page
 * from the parsed document. LoadViewDataOverHandler is called once both lists are done.
 * GetCurrentHouseData later turns one detail page into a FocusSpiderForBrowser.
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
    public class FocusImport : HouseClient.Collect.Import.WebInfoImportBase
    {
        private string _rootUrl = string.Empty;
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;
        public FocusImport(string key)
            : base(key)
        {
            // Downloaded pages are read as UTF-8.
            this.Encoding = Encoding.UTF8;
        }
        public override void LoadViewList()
        {
            _rentUrl = "http://vip.esf.focus.cn/rent/list/";
            _sellUrl = "http://vip.esf.focus.cn/sale/list/";

            // Rent paging finishes before sale paging begins, and both add to the same ImportData
            // list.
            NextPage(_rentUrl, HouseDataType.Rent);
            NextPage(_sellUrl, HouseDataType.Sell);
            LoadViewDataOverHandler();
        }
        //下一页
        private void NextPage(string startPage, HouseDataType dataType)
        {
            // doc starts null, so the first loop test skips TryGegNextPageUrl and downloads
            // startPage unconditionally; after that, nextPageUrl is replaced through the out
            // argument.
            HtmlDocument doc = null;
            string nextPageUrl = startPage;
            // There are no page or item caps here. Paging ends when no exact 下一页 link text is
            // found or a page fails.
            while (doc == null || TryGegNextPageUrl(doc, nextPageUrl, out nextPageUrl))//下一页
            {
                try
                {
                    string html = HousePost.PostHelper.DownloadString(nextPageUrl);
                    doc = HtmlDocument.Create(html);

                    HtmlElement e = null;
                    // Only rows inside the table matched by "table01" are read; a page without it
                    // adds nothing, but paging still goes on.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Attribute, "table", "table01", ref e))
                    {
                        foreach (HtmlElement tr in e.GetElementsByTagName("tr"))
                        {
                            HtmlElement he = null;
                            // The row's top-level link supplies the detail URL, and its text is
                            // passed to the cleanup below.
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(tr, "a", ref he))
                            {
                                string url = he.GetAttributeString("href", string.Empty);
                                string _simpleInfo = he.Text;

                                string simpleInfo = string.Empty;

                                HtmlElement basic = null;
                                if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.Attribute, "td", "basic", ref basic))
                                {
                                    // The summary comes from the "basic" cell's text, cleaned with
                                    // the link text; a row without that cell keeps an empty
                                    // summary and is skipped below.
                                    simpleInfo = FFHelper.ClearHtmlAndStrings(basic.Text, _simpleInfo);
                                }
                                if (string.IsNullOrEmpty(simpleInfo) || string.IsNullOrEmpty(url))
                                    continue;

                                ImportDataItem item = new ImportDataItem();
                                item.ViewData = new ViewData() { Url = url, SimpleInfo = simpleInfo, Type = dataType };
                                this.ImportData.Add(item);

                                // Each item reaches the handler as soon as it is found, before the
                                // page's remaining rows are read.
                                this.GetNewViewDataHandler(item);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("SylerioImport NextPage error", ex);
                    // A failure ends paging for this list only; LoadViewList still pages the next
                    // list.
                    break;
                }
                // Every page that is read is followed by a 3-second pause before the next-page
                // check.
                SimpleThread.SleepBySeconds(3);
            }
        }
        //获得下一页
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;
            foreach (HtmlElement he in htmlDoc.GetElementsByTagName("a"))
            {
                if (FFHelper.EqualsString(he.Text, "下一页"))
                {
                    // The href is made absolute against the current page URL. The last exact 下一页 link wins.
                    nextUrl = FFHelper.GetAbsoluteUrl(he.GetAttributeString("href", ""), currUrl);
                }
            }
            return !string.IsNullOrEmpty(nextUrl);
        }
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Each detail conversion waits 10 seconds before parsing.
            SimpleThread.SleepBySeconds(10);

            FocusSpiderForBrowser sylerio = new FocusSpiderForBrowser();
            // A fresh Guid is used on every call, so two imports of the same URL get different
            // ids.
            sylerio.Id = Guid.NewGuid().ToString();
            
            sylerio.SetData(url, html);

            return sylerio;
        }
    }
}
