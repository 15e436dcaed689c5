/*
 * Collects rent and sale listing titles from an agent list by requesting numbered pages rather
 * than following next links. LoadViewList resets the shared _pageIndex to 1 before each list.
 * NextPage downloads the start page, then TryGegNextPageUrl increments _pageIndex and appends it
 * as pageindex, so at most nine pages per list are read. A page with no usable title ends the
 * list, while a page that throws is only logged. Each title becomes a ViewData added to ImportData
 * and passed to GetNewViewDataHandler, and LoadViewDataOverHandler follows both lists.
 */
using System;
using System.Text;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;

namespace HouseClient.WebInfoImport.Website
{
    public class LianHeFangChanImport : WebInfoImportBase
    {
        /// <summary>
        /// Page counter shared by NextPage and TryGegNextPageUrl. It must be reset before each
        /// list, or the sale list would start where the rent list stopped.
        /// </summary>
        private int _pageIndex = 1;
        private string _rootUrl = string.Empty;
        private string _rentUrl = "http://sjz.lianhefangchan.com/agent/rent";
        private string _sellUrl = "http://sjz.lianhefangchan.com/agent/sale";

        public LianHeFangChanImport(string key)
            : base(key)
        {
            this.Encoding = Encoding.UTF8;
        }

        public override void LoadViewList()
        {
            _pageIndex = 1;
            this.NextPage(_rentUrl, HouseDataType.Rent);
            _pageIndex = 1;
            this.NextPage(_sellUrl, HouseDataType.Sell);

            this.LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            Openlab.Utils.Html.HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            bool firstPage = true;
            // firstPage forces one fetch of startPage; each later condition check advances the
            // counter and builds the next URL.
            while (firstPage || this.TryGegNextPageUrl(htmlDoc, startPage, nextUrl, out nextUrl))
            {
                firstPage = false;
                try
                {
                    bool hasData = false;

                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = Openlab.Utils.Html.HtmlDocument.Create(html);
                    Openlab.Utils.Html.HtmlElement listBodyDiv = null;

                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.CssClass, "ul", "listbody clearfix", ref listBodyDiv))
                    {
                        foreach (var child in listBodyDiv.GetElementsByTagName("div"))
                        {
                            if (FFHelper.EqualsString(child.CssClass, "listhead-title"))
                            {
                                Openlab.Utils.Html.HtmlElement aTag = null;
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(child, "a", ref aTag))
                                {
                                    // Listing links are made absolute against startPage.
                                    string viewDataUrl = FFHelper.GetAbsoluteUrl(aTag.GetAttributeString("href", string.Empty), startPage);
                                    string title = aTag.Text;

                                    if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(viewDataUrl))
                                    {
                                        ImportDataItem importData = new ImportDataItem();
                                        importData.ViewData = new ViewData()
                                        {
                                            Url = viewDataUrl,
                                            SimpleInfo = title,
                                            Type = dataType
                                        };

                                        ImportData.Add(importData);
                                        this.GetNewViewDataHandler(importData);
                                        hasData = true;
                                    }
                                }
                            }
                        }
                    }

                    // A page with no titled listing, or one without the listbody list, ends paging
                    // for this list.
                    if (!hasData)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // There is no break here: after a failure the loop still requests the next
                    // page number, so one bad page does not end the list.
                    RemindLogManager.Error("LianHeFangChanImport NextPage error", ex);
                }
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// 转换页面
        /// </summary>
        private bool TryGegNextPageUrl(Openlab.Utils.Html.HtmlDocument htmlDoc, string startPage, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;

            // Trace: after page 1 the index becomes 2 and startPage?pageindex=2 is fetched. After
            // page 9 it becomes 10, no URL is built and paging stops.
            _pageIndex++;

            if (_pageIndex < 10)
            {
                nextUrl = startPage + "?pageindex=" + _pageIndex;
            }

            return !string.IsNullOrEmpty(nextUrl);
        }

        #region IWebInfoParse 成员
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Ten-second pause. The context carries no WebBrowser, only the url, the html and its
            // parsed document.
            SimpleThread.SleepBySeconds(10);
            WebInfoExtracter.Website.LianhefangchanSpiderForBrowser houseData = new WebInfoExtracter.Website.LianhefangchanSpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            System.Windows.Forms.WebBrowser webBrowser = null;
            WebInfoExtracter.Website.LianhefangchanSpiderForBrowser.GetData(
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
