/*
 * Collects house listing links from two paged list pages of one site, one for rentals and one for
 * sales. It then parses each listing's detail page into house data. LoadViewList walks the whole
 * rent list before the sell list, registering every linked row as an import item, and then signals
 * that the view list is complete. Paging follows each downloaded page's next-page link, and
 * _history, shared by both runs, stops a walk at a link already seen. GetCurrentHouseData hands
 * one detail page's HTML to CnywSpiderForBrowser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class CnywImport : WebInfoImportBase
    {
        private string _rootUrl = string.Empty;

        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;

        /// <summary>
        /// Lower-cased absolute next-page URLs already followed, across both the rent and sell
        /// runs; start pages are never added to it.
        /// </summary>
        private List<string> _history = new List<string>();

        public CnywImport(string key)
            : base(key)
        {
            this.Encoding = Encoding.UTF8;
        }

        public override void LoadViewList()
        {
            _rentUrl = "https://ywfc.cnyw.net/vipie/zf/saleUp";
            _sellUrl = "https://ywfc.cnyw.net/vipie/esf/saleUp";

            NextPage(_rentUrl, HouseDataType.Rent);
            NextPage(_sellUrl, HouseDataType.Sell);

            // Runs only after both paging loops have returned, since each NextPage call blocks
            // until its list ends.
            this.LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;

            var nextPageUrl = startPage;

            // The first pass enters with htmlDoc still null and loads startPage. Later passes need
            // TryGegNextPageUrl to find an unseen next link, which also becomes the URL to
            // download.
            while (htmlDoc == null || (TryGegNextPageUrl(htmlDoc, nextPageUrl, out nextPageUrl)))
            {
                try
                {

                    var pageHtml = HousePost.PostHelper.DownloadString(nextPageUrl);
                    htmlDoc = HtmlDocument.Create(pageHtml);

                    HtmlElement el = null;

                    // Each row of the m-table table whose first link has both text and an href
                    // becomes one import item; rows without a link are skipped.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.Class, "table", "m-table", ref el))
                    {

                        foreach (HtmlElement eli in el.GetElementsByTagName("tr"))
                        {
                            

                            HtmlElement elA = null;

                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(eli, "a", ref elA))
                            {
                                // Relative hrefs are resolved against the start page, not against
                                // the page being read.
                                var url = FFHelper.GetAbsoluteUrl(elA.GetAttributeString("href", String.Empty) , startPage);

                                var title = elA.Text;

                                if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(url))
                                {
                                     var viewdata = new ImportDataItem();     
                                     viewdata.ViewData = new ViewData() { Url = url, SimpleInfo = title, Type = dataType };
                                     ImportData.Add(viewdata);
                                     // Each item is both stored in ImportData and announced
                                     // through GetNewViewDataHandler as soon as its row is read.
                                     GetNewViewDataHandler(viewdata);
                                }
                                
                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("D917Import NextPage error", ex);
                }


                // Waits 3 seconds after every page, whether or not it loaded.
                SimpleThread.SleepBySeconds(3);

                // A failure on the first page leaves htmlDoc null and ends the run. On a later
                // page the previous document stays; its next link is already in _history, so the
                // loop ends too.
                if (htmlDoc == null)
                {
                    break;
                }

            }

        }



        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;

            foreach (var a in htmlDoc.GetElementsByTagName("a"))
            {
                if (a.Text.ContainsString("下一页"))
                {
                    // The URL is lower-cased, so history matches ignore case, and the lower-cased
                    // form is what gets downloaded.
                    nextUrl = FFHelper.GetAbsoluteUrl( a.GetAttributeString("href", ""), currUrl).ToLower() ;
                    break;
                }
            }


            // When no next link exists nextUrl is empty; the empty string is recorded once and the
            // method returns false either way.
            if (_history.Contains(nextUrl))
            {
                nextUrl = string.Empty;
            }
            else
            {
                _history.Add(nextUrl);
            }

            return !string.IsNullOrEmpty(nextUrl);

        }

        #region HandImport覆盖

        protected override HouseData GetCurrentHouseData(string url, string html)
        {

            // Pauses 10 seconds before each detail page is parsed.
            SimpleThread.SleepBySeconds(10);

            var doc = new CnywSpiderForBrowser();
            
            doc.Id = Guid.NewGuid().ToString();

            System.Windows.Forms.WebBrowser browser = null;

            // The context carries no browser. The page URL and HTML come from the caller, and
            // IsBrowser is set on the context before the spider reads it.
            var context = new CollectContext(browser, Encoding.UTF8);
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument = HtmlDocument.Create(html);
            CnywSpiderForBrowser.GetData(context, doc);

            return doc;

        }
        #endregion

    }
}
