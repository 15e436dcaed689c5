/*
 * Crawls the 0577home rent and second-hand listing pages. NextpageInit picks the start URL by
 * SpiderType. GetNextPageUrl follows the "后页" link, and GetInfoList collects detail links with
 * titles from each list page. GetInfo then fetches each detail page through the browser-parser
 * class and copies the resulting HouseData back into the RemindHouseInfo. Sell and rent list pages
 * are read with the same markup rules.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    /// <summary>
    ///  爬虫A，或者称为网站A。
    /// </summary>
    public class P0577homeSpider : Spider
    {
        public P0577homeSpider(SpiderKey spiderKey)
            : base(spiderKey)
        {
        }

        /// <summary>
        /// 指定搜索方式，表示从哪个url开始搜索数据
        /// </summary>
        protected override void NextpageInit(Listpager listpager)
        {
            // The base initialisation runs first, then the root and first-page URLs are
            // overwritten for the two supported types. Any other type keeps whatever the base set.
            base.NextpageInit(listpager);

            switch (listpager.Key.SpiderType)
            {
                case SpiderType.RentHouse:
                    listpager.RootUrl = "http://rent.0577home.net/";
                    listpager.ListPageStartUrl = "http://rent.0577home.net/search/from/1.html";
                    break;
                case SpiderType.SecondHandHouse:
                    listpager.RootUrl= "http://house.0577home.net/";
                    listpager.ListPageStartUrl="http://house.0577home.net/search/from/1.html";
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 获取下一个页面的地址
        /// </summary>
        protected override string GetNextPageUrl(Listpager listpager)
        {
            string url = string.Empty;
            // Scans every anchor on the current page and takes the first one whose text contains
            // "后页". The URL stays empty when none is found, which is the value returned on the
            // last page.
            var hes = listpager.CurrPageHtmlDoc.GetElementsByTagName(TagConst.aTag);
            foreach (var he in hes)
            {
                var retKey = he.Text;
                if (FFHelper.ContainsString(retKey, "后页"))
                {
                    url = FFHelper.GetAbsoluteUrl(he.GetAttributeString("href", ""), listpager.RootUrl);
                    break;
                }
            }
            return url;
        }

        /// <summary>
        /// 通过listpager.Html获得搜索结果，保存到listpager.Results中。
        /// </summary>
        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.SecondHandHouse:
                    return this.GetSellResults(listpager);

                case SpiderType.RentHouse:
                    return this.GetRentResults(listpager);
                default:
                    // Only the two house types are handled. Any other SpiderType raises an
                    // exception here.
                    throw new Exception(string.Format("Unsupport type {0}", listpager.Key.SpiderType));

            }
        }

        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {
            List<RemindHouseInfo> retInfoLst = new List<RemindHouseInfo>();

          
            HtmlElement ulHtmlTemp=null;
            // Listings are the li items under the ul with id "housesearchlist". A page without it
            // yields an empty list.
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.ID, TagConst.ulTag, "housesearchlist", ref ulHtmlTemp))
            {
                foreach (var clightTemp in ulHtmlTemp.GetElementsByTagName(TagConst.liTag))
                {
                    // Declared inside the loop, so each li starts from null. Without this, a li
                    // lacking the title link would repeat the previous listing.
                    HtmlElement HtmlElementTemp=null ;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(clightTemp, TryGetHEByTagEnum.Class, TagConst.aTag, "cBlue f14px fB", ref HtmlElementTemp))
                    {

                    }
                    if (HtmlElementTemp != null)
                    {
                        RemindHouseInfo rhiTemp = new RemindHouseInfo(listpager.Key);
                        // The href is trimmed and resolved against RootUrl. The anchor text
                        // becomes the title.
                        rhiTemp.PageURL = FFHelper.GetAbsoluteUrl(HtmlElementTemp.GetAttributeString("href", "").Trim(), listpager.RootUrl);
                        rhiTemp.Title = HtmlElementTemp.Text;
                        retInfoLst.Add(rhiTemp);
                    }
                }

            }

            return retInfoLst;

        }

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {
           // Sale list pages share the rental markup, so the same extraction is reused.
           return this.GetRentResults(listpager);
        }

        /// <summary>
        /// 获得指定的URL的详细信息
        /// </summary>
        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            // Fills a fresh HouseData from the detail page using the inherited _encode encoding.
            // The filled data is then merged into the same info object, which is returned.
            CollectContext collectContext = new CollectContext(info, _encode);
            HouseData data = new HouseData();
            P0577homeSpiderForBrowser.GetData(collectContext, data);
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }
    }
}
