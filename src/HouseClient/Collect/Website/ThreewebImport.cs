/*
 * Pages through a site's JSON house-listing search for one category and turns each matching entry
 * into an ImportDataItem, which is appended to the importer's ImportData and passed to
 * GetNewViewDataHandler. GetHug_Data_Url picks the query template. NextPageHug formats that
 * template with a page index and a tick value, resolves it against the poster's current URL and
 * downloads it, falling back to HttpsProxyHelper when the plain download returns nothing.
 * TryGegNextPageUrl serves HTML-paged lists by finding the 下一页 link, and ThreeeGanjiImport reuses
 * it.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;

using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;

namespace HouseClient.Collect.Website
{
    public class ThreewebImport
    {


        public static string Sell_Hug_Url = "/househug/list/esfV2";
        /// <summary>
        /// {0} takes the 1-based page index and {1} a value that changes per request; each page
        /// asks for 20 records, sorted by update time.
        /// </summary>
        public static string Sell_Hug_Data_Url = "/separation/houselist/search?cateId=13&pt=no_paltfrom_limit&tg=no_ecommerce_limit&sp=no_vrvideo_limit&unit=no_unit_limit&xq=&bt=&id=&px=updatedesc&pageIndex={0}&pageSize=20&_={1}";

        public static string Rent_Hug_Url = "/zfhug/list/zf";
        public static string Rent_Hug_Data_Url = "/separation/houselist/search?cateId=10&pt=no_paltfrom_limit&tg=no_ecommerce_limit&sp=no_vrvideo_limit&unit=no_unit_limit&xq=&bt=&id=&px=updatedesc&pageIndex={0}&pageSize=20&_={1}";

        public static string Business_Data_Url = "/separation/houselist/search?cateId=20&pt=no_paltfrom_limit&tg=no_ecommerce_limit&sp=no_vrvideo_limit&lb=allCategory&bt=&id=&px=updatedesc&searchAction=&pageIndex={0}&pageSize=20&_={1}";

        /// <summary>
        /// Only 住宅 distinguishes rent from sale; every other subtype, whatever the data type, uses
        /// the business query, and NextPageHug later filters those entries by their own cateId.
        /// </summary>
        private static string GetHug_Data_Url(HouseDataSubType subtype, HouseDataType houseDataType)
        {
            if (subtype == HouseDataSubType.住宅)
            {
                if (houseDataType == HouseDataType.出租)
                    return Rent_Hug_Data_Url;
                else
                    return Sell_Hug_Data_Url;
            }
            else
            {
                return Business_Data_Url;
            }
        }

        /// <summary>
        /// Fetches at most 30 pages, sleeping 3 seconds after each page that parses. It stops early
        /// once the running count of kept items reaches the server's recordCount, or at the first
        /// exception (bad JSON, a missing key, a failed download), which is logged and ends the
        /// whole run rather than skipping that page.
        /// </summary>
        public static void NextPageHug(WebInfoImportBase importBase, HouseDataSubType subtype, HouseDataType houseDataType)
        {
            int totalCount = 0;
            for (int i = 1; i <= 30; i++)
            {
                try
                {
                    string hug_data_url = GetHug_Data_Url(subtype, houseDataType);
                    // Ticks differs on each call, so repeated requests for the same page never
                    // share a URL, e.g. page 2 gives ...pageIndex=2&pageSize=20&_=<current ticks>.
                    string url = string.Format(hug_data_url, i, DateTime.Now.Ticks);
                    // The templates are site-relative, so they are resolved against the poster's
                    // current address before downloading.
                    url = HousePostBase.GetContextUrl(importBase.HousePost.CurUrl, url);
                    string res = importBase.HousePost.PostHelper.DownloadString(url);
                    if (string.IsNullOrEmpty(res))
                    {
                        res = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, url, "utf-8");
                    }
                    // Expected shape is { data: { recordCount, infos: [ ... ] } }; a missing data
                    // or infos key throws and lands in the catch below.
                    Hashtable rootItem = JSON.JsonDecode(res) as Hashtable;
                    Hashtable dataItem = (Hashtable)rootItem["data"];
                    int recordCount = int.Parse(dataItem["recordCount"].ToString());
                    List<ImportDataItem> viewList = new List<ImportDataItem>();
                    ArrayList arrayItem = (ArrayList)dataItem["infos"];
                    foreach (object obj in arrayItem)
                    {
                        Hashtable houseitem = (Hashtable)obj;
                        string cateId = string.Empty;
                        // A missing cateId leaves the empty string, which falls through to 住宅
                        // below.
                        try
                        {
                            cateId = houseitem["cateId"].ToString();
                        }
                        catch { }
                        // cateId 14, 15 and 16 map to 商铺, 写字楼 and 仓储; anything else, including an
                        // absent value, counts as 住宅. Entries whose subtype differs from the
                        // requested one are dropped, which lets the three non-residential subtypes
                        // share one query.
                        HouseDataSubType tempsubtype = HouseDataSubType.住宅;
                        if (cateId.EqualsString("14"))
                        {
                            tempsubtype = HouseDataSubType.商铺;
                        }
                        else if (cateId.EqualsString("15"))
                        {
                            tempsubtype = HouseDataSubType.写字楼;
                        }
                        else if (cateId.EqualsString("16"))
                        {
                            tempsubtype = HouseDataSubType.仓储;
                        }
                        else
                        {
                            tempsubtype = HouseDataSubType.住宅;
                        }
                        if (tempsubtype != subtype)
                            continue;
                        try
                        {
                            // saleType "2" marks a sale and any other value a rental; if the key
                            // is missing, the previous houseDataType is kept. This reassigns the
                            // parameter, so the last value is also what GetHug_Data_Url receives
                            // for the next page.
                            houseDataType = houseitem["saleType"].ToString() == "2" ? HouseDataType.出售 : HouseDataType.出租;

                        }
                        catch { }
                        string title = ((Hashtable)houseitem)["title"].ToString();
                        // Each item links to its edit page, made absolute against the request URL;
                        // entries with an empty URL or title are skipped.
                        string viewUrl = FFHelper.GetAbsoluteUrl(houseitem["editUrl"].ToString(), url);
                        if (!string.IsNullOrEmpty(viewUrl) && !string.IsNullOrEmpty(title))
                        {
                            ImportDataItem item = new ImportDataItem();
                            item.ViewData = new ViewData() { Url = viewUrl, SimpleInfo = title, SubType = tempsubtype, Type = houseDataType };
                            viewList.Add(item);
                        }
                    }
                    // Items are stored and handed to the handler only after the whole page has
                    // parsed, so a page that throws partway adds nothing.
                    foreach (ImportDataItem item in viewList)
                    {
                        importBase.ImportData.Add(item);
                        importBase.GetNewViewDataHandler(item);
                    }

                    // Only kept items count, e.g. recordCount 45 with 20, 20 and 5 kept items
                    // breaks after page 3.
                    totalCount += viewList.Count;
                    if (totalCount >= recordCount)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("NextPageHug error", ex);
                    break;
                }
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// Takes the first anchor whose inner HTML matches 下一页 and combines its href with startUrl;
        /// returns false with an empty url when there is no such link or it has no href.
        /// </summary>
        public static bool TryGegNextPageUrl(HtmlDocument htmlDoc, string startUrl, out string url)
        {
            url = string.Empty;
            HtmlElement a = null;

            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByInnerHtml, "a", "下一页", ref a))
            {
                if (!string.IsNullOrEmpty(a.GetAttributeString("href", "")))
                {
                    url = FFHelper.CombineUrl1(startUrl, a.GetAttributeString("href", string.Empty));
                }
            }

            return !string.IsNullOrEmpty(url);
        }
    }

    public class ThreeeGanjiImport
    {
        public void LoadViewList()
        {


        }

        public void NextPage(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            
        }

        public string DownLoadHouseDataPage()
        {
            return string.Empty;
        }

        /// <summary>
        /// Delegates to the shared ThreewebImport helper; subType and dataType have no effect on
        /// the result.
        /// </summary>
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, HouseDataSubType subType, HouseDataType dataType, string startUrl, out string url)
        {
            url = string.Empty;

            ThreewebImport.TryGegNextPageUrl(htmlDoc, startUrl, out url);

            return !string.IsNullOrEmpty(url);
        }

        public HouseData GetCurrentHouseData(HouseData houseData, string url, string html)
        {
            return null;
        }
        public WebInfoImportBase ImportBase = null;
    }
}
