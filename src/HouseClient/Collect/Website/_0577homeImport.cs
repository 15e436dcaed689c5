/*
 * Imports rental and sale listings from paginated admin list pages on a UTF-8 site. LoadViewList
 * walks the rent list and then the sale list, resetting the shared allDataCount and isLastPage
 * fields before each walk, and signals completion at the end. NextPage downloads each page, caps
 * the target count, adds each titled row link to ImportData and reports it. TryGegNextPageUrl then
 * finds the next page until the last one has been read. GetCurrentHouseData turns one downloaded
 * detail page into a record using the P0577homeSpiderForBrowser extractor.
 */
using System;
using System.IO;
using System.Text;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    //0577home
    //http://www.0577home.net
    public class _0577homeImport : WebInfoImportBase
    {
        public _0577homeImport(string key)
            : base(key)
        {
            Encoding = Encoding.UTF8;
        }

        string _rootUrl = string.Empty;
        string _rentUrl = string.Empty;
        string _sellUrl = string.Empty;
        /// <summary>
        /// Target item count for the walk in progress, read from the page's summary text. Both
        /// walks share it, and it is reset between them.
        /// </summary>
        int allDataCount = 0;
        /// <summary>
        /// Set the first time the next and last links point to the same page, so that page is still
        /// fetched before paging stops.
        /// </summary>
        bool isLastPage = false;
        public override void LoadViewList()
        {
            _rentUrl = "http://admin.0577home.net/house/index.html?House%5BsearchOrder%5D=&House%5BbigType_id%5D=&House%5Btype%5D=2&House%5BhouseName%5D=&House%5BperNo%5D=&House_page=1&ajax=my_house_list&yt0=%E6%90%9C%E7%B4%A2";
            _sellUrl= "http://admin.0577home.net/house/index.html?House%5BsearchOrder%5D=&House%5BbigType_id%5D=&House%5Btype%5D=1&House%5BhouseName%5D=&House%5BperNo%5D=&House_page=1&ajax=my_house_list&yt0=%E6%90%9C%E7%B4%A2";

             // Both fields must be reset before each walk; otherwise the sale walk would start
             // with the rent walk's count and last-page flag.
             allDataCount = 0;
            isLastPage = false;
            NextPage(_rentUrl, HouseDataType.Rent);
             allDataCount = 0;
            isLastPage = false;
            NextPage(_sellUrl, HouseDataType.Sale);
            LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            string url = startPage;
            // The first pass always runs because htmlDoc is still null. After that, the loop
            // continues only while a next-page URL is found in the latest parsed page, and url is
            // overwritten with it.
            while (htmlDoc == null || TryGegNextPageUrl(htmlDoc, url, out url))
            {
                try
                {
                    //获取总共多少条记录
                    string res = HousePost.PostHelper.DownloadString(url);
                    htmlDoc = HtmlDocument.Create(res);
                    string strCount = string.Empty;
                    // The total comes from text like 共N条 inside the summary element. For example,
                    // 共125条 sets allDataCount to 125.
                    if (FFHelper.TrySubString1(res, "\"summary\"", "<", out strCount))
                    {
                        if (FFHelper.TrySubString1(strCount, "共", "条", out strCount))
                        {
                            int.TryParse(strCount, out allDataCount);
                        }
                    }
                    // A count that is missing, zero or above 300 falls back to 300, so no walk
                    // targets more than 300 items.
                    if (allDataCount < 1 || allDataCount > 300)
                    {
                        //不明数量--默认采集300条
                        allDataCount = 300;
                    }
                    //路径递增处理  当采集条数等于需要采集的条数 退出
                    if (dataType == HouseDataType.Rent)
                    {
                        // The walk stops only when the list holds strictly more than the target.
                        // With a target of 300, it keeps going at exactly 300 items.
                        if (ImportData.RentList.Count > allDataCount)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (ImportData.SellList.Count > allDataCount)
                        {
                            return;
                        }
                    }
                    //分析列表
                    HtmlElement tableElem = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ClassName, "table", "items", ref tableElem))
                    {
                        HtmlElement tbodyElem = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(tableElem, "tbody", ref tbodyElem))
                        {
                            foreach (HtmlElement rowElem in tbodyElem.GetElementsByTagName("tr"))
                            {
                                HtmlElement titleElem = null;
                                //只取标题和URL
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(rowElem, "a", ref titleElem))
                                {
                                    string pageUrl = titleElem.GetAttributeString("href", string.Empty);
                                    string pageName = titleElem.Text;
                                    if (!string.IsNullOrEmpty(pageName) && !string.IsNullOrEmpty(pageUrl))
                                    {
                                        ImportDataItem item = new ImportDataItem();
                                        item.ViewData = new ViewData()
                                        {
                                            Url = pageUrl,
                                            SimpleInfo = pageName,
                                            Type = dataType
                                        };
                                        ImportData.Add(item);
                                        // Each item is added to ImportData before the new-item
                                        // handler is told about it.
                                        GetNewViewDataHandler(item);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure on a page is logged and the loop moves on, using whatever
                    // document was parsed last to find the next link; if no document was parsed
                    // yet, the walk ends.
                    RemindLogManager.Error("SylerioImport NextPage error", ex);
                    if (htmlDoc == null)
                    {
                        return;
                    }
                }
                // Waits three seconds between list pages, including after a caught error.
                SimpleThread.SleepBySeconds(3);
            }
        }
        /// <summary>
        /// Scans every anchor. If several are labelled 后页 or 末页, the last of each wins, and both
        /// URLs are made absolute against the current URL.
        /// </summary>
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;
            string endUrl = string.Empty;
            foreach (HtmlElement anchorElem in htmlDoc.GetElementsByTagName("a"))
            {
                if (FFHelper.ContainsString(anchorElem.Text, "后页"))
                {
                    nextUrl = anchorElem.GetAttributeString("href", "");
                    nextUrl = FFHelper.GetAbsoluteUrl(nextUrl, currUrl);
                }
                if (FFHelper.ContainsString(anchorElem.Text, "末页"))
                {
                    endUrl = anchorElem.GetAttributeString("href", "");
                    endUrl = FFHelper.GetAbsoluteUrl(endUrl, currUrl);
                }
            }
            // Equal URLs, including both empty, mean the last page. The first time, only
            // isLastPage is set, so that page is still fetched; the next time, nextUrl is cleared,
            // which ends the loop.
            if (Object.Equals(nextUrl, endUrl))
            {
                if (isLastPage)
                {
                    nextUrl = string.Empty;
                }
                else
                {
                    isLastPage = true;
                }
            }
            return !string.IsNullOrEmpty(nextUrl);
        }

         protected override HouseData GetCurrentHouseData(string url, string html)
        
        {
            // Pauses ten seconds before each detail page is parsed.
            SimpleThread.SleepBySeconds(10);
            P0577homeSpiderForBrowser data = new P0577homeSpiderForBrowser();
            // Each imported record gets a new GUID as its Id.
            data.Id = Guid.NewGuid().ToString();
            System.Windows.Forms.WebBrowser wb = null;
            // No browser is used. The context gets a null WebBrowser and is then given the URL,
            // the HTML and a parsed document directly. IsBrowser is set to true so the extractor
            // also reads fitment, orientation, facilities, description and images.
            CollectContext context = new CollectContext(wb, Encoding.UTF8);
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html =html ;
            context.HtmlDocument = HtmlDocument.Create(html);
            P0577homeSpiderForBrowser.GetData(context, data);
            return data;
        }
    }
}
