/*
 * Imports the account's own listings from the site's agent list pages. LoadViewList takes the root
 * URL from the post helper's address and walks the rent list pages, then the sell list pages. Each
 * usable table row becomes an ImportDataItem carrying the edit URL, a title and a sub type, and
 * every new item is reported through GetNewViewDataHandler. Later, the base class downloads each
 * item's URL through DownLoadHouseDataPage and wraps the page in a SouFunSpiderForBrowser via
 * GetCurrentHouseData. LoadViewList must run first, because next-page links are built on _rootUrl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Openlab.Utils.Html;
using HouseClient.Collect.Import;
using System.Threading;
using System.Web;
using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Website;

namespace HouseClient.Collect.Website
{
    public class WirelesssfbImport : WebInfoImportBase {
        /// <summary>
        /// Set by LoadViewList and prefixed onto every next-page href in TryGegNextPageUrl.
        /// </summary>
        private string _rootUrl = string.Empty;

        private string _rentUrl1 = string.Empty;
        private string _rentUrl2 = string.Empty;

        private string _sellUrl1 = string.Empty;
        private string _sellUrl2 = string.Empty;

        public WirelesssfbImport(string key) : base(key) {
            Encoding = Encoding.GetEncoding("gb2312");
        }

        #region LoadData overload

        /// <summary>
        /// The root is the post helper URL up to its first ".com", with ".com" added back. If no
        /// ".com" is found, the start URLs stay empty. Rent pages are walked fully before sell
        /// pages, and only then is LoadViewDataOverHandler raised.
        /// </summary>
        public override void LoadViewList() {
            if (FFHelper.TrySubString1(HousePost.PostHelper.Url, string.Empty, ".com", out _rootUrl)) {
                _rootUrl += ".com";
                _rentUrl1 = _rootUrl + "/magent/house/houselistall.aspx?businesstype=cz";
                _sellUrl1 = _rootUrl + "/magent/house/houselistall.aspx?businesstype=cs";
            }
            NextPage(_rentUrl1, HouseDataType.Rent);
            NextPage(_sellUrl1, HouseDataType.Sell);
            LoadViewDataOverHandler();
        }

        /// <summary>
        /// On the first pass htmldoc is null, so startPage is downloaded without checking for a
        /// next link. After that the loop continues only while TryGegNextPageUrl finds one, and
        /// that call also overwrites currPage. Any exception logs and ends this data type's walk.
        /// Pages are three seconds apart.
        /// </summary>
        private void NextPage(string startPage, HouseDataType dataType) {
            HtmlDocument htmldoc = null;
            string currPage = startPage;
            while (htmldoc == null || TryGegNextPageUrl(htmldoc, out currPage)) {
                try {
                    string htmlsource = string.Empty;
                    htmlsource = HousePost.PostHelper.DownloadString(currPage);
                    htmldoc = HtmlDocument.Create(htmlsource);
                    HtmlElement list = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmldoc, TryGetHEByTagEnum.Attribute_ClassName, "div", "tab-list-01", ref list)) {
                        IList<HtmlElement> htd;
                        HtmlElement htmltitle, htmleditlink;
                        string houseTitle;
                        string str;
                        HtmlElement temp;
                        string url;
                        foreach (HtmlElement dataHtml in list.GetElementsByTagName("tr")) {

                            htd = dataHtml.GetElementsByTagName("td");
                            // Rows with fewer than three td cells are skipped; the second cell
                            // holds the title and the sub type tag.
                            if(htd.Count <3)
                                continue;
                            htmltitle = htd[1];
                            htmleditlink = null;
                            // A row is kept only if it has an anchor whose text equals 修改
                            // ("modify"), because the import URL comes from that link.
                            foreach (HtmlElement link in dataHtml.GetElementsByTagName("a")) {
                                if (FFHelper.EqualsString(link.Text, "修改")) {
                                    htmleditlink = link;
                                    break;
                                }
                            }
                            if(htmleditlink ==null)
                                continue;
                            // The whole cell's cleaned text is the fallback title. When a "mt5"
                            // paragraph exists, the title becomes the bold span's text, a space,
                            // then the paragraph text. If the span is missing, the title starts
                            // with that space.
                            houseTitle = FFHelper.ClearHTML(htmltitle.Text);
                            str = string.Empty;
                            temp = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(htmltitle, TryGetHEByTagEnum.Attribute_Value, "span", "bold ft16 bluecolor", ref temp)) {
                                str = FFHelper.ClearHTML(temp.Text);
                            }
                            temp = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(htmltitle, TryGetHEByTagEnum.Attribute_Value, "p", "mt5", ref temp)) {
                                houseTitle = string.Format("{0} {1}", str, FFHelper.ClearHTML(temp.Text));
                            }

                            url = string.Empty;

                            // The edit URL is the first quoted argument of ModifyLinkClick(...).
                            // It is HTML-decoded so that &amp; becomes &, then resolved against
                            // the start page.
                            FFHelper.TrySubString1(htmleditlink.HTML, "ModifyLinkClick('", "'",out url);
                            url = HttpUtility.HtmlDecode(url);
                            // Relative edit URLs are resolved against startPage, not the page
                            // being read.
                            url = FFHelper.GetAbsoluteUrl(url, startPage);

                            // The tag is searched in the raw title cell text. [商铺] (shop) is
                            // checked before [写字楼] (office), and rows with neither default to
                            // House.
                            HouseDataSubType subType= HouseDataSubType.House;
                            if (FFHelper.ContainsString(htmltitle.Text, "[商铺]")) {
                                subType = HouseDataSubType.Shop;
                            } else if (FFHelper.ContainsString(htmltitle.Text, "[写字楼]")) {
                                subType = HouseDataSubType.Office;
                            }
                            // Rows with an empty title or an empty edit URL are dropped.
                            if (!string.IsNullOrEmpty(houseTitle) && !string.IsNullOrEmpty(url)) {
                                var item = new ImportDataItem();
                                item.ViewData = new ViewData() { Url = url, SimpleInfo = houseTitle, Type = dataType, SubType =subType };

                                base.ImportData.Add(item);
                                GetNewViewDataHandler(item);
                            }
                        }
                    }
                } catch (Exception ex) {
                    RemindLogManager.Error("SoufunImport NextPage error", ex);
                    break;
                }
                Thread.Sleep(TimeSpan.FromSeconds(3));
            }
        }

        /// <summary>
        /// The first anchor whose text equals 下一页 decides the result. If its markup contains
        /// "javascript", url stays empty and false ends the walk. Otherwise the raw href is
        /// appended to _rootUrl, which assumes the href starts with a slash.
        /// </summary>
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, out string url) {
            url = string.Empty;
            if(htmlDoc.HTML.Contains("下一页")){
                IList<HtmlElement> alinks = htmlDoc.GetElementsByTagName("a");
                foreach (HtmlElement link in alinks) {
                    if (FFHelper.EqualsString(link.Text, "下一页")) {
                        if (!FFHelper.ContainsString(link.HTML, "javascript")) {
                            url = _rootUrl + link.GetAttributeString("href", string.Empty);
                        }
                        break;
                    }
                }
            }
            return !string.IsNullOrEmpty(url);
        }

        /// <summary>
        /// Downloads the page at the URL of the item currently being imported.
        /// </summary>
        protected override string DownLoadHouseDataPage() {
            String url = this.ImportData.CurrImportItem.ViewData.Url;
            string html = this.HousePost.PostHelper.DownloadString(url);
            return html;

        }

        /// <summary>
        /// Each parse waits ten seconds first. The spider object itself is returned as the
        /// HouseData, with a fresh GUID as its Id.
        /// </summary>
        protected override HouseData GetCurrentHouseData(string url, string html) {
            SimpleThread.SleepBySeconds(10);
            SouFunSpiderForBrowser soufunSpider = new SouFunSpiderForBrowser();
            soufunSpider.Id = Guid.NewGuid().ToString();
            soufunSpider.SetData(url, html);

            return soufunSpider;

        }

        /// <summary>
        /// The result is the absolute URI the client's last response came from, after any
        /// redirects.
        /// </summary>
        protected override string GetRedirectUrl(string url, HttpClient client) {
            string narrowedUrl = client.Response.ResponseUri.AbsoluteUri;
            return narrowedUrl;
        }
        #endregion
    }
}
