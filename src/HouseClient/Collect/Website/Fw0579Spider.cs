/*
 * Turns a site's rental and sale list pages into house entries and fills each entry's details by
 * parsing its page. NextpageInit picks the first list URL by spider type. GetNextPageUrl steps
 * through pages using the page query parameter. GetInfoList sends both types to one list parser.
 * GetInfo builds a CollectContext from the entry and the UTF-8 encoding set in the constructor,
 * then hands it to Fw0579SpiderForBrowser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Openlab.Utils.Html;
using System.Web;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class Fw0579Spider : Spider
    {
        public Fw0579Spider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            // GetInfo builds its CollectContext with _encode, so detail pages are decoded as
            // UTF-8.
            _encode = Encoding.UTF8;
        }

        protected override void NextpageInit(Listpager listpager)
        {
            base.NextpageInit(listpager);

            // Any other spider type keeps whatever start URL base.NextpageInit set.
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.RentSpider:
                    listpager.ListPageStartUrl = "http://www.0579fw.com/agency/list-outrent.aspx?page=1&s=3";
                    break;
                case SpiderType.SellSpider:
                    listpager.ListPageStartUrl ="http://www.0579fw.com/agency/list-outold.aspx?page=1&s=3";
                    break;
            }
        }

        protected override string GetNextPageUrl(Listpager listpager)
        {
            // The next URL comes from the current page URL, stepping its page query parameter, so
            // CurrPageUrl must already carry that parameter.
            string url = Listpagers.GetNextPageUrl(listpager.CurrPageUrl, "page", 1);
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
                    // Only rental and sale spiders are handled, and any other type stops the crawl
                    // with an exception.
                    throw new ArgumentException(string.Format("Unsupport type", listpager.Key.SpiderType));
            }
        }

        #region RentResult1

        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {
            // The capacity of 175 only presizes the list; pages with more entries still grow it.
            List<RemindHouseInfo> lstresult = new List<RemindHouseInfo>(175);

            HtmlElement divesf_lt_tbox = null;
            if ( listpager.CurrPageHtmlDoc.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute,"div","esf_lt_tbox",ref divesf_lt_tbox))
            {

                foreach (HtmlElement hedl in divesf_lt_tbox.GetElementsByTagName("li"))
                {
                    // List items without the esf_listcont class are skipped, so other li elements
                    // in the container are not read as listings.
                    if ( !FFHelper.ContainsString(hedl.CssClass, "esf_listcont")) 
                    {
                        continue;
                    }

                    HtmlElement heinfo = null;
                    if (hedl.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "div", "name", ref heinfo))
                    {
                        HtmlElement nameElement = null;
                        if (heinfo.TryGetTopHtmlElement("a", ref nameElement))
                        {
                            RemindHouseInfo info = new RemindHouseInfo(listpager.Key);
                            // Relative links are resolved against the list start URL, not the
                            // current page URL.
                            info.PageURL = FFHelper.GetAbsoluteUrl(nameElement.GetAttributeString("href", string.Empty).Trim(),
                                listpager.ListPageStartUrl);

                            info.Title = nameElement.Text.Trim();
                            // The default publish time is server time minus 30 minutes, used when
                            // no time can be parsed below.
                            info.PublishTime = HouseGlobal.SrvDateTime.AddMinutes(-30);
                            #region Time
                            string timestr = string.Empty;
                            // The time is read from the span inside the first dd of the item. If
                            // either slice fails, the default time stays.
                            if (FFHelper.TrySubString1(hedl.HTML, @"<dd>", @"</dd>", out timestr))
                            {
                                if (FFHelper.TrySubString1(timestr, @"<span>", @"</span>", out timestr))
                                {
                                    if (PerDataExtracter.TryParseTime(timestr, ref info))
                                    {
                                    }
                                }
                            }

                            #endregion

                            // Every item with a name link is added, whether or not its time
                            // parsed.
                            lstresult.Add(info);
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
            // Sale pages go through the rental parser, so both lists must keep the same item
            // markup.
            List<RemindHouseInfo> lstrentresult1 = GetRentResults(listpager);

            return lstrentresult1;
        }

        #endregion

        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            CollectContext context = new CollectContext(info, _encode);
            HouseData data = new HouseData();
            Fw0579SpiderForBrowser.GetData(context, data);
            // The page is parsed into a fresh HouseData, and Adapter then copies the fields back
            // onto the same info, which is returned.
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }
    }
}
