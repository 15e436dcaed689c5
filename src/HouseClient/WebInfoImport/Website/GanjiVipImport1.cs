/*
 * Collects listing summaries from three back-office post lists, two paged as rent and one as sale,
 * with no sub-type filtering. NextPage reads each data-role=item row of the stbl-infolist table,
 * takes the link from the third cell and builds a summary from the row's fc-gray paragraph. It
 * adds each result to ImportData, passes it to GetNewViewDataHandler, and follows the next anchor
 * after three seconds. LoadViewDataOverHandler is called once, after the three lists.
 * GetCurrentHouseData turns a detail page into a GanjiSpiderForBrowser record.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using System;
using System.Text;

namespace HouseClient.WebInfoImport.Website
{
    public class GanjiVipImport1 : WebInfoImportBase
    {
        /// <summary>
        /// The lists differ only in houseType; LoadViewList decides which count as rent and which
        /// as sale.
        /// </summary>
        private string _rentAllUrl = "http://fangvip.ganji.com/post_list.php?houseType=1&";
        private string _rentSeparateUrl = "http://fangvip.ganji.com/post_list.php?houseType=3&";
        private string _rentSellUrl = "http://fangvip.ganji.com/post_list.php?houseType=5&";

        public GanjiVipImport1(string key)
            : base(key)
        {
            this.Encoding = Encoding.UTF8;
        }

        public override void LoadViewList()
        {
            this.NextPage(_rentAllUrl, HouseDataType.Rent);
            this.NextPage(_rentSeparateUrl, HouseDataType.Rent);
            this.NextPage(_rentSellUrl, HouseDataType.Sell);

            this.LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            Openlab.Utils.Html.HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            // The first pass fetches startPage; later passes continue only while the parsed page
            // has a next anchor. A page missing that anchor, or any exception, ends the list.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, out nextUrl))
            {
                try
                {
                    string html = this.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = Openlab.Utils.Html.HtmlDocument.Create(html);
                    Openlab.Utils.Html.HtmlElement tableDiv = null;

                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.CssClass, "table", "stbl-infolist", ref tableDiv))
                    {
                        var tableTrs = tableDiv.GetElementsByTagName("tr");
                        foreach (var tr in tableTrs)
                        {
                            if (!FFHelper.EqualsString(tr.GetAttributeString("data-role", ""), "item"))
                            {
                                continue;
                            }

                            var divs = tr.GetElementsByTagName("td");
                            // Rows with fewer than three cells cannot hold the link and are
                            // skipped.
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
                                    if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.CssClass, "p", "fc-gray", ref p))
                                    {
                                        // The summary is the title, then the second span, then the
                                        // first: title "Flat" with spans "X" and "Y" gives
                                        // "Flat-Y-X".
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

                                        // info2 already holds the title, so it is empty only when
                                        // the title is empty and there are no spans. In practice
                                        // the href is the deciding check.
                                        if (!string.IsNullOrEmpty(info2) && !string.IsNullOrEmpty(viewDataUrl))
                                        {
                                            ImportDataItem importData = new ImportDataItem();
                                            importData.ViewData = new ViewData()
                                            {
                                                Url = viewDataUrl,
                                                SimpleInfo = info2,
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
                    // A single failed page ends this list; earlier items remain in ImportData.
                    break;
                }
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
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.CssClass, "a", "next", ref nextA))
            {
                // Relative next hrefs are joined onto the site root.
                url = FFHelper.CombineUrl1("http://fangvip.ganji.com", nextA.GetAttributeString("href", string.Empty));
            }

            return !string.IsNullOrEmpty(url);
        }

        #region IWebInfoParse 成员
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Ten-second pause, then the spider parses the url and html into a record with a new
            // Guid id.
            SimpleThread.SleepBySeconds(10);
            WebInfoExtracter.Website.GanjiSpiderForBrowser houseData = new WebInfoExtracter.Website.GanjiSpiderForBrowser();
            houseData.Id = Guid.NewGuid().ToString();
            houseData.SetData(url, html);

            return houseData;
        }
        #endregion
    }
}
