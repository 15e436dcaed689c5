/*
 * Imports Anjuke listings by forwarding list loading and page download to a ThreeeAnjukeImport
 * that receives this object as its ImportBase. For each page it returns an AnjukeSpiderForBrowser
 * as the HouseData.
 */
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using System.Web;
using HouseClient.Collect.Import;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class AnjukeImport2 : WebInfoImportBase
    {
        private ThreeeAnjukeImport threeeAnjukeImport = null;
        public AnjukeImport2(string key, List<HouseDataSubType> subTypeList)
            : base(key, subTypeList)
        {
            threeeAnjukeImport = new ThreeeAnjukeImport();
            threeeAnjukeImport.ImportBase = this;
        }
        public override void LoadViewList()
        {
            threeeAnjukeImport.LoadViewList();
        }

        /// <summary>
        /// 获取下一页数据
        /// </summary>
        protected override string DownLoadHouseDataPage()
        {
            string result = threeeAnjukeImport.DownLoadHouseDataPage();
            return result;
        }

        /// <summary>
        /// When the page holds both "保存失败" and "禁发房源", the spider fetches the listing itself from
        /// the URL with any "&amp;editurl" tail removed. Otherwise ThreeeAnjukeImport fills the
        /// spider from the given html.
        /// </summary>
        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            AnjukeSpiderForBrowser anjukeBrowserSpider = new AnjukeSpiderForBrowser();
            if (html.ContainsString("保存失败") && html.ContainsString("禁发房源"))
            {
                if (url.ContainsString("&editurl"))
                {
                    url.TrySubString1("", "&editurl", out url);
                }
                anjukeBrowserSpider.GetDataByUrl(url);
            }
            else
            {
                threeeAnjukeImport.GetCurrentHouseData(anjukeBrowserSpider, url, html);
            }
            return anjukeBrowserSpider;
        }
    }
}
