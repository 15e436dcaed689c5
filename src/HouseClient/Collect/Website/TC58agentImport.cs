/*
 * Imports the listings a user manages in their own posts area. Starting from a fixed root page, it
 * walks the paged list, turns each qualifying row into an ImportDataItem, and reports each item as
 * it is found. NextPage drives the loop, TryGegNextPageUrl finds the next link and enforces the
 * page cap, and the item cap can end the walk early; LoadViewList then signals completion.
 * GetCurrentHouseData later turns detail pages into HouseData. The counters are instance fields
 * that are never reset, so a second LoadViewList on the same instance continues from the counts
 * already reached.
 */
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Collections.Generic;
namespace HouseClient.Collect.Website
{
    //同城信息,个人中心
    public class TC58agentImport : WebInfoImportBase
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        public TC58agentImport(string key) : base(key)
        {
            // Every instance uses UTF-8.
            Encoding = System.Text.Encoding.UTF8;
        }

        /// <summary>
        /// Counts next-page links followed, not pages loaded, and is checked against pageMaxCount.
        /// </summary>
        private int _overPageCount = 0;
        /// <summary>
        /// Counts items reported, and is checked against dataMaxCount after each add.
        /// </summary>
        private int _overDataCount = 0;
        /// <summary>
        /// With 10, at most ten next-page links are followed, so up to eleven pages load including
        /// the root.
        /// </summary>
        private static int pageMaxCount = 10;
        /// <summary>
        /// With 100, the walk returns right after the 100th item, because 100 + 1 &gt; 100.
        /// </summary>
        private static int dataMaxCount = 100;

        private string _rootUrl = "http://mypost.58.com/xinxiguanli/";

        #region WebInfoImportBase

        /// <summary>
        /// 加载信息管理中的房源列表
        /// </summary>
        public override void LoadViewList()
        {
            NextPage(_rootUrl);
            // Runs once NextPage returns, whether it stopped at a cap, found no next link, or
            // failed on the first page.
            LoadViewDataOverHandler.Invoke();
        }

        /// <summary>
        /// 循环找下一页,直到比较满足时间的返回list,否则换关键字
        /// </summary>
        /// <param name="startPage"></param>
        private void NextPage(string startPage)
        {
            HtmlDocument htmlDoc = null;

            string url = startPage;
            // htmlDoc == null lets the first pass run on startPage without a link lookup. After
            // that, url is replaced each round, and the loop ends when no link is found or the
            // page cap is reached.
            while (htmlDoc == null || TryGegNextPageUrl(htmlDoc, out url))
            {
                try
                {
                    string resp = HousePost.PostHelper.DownloadString(url);
                    // htmlDoc is set here, so an error after this point on the first page is
                    // handled like a later-page error and the loop continues.
                    htmlDoc = HtmlDocument.Create(resp);
                    HtmlElement table = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ClassName, "table", "basetb", ref table))
                    {
                        List<HtmlElement> divs = table.GetElementsByTagName("div");
                        foreach (HtmlElement div in divs)
                        {
                            // Only divs whose class equals "divpos" are read as listing rows.
                            if (!FFHelper.EqualsString(div.CssClass, "divpos")) continue;
                            //当前：个人>住宅>租房  >出租
                            HouseDataType type = FFHelper.ContainsString(div.Text, "二手房", "（出售）") ? HouseDataType.Sale : HouseDataType.Rent;
                            // House is the default subtype; the "厂房" check is tested before the
                            // "商铺" check.
                            HouseDataSubType subType = HouseDataSubType.House;
                            if (FFHelper.ContainsString(div.Text, "厂房"))
                            {
                                subType = HouseDataSubType.Factory;
                            }
                            else if (FFHelper.ContainsString(div.Text, "商铺"))
                            {
                                subType = HouseDataSubType.Shop;
                            }

                            HtmlElement link = null;
                            // The a element that TryGetTopHtmlElement returns supplies both the
                            // link and its text.
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(div, "a", ref link))
                            {
                                string url1 = link.GetAttributeString("href", string.Empty);
                                string info = link.Text;
                                string simpleInfo = info;
                                // Rows with no link text or no href are dropped without being
                                // counted.
                                if (!string.IsNullOrEmpty(simpleInfo) && !string.IsNullOrEmpty(url1))
                                {
                                    ImportDataItem data = new ImportDataItem()
                                    {
                                        ViewData = new ViewData()
                                        {
                                            Url = url1,
                                            SimpleInfo = simpleInfo,
                                            Type = type,
                                            SubType = subType
                                        }
                                    };
                                    ImportData.Add(data);
                                    // The item is stored in ImportData before the handler is told
                                    // about it.
                                    GetNewViewDataHandler.Invoke(data);

                                    _overDataCount += 1; //当前条数加1
                                    if (_overDataCount + 1 > dataMaxCount)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // A failed later page is logged and does not end the loop. A failed first page ends it.
                    RemindLogManager.Error("GanjiVipImport NextPage error", e);
                    if (htmlDoc == null)
                    {
                        return;
                    }
                }
                // Waits three seconds between pages, including after a failed page.
                SimpleThread.SleepBySeconds(3);
            }
        }

        /// <summary>
        /// 找下一页
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, out string url)
        {
            url = string.Empty;
            // Once the cap is reached, no link is looked up and the loop ends.
            if (_overPageCount + 1 > pageMaxCount)
            {
                return false;
            }
            HtmlElement div = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.Text, "a", "下一页", ref div))
            {
                if (!string.IsNullOrEmpty(div.GetAttributeString("href", "")))
                {
                    // The href is resolved against _rootUrl, and the page counter grows only when
                    // a link is actually found.
                    url = FFHelper.GetAbsoluteUrl(div.GetAttributeString("href", string.Empty), _rootUrl);
                    _overPageCount += 1;
                }
            }
            return !string.IsNullOrEmpty(url);
        }

        /// <summary>
        /// 根据网址和页面内容获取房源数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="html"></param>
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Each detail parse waits ten seconds before building the record.
            SimpleThread.SleepBySeconds(10);
            TC58SpiderForBrowser data = new TC58SpiderForBrowser();
            // Each record gets a fresh GUID string as its Id.
            data.Id = System.Guid.NewGuid().ToString();
            data.SetData(url, html);
            return data;
        }

        #endregion
    }
}
