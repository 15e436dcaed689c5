/*
 * Collects the listings already published in the site's management tables and turns each table row
 * into an ImportDataItem. LoadViewList first resolves the relative root paths against the current
 * post URL. For each selected sub-type it then either hands off to ThreewebImport.NextPageHug or
 * pages through the table itself with NextPage or NextPageFactory, and finally raises
 * LoadViewDataOverHandler. Each row's view URL gets editurl and verificationUrl query parameters
 * appended. DownLoadHouseDataPage later pulls the edit URL back out to fetch the detail page,
 * which GetCurrentHouseData parses. Every method works through the shared ImportBase, which must
 * be assigned before any call.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using HouseCommon;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using DravoBex;

namespace HouseClient.Collect.Website
{
    public class Threee58Import
    {
        #region ,  
        /// <summary>
        ///  58 
        /// </summary>
        public WebInfoImportBase ImportBase = null;

        public void LoadViewList()
        {
            // Only the sell root is tested, but all five roots are rewritten together. Once they
            // are absolute, later calls on the same instance skip resolving them a second time.
            if (!_sell_RootUrl.StartsWith("http"))
            {
                _rent_RootUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _rent_RootUrl);
                _sell_RootUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _sell_RootUrl);
                _Offic_RootUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _Offic_RootUrl);
                _Shop_RootUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _Shop_RootUrl);
                _Factory_RootUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _Factory_RootUrl);
            }

            // Per-type flags from houseStore choose between the combined NextPageHug route and
            // reading the table directly.
            HouseStoreSupport houseStore = HouseStoreSupport.Create(ImportBase);

            // Residence is the only sub-type that runs both a rent pass and a sell pass; the
            // others start as Rent.
            if (ImportBase.SubTypeList.Contains(HouseDataSubType.Residence))
            {
                if (houseStore.RentIsCombineOnly)
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.Residence, HouseDataType.Rent);
                }
                else
                {
                    NextPage(_rent_RootUrl, HouseDataSubType.Residence, HouseDataType.Rent);
                }

                if (houseStore.SellIsCombineOnly)
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.Residence, HouseDataType.Sell);
                }
                else
                {
                    NextPage(_sell_RootUrl, HouseDataSubType.Residence, HouseDataType.Sell);
                }
            }

            // The office, shop and factory branches all test ShopIsCombineOnly.
            if (ImportBase.SubTypeList.Contains(HouseDataSubType.Office))
            {
                if (houseStore.ShopIsCombineOnly)
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.Office, HouseDataType.Rent);
                }
                else
                {
                    NextPage(_Offic_RootUrl, HouseDataSubType.Office, HouseDataType.Rent);
                }
            }

            if (ImportBase.SubTypeList.Contains(HouseDataSubType.Shop))
            {

                if (houseStore.ShopIsCombineOnly)
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.Shop, HouseDataType.Rent);
                }
                else
                {
                    NextPage(_Shop_RootUrl, HouseDataSubType.Shop, HouseDataType.Rent);
                }
            }
            if (ImportBase.SubTypeList.Contains(HouseDataSubType.Factory))
            {
                if (houseStore.ShopIsCombineOnly)
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.Factory, HouseDataType.Rent);
                }
                else
                {
                    // Factory rows may be rent or sale, so NextPageFactory decides the type row by
                    // row from the price text.
                    NextPageFactory(_Factory_RootUrl, HouseDataSubType.Factory, HouseDataType.Rent);
                }
            }

            // Raised after every branch has run, including when SubTypeList selects none of them.
            ImportBase.LoadViewDataOverHandler();
        }

        /// <summary>
        /// Pages through one listing table starting at startPage; the first pass runs with a null
        /// document, and each later pass runs only while a next-page URL is found; a failed
        /// download ends the paging.
        /// </summary>
        public void NextPage(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            string url = startPage;
            // The null document forces the first pass with url = startPage. After that,
            // TryGegNextPageUrl overwrites url, and the loop ends when it finds no next link.
            while (htmlDoc == null || TryGegNextPageUrl(htmlDoc, subtype, dataType, startPage, out url))
            {
                try
                {
                    string html = ImportBase.HousePost.PostHelper.DownloadString(url);
                    htmlDoc = HtmlDocument.Create(html);
                    List<ImportDataItem> importItemList = new List<ImportDataItem>();
                    Openlab.Utils.Html.HtmlElement table = null;
                    // When the ui-table is absent, the page yields no items, but paging still
                    // continues if a next link exists.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByClass, "table", "ui-table", ref table))
                    {
                        foreach (Openlab.Utils.Html.HtmlElement tr in table.GetElementsByTagName("tr"))
                        {
                            // Header and non-listing rows lack the checkbox or the data-id marker
                            // and are skipped.
                            if (!tr.HTML.ContainsString("checkbox") || !tr.HTML.ContainsString("data-id"))
                            {
                                continue;
                            }

                            Openlab.Utils.Html.HtmlElement innerA = null;
                            {
                                Openlab.Utils.Html.HtmlElement ia = null;

                                // The last anchor in the row's top-level div is taken as the
                                // listing link. Its href becomes the view URL and its text becomes
                                // the summary.
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(tr, "div", ref ia))
                                {
                                    List<Openlab.Utils.Html.HtmlElement> aList = ia.GetElementsByTagName("a");
                                    if (aList.Count > 0)
                                    {
                                        innerA = aList[aList.Count - 1];
                                    }
                                }
                            }
                            if (null == innerA)
                            {
                                continue;
                            }
                            string viewUrl = innerA.GetAttributeString("href", string.Empty);

                            string extUrl = string.Empty;
                            Openlab.Utils.Html.HtmlElement aEdit = null;
                            // The edit link is found by its text "编辑". A relative href is made
                            // absolute against startPage and then URL-encoded, so its own ? and &
                            // stay inside one parameter value.
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.ByText, "a", "编辑", ref aEdit))
                            {
                                string editurl = aEdit.GetAttributeString("href", string.Empty);

                                if (!editurl.ContainsString("http"))
                                {
                                    editurl = editurl.GetAbsoluteUrl(startPage);
                                }

                                extUrl = "&editurl=" + HttpUtility.UrlEncode(editurl);
                            }

                            string extUrl2 = string.Empty;
                            Openlab.Utils.Html.HtmlElement aVerificationUrl = null;
                            // The "核验通过" link is handled the same way and carried as a
                            // verificationUrl parameter.
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.ByText, "a", "核验通过", ref aVerificationUrl))
                            {
                                string verificationUrl = aVerificationUrl.GetAttributeString("href", string.Empty);

                                if (!verificationUrl.ContainsString("http"))
                                {
                                    verificationUrl = verificationUrl.GetAbsoluteUrl(startPage);
                                }

                                extUrl2 = "&verificationUrl=" + HttpUtility.UrlEncode(verificationUrl);
                            }



                            // Guarantees a query part so the appended "&editurl=..." is well
                            // formed, e.g. "/item/7" becomes "/item/7?&editurl=...". After this
                            // step viewUrl is never empty, so the check below only screens out
                            // rows with empty link text.
                            if (!viewUrl.ContainsString("?"))
                            {
                                viewUrl += "?";
                            }
                            viewUrl += extUrl + extUrl2;

                            HouseDataType itemType = dataType;
                            // In a rent table, a row whose text contains "万元" is filed as Sell.
                            // Sell tables keep the passed type.
                            if (dataType == HouseDataType.Rent)
                            {
                                if (tr.Text.ContainsString("万元"))
                                {
                                    itemType = HouseDataType.Sell;
                                }
                                else
                                {
                                    itemType = HouseDataType.Rent;
                                }
                            }
                            string simpleInfo = innerA.Text.ClearHTML();

                            if (!string.IsNullOrEmpty(viewUrl) && !string.IsNullOrEmpty(simpleInfo))
                            {
                                ImportDataItem importItem = new ImportDataItem();
                                importItem.ViewData = new ViewData()
                                {
                                    Url = viewUrl,
                                    SimpleInfo = simpleInfo,
                                    SubType = subtype,
                                    Type = itemType
                                };
                                importItemList.Add(importItem);
                            }

                        }
                    }

                    // Items are handed on only after the whole table is read. If a row throws, the
                    // page's collected items are dropped while earlier pages stay imported.
                    foreach (ImportDataItem item in importItemList)
                    {
                        ImportDataItem importItem = item;

                        ImportBase.ImportData.Add(item);

                        ImportBase.GetNewViewDataHandler(importItem);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while downloading, parsing or handling an item logs the error
                    // and ends paging for this table only.
                    RemindLogManager.Error("TC58Import NextPage error", ex);
                    break;
                }

                // A fixed three-second pause between page requests.
                SimpleThread.SleepBySeconds(3);
            }
        }



        /// <summary>
        /// Works like NextPage except for how each row's type is set. A row whose text contains
        /// "元/月" is Rent and any other row is Sell. The result overwrites the dataType parameter,
        /// but TryGegNextPageUrl does not use it.
        /// </summary>
        public void NextPageFactory(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            string url = startPage;
            while (htmlDoc == null || TryGegNextPageUrl(htmlDoc, subtype, dataType, startPage, out url))
            {
                try
                {
                    string html = ImportBase.HousePost.PostHelper.DownloadString(url);
                    htmlDoc = HtmlDocument.Create(html);
                    List<ImportDataItem> importItemList = new List<ImportDataItem>();
                    Openlab.Utils.Html.HtmlElement table = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByClass, "table", "ui-table", ref table))
                    {
                        foreach (Openlab.Utils.Html.HtmlElement tr in table.GetElementsByTagName("tr"))
                        {
                            if (!tr.HTML.ContainsString("checkbox") || !tr.HTML.ContainsString("data-id"))
                            {
                                continue;
                            }

                            Openlab.Utils.Html.HtmlElement innerA = null;
                            {
                                Openlab.Utils.Html.HtmlElement ia = null;

                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(tr, "div", ref ia))
                                {
                                    List<Openlab.Utils.Html.HtmlElement> aList = ia.GetElementsByTagName("a");
                                    if (aList.Count > 0)
                                    {
                                        innerA = aList[aList.Count - 1];
                                    }
                                }
                            }
                            if (null == innerA)
                            {
                                continue;
                            }
                            string viewUrl = innerA.GetAttributeString("href", string.Empty);

                            string extUrl = string.Empty;
                            Openlab.Utils.Html.HtmlElement aEdit = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.ByText, "a", "编辑", ref aEdit))
                            {
                                string editurl = aEdit.GetAttributeString("href", string.Empty);

                                if (!editurl.ContainsString("http"))
                                {
                                    editurl = editurl.GetAbsoluteUrl(startPage);
                                }

                                extUrl = "&editurl=" + HttpUtility.UrlEncode(editurl);
                            }

                            string extUrl2 = string.Empty;
                            Openlab.Utils.Html.HtmlElement aVerificationUrl = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.ByText, "a", "核验通过", ref aVerificationUrl))
                            {
                                string verificationUrl = aVerificationUrl.GetAttributeString("href", string.Empty);

                                if (!verificationUrl.ContainsString("http"))
                                {
                                    verificationUrl = verificationUrl.GetAbsoluteUrl(startPage);
                                }

                                extUrl2 = "&verificationUrl=" + HttpUtility.UrlEncode(verificationUrl);
                            }



                            if (!viewUrl.ContainsString("?"))
                            {
                                viewUrl += "?";
                            }
                            viewUrl += extUrl + extUrl2;

                            if (tr.Text.ContainsString("元/月"))
                            {
                                dataType = HouseDataType.Rent;
                            }
                            else
                            {
                                dataType = HouseDataType.Sell;
                            }

                            string simpleInfo = innerA.Text.ClearHTML();

                            if (!string.IsNullOrEmpty(viewUrl) && !string.IsNullOrEmpty(simpleInfo))
                            {
                                ImportDataItem importItem = new ImportDataItem();
                                importItem.ViewData = new ViewData()
                                {
                                    Url = viewUrl,
                                    SimpleInfo = simpleInfo,
                                    SubType = subtype,
                                    Type = dataType
                                };
                                importItemList.Add(importItem);
                            }

                        }
                    }

                    foreach (ImportDataItem item in importItemList)
                    {
                        ImportDataItem importItem = item;

                        ImportBase.ImportData.Add(item);

                        ImportBase.GetNewViewDataHandler(importItem);
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("TC58Import NextPage error", ex);
                    break;
                }

                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// Fetches the detail page for ImportData.CurrImportItem. It prefers the decoded text after
        /// "&amp;editurl=" in the item's view URL and falls back to the view URL itself.
        /// </summary>
        public string DownLoadHouseDataPage()
        {
            string url = string.Empty;

            string strValue = string.Empty;
            if (FFHelper.TrySubString1(ImportBase.ImportData.CurrImportItem.ViewData.Url, "&editurl=", "", out strValue))
            {
                url = HttpUtility.UrlDecode(strValue);
            }

            if (string.IsNullOrEmpty(url))
            {
                url = ImportBase.ImportData.CurrImportItem.ViewData.Url;
            }

            string html = ImportBase.HousePost.PostHelper.DownloadString(url);
            // An empty result from the normal downloader is retried once through HttpsProxyHelper
            // with utf-8 decoding. Its result is returned as is.
            if (string.IsNullOrEmpty(html))
            {
                html = HttpsProxyHelper.GetHttpResult(ImportBase.HousePost.PostHelper, url, "utf-8");
            }
            return html;
        }

        #endregion


        /// <summary>
        /// Site-relative until LoadViewList resolves them. Because they are instance fields, the
        /// resolved absolute values persist for the rest of the instance's life.
        /// </summary>
        string _rent_RootUrl = "/zf58/kcfy58";
        string _sell_RootUrl = "/esf58/kcfy58";
        string _Offic_RootUrl = "/jp58/kcfyxz58";
        string _Shop_RootUrl = "/jp58/kcfysp58";
        string _Factory_RootUrl = "/jp58/kcfycf58";

        /// <summary>
        /// Ignores subType and dataType. It returns true only when ThreewebImport produced a
        /// non-empty URL, and url starts as empty so a failed lookup never reuses the previous
        /// page.
        /// </summary>
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, HouseDataSubType subType, HouseDataType dataType, string startUrl, out string url)
        {
            url = string.Empty;

            ThreewebImport.TryGegNextPageUrl(htmlDoc, startUrl, out url);

            return !string.IsNullOrEmpty(url);
        }

        /// <summary>
        /// Waits ten seconds before each parse, gives houseData a fresh Guid id that replaces any
        /// earlier one, and lets Threeweb_EditHouse.GetData fill the fields. The image delegate
        /// captures houseData and only runs when an image is downloaded later.
        /// </summary>
        public HouseData GetCurrentHouseData(HouseData houseData, string url, string html)
        {
            SimpleThread.SleepBySeconds(10);

            CollectContext context = new CollectContext();
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument = HtmlDocument.Create(html);
            houseData.Id = Guid.NewGuid().ToString();

            Threeweb_EditHouse.GetData(ImportBase, context, ref houseData);
            houseData.DownloadImageHandler = delegate(HouseImage img)
            {
                Image imgData = DravoBexDownloadImage.DownloadImageData58(houseData, img);

                return imgData;
            };

            return houseData;
        }
    }
}
