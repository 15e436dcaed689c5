/*
 * Crawls list pages of one property site for rent and sale listings and builds a RemindHouseInfo
 * for each one. Rent and sale each get their own root and start URL. List rows are read by cell
 * position from tables with a fixed background color. Each detail page is decoded as GB2312 and
 * parsed by QzfclmSpiderForBrowser, and Adapter then copies the result into the info.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Openlab.Utils.Html;

using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class QzfclmSpider : Spider
    {
        public QzfclmSpider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            _encode = Encoding.GetEncoding("gb2312");
        }


        protected override void NextpageInit(Listpager listpager)
        {
            base.NextpageInit(listpager);


            // The root differs by type, so relative links resolve under the rent path or the sale
            // path.
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.House_rent:
                    listpager.RootUrl = "http://www.qzfclm.com/cz/";
                    listpager.ListPageStartUrl = "http://www.qzfclm.com/cz/?infotype=%B8%F6%C8%CB";
                    break;
                case SpiderType.House_sell:
                    listpager.RootUrl = "http://www.qzfclm.com/cs/";
                    listpager.ListPageStartUrl = "http://www.qzfclm.com/cs/?infotype=%B8%F6%C8%CB";

                    break;
            }
        }


        protected override string GetNextPageUrl(Listpager listpager)
        {
            
            string url = Listpagers.GetNextPageUrl(listpager.CurrPageUrl, "PageNo", 1);

            // Any lowercase pageno in the produced URL is rewritten as PageNo, so the parameter
            // keeps its mixed-case spelling.
            url = url.Replace("pageno", "PageNo");

            return url;
        }




        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.House_rent:
                    return GetRentResults(listpager);
                case SpiderType.House_sell:
                    return GetSellResults(listpager);
                default:
                    // Other spider types throw ArgumentException.
                    throw new ArgumentException(string.Format("Unsupport type", listpager.Key.SpiderType));
            }
        }


        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {

            List<RemindHouseInfo> chuzus = new List<RemindHouseInfo>();


            foreach (HtmlElement tab in listpager.CurrPageHtmlDoc.GetElementsByTagName("table"))
            {
                // Only tables whose bgcolor is #f4f4f4 are searched for listing rows.
                if (!FFHelper.EqualsString(tab.GetAttributeString("bgcolor", ""), "#f4f4f4"))
                {
                    continue;
                }

                List<HtmlElement> trs = tab.GetElementsByTagName("tr");
                foreach (HtmlElement tr in trs)
                {

                    // Each row is read by cell position: cell 1 holds the link and cell 7 the
                    // bracketed date. A row with fewer cells is skipped.
                    List<HtmlElement> lis = tr.GetElementsByTagName("td");
                    if (lis.Count < 8)
                    {
                        continue;
                    }

                    HtmlElement li3 = null;

                    //解析Url
                    if (!lis[1].TryGetTopHtmlElement("a", ref li3))
                    {
                        continue;
                    }

                    RemindHouseInfo info = new RemindHouseInfo(listpager.Key);

                    info.PageURL = FFHelper.GetAbsoluteUrl(li3.GetAttributeString("href", "").Trim(), listpager.RootUrl);
                    // The title is the link text, not a title attribute.
                    info.Title = li3.Text;

                    // Square brackets are removed from the date cell before parsing, and rows
                    // whose time fails to parse are not kept.
                    string dataTime = FFHelper.ClearStrings(lis[7].Text, "[", "]");

                    if (PerDataExtracter.TryParseTime(dataTime, ref info))
                    {
                        chuzus.Add(info);
                    }
                }
            }

            return chuzus;
        }

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {

            // Sale lists reuse the rent row parser.
            List<RemindHouseInfo> chuzus = GetRentResults(listpager);

            return chuzus;
        }

        protected override HouseClient.WebInfoExtracter.RemindHouseInfo GetInfo(HouseClient.WebInfoExtracter.RemindHouseInfo info)
        {
            // Detail pages use the encoding set in the constructor.
            CollectContext context = new CollectContext(info, _encode);
            HouseData data = new HouseData();
            QzfclmSpiderForBrowser.GetData(context, data);


            RemindHouseInfo.Adapter(data, ref info);

            return info;
        }


    }
}
