/*
 * Collects rent and sale listing summaries from an agent back office by paging through two list
 * pages. For each listing it builds a public share URL from the listing's aria-type and aria-code
 * attributes, adds the summary to ImportData and passes it to GetNewViewDataHandler. LoadViewList
 * pages the rent list to the end before the sale list, then signals completion through
 * LoadViewDataOverHandler. Next-page URLs are lowercased and remembered in _history for the life
 * of the instance, so reaching a URL already visited ends paging. GetCurrentHouseData later turns
 * one downloaded detail page into a HouseData after a ten-second pause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;

namespace HouseClient.WebInfoImport.Website
{
    public class D360fdcImport : WebInfoImportBase
    {
        private string _rootUrl = string.Empty;
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;
        /// <summary>
        /// Every next-page URL returned so far, lowercased. It is shared by both lists and never
        /// cleared, so a repeated URL stops paging. The empty result of a page without a next link
        /// is also stored here once.
        /// </summary>
        private List<string> _history = new List<string>();

        public D360fdcImport(string key)
            : base(key)
        {
            this.Encoding = Encoding.UTF8;
        }

        public override void LoadViewList()
        {
            _rentUrl = "http://agent.360fdc.com/CzfList/OnLineList";
            _sellUrl = "http://agent.360fdc.com/EsfList/OnLineList";

            this.NextPage(_rentUrl, HouseDataType.Rent);
            this.NextPage(_sellUrl, HouseDataType.Sell);

            this.LoadViewDataOverHandler();
        }

        /// <summary>
        /// WebAPP 设置租售中间网址
        /// </summary>
        public string retuenUrl_Mid_Sell(string type)
        {
            // Maps the aria-type code to the sale path segment: "4" gives office-chushou, "3"
            // gives shop-chushou, and any other value, null included, gives ershoufang.
            string _re = @"ershoufang";

            if ("4" == type)
                _re = @"office-chushou";
            else if ("3" == type)
                _re = @"shop-chushou";
            else
                _re = @"ershoufang";

            return _re;
        }

        public string retuenUrl_Mid_Rent(string type)
        {
            // Rent mapping: "4" gives office, "3" gives shop-chuzu, and anything else gives
            // zufang.
            string _re = "zufang";

            if ("4" == type)
                _re = @"office";
            else if ("3" == type)
                _re = @"shop-chuzu";
            else
                _re = @"zufang";

            return _re;
        }

        public string SetShareUrl(string type, string shareId, HouseDataType dataType)
        {
            string shareUrl = string.Empty;
            string mid = dataType == HouseDataType.Rent ? this.retuenUrl_Mid_Rent(type) : this.retuenUrl_Mid_Sell(type);

            shareUrl = "http://www.360fdc.com/" + mid + "/" + shareId + ".html";

            return shareUrl;
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            Openlab.Utils.Html.HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            // htmlDoc is null only before the first successful download, so startPage is always
            // fetched once; after that the loop continues only while the last page yields an
            // unseen next link. nextUrl is passed both as currUrl, which receives its current
            // value, and as the out result.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, nextUrl, out nextUrl))
            {
                try
                {
                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = Openlab.Utils.Html.HtmlDocument.Create(html);

                    foreach (var div in htmlDoc.GetElementsByTagName("div"))
                    {
                        // Each listing sits in a div with exactly this class pair; every other div
                        // is skipped.
                        if (!FFHelper.EqualsString(div.CssClass, "ps_r tab_content_cont"))
                        {
                            continue;
                        }

                        string ariaType = string.Empty;
                        string ariaCode = string.Empty;
                        foreach (var temp in div.GetElementsByTagName("a"))
                        {
                            ariaType = temp.GetAttributeString("aria-type", "");
                            ariaCode = temp.GetAttributeString("aria-code", "");

                            if (string.IsNullOrEmpty(ariaType) || string.IsNullOrEmpty(ariaCode))
                            {
                                continue;
                            }


                            string viewDataUrl = SetShareUrl(ariaType, ariaCode, dataType);
                            string info = string.Empty;
                            Openlab.Utils.Html.HtmlElement condiv = null;

                            // The summary comes from the li with class li_03 anywhere in the
                            // listing div, with markup stripped; without that li no item is
                            // produced.
                            if (OpenlabHtmlHelper.TryGetHtmlElement(div, TryGetHEByTagEnum.CssClass, "li", "li_03", ref condiv))
                            {
                                info = FFHelper.ClearHTML(condiv.Text);

                                ImportDataItem importData = new ImportDataItem();
                                importData.ViewData = new ViewData()
                                {
                                    Url = viewDataUrl,
                                    SimpleInfo = info,
                                    Type = dataType,
                                };

                                ImportData.Add(importData);
                                //拿到一个viewData会触发事件传递给外面
                                this.GetNewViewDataHandler(importData);
                            }

                            // Stop at the first anchor that had both attributes, whether or not a
                            // summary was found.
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("D360fdcImport NextPage error", ex);
                    // A failed first download leaves htmlDoc null and ends this list. A failure on
                    // a later page keeps the previous document, so the loop condition searches it
                    // for a next link again, and _history normally rejects that repeated link.
                    if (htmlDoc == null)
                    {
                        break;
                    }
                }
                // Three-second pause after every page, including failed ones.
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// 转换页面
        /// </summary>
        private bool TryGegNextPageUrl(Openlab.Utils.Html.HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            // If several anchors contain the next-page text, the last one wins because the loop
            // does not stop early. Its href is made absolute against currUrl and lowercased before
            // the history check.
            nextUrl = string.Empty;

            foreach (var aTag in htmlDoc.GetElementsByTagName("a"))
            {
                if (FFHelper.ContainsString(aTag.Text, "下页"))
                {
                    nextUrl = FFHelper.GetAbsoluteUrl(aTag.GetAttributeString("href", ""), currUrl).ToLower();
                }
            }

            // A URL seen before, including an empty result met a second time, becomes an empty
            // string, which makes the method return false.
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

        #region IWebInfoParse 成员
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Waits ten seconds per detail page, then fills a new WuhanSpiderForBrowser with a
            // fresh Guid id. The context has no WebBrowser and carries the given url, the html and
            // its parsed HtmlDocument.
            SimpleThread.SleepBySeconds(10);
            WebInfoExtracter.Website.WuhanSpiderForBrowser houseData = new WebInfoExtracter.Website.WuhanSpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            System.Windows.Forms.WebBrowser webBrowser = null;
            WebInfoExtracter.Website.WuhanSpiderForBrowser.GetData(
                new CollectContext(webBrowser,Encoding.UTF8)
                {
                    IsBrowser = true,//是否用IE内核打开页面
                    PageUrl = url,//网页的url地址
                    Html = html,//网页内容
                    HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(html),//网页内容对应的对象HtmlDocument，用此对象可以快速查找该网页内的指定DOM元素
                }, houseData);

            return houseData;
        }
        #endregion
    }
}
