/*
 * Walks the broker's rent and sale list pages, following next-page links, and turns each listing
 * into an import item. It also converts single listing pages into house data. LoadViewList reads
 * rent first, then sale, and signals completion after both. NextPage downloads and parses one page
 * at a time. TryGegNextPageUrl finds the following page in that document and counts pages in the
 * page field, which caps how far paging goes.
 */
using System;
using System.Text;

using System.Web;

using Cookie = System.Net.Cookie;
using System.Net;
using System.Windows.Forms;
using System.IO;



using System.Dynamic;


using HouseClient.WebInfoExtracter.Website;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HouseClient.Collect.Import;

namespace HouseClient.WebInfoImport.Website
{
    /// <summary>
    /// Imports rent and sale listings from the Sina Sylerio second-hand housing back office.
    /// </summary>
    public class SylerioImport : Collect.Import.WebInfoImportBase
    {
        #region 构造函数
        public SylerioImport(string key)
            : base(key)
        {
            Encoding = Encoding.UTF8;
        }

        private string _rootUrl = string.Empty;

        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;
        #endregion
        private string _getViewUrl = string.Empty;
        #region 抓取当前发布信息
        /// <summary>
        /// 获取当前发布信息
        /// </summary>
        public override void LoadViewList()
        {
            _sellUrl = "http://j3.esf.sina.com.cn/house/?t=1";
            _rentUrl = "http://j3.esf.sina.com.cn/house/?t=2";
            NextPage(_rentUrl, HouseDataType.Out);
            NextPage(_sellUrl, HouseDataType.Sell);
          
            
            LoadViewDataOverHandler();

        }
        /// <summary>
        /// Counts next-page links followed. It is never reset, so the cap of 30 covers the rent and
        /// sale walks together, and a later LoadViewList call on the same instance starts from the
        /// old count.
        /// </summary>
        int page = 0;
        private void NextPage(string startPage, HouseDataType dataType)
        {
            HtmlDocument document = null;

            string currPageUrl = startPage;

            // The first pass runs because document is null. Each later pass asks TryGegNextPageUrl
            // for the next address, which is written straight into currPageUrl. A false return
            // ends paging.
            while (document == null || TryGegNextPageUrl(document, currPageUrl, out currPageUrl))
            {
                try
                {
                    string html = HousePost.PostHelper.DownloadString(currPageUrl);

                    document = HtmlDocument.Create(html);

                    var items = document.GetElementsByTagName("div");

                    foreach (var item in items)
                    {
                        // Only div elements carrying a non-empty data-id attribute are treated as
                        // listings.
                        if (string.IsNullOrEmpty(item.GetAttributeString("data-id", "")))
                        {
                            continue;
                        }

                        HtmlElement viewTitleLink = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(item, TryGetHEByTagEnum.Name, "a", "fs14", ref viewTitleLink))
                        {
                            // The detail link comes from the anchor's onclick handler, not its
                            // href. TrySubString1 with single-quote delimiters writes its result
                            // back into flink, and an empty result is dropped by the check below.
                            string flink = viewTitleLink.GetAttributeString("onclick", "");

                            FFHelper.TrySubString1(flink, "'", "'", out flink);

                            string title = viewTitleLink.Text;

                            if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(flink))
                            {

                                var importDataItem = new ImportDataItem();

                                importDataItem.ViewData = new Collect.Import.ViewData()
                                {
                                    Url = flink,
                                    SimpleInfo = title,
                                    Type = dataType
                                };

                                ImportData.Add(importDataItem);

                                GetNewViewDataHandler(importDataItem);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failure while document is still null (the first page) ends paging. After
                    // that, a failure is logged, and the loop still looks for a next link in the
                    // last parsed document.
                    RemindLogManager.Error("SylerioImport NextPage error", ex);
                    if (document == null)
                    {
                        break;
                    }
                }
                SimpleThread.SleepBySeconds(3);

            }
        }

        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;
            var items = htmlDoc.GetElementsByTagName("a");

            foreach (var item in items)
            {
                // Only the first "下一页" anchor in the document is considered, and both branches end
                // the search, so each call adds at most one to page. Once page passes 30, an empty
                // url is returned.
                if (item.Text.EqualsString("下一页"))
                {
                    page++;
                    if (page > 30)
                    { 
                        nextUrl=string.Empty;
                        break;
                    }
                    {
                        nextUrl = item.GetAttributeString("href", "");
                        // A javascript href cannot be fetched, so it ends paging.
                        if (nextUrl.ContainsString("javascript"))
                        {
                            nextUrl = string.Empty;
                            break;
                        }

                        // A relative href is resolved against the current page's address.
                        nextUrl = FFHelper.GetAbsoluteUrl(nextUrl, currUrl);
                        break;
                    }
                }
                
            }
            return !string.IsNullOrEmpty(nextUrl);
        }
        protected override HouseData GetCurrentHouseData(string url, string html)
        {

            #region 暂停抓取速度

            // Every conversion waits 10 seconds first.
            SimpleThread.SleepBySeconds(10);

            #endregion
            {
                // A SinalejuSpiderForBrowser instance with a new GUID id is filled by the static
                // SinalejufreeSpiderForBrowser.GetData, using the url and html already downloaded.
                SinalejuSpiderForBrowser data = new SinalejuSpiderForBrowser();
                data.Id = Guid.NewGuid().ToString();
                SinalejufreeSpiderForBrowser.GetData(url, html, data);
                return data;
            }
          
        }
        #endregion
    }
}
