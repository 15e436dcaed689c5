using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HouseClient.WebInfoExtracter.Website;
using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;
using HouseClient.WebInfoImport.Website;
using System.Windows.Forms;


namespace HouseClient.WebInfoImport.Website
{
    /// <summary>
    /// 天天租房
    /// </summary>
   public class D917Import : WebInfoImportBase
    {
        private string _rootUrl = string.Empty;
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;
        /// <summary>
        /// Lower-cased next-page urls already followed; a repeat ends paging so a link back to a
        /// seen page cannot loop forever.
        /// </summary>
        private List<string> _history = new List<string>();// 历史url

        public D917Import(string key)
            : base(key)
        {
            this.Encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Walks rent then sell lists, and only after both finish signals that loading is over.
        /// </summary>
        public override void LoadViewList()
        {
            this._rentUrl = "https://fz.917.com/my/post_chuzu.html?act=list";
            this._sellUrl = "https://fz.917.com/my/post_sell.html?act=list";
            this.NextPage(this._rentUrl, HouseDataType.Rent);
            this.NextPage(this._sellUrl, HouseDataType.Sell);

            this.LoadViewDataOverHandler();

        }

        /// <summary>
        /// 预览下一页数据
        /// </summary>
        private void NextPage(string startPage, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            // The current url is the base for resolving a relative next-page href.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, nextUrl, out nextUrl))
            {
                try
                {


                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = HtmlDocument.Create(html);
                    // Listing links sit in dd elements with css class "tt"; other dd elements are
                    // ignored.
                    foreach (HtmlElement item in htmlDoc.GetElementsByTagName("dd"))
                    {
                        if (FFHelper.EqualsString(item.CssClass, "tt"))
                        {
                            HtmlElement htmlA = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "a", ref htmlA))
                            {
                                // Relative hrefs are resolved against startPage rather than the
                                // current page.
                                string url = FFHelper.GetAbsoluteUrl(htmlA.GetAttributeString("href", string.Empty), startPage);
                                string simpleInfo = htmlA.Text;
                                string strKey = simpleInfo;
                                if (!string.IsNullOrEmpty(strKey) && !string.IsNullOrEmpty(url))
                                {

                                    ImportDataItem importData = new ImportDataItem();
                                    importData.ViewData = new ViewData()
                                    {
                                        Url = url,
                                        SimpleInfo = simpleInfo,
                                        Type = dataType
                                    };
                                    this.ImportData.Add(importData);

                                    this.GetNewViewDataHandler(importData);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("D917Import NextPage error", ex);
                    if (htmlDoc == null)
                    {
                        break;
                    }
                }

                SimpleThread.SleepBySeconds(3);
            }

        }


        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;
            // No break, so when several links contain "下一页" the last one wins.
            foreach (HtmlElement item in htmlDoc.GetElementsByTagName("a"))
            {
                if (FFHelper.ContainsString(item.Text, "下一页"))
                {
                    // Lower-casing makes the history check ignore case, and the lower-cased url is
                    // also the one fetched next.
                    nextUrl = FFHelper.GetAbsoluteUrl(item.GetAttributeString("href", ""), currUrl).ToLower();
                }
            }
            // An empty result is also recorded once; a later empty result is found in history and
            // stays empty, so the return is false either way.
            if (this._history.Contains(nextUrl))
            {
                nextUrl = string.Empty;
            }
            else
            {
                this._history.Add(nextUrl);
            }

            return !string.IsNullOrEmpty(nextUrl);
        }

        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Waits ten seconds before each detail page is read.
            SimpleThread.SleepBySeconds(10);
            var houseData = new Ddd917SpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            // No browser object is passed; the page is read from the given html with IsBrowser
            // set.
            WebBrowser browser = null;
            Ddd917SpiderForBrowser.GetData(new CollectContext(browser, System.Text.Encoding.UTF8)
            {
                IsBrowser = true,
                PageUrl = url,
                Html = html,
                HtmlDocument = HtmlDocument.Create(html)
            }, houseData);

            return houseData;
        }
    

    }
}
