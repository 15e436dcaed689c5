/*
 * Collects rent and sale listing summaries from a member back office whose pages use the gb2312
 * encoding. NextPage downloads each list page and takes every div with class des that has a
 * top-level anchor and a non-empty ell summary. Each one is recorded in ImportData and passed to
 * GetNewViewDataHandler, and then the page's next link is followed after a three-second pause.
 * LoadViewList pages the rent list fully, then the sale list, and then calls
 * LoadViewDataOverHandler. GetCurrentHouseData turns a downloaded detail page into an
 * FccsSpiderForBrowser record.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using System;
using System.Text;

namespace HouseClient.WebInfoImport.Website
{
    public class FccsImport : WebInfoImportBase
    {
        private string _rootUrl = string.Empty;
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;

        public FccsImport(string key)
            : base(key)
        {
            // The same gb2312 encoding is passed again to the CollectContext in
            // GetCurrentHouseData.
            this.Encoding = Encoding.GetEncoding("gb2312");
        }

        public override void LoadViewList()
        {
            _rentUrl = "http://member.fccs.com/agency/leaseList.do";
            _sellUrl = "http://member.fccs.com/agency/saleList.do";

            this.NextPage(_rentUrl, HouseDataType.Rent);
            this.NextPage(_sellUrl, HouseDataType.Sell);

            this.LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            Openlab.Utils.Html.HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            // The null check makes the first pass fetch startPage unconditionally; later passes
            // depend on a next link in the page just parsed. No visited pages are recorded, so
            // paging ends only when a page lacks the next link or a download or parse throws.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, nextUrl, out nextUrl))
            {
                try
                {
                    // Any failed download or parse is logged and ends paging for this list.
                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = Openlab.Utils.Html.HtmlDocument.Create(html);

                    foreach (var div in htmlDoc.GetElementsByTagName("div"))
                    {
                        if (!FFHelper.EqualsString(div.CssClass, "des"))
                        {
                            continue;
                        }

                        Openlab.Utils.Html.HtmlElement aTag = null;
                        if (!OpenlabHtmlHelper.TryGetTopHtmlElement(div, "a", ref aTag))
                        {
                            continue;
                        }

                        // The listing href is used as written, not resolved against the page URL
                        // as the next-page link is.
                        string viewDataUrl = aTag.GetAttributeString("href", string.Empty);
                        string title = aTag.Text;
                        string info = string.Empty;
                        //寻找样式是 ell 的 div 元素
                        Openlab.Utils.Html.HtmlElement ellDiv = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(div, TryGetHEByTagEnum.CssClass, "div", "ell", ref ellDiv))
                        {
                            info = ellDiv.Text;
                        }

                        // A listing is kept only when both the ell text and the href are
                        // non-empty.
                        if (!string.IsNullOrEmpty(info) && !string.IsNullOrEmpty(viewDataUrl))
                        {
                            ImportDataItem importData = new ImportDataItem();
                            importData.ViewData = new ViewData()
                            {
                                Url = viewDataUrl,
                                SimpleInfo = info,
                                Type = dataType
                            };

                            ImportData.Add(importData);
                            //拿到一个viewData会触发事件传递给外面
                            this.GetNewViewDataHandler(importData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("SylerioImport NextPage error", ex);
                    break;
                }
                // A three second pause follows every page.
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// 转换页面
        /// </summary>
        private bool TryGegNextPageUrl(Openlab.Utils.Html.HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;

            foreach (var aTag in htmlDoc.GetElementsByTagName("a"))
            {
                // The next link must contain the next-page text and also carry class page. When
                // several match, the last one is kept, resolved against currUrl.
                if (FFHelper.ContainsString(aTag.Text, "下一页")
                    && FFHelper.EqualsString(aTag.CssClass, "page"))
                {
                    nextUrl = FFHelper.GetAbsoluteUrl(aTag.GetAttributeString("href", ""), currUrl);
                }
            }

            return !string.IsNullOrEmpty(nextUrl);
        }

        #region IWebInfoParse 成员
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Ten-second pause before each detail page. The context has no WebBrowser and works
            // from the given html and its parsed document.
            SimpleThread.SleepBySeconds(10);
            WebInfoExtracter.Website.FccsSpiderForBrowser houseData = new WebInfoExtracter.Website.FccsSpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            System.Windows.Forms.WebBrowser webBrowser = null;
            WebInfoExtracter.Website.FccsSpiderForBrowser.GetData(
                new CollectContext(webBrowser,Encoding.GetEncoding("gb2312"))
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
