/*
 * Collects a broker's listing rows from a site's management pages into the shared import base,
 * then downloads and parses single listings. LoadViewList turns fixed relative paths into absolute
 * URLs. For each selected subtype it calls either ThreewebImport.NextPageHug or this class's own
 * NextPage crawl, then signals the end through LoadViewDataOverHandler. NextPage packs each row's
 * edit and verification links into the stored URL as encoded query parameters.
 * DownLoadHouseDataPage later reads them back with GetQueryString, and GetCurrentHouseData parses
 * the downloaded HTML. ImportBase is dereferenced throughout, so it must be assigned before any
 * call.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DravoBex;

namespace HouseClient.Collect.Website
{
    public class ThreeeAnjukeImport
    {
        #region 导入数据

        /// <summary>
        /// Crawls run one after another on the calling thread, and each NextPage waits 3 seconds
        /// per page. Within 二手房, rent is collected before sell. The shop/office page is crawled at
        /// most once, however many of its subtypes are selected.
        /// </summary>
        public void LoadViewList()
        {
            _sellUrl = "/combo/broker/manage/ajk/v2/"; //一站式精品
            _newUrl = "/xf/house/manage/"; //经纪人新上楼盘数据管理
            _rentUrl = "/combo/broker/manage/hz/v2/?from=V1"; //一站式普通
            _shop_office_Url = "/combo/broker/manage/jp/"; //经纪人商铺数据管理


            // The four paths assigned just above are all relative literals, so this branch runs.
            // Each path is joined to the current post URL through GetContextUrl.
            if (!_sellUrl.StartsWith("http"))
            {
                _sellUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _sellUrl);
                _newUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _newUrl);
                _rentUrl = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _rentUrl);

                _shop_office_Url = HousePostBase.GetContextUrl(ImportBase.HousePost.CurUrl, _shop_office_Url);
            }

            HouseStoreSupport store = HouseStoreSupport.Create(ImportBase);
            // One pass over the shop/office page is enough, because NextPage keeps rows for every
            // selected subtype it recognises. This flag stops 写字楼, 商铺 and 旧商铺 from each crawling
            // the same page again. When ShopIsCombineOnly is set, NextPageHug is called once per
            // subtype instead.
            bool shopOfficeLoaded = false;

            if (ImportBase.SubTypeList.Contains(HouseDataSubType.二手房))
            {
                if (store.RentIsCombineOnly)
                {
                    //合租和整租放在一起
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.二手房, HouseDataType.Rent);                  
                }
                else
                {
                    NextPage(_rentUrl, false, HouseDataType.Rent);
                }

                if (store.SellIsCombineOnly )
                {
                    //当网站二手房只有合租的时候，一方面显示部分区域，另一方面要把二手房改为合租方式
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.二手房, HouseDataType.Sell);                    
                }
                else
                {
                    NextPage(_sellUrl, false, HouseDataType.Sell);
                }
            }

            if (ImportBase.SubTypeList.Contains(HouseDataSubType.写字楼))
            {
                if (store.ShopIsCombineOnly)//统一只能在精品里找
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.写字楼, HouseDataType.Rent);
                }
                else if (!shopOfficeLoaded)
                {
                    NextPage(_shop_office_Url, true, HouseDataType.Rent);
                    shopOfficeLoaded = true;
                }
            }

            if (ImportBase.SubTypeList.Contains(HouseDataSubType.商铺))
            {
                if (store.ShopIsCombineOnly)//统一只能在精品里找
                {
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.商铺, HouseDataType.Rent);                   
                }
                else if (!shopOfficeLoaded)
                {
                    NextPage(_shop_office_Url, true, HouseDataType.Rent);
                    shopOfficeLoaded = true;
                }
            }

            if (ImportBase.SubTypeList.Contains(HouseDataSubType.旧商铺))
            {
                if (store.ShopIsCombineOnly)//统一只能在精品里找
                {                    
                    ThreewebImport.NextPageHug(ImportBase, HouseDataSubType.旧商铺, HouseDataType.Rent);                    
                }
                else if (!shopOfficeLoaded)
                {
                    NextPage(_shop_office_Url, true, HouseDataType.Rent);
                    shopOfficeLoaded = true;
                }
            }

            // Called only after every crawl above has returned, including those that stopped on an
            // exception.
            ImportBase.LoadViewDataOverHandler();
        }

        /// <summary>
        /// Loops while htmlDoc is null; each pass parses one page. pageType keeps the caller's type
        /// because dataType is reused and overwritten row by row.
        /// </summary>
        public void NextPage(string startPage, bool isShopOffice, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            HouseDataType pageType = dataType;

            while (htmlDoc == null)
            {
                try
                {
                    // A failure here or during parsing is logged by the catch below and ends this
                    // crawl only. Items already added stay in ImportData, and LoadViewList goes on
                    // to the next subtype.
                    string v_html = ImportBase.HousePost.PostHelper.DownloadString(startPage);
                    htmlDoc = HtmlDocument.Create(v_html);

                    List<HtmlElement> rows = new List<HtmlElement>();
                    HtmlElement com = null;

                    //精品房源（包括由普通房源升级的，注意区别）
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.按ID, "table", "comboSpreadHouse", ref com))
                    {
                        // Rows from the comboSpreadHouse table come first, then those from
                        // noSpreadHouse. A missing table just adds no rows.
                        rows.AddRange(com.GetElementsByTagName("tr"));
                    }

                    //普通房源（这部分到期之后的房源以及前一部分没作为精品发布的房源是在二手房site上看到的）
                    HtmlElement none = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.按ID, "table", "noSpreadHouse", ref none))
                    {
                        rows.AddRange(none.GetElementsByTagName("tr"));
                    }


                    foreach (var x in rows)
                    {
                        // Rows with a missing or empty id attribute are skipped.
                        if (string.IsNullOrEmpty(x.GetAttributeString("id", string.Empty)))
                            continue;

                        HtmlElement titleLink = null;

                        // The first anchor in the row is taken as the title link. Its href is the
                        // base of the stored URL, and its text is the title.
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(x, "a", ref titleLink))
                        {
                            var actionString = titleLink.GetAttributeString("href", string.Empty);

                            var editString = string.Empty;
                            HtmlElement eo = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(x, TryGetHEByTagEnum.元素及相应内容, "a", "编辑", ref eo))
                            {
                                var realEditUrl = eo.GetAttributeString("href", string.Empty);
                                // Relative links are resolved against startPage, the URL of the
                                // page being parsed, which changes as pagination moves on.
                                if (!(realEditUrl.ContainsString("http")))
                                    realEditUrl = realEditUrl.GetAbsoluteUrl(startPage);
                                // The URL is encoded so its own ? and & cannot split the outer
                                // query. For example, an edit URL such as x?id=5 is stored as
                                // &editurl=x%3fid%3d5, and GetQueryString later finds it under the
                                // name editurl.
                                editString = "&editurl=" + HttpUtility.UrlEncode(realEditUrl);
                            }

                            var verifyString = string.Empty;
                            HtmlElement ev = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(x, TryGetHEByTagEnum.元素及相应内容, "a", "核验通过", ref ev))
                            {
                                var realVerifyUrl = ev.GetAttributeString("href", string.Empty);
                                if (!(realVerifyUrl.ContainsString("http")))
                                    realVerifyUrl = realVerifyUrl.GetAbsoluteUrl(startPage);

                                verifyString = "&verificationUrl=" + HttpUtility.UrlEncode(realVerifyUrl);
                            }

                            // Makes sure the appended parameters land in a query string. A plain
                            // href such as /view/123 becomes /view/123?&editurl=..., which
                            // GetQueryString can still match.
                            if (!actionString.ContainsString("?"))
                            {
                                actionString += "?";
                            }

                            var urlString = actionString + editString + verifyString;

                            ///共用标题
                            string titleString;
                            titleString = titleLink.Text;

                            ///大概说明
                            var simpleString = string.Empty;
                            HtmlElement por = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(x, "p", ref por))
                            {
                                simpleString = por.Text;
                            }

                            ///组合
                            simpleString = titleString + " - " + simpleString;

                            // Each row starts as 二手房 with the page's type. The combined title and
                            // summary are then checked for 铺售, 铺租, 楼租 and 楼售 in that order, and
                            // the first match sets both subtype and type. For example, a summary
                            // containing 楼租 gives 写字楼 with Rent.
                            HouseDataSubType isShopOfficeX = HouseDataSubType.二手房;
                            dataType = pageType;

                            if (simpleString.ContainsString("铺售"))
                            {
                                isShopOfficeX = HouseDataSubType.商铺;
                                // dataType is overwritten here for this row only. Each row starts
                                // again from the type passed in.
                                dataType = HouseDataType.Sell;
                            }
                            else if (simpleString.ContainsString("铺租"))
                            {
                                isShopOfficeX = HouseDataSubType.商铺;
                                dataType = HouseDataType.Rent;
                            }
                            else if (simpleString.ContainsString("楼租"))
                            {
                                isShopOfficeX = HouseDataSubType.写字楼;
                                dataType = HouseDataType.Rent;
                            }
                            else if (simpleString.ContainsString("楼售"))
                            {
                                isShopOfficeX = HouseDataSubType.写字楼;
                                dataType = HouseDataType.Sell;
                            }


                            // Rows whose resolved subtype was not selected are dropped. A row on
                            // the 二手房 pages that mentions 铺租 is therefore kept only if 商铺 is
                            // selected.
                            if (!ImportBase.SubTypeList.Contains(isShopOfficeX)) continue;
                            if (!string.IsNullOrEmpty(simpleString) && !string.IsNullOrEmpty(urlString))
                            {
                                ImportDataItem item = new ImportDataItem();
                                item.ViewData = new ViewData()
                                {
                                    Url = urlString,
                                    SimpleInfo = simpleString,
                                    SubType = isShopOfficeX,
                                    Type = dataType
                                };

                                // The item is added to ImportData before the handler is notified,
                                // so the handler can already find it there.
                                ImportBase.ImportData.Add(item);
                                ImportBase.GetNewViewDataHandler(item);
                            }
                        }
                    }

                    string nextUrl;
                    // When a next-page URL is found, it becomes startPage and htmlDoc is cleared,
                    // so the loop parses that page. Later relative links then resolve against the
                    // new URL.
                    if (TryGegNextPageUrl(htmlDoc, HouseDataSubType.二手房, pageType, startPage, out nextUrl))
                    {
                        startPage = nextUrl;
                        htmlDoc = null;
                    }
                }
                catch (Exception excp)
                {
                    RemindLogManager.Error("GanjiVipImport NextPage error", excp);
                    break;
                }
                // Waits 3 seconds before the loop re-checks. When a next page is found, htmlDoc is
                // reset and that page is parsed next; otherwise the loop ends. An exception exits
                // through the break above and skips this wait.
                SimpleThread.SleepBySeconds(3);
            }
        }


        /// <summary> 点擦草稿箱中的具体houses链接
        /// </summary>
        public string DownLoadHouseDataPage()
        {
            // Falls back to the stored URL, meaning the title link plus its appended parameters,
            // when no editurl parameter is present.
            var startPage = ImportBase.ImportData.CurrImportItem.ViewData.Url;

            string editUrl = GetQueryString(ImportBase.ImportData.CurrImportItem.ViewData.Url, "editurl");

            if (!string.IsNullOrEmpty(editUrl))
            {
                // GetQueryString returns the raw encoded value, so it is decoded here before
                // download. For example, x%3fid%3d5 becomes x?id=5.
                startPage = HttpUtility.UrlDecode(editUrl);
            }

            var result = ImportBase.HousePost.PostHelper.DownloadString(startPage);

            if (string.IsNullOrEmpty(result))
            {
                // An empty response is fetched again through HttpsProxyHelper, decoded as utf-8.
                result = HttpsProxyHelper.GetHttpResult(ImportBase.HousePost.PostHelper, startPage, "utf-8");
            }

            return result;
        }

        /// <summary>
        /// Delegates the search to ThreewebImport. It reports success only when that search left a
        /// non-empty URL.
        /// </summary>
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, HouseDataSubType subType, HouseDataType dataType, string startUrl, out string url)
        {
            url = string.Empty;

            ThreewebImport.TryGegNextPageUrl(htmlDoc, startUrl, out url);

            return !string.IsNullOrEmpty(url);
        }

        /// <summary>
        /// Waits 10 seconds before every parse. It gives houseData a new Guid on each call, so
        /// parsing the same page twice yields different Ids. Threeweb_EditHouse.GetData fills the
        /// object in place through ref.
        /// </summary>
        public HouseData GetCurrentHouseData(HouseData houseData, string url, string html)
        {
            SimpleThread.SleepBySeconds(10);

            var collectContext = new CollectContext();
            collectContext.PageUrl = url;
            collectContext.Html = html;
            collectContext.HtmlDocument = HtmlDocument.Create(html);
            houseData.Id = Guid.NewGuid().ToString();
            ///匹配6种用途的类型，结合specialeditHouse.js

            Threeweb_EditHouse.GetData(ImportBase, collectContext, ref houseData);
            ///设置下载（58特定）
            houseData.DownloadImageHandler = n =>
            {
                ///这个用于生成正确的图片url
                var img = DravoBexDownloadImage.DownloadImageData58(houseData, n);
                // The handler captures this houseData, so later image downloads use the fields
                // filled in above.
                return img;
            };
            return houseData;
        }



        #endregion


        #region 业务函数

        //从草稿箱的UrlString中取得指定名称的参数值
        public static string GetQueryString(string url, string name)
        {
            // Group 2 is a word-character name and group 3 is its value, running up to the next &.
            // For "?&editurl=abc&verificationUrl=def", the matches are editurl/abc and
            // verificationUrl/def. The first match whose name equals the argument exactly, case
            // included, is returned. If none matches, the result is an empty string.
            Regex r = new Regex(@"(^|&)?(\w+)=([^&]+)(&|$)?", RegexOptions.Compiled);
            MatchCollection mc = r.Matches(url);
            foreach (Match m in mc)
            {
                if (m.Result("$2").Equals(name))
                {
                    return m.Result("$3");
                }
            }
            return "";
        }
        #endregion

        #region 业务数据

        /// <summary>
        /// Supplies the HTTP helper, the current URL, the selected subtypes and the import list and
        /// handlers. It must be set before any method is called.
        /// </summary>
        public HouseClient.Collect.Import.WebInfoImportBase ImportBase = null;

        /// <summary>
        /// Holds the absolute crawl URLs that LoadViewList sets on each call. They stay empty until
        /// that call.
        /// </summary>
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;
        private string _newUrl = string.Empty;
        private string _shop_office_Url = string.Empty;


        #endregion
    }
}
