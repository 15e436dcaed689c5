/*
 * Pages through the broker's rent and sale listings via a JSON list service and turns each entry
 * into an import item. It also converts single detail pages into house data. LoadViewList runs Do
 * for rent and then for sale, and signals completion after both. Do builds each list URL from the
 * city id, the type word from DataTypeString and the page number. It builds each detail URL from
 * the same city id and type word plus the entry's id. GetCurrentHouseData wraps a downloaded
 * detail page in a CollectContext and passes it to QfangSpiderForBrowser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using System.Windows.Forms;
using System.IO;


using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.Website;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HouseClient.Collect.Import;

namespace HouseClient.WebInfoImport.Website
{
    public class QfangImport : Collect.Import.WebInfoImportBase
    {
        /// <summary>
        /// Placeholders: {0} is the city id, {1} is "rent" or "sale", and {2} is the 1-based page
        /// number. The page size is fixed at 10.
        /// </summary>
        private string _listUrlFormat = "http://{0}.qfang.com/brokerweb/room/list/{1}?page={2}&pageSize=10&";

        //http://gz.qfang.com/rent/103496323
        private string _infoUrlFormat = "http://{0}.qfang.com/{1}/{2}";

        #region 构造函数
        public QfangImport(string key)
            : base(key)
        {
            Encoding = Encoding.UTF8;
        }


        #endregion

        #region 抓取当前发布信息
        /// <summary>
        /// 获取当前发布信息
        /// </summary>
        public override void LoadViewList()
        {
            Do(HouseDataType.Out);
            Do(HouseDataType.Sell);
            LoadViewDataOverHandler();
        }

        private string DataTypeString(HouseDataType dataType)
        {
            // Any type other than Out maps to "sale".
            return dataType == HouseDataType.Out ? "rent" : "sale";
        }

        private void Do(HouseDataType dataType)
        {
            // Starts as a cap of 10 and is replaced by the server's pageCount after each
            // successful page. For example, pageCount 3 ends the loop after page 3, and pageCount
            // 25 lets it run past 10.
            int maxPageCount = 10;
            for (int i = 1; i <= maxPageCount; i++)
            {
                string url = string.Format(_listUrlFormat, HousePost.CityId,DataTypeString(dataType),i);
                string jsonStr = HousePost.PostHelper.DownloadString(url);

                Hashtable returnData = JSON.JsonDecode(jsonStr) as Hashtable;

                // A null decode result or a missing message gives an empty string, which fails the
                // success check below and ends paging for this type.
                string message = returnData == null || returnData["message"] == null ? string.Empty : returnData["message"].ToString();

                // Only a message containing "成功" counts as success; any other reply silently stops
                // this type. Exceptions here are not caught, for example from a missing key or a
                // non-numeric pageCount, so they leave LoadViewList.
                if (message.ContainsString("成功"))
                {
                    Hashtable result = returnData["result"] as Hashtable;

                    Hashtable roomList = result["roomList"] as Hashtable;

                    maxPageCount = int.Parse(roomList["pageCount"].ToString());

                    ArrayList items = roomList["roomCommentList"] as ArrayList;

                    foreach (var item in items)
                    {
                        Hashtable itemHashtable = item as Hashtable;

                        string id = itemHashtable["roomCommentId"].ToString();

                         string simpleInfo = itemHashtable["title"].ToString();

                        // viewUrl always has text from the format, so an empty title alone drops
                        // an entry. SubType is not set, so it keeps the ViewData default.
                        string viewUrl = string.Format(_infoUrlFormat, HousePost.CityId,DataTypeString(dataType), id);

                        if (!string.IsNullOrEmpty(simpleInfo) && !string.IsNullOrEmpty(viewUrl))
                        {
                            var importDataItem = new ImportDataItem();

                            importDataItem.ViewData = new Collect.Import.ViewData()
                            {
                                Url = viewUrl,
                                SimpleInfo = simpleInfo,
                                Type=dataType
                            };

                            ImportData.Add(importDataItem);
                            GetNewViewDataHandler(importDataItem);

                          
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }

        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, string currUrl, out string nextUrl)
        {
            nextUrl = string.Empty;

            List<HtmlElement> links = htmlDoc.GetElementsByTagName("a");

            foreach (var link in links)
            {
                if (link.Text.EqualsString("&gt;")
                    || link.Text.EqualsString(">"))
                {
                    string tmp = link.GetAttributeString("href", string.Empty);
                    if (!string.IsNullOrEmpty(tmp) && !tmp.ContainsString("javascript"))
                    {
                        nextUrl = FFHelper.GetAbsoluteUrl(tmp, currUrl);
                        break;
                    }
                }
            }
            return !string.IsNullOrEmpty(nextUrl);
        }
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Pauses 3 seconds, then fills the spider from a context with no browser instance. The
            // context holds the url, the raw html and a document parsed from that html.
            SimpleThread.SleepBySeconds(3);

                QfangSpiderForBrowser data = new QfangSpiderForBrowser();
                data.Id = Guid.NewGuid().ToString();
                QfangSpiderForBrowser.GetData(new CollectContext((IDddWebBrowser)null, Encoding.UTF8) 
                { IsBrowser = true, PageUrl = url, Html = html
                    , HtmlDocument = HtmlDocument.Create(html) }, data);
                return data;
            
        }
        #endregion
    }
}
