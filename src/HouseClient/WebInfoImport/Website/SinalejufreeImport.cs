/*
 * Collects rent and sale listing summaries from a free listing site and keeps only the sub-types
 * the instance was built with. NextPage scans each col-main div and picks a residence, shop or
 * office sub-type from markers in its HTML, skipping sub-types not in SubTypeList. It takes the
 * detail URL from an open('...') call in the title markup and passes each item to ImportData and
 * GetNewViewDataHandler. Paging follows the next-page link until none is usable or an error
 * occurs, with three seconds between pages. LoadViewList pages rent, then sale, then calls
 * LoadViewDataOverHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;

namespace HouseClient.WebInfoImport.Website
{
    public class SinalejufreeImport : WebInfoImportBase
    {
        private string _rootUrl = string.Empty;
        private string _rentUrl = @"http://j.esf.sylerio.com/house/rent/";
        private string _sellUrl = @"http://j.esf.sylerio.com/house/sale/";
        private string _getViewUrl = string.Empty;

        public SinalejufreeImport(string key, List<HouseDataSubType> subTypeList)
            : base(key, subTypeList)
        {
            this.Encoding = Encoding.UTF8;
        }

        public override void LoadViewList()
        {
            this.NextPage(_rentUrl, HouseDataType.Rent);
            this.NextPage(_sellUrl, HouseDataType.Sell);

            this.LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            Openlab.Utils.Html.HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            // The first pass always fetches startPage. No visited URLs are recorded, so paging
            // relies on the page no longer offering a usable next link.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, nextUrl, out nextUrl))
            {
                try
                {
                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = Openlab.Utils.Html.HtmlDocument.Create(html);

                    var divs = htmlDoc.GetElementsByTagName("div");

                    foreach (var div in divs)
                    {
                        if (!FFHelper.EqualsString(div.CssClass, "col-main"))
                        {
                            continue;
                        }

                        Openlab.Utils.Html.HtmlElement div1 = null;
                        OpenlabHtmlHelper.TryGetHtmlElement(div, TryGetHEByTagEnum.CssClass, "div", "house-title", ref div1);

                        Openlab.Utils.Html.HtmlElement div2 = null;
                        OpenlabHtmlHelper.TryGetHtmlElement(div, TryGetHEByTagEnum.CssClass, "div", "house-info txt-cut", ref div2);

                        // A listing without the house-title div is skipped; the house-info div is
                        // optional.
                        if (div1 != null)
                        {
                            //确定子房源类型
                            var subType = HouseDataSubType.ResidenceRent;
                            // The shop and office markers are checked in that order, so a listing
                            // containing both ends up as OfficeRent, and one with neither stays
                            // ResidenceRent.
                            if (FFHelper.ContainsString(div.HTML, "[商铺]"))
                            {
                                subType = HouseDataSubType.ShopRent;
                            }
                            if (FFHelper.ContainsString(div.HTML, "[写字楼]"))
                            {
                                subType = HouseDataSubType.OfficeRent;
                            }

                            //过滤掉不需要的子房源类型
                            if (!this.SubTypeList.Contains(subType))
                            {
                                continue;
                            }

                            string getViewUrl = string.Empty;

                            string info = string.Empty;

                            // With an info div the summary is "title,info" with markup cleared;
                            // without one, the raw title text is used.
                            info = div1.Text;
                            if (div2 != null)
                            {
                                info += "," + div2.Text;
                                info = FFHelper.ClearHTML(info);
                            }

                            FFHelper.TrySubString1(div1.HTML, "open('", "'", out getViewUrl);
                            if (!FFHelper.ContainsString(getViewUrl, "http"))
                            {
                                getViewUrl = "http:" + getViewUrl;
                            }

                            if (!string.IsNullOrEmpty(info) && !string.IsNullOrEmpty(getViewUrl))
                            {
                                ImportDataItem importData = new ImportDataItem();
                                importData.ViewData = new ViewData()
                                {
                                    Url = getViewUrl,
                                    SimpleInfo = info,
                                    Type = dataType,
                                    SubType = subType
                                };

                                ImportData.Add(importData);
                                //拿到一个viewData会触发事件传递给外面
                                this.GetNewViewDataHandler(importData);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("SylerioImport NextPage error", ex);
                    // Any failure ends paging for this list.
                    break;
                }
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
                // The anchor text must equal the next-page text exactly, and the last such anchor
                // wins. One whose resolved URL contains javascript counts as no link.
                if (FFHelper.EqualsString(aTag.Text, "下一页"))
                {
                    nextUrl = FFHelper.GetAbsoluteUrl(aTag.GetAttributeString("href", ""), currUrl);
                    if (FFHelper.ContainsString(nextUrl, "javascript"))
                    {
                        nextUrl = string.Empty;
                    }
                }
            }

            return !string.IsNullOrEmpty(nextUrl);
        }

        #region IWebInfoParse 成员
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Ten-second pause. SinalejufreeSpiderForBrowser.GetData then fills a
            // SinalejuSpiderForBrowser record, which has a fresh Guid id, from the url and html.
            SimpleThread.SleepBySeconds(10);
            WebInfoExtracter.Website.SinalejuSpiderForBrowser houseData = new WebInfoExtracter.Website.SinalejuSpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            WebInfoExtracter.Website.SinalejufreeSpiderForBrowser.GetData(url, html, houseData);

            return houseData;
        }
        #endregion
    }
}
