/*
 * Crawls a listing site's rental and sale list pages and fetches details for each listing.
 * NextpageInit sets the root URL and the first list page for the SpiderType, and GetInfoList picks
 * the list parser by type. List entries are read from the listframe element and kept only if their
 * time text parses. Detail pages are parsed by the static extractor of P0570fcSpiderForBrowser,
 * and the result is copied back into the RemindHouseInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    //http://www.0570fc.com/

    public class P0570fcSpider : Spider
    {
        public P0570fcSpider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            // Pages are decoded as gb2312. GetInfo passes this encoding on to CollectContext.
            _encode = Encoding.GetEncoding("gb2312");
        }
        #region Spider 成员
        protected override void NextpageInit(Listpager listpager)
        {
            base.NextpageInit(listpager);
            // Relative listing links found in GetRentResults are resolved against this root.
            listpager.RootUrl = "http://www.0570fc.com/houses/";
            //出租
            //http://www.0570fc.com/houseslist.asp?page=1&s_housesselect=2
            //出售
            //http://www.0570fc.com/twohouseslist.asp?page=1&s_housesselect=4

            switch (listpager.Key.SpiderType)
            {
                // Rent and sale use different list pages with the same query parameters, except
                // s_housesselect (2 for rent, 4 for sale). Any other type keeps the start URL that
                // the base initialisation left.
                case SpiderType.Rent:
                    listpager.ListPageStartUrl = "http://www.0570fc.com/houseslist.asp?pages=1&s_keyword=%CA%E4%C8%EB%B7%BF%D4%B4%B5%D8%D6%B7%BB%F2%D0%A1%C7%F8%C3%FB%B3%C6&s_buildtype=0&s_usetype=0&s_housestype=0&s_decorate=0&s_money1=0&s_money2=0&s_money=0&s_areaid=0&s_housesselect=2&s_grorzj=1";

                    break;
                case SpiderType.Sale:
                    listpager.ListPageStartUrl = "http://www.0570fc.com/twohouseslist.asp?pages=1&s_keyword=%CA%E4%C8%EB%B7%BF%D4%B4%B5%D8%D6%B7%BB%F2%D0%A1%C7%F8%C3%FB%B3%C6&s_buildtype=0&s_usetype=0&s_housestype=0&s_decorate=0&s_money1=0&s_money2=0&s_money=0&s_areaid=0&s_housesselect=4&s_grorzj=1";

                    break;
            }
        }

        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.Rent:
                    return GetRentResults(listpager);
                case SpiderType.Sale:
                    return GetSellResults(listpager);
                default:
                    // Any SpiderType other than Rent or Sale is rejected with an exception.
                    throw new Exception(string.Format("Unsupport type {0}", listpager.Key.SpiderType));
            }
        }

        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {
            List<RemindHouseInfo> infoList = new List<RemindHouseInfo>();
            //最后修改-12-25 18:31
            //<div class="conf">
            //<i class="icon_flag type3"></i>
            //<a href="https://www.0570fc.com/house/23633.html">   金昌里马路住宅房出租</a> 

            //<div class="time"><span>12-25 18:31</span> 最后修改</div>
            //<div class="des_grey">3室2厅1卫,2012年建造 / 矮层(共6层)</div>
            //</div>
            HtmlElement listFrame = listpager.CurrPageHtmlDoc.GetElementById("listframe");
            // Only div elements with the conf class are treated as listings; all other divs under
            // listframe are skipped.
            foreach (HtmlElement ddElem in listFrame.GetElementsByTagName("div"))
            {
                if (!FFHelper.EqualsString(ddElem.CssClass, "conf"))
                {
                    continue;
                }
                //<a href="/house/23633.html"  target="_blank">金昌里马路住宅房出租</a>
                HtmlElement anchorElem = null;
                // The top anchor supplies the detail link and the title. A conf div without an
                // anchor is skipped.
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(ddElem, "a", ref anchorElem))
                {
                    //info
                    RemindHouseInfo info = new RemindHouseInfo(listpager.Key);
                    info.PageURL = FFHelper.GetAbsoluteUrl(anchorElem.GetAttributeString("href", "").Trim(), listpager.RootUrl);
                    info.Title = anchorElem.Text;
                    //time
                    //最后修改-12-25 18:31
                    string strTime = string.Empty;
                    // The time is searched first after the span inside the time div, then directly
                    // after the time div. Example: from "time"><span>12-25 18:31</span>, the first
                    // cut gives >12-25 18:31 and the next cut keeps 12-25 18:31.
                    if (FFHelper.TrySubString1(((HtmlNode)ddElem).HTML, "\"time\"><span", "<", out strTime)
                        || FFHelper.TrySubString1(((HtmlNode)ddElem).HTML, "\"time\"", "<", out strTime))
                    {
                        if (FFHelper.TrySubString1(strTime, ">", "", out strTime))
                        {
                            // An entry is added only if its time parses, so listings with
                            // unreadable times are dropped.
                            if (PerDataExtracter.TryParseTime(strTime, ref info))
                            {
                                infoList.Add(info);
                            }
                        }
                    }
                }
            }
            return infoList;
        }

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {
            // Sale lists use the same markup as rent lists, so the same parser is reused.
            List<RemindHouseInfo> infoList = GetRentResults(listpager);
            return infoList;
        }


        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            // The detail page is parsed without a browser by the shared static extractor. Adapter
            // then copies the result into the same info object that is returned.
            CollectContext context = new CollectContext(info, _encode);
            HouseData data = new HouseData();
            P0570fcSpiderForBrowser.GetData(context, data);
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }


        #endregion
    }
}
