/*
 * An import source for listings of the VIP account pages. It hands listing loading, page download
 * and normal parsing to a Threee58Import helper, which holds a back-reference to this importer.
 * When a downloaded page reports a failed save of a banned listing, the listing is re-read from
 * its own URL instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using System.Windows.Forms;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class TC58vipImport : WebInfoImportBase
    {
        public TC58vipImport(string key, List<SpiderType> spiderTypeList, List<HouseDataSubType> subTypeList, List<SpreadInventoryEnum> spreadInventoryList)
            : base(key, spiderTypeList, subTypeList, spreadInventoryList)
        {
            Encoding = Encoding.UTF8;
            threee58Import = new Threee58Import();
            threee58Import.ImportBase = this;
        }

        /// <summary>
        /// The helper is created in the constructor. This null initializer runs before the
        /// constructor body, so the constructor's assignment is the one that remains.
        /// </summary>
        private Threee58Import threee58Import = null;

        #region WebInfoImportBase 成员
        /// <summary>
        /// 加载待抓取的房源
        /// </summary>
        public override void LoadViewList()
        {
            threee58Import.LoadViewList();
        }

        /// <summary>
        /// 下载当前链接的红页面，反回红页面的Html
        /// </summary>
        /// <returns></returns>
        protected override string DownLoadHouseDataPage()
        {
            string html = threee58Import.DownLoadHouseDataPage();
            return html;
        }

        protected override HouseData GetCurrentHouseData(string url, string html)
        {
            // Every result is a fresh TC58SpiderForBrowser with a new GUID as its Id, whichever
            // branch fills it.
            var data = new TC58SpiderForBrowser();
            data.Id = Guid.NewGuid().ToString();
            //发布失败--从新进行编辑
            if (FFHelper.ContainsString(html, "保存失败") && FFHelper.ContainsString(html, "禁发房源"))
            {
                // Everything from "&editurl" onward is cut off, so the listing is re-read from the
                // URL before that parameter.
                if (FFHelper.ContainsString(url, "&editurl"))
                {
                    FFHelper.TrySubString1(url, "", "&editurl", out url);
                }
                data.GetDataByUrl(url);
            }
            else
            {
                // Any other page is parsed by the helper into the same data object.
                threee58Import.GetCurrentHouseData(data, url, html);
            }
            return data;
        }
        #endregion

    }
}
