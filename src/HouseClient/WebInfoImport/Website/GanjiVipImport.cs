/*
 * Collects listing summaries from a back-office post list, limited to the sub-types the instance
 * was built with. For residence, office and shop, LoadViewList either hands the work to a
 * GanjiVipJkkejiaImport created around this instance, when IsJikejia is set, or pages the fixed
 * list URLs itself. NextPage reads each item row of the stbl-infolist table and builds a summary
 * from the row's link and grey spans. It adds each summary to ImportData and passes it to
 * GetNewViewDataHandler. LoadViewDataOverHandler is called once, after all selected sub-types have
 * been handled.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HouseClient.WebInfoImport.Website
{
    public class GanjiVipImport : WebInfoImportBase
    {
        /// <summary>
        /// The list URLs differ only in their houseType value. Whether a list counts as rent or
        /// sale, and which sub-type it is filed under, is decided in LoadViewList.
        /// </summary>
        private string _rentAllUrl = "http://fangvip.ganji.com/post_list.php?houseType=1&";
        private string _rentSeparateUrl = "http://fangvip.ganji.com/post_list.php?houseType=3&";
        private string _sellUrl = "http://fangvip.ganji.com/post_list.php?houseType=5&";
        private string _newUrl = "http://fangvip.ganji.com/post_list.php?houseType=12&";
        private string _Offic_RentUrl = "http://fangvip.ganji.com/post_list.php?houseType=8&";
        private string _Offic_SellUrl = "http://fangvip.ganji.com/post_list.php?houseType=9&";
        private string _Shop_RentUrl = "http://fangvip.ganji.com/post_list.php?houseType=6&";
        private string _Shop_SellUrl = "http://fangvip.ganji.com/post_list.php?houseType=7&";
        /// <summary>
        /// Alternate importer built around this instance; its IsJikejia flag decides in
        /// LoadViewList whether it or the local paging runs.
        /// </summary>
        private GanjiVipJkkejiaImport _jikejiaImport = null;

        public GanjiVipImport(string key, List<HouseDataSubType> subTypeList)
            : base(key, subTypeList)
        {
            this.Encoding = Encoding.UTF8;
            _jikejiaImport = new GanjiVipJkkejiaImport(this);
        }

        public override void LoadViewList()
        {
            // IsJikejia is refreshed only when HousePost is a JikejiaPost; with any other poster
            // the flag keeps whatever value it already had.
            var jikejiaHousePost = this.HousePost as JikejiaPost;
            if (jikejiaHousePost != null)
            {
                _jikejiaImport.IsJikejia = jikejiaHousePost.IsJikejiaUser;
            }

            // The residence branch pages two rent lists and two sale lists. Every item from them
            // gets ResidenceRent as its sub-type, and Type tells rent from sale.
            if (this.SubTypeList.Contains(HouseDataSubType.ResidenceRent))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageHouse();
                }
                else
                {
                    this.NextPage(_rentAllUrl, HouseDataSubType.ResidenceRent, HouseDataType.Rent);
                    this.NextPage(_rentSeparateUrl, HouseDataSubType.ResidenceRent, HouseDataType.Rent);
                    this.NextPage(_sellUrl, HouseDataSubType.ResidenceRent, HouseDataType.Sell);
                    this.NextPage(_newUrl, HouseDataSubType.ResidenceRent, HouseDataType.Sell);
                }
            }
            // Office and shop each page one rent list and one sale list, tagged OfficeRent or
            // ShopRent.
            if (this.SubTypeList.Contains(HouseDataSubType.OfficeRent))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageOffice();
                }
                else
                {
                    this.NextPage(_Offic_RentUrl, HouseDataSubType.OfficeRent, HouseDataType.Rent);
                    this.NextPage(_Offic_SellUrl, HouseDataSubType.OfficeRent, HouseDataType.Sell);
                }
            }
            if (this.SubTypeList.Contains(HouseDataSubType.ShopRent))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageShop();
                }
                else
                {
                    this.NextPage(_Shop_RentUrl, HouseDataSubType.ShopRent, HouseDataType.Rent);
                    this.NextPage(_Shop_SellUrl, HouseDataSubType.ShopRent, HouseDataType.Sell);
                }
            }

            this.LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            Openlab.Utils.Html.HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            // The first pass always fetches startPage; later passes need a next anchor on the page
            // just parsed. No visited URLs are recorded here.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, out nextUrl))
            {
                try
                {
                    // This cookie is set again before every page download, not once per list.
                    base.HousePost.PostHelper.SetCookie(new System.Net.Cookie("fangvip_userc_postlist_freeuser", "true", "/", ".ganji.com"));
                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = Openlab.Utils.Html.HtmlDocument.Create(html);
                    Openlab.Utils.Html.HtmlElement tableDiv = null;

                    // A page without the stbl-infolist table yields no items but is still checked
                    // for a next link.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.CssClass, "table", "stbl-infolist", ref tableDiv))
                    {
                        var tableTrs = tableDiv.GetElementsByTagName("tr");
                        foreach (var tr in tableTrs)
                        {
                            // Only rows marked data-role=item are listings; all other rows are
                            // skipped.
                            if (!FFHelper.EqualsString(tr.GetAttributeString("data-role", ""), "item"))
                            {
                                continue;
                            }

                            var divs = tr.GetElementsByTagName("td");
                            // The link is read from the third cell, so rows with fewer than three
                            // cells are ignored.
                            if (divs.Count > 2)
                            {
                                var div = divs[2];

                                Openlab.Utils.Html.HtmlElement aTag = null;
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(div, "a", ref aTag))
                                {
                                    string viewDataUrl = aTag.GetAttributeString("href", string.Empty);
                                    string title = aTag.Text;

                                    //子项目。
                                    Openlab.Utils.Html.HtmlElement p = null;
                                    // The fc-gray paragraph is searched in the whole row; a row
                                    // without it is dropped even when it has a link.
                                    if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.CssClass, "p", "fc-gray", ref p))
                                    {
                                        // The summary is the title followed by the second span and
                                        // then the first. For title "Room" with spans "A" and "B"
                                        // it becomes "Room-B-A"; with one span it becomes
                                        // "Room-A".
                                        string info2 = title;
                                        var spans = p.GetElementsByTagName("span");
                                        if (spans.Count > 1)
                                        {
                                            info2 += "-" + spans[1].Text;
                                        }
                                        if (spans.Count > 0)
                                        {
                                            info2 += "-" + spans[0].Text;
                                        }

                                        if (!string.IsNullOrEmpty(info2) && !string.IsNullOrEmpty(viewDataUrl))
                                        {
                                            ImportDataItem importData = new ImportDataItem();
                                            importData.ViewData = new ViewData()
                                            {
                                                Url = viewDataUrl,
                                                SimpleInfo = info2,
                                                SubType=subtype,
                                                Type = dataType
                                            };

                                            ImportData.Add(importData);
                                            //拿到一个viewData会触发事件传递给外面
                                            this.GetNewViewDataHandler(importData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("GanjiVipImport NextPage error", ex);
                    // Any failure ends paging for this list; items already raised from earlier
                    // pages stay in ImportData.
                    break;
                }
                // Three-second pause between pages.
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// 转换页面
        /// </summary>
        private bool TryGegNextPageUrl(Openlab.Utils.Html.HtmlDocument htmlDoc, out string url)
        {
            url = string.Empty;

            Openlab.Utils.Html.HtmlElement nextA = null;
            // The next anchor's href is joined to the site root with CombineUrl1. If no such
            // anchor exists, no URL is produced and paging stops.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.CssClass, "a", "next", ref nextA))
            {
                url = FFHelper.CombineUrl1("http://fangvip.ganji.com", nextA.GetAttributeString("href", string.Empty));
            }

            return !string.IsNullOrEmpty(url);
        }

        #region IWebInfoParse 成员
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Waits ten seconds, then lets GanjiSpiderForBrowser parse the url and html into a
            // record with a fresh Guid id.
            SimpleThread.SleepBySeconds(10);
            WebInfoExtracter.Website.GanjiSpiderForBrowser houseData = new WebInfoExtracter.Website.GanjiSpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            houseData.SetData(url, html);

            return houseData;
        }
        #endregion
    }
}
