/*
 * Crawls a city's rental or sale list pages on a per-city subdomain and fills each entry's
 * details. The city in the spider key picks the subdomain, and NextpageInit sets both the root URL
 * and the start URL from it. List parsing keeps an entry only when its update time parses.
 * Next-page links are read from the current page's HTML. Detail pages go to Kfw001SpiderForBrowser
 * through a CollectContext, and Adapter copies the results back.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using System.Web;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class Kfw001Spider:Spider
    {
        public Kfw001Spider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            
        }

        /// <summary>
        /// Maps Key.City to a subdomain label. For example, 宁波 gives "ningbo", and any city not
        /// listed gives "esf". The value is recomputed on every read.
        /// </summary>
        private string _area
        {
            get
            {
                string city = "esf";
                switch (this.Key.City)
                {
                    case "温州":
                        city = "wenzhou";
                        break;
                    case "宁波":
                        city = "ningbo";
                        break;
                    case "金华":
                        city = "jinhua";
                        break;
                    case "绍兴":
                        city = "shaoxing";
                        break;
                    case "嘉兴":
                        city = "jiaxing";
                        break;
                    case "台州":
                        city = "taizhou";
                        break;
                    case "衢州":
                        city = "quzhou";
                        break;
                    case "湖州":
                        city = "huzhou";
                        break;
                }


                return city;
            }
        }

        protected override void NextpageInit(Listpager listpager)
        {
            base.NextpageInit(listpager);
            // RootUrl must be set before parsing, because GetRentResults resolves relative item
            // links against it.
            listpager.RootUrl = string.Format("http://{0}.kfw001.com/", _area);
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.RentSpider:
                    listpager.ListPageStartUrl = string.Format(@"http://{0}.kfw001.com/zufang/notagency.html", _area);
                    break;
                case SpiderType.SellSpider:
                    listpager.ListPageStartUrl = string.Format(@"http://{0}.kfw001.com/chushou/notagency.html", _area);
                    break;
            }
        }

        protected override string GetNextPageUrl(Listpager listpager)
        {
            // The next-page link is found in the current page's HTML, with the start URL passed
            // along as well. How an absent link is reported depends on Listpagers.
            string url = Listpagers.GetNextPageUrl2(listpager.CurrPageHtmlDoc, listpager.ListPageStartUrl);
            return url;
        }

        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.RentSpider:
                    return GetRentResults(listpager);
                case SpiderType.SellSpider:
                    return GetSellResults(listpager);
                default:
                    throw new ArgumentException(string.Format("Unsupport type", listpager.Key.SpiderType));
            }
        }

        #region RentResult1

        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {
            List<RemindHouseInfo> lstresult = new List<RemindHouseInfo>(175);

            HtmlElement rentlist = null;
            // The rental page uses the rentlistbox id and the sale page uses selllistbox. Trying
            // both lets one routine serve both types.
            if (listpager.CurrPageHtmlDoc.TryGetHtmlElement(TryGetHEByTagEnum.ById, "div", "rentlistbox", ref rentlist)
            || listpager.CurrPageHtmlDoc.TryGetHtmlElement(TryGetHEByTagEnum.ById, "div", "selllistbox", ref rentlist))
            {

                // Each dl is one listing. A dl with no dd2 block or no top-level link in it adds
                // nothing.
                foreach (HtmlElement hedl in rentlist.GetElementsByTagName("dl"))
                {
                    HtmlElement infodd = null;
                    if (hedl.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "dd", "dd2", ref infodd))
                    {
                        HtmlElement nameElement = null;
                        if (infodd.TryGetTopHtmlElement("a", ref nameElement))
                        {
                            RemindHouseInfo info = new RemindHouseInfo(listpager.Key);
                            info.PageURL = FFHelper.GetAbsoluteUrl(nameElement.GetAttributeString("href", string.Empty).Trim(),
                                listpager.RootUrl);

                            info.Title = nameElement.Text.Trim();
                            HtmlElement time = null;
                            // The time comes from the first span in the "f9 dd1" dd, with the 更新
                            // label removed before parsing.
                            if (hedl.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "dd", "f9 dd1", ref time))
                            {
                                string datestr = string.Empty;
                                if (FFHelper.TrySubString3(time.HTML, @"<span>", @"</span>", out datestr))
                                {
                                    datestr = FFHelper.ClearStrings(datestr, "更新");
                                    if (PerDataExtracter.TryParseTime(datestr, ref info))
                                    {
                                        // An entry is added only when its time parses. Items with
                                        // a missing or unparsable date are dropped, unlike parsers
                                        // that fall back to a default time.
                                        lstresult.Add(info);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return lstresult;
        }



        #endregion

        #region SelliInfoResults

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {
            // Sale results reuse the rental parser, and the container id check above covers the
            // sale list.
            List<RemindHouseInfo> lstrentresult1 = GetRentResults(listpager);

            return lstrentresult1;
        }

        #endregion

        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            CollectContext context = new CollectContext(info, _encode);
            HouseData data = new HouseData();
            // The static GetData fills a new HouseData from the detail page, and Adapter copies
            // its fields back into info.
            Kfw001SpiderForBrowser.GetData(context, data);
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }
    }
}
