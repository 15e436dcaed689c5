/*
 * Imports listings from the site's management list pages. LoadViewList pages through up to six
 * list tables, turns each row with an edit link into an ImportDataItem and then signals that
 * listing is over. The root URL derived from PostHelper.Url is shared state, and LoadViewList must
 * set it before paging because TryGegNextPageUrl builds every next-page URL from it. Each
 * collected item is appended to ImportData and announced through GetNewViewDataHandler straight
 * away. DownLoadHouseDataPage and GetCurrentHouseData then work on ImportData.CurrImportItem: they
 * download its edit page and hand the markup to a SouFunSpiderForBrowser.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HouseClient.Collect.Website
{
    public class SoufunImport : WebInfoImportBase
    {
        /// <summary>
        /// Scheme and host ending in .com. LoadViewList sets it, and it is the prefix of every list
        /// URL and every next-page URL.
        /// </summary>
        string _rootUrl = string.Empty;

        //imporet url
        string _rentUrl1 = string.Empty;
        string _rentUrl2 = string.Empty;
        string _sellUrl1 = string.Empty;
        string _sellUrl2 = string.Empty;
        string _Offic_RentUrl = string.Empty;
        string _Offic_SellUrl = string.Empty;
        string _Shop_RentUrl = string.Empty;
        string _Shop_SellUrl = string.Empty;

        public SoufunImport(string key, List<HouseDataSubType> subTypeList)
            : base(key, subTypeList)
        {
            // List and detail pages are decoded as gb2312.
            Encoding = Encoding.GetEncoding("gb2312");
        }

        public override void LoadViewList()
        {
            // Keeps PostHelper.Url up to .com and then re-appends .com, because the end marker is
            // not part of the cut text. If .com is not found, the branch is skipped and all six
            // list URLs stay empty.
            if (FFHelper.TrySubString1(HousePost.PostHelper.Url, string.Empty, ".com", out _rootUrl))
            {
                _rootUrl += ".com";
                _rentUrl1 = _rootUrl + "/magent/house/houselistall.aspx?businesstype=cz";
                _sellUrl1 = _rootUrl + "/magent/house/houselistall.aspx?businesstype=cs";

                _Offic_RentUrl = _rootUrl + "/magent/house/HouseListOfficeAll.aspx?businesstype=cz";
                _Offic_SellUrl = _rootUrl + "/magent/house/HouseListOfficeAll.aspx?businesstype=cs";

                _Shop_RentUrl = _rootUrl + "/magent/house/HouseListShopAll.aspx?businesstype=cz";
                _Shop_SellUrl = _rootUrl + "/magent/house/HouseListShopAll.aspx?businesstype=cs";
            }

            // Residential tables use NextPage, which works out each row's subtype from its text;
            // office and shop tables use NextPage1 with the subtype fixed by the caller. The
            // tables run one after another on the calling thread, each with its own 3 second waits
            // between pages.
            if (SubTypeList.Contains(HouseDataSubType.Res))
            {
                NextPage(_rentUrl1, HouseDataType.Rent);
                NextPage(_sellUrl1, HouseDataType.Sell);
            }

            if (SubTypeList.Contains(HouseDataSubType.Offi))
            {
                NextPage1(_Offic_RentUrl, HouseDataSubType.Offi, HouseDataType.Rent);
                NextPage1(_Offic_SellUrl, HouseDataSubType.Offi, HouseDataType.Sell);
            }

            if (SubTypeList.Contains(HouseDataSubType.Shop))
            {
                NextPage1(_Shop_RentUrl, HouseDataSubType.Shop, HouseDataType.Rent);
                NextPage1(_Shop_SellUrl, HouseDataSubType.Shop, HouseDataType.Sell);
            }

            // Called only after every selected table has been paged through or has stopped on an
            // error.
            LoadViewDataOverHandler();
        }

        /// <summary>
        /// Pages through one residential list table, starting at startPage and following next-page
        /// links.
        /// </summary>
        void NextPage(string startPage, HouseDataType dataType)
        {
            HtmlDocument currHtmlDoc = null;

            // currHtmlDoc starts null, so the loop condition lets the first pass download
            // startPage without asking for a next page. Later passes take currUrl from the last
            // downloaded document, and the loop ends when that document has no usable next link.
            string currUrl = startPage;

            // If a download or parse throws, the error is logged and paging of this table stops.
            while (currHtmlDoc == null || TryGegNextPageUrl(currHtmlDoc, out currUrl))
            {
                try
                {
                    string html = string.Empty;
                    html = HousePost.PostHelper.DownloadString(currUrl);

                    currHtmlDoc = HtmlDocument.Create(html);
                    HtmlElement htmlElement = null;
                    // Only the div with id tab-list-01 is scanned; a page without it adds no
                    // items, but its next link is still followed.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(currHtmlDoc, TryGetHEByTagEnum.ById, "div", "tab-list-01", ref htmlElement))
                    {
                        foreach (HtmlElement trele in htmlElement.GetElementsByTagName("tr"))
                        {
                            List<HtmlElement> tdEleS = trele.GetElementsByTagName("td");
                            // Rows with fewer than three cells, such as header rows, are skipped;
                            // the second cell holds the listing description.
                            if (tdEleS.Count < 3)
                            {
                                continue;
                            }

                            HtmlElement discriptionTD = tdEleS[1];

                            HtmlElement updatelink = null;
                            // Only rows with a link whose text is exactly 修改 are imported, because
                            // that link's markup carries the edit URL.
                            foreach (var item in trele.GetElementsByTagName("a"))
                            {
                                if (FFHelper.EqualsString(item.Text, "修改"))
                                {
                                    updatelink = item;
                                    break;
                                }
                            }

                            if (updatelink != null)
                            {
                                string desString = FFHelper.ClearHTML(discriptionTD.Text);
                                string nameString = string.Empty;

                                HtmlElement eleName = null;
                                if (OpenlabHtmlHelper.TryGetHtmlElement(discriptionTD, TryGetHEByTagEnum.ByCssClass, "span", "bold ft16 bluecolor", ref eleName))
                                {
                                    nameString = FFHelper.ClearHTML(eleName.Text);
                                }

                                HtmlElement eleDes = null;
                                if (OpenlabHtmlHelper.TryGetHtmlElement(discriptionTD, TryGetHEByTagEnum.ByCssClass, "p", "mt5", ref eleDes))
                                {
                                    // When the mt5 paragraph exists, the summary becomes the name,
                                    // a space and the paragraph text, so name 'A' and text 'B'
                                    // give 'A B'. Without the name span, the result starts with a
                                    // space.
                                    desString = string.Format("{0} {1}", nameString, FFHelper.ClearHTML(eleDes.Text));
                                }

                                string modifyUrl = string.Empty;

                                // The edit URL is the first quoted argument of the ModifyLinkClick
                                // call in the link's markup. It is HTML-decoded so that &amp; in
                                // query strings becomes &.
                                FFHelper.TrySubString1(updatelink.HTML, "ModifyLinkClick('", "'", out modifyUrl);


                                modifyUrl = System.Web.HttpUtility.HtmlDecode(modifyUrl);

                                // Relative edit URLs are resolved against startPage, the table's
                                // first page, not against the page being read.
                                modifyUrl = FFHelper.GetAbsoluteUrl(modifyUrl, startPage);

                                HouseDataSubType subType = HouseDataSubType.Res; 

                                // Rows marked [商铺] in the description are shop listings and rows
                                // marked [写字楼] are office listings; all other rows count as
                                // residential. A row whose subtype is not in SubTypeList is then
                                // dropped.
                                if (FFHelper.ContainsString(discriptionTD.Text, "[商铺]"))
                                {
                                    subType = HouseDataSubType.Shop;
                                }else if (FFHelper.ContainsString(discriptionTD.Text, "[写字楼]"))
                                {
                                    subType = HouseDataSubType.Offi;
                                }

                                if (!SubTypeList.Contains(subType))
                                    continue;

                                // A row is kept only when it has both a summary and an edit URL.
                                if (!string.IsNullOrEmpty(desString) && !string.IsNullOrEmpty(modifyUrl))
                                {
                                    ImportDataItem idt = new ImportDataItem();
                                    idt.ViewData = new ViewData()
                                    {
                                        Url = modifyUrl,
                                        SimpleInfo = desString,
                                        Type = dataType,
                                        SubType = subType,
                                    };

                                    // The item is added to ImportData before the handler is
                                    // called, so the handler sees it already in the collection.
                                    ImportData.Add(idt);

                                    GetNewViewDataHandler(idt);
                                }

                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("SoufunImport NextPage error", ex);
                    break;
                }

                // A 3 second wait between pages keeps requests to the site spaced out.
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// Same paging, row filtering and summary building as NextPage, but every row gets the
        /// caller's subType instead of one read from the row text.
        /// </summary>
        void NextPage1(string startPage, HouseDataSubType subType, HouseDataType dataType)
        {
            HtmlDocument currHtmlDoc = null;

            string currUrl = startPage;

            while (currHtmlDoc == null || TryGegNextPageUrl(currHtmlDoc, out currUrl))
            {
                try
                {
                    string html = string.Empty;
                    html = HousePost.PostHelper.DownloadString(currUrl);

                    currHtmlDoc = HtmlDocument.Create(html);
                    HtmlElement htmlElement = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(currHtmlDoc, TryGetHEByTagEnum.ById, "div", "tab-list-01", ref htmlElement))
                    {
                        foreach (HtmlElement trele in htmlElement.GetElementsByTagName("tr"))
                        {
                            List<HtmlElement> tdEleS = trele.GetElementsByTagName("td");
                            if (tdEleS.Count < 3)
                            {
                                continue;
                            }

                            HtmlElement discriptionTD = tdEleS[1];

                            HtmlElement updatelink = null;
                            foreach (var item in trele.GetElementsByTagName("a"))
                            {
                                if (FFHelper.EqualsString(item.Text, "修改"))
                                {
                                    updatelink = item;
                                    break;
                                }
                            }

                            if (updatelink != null)
                            {
                                string desString = FFHelper.ClearHTML(discriptionTD.Text);
                                string nameString = string.Empty;

                                HtmlElement eleName = null;
                                if (OpenlabHtmlHelper.TryGetHtmlElement(discriptionTD, TryGetHEByTagEnum.ByCssClass, "span", "bold ft16 bluecolor", ref eleName))
                                {
                                    nameString = FFHelper.ClearHTML(eleName.Text);
                                }

                                HtmlElement eleDes = null;
                                if (OpenlabHtmlHelper.TryGetHtmlElement(discriptionTD, TryGetHEByTagEnum.ByCssClass, "p", "mt5", ref eleDes))
                                {
                                    desString = string.Format("{0} {1}", nameString, FFHelper.ClearHTML(eleDes.Text));
                                }

                                string modifyUrl = updatelink.GetAttributeString("href","");

                                // The edit URL is read from the first ModifyLinkClick argument in
                                // the link markup, then decoded and resolved against startPage as
                                // in NextPage.
                                FFHelper.TrySubString1(updatelink.HTML, "ModifyLinkClick('", "'", out modifyUrl);
                                modifyUrl = System.Web.HttpUtility.HtmlDecode(modifyUrl);
                                modifyUrl = FFHelper.GetAbsoluteUrl(modifyUrl, startPage);

                                // subType is fixed for the whole call, so this check keeps or
                                // drops every row of the table alike.
                                if (!SubTypeList.Contains(subType))
                                    continue;

                                if (!string.IsNullOrEmpty(desString) && !string.IsNullOrEmpty(modifyUrl))
                                {
                                    ImportDataItem idt = new ImportDataItem();
                                    idt.ViewData = new ViewData()
                                    {
                                        Url = modifyUrl,
                                        SimpleInfo = desString,
                                        Type = dataType,
                                        SubType = subType,
                                    };

                                    ImportData.Add(idt);

                                    GetNewViewDataHandler(idt);
                                }

                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("SoufunImport NextPage error", ex);
                    break;
                }

                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// Finds the first anchor whose text is 下一页 and builds the URL by appending its href to
        /// _rootUrl, so a root-relative href such as '/magent/house/houselistall.aspx?page=2'
        /// becomes the root plus that path.
        /// </summary>
        bool TryGegNextPageUrl(HtmlDocument htmlDoc, out string url)
        {
            url = string.Empty;

            // This quick text test skips the anchor scan on pages with no next link at all.
            if (htmlDoc.HTML.Contains("下一页"))
            {
                List<HtmlElement> list = htmlDoc.GetElementsByTagName("a");
                foreach (var item in list)
                {
                    if (FFHelper.EqualsString(item.Text, "下一页"))
                    {
                        // An anchor whose markup contains javascript gives no URL, and that ends
                        // paging.
                        if (!FFHelper.ContainsString(item.HTML, "javascript"))
                        {
                            url = _rootUrl + item.GetAttributeString("href", string.Empty);
                        }

                        break;
                    }
                }
            }

            // Returns true only when a URL was built; otherwise the out value is the empty string.
            return !string.IsNullOrEmpty(url);
        }

        protected override string DownLoadHouseDataPage()
        {
            // Downloads the edit page recorded for the item currently being imported.
            string url = ImportData.CurrImportItem.ViewData.Url;

            //http://bj.zu.fang.com/chuzu/3_15245439_1.htm

            string html = HousePost.PostHelper.DownloadString(url);

            return html;
        }

        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Waits 10 seconds before parsing each detail page, which spaces detail requests
            // further apart than list pages.
            SimpleThread.SleepBySeconds(10);

            SouFunSpiderForBrowser houseData = new SouFunSpiderForBrowser();
            // Each parsed record gets a fresh GUID string as its Id.
            houseData.Id = Guid.NewGuid().ToString();
            houseData.SetData(url, html);

            return houseData;
        }

        protected override string GetRedirectUrl(string url, HttpClient client)
        {
            // Returns the address the response reports it came from, which differs from url when
            // the server redirected.
            string reUrl = client.Response.ResponseUri.AbsoluteUri;
            return reUrl;
        }
    }
}
