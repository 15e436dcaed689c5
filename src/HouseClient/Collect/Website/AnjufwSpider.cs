/*
 * Scrapes one housing listing site with a single Spider subclass. NextpageInit sets the root and
 * start addresses for rent or sell lists, and GetNextPageUrl walks the list pages through the
 * "page" query parameter. GetInfoList turns each list page's tables into RemindHouseInfo items,
 * and rent and sell lists are parsed the same way. GetInfo fills each item's details through
 * AnjufwSpiderForBrowser.GetData, using a CollectContext built with the gb2312 encoding set in the
 * constructor.
 */
namespace HouseClient.Collect.Website
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;

    public class AnjufwSpider : Spider
    {
        public AnjufwSpider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            // The site's pages are decoded as gb2312; GetInfo hands this encoding to every
            // CollectContext it builds.
            _encode = System.Text.Encoding.GetEncoding("gb2312");
        }

        protected override void NextpageInit(Listpager listpager)
        {
            // The base setup runs first and the site values are set after it. RootUrl is later
            // used to make list links absolute, and any spider type other than Rent or Sell keeps
            // the start URL the base gave it.
            base.NextpageInit(listpager);
            listpager.RootUrl = "http://house.cnyw.net/";
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.Rent:
                    listpager.ListPageStartUrl = "http://house.cnyw.net/rent.php?member=1&status=1&page=1";
                    break;
                case SpiderType.Sell:
                    listpager.ListPageStartUrl = "http://house.cnyw.net/sell.php?member=1&status=1&page=1";
                    break;
            }
        }

        protected override string GetNextPageUrl(Listpager listpager)
        {
            // Passes the current page URL, the parameter name "page" and a step of 1 to the shared
            // pager helper.
            string nextPageUrl = Listpagers.GetNextPageUrl(listpager.CurrPageUrl, "page", 1);
            return nextPageUrl;
        }

        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.Rent:
                    return this.GetRentResults(listpager);

                case SpiderType.Sell:
                    return this.GetSellResults(listpager);

                default:
                    // Only Rent and Sell lists can be scraped; any other type stops the crawl with
                    // an exception.
                    throw new ArgumentException(string.Format("Unsupport type {0}", listpager.Key.SpiderType));
            }            
        }

        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {
            List<RemindHouseInfo> returnList = new List<RemindHouseInfo>();
            HtmlElement div310 = null;
            // The "pageleft1" div only serves as a presence check: if it is missing the page
            // yields an empty list, and if it exists, every table in the whole document is still
            // scanned, not just those inside that div.
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.ByAttributeValue, "div", "pageleft1", ref div310))
            {
                List<HtmlElement> tableList = listpager.CurrPageHtmlDoc.GetElementsByTagName("table");
                foreach (HtmlElement tableElem in tableList)
                {
                    List<HtmlElement> tdList = tableElem.GetElementsByTagName("td");
                    // A table counts as a listing only if its second cell holds a link. The item
                    // is kept only when a seventh cell exists and its text parses as a time, so
                    // any other row is silently skipped.
                    if (tdList.Count > 1)
                    {
                        HtmlElement aElem = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(tdList[1], "a", ref aElem))
                        {
                            RemindHouseInfo item = new RemindHouseInfo(listpager.Key);

                            // Relative hrefs are resolved against RootUrl so that GetInfo can
                            // fetch the detail page.
                            item.PageURL = FFHelper.GetAbsoluteUrl(aElem.GetAttributeString("href", "").Trim(), listpager.RootUrl);
                            item.Title = aElem.Text;
                            if (tdList.Count > 6)
                            {
                                if (PerDataExtracter.TryParseTime(tdList[6].Text, ref item))
                                {
                                    returnList.Add(item);
                                }
                            }
                        }
                    }

                }
            }
            return returnList;
        }

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {
            // Sell lists share the rent list layout, so the same parser is reused.
            List<RemindHouseInfo> returnList = GetRentResults(listpager);
            return returnList;
        }

        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            // A fresh HouseData is filled from the detail page and then copied into the same info
            // object, which is returned.
            CollectContext context = new CollectContext(info, _encode);

            HouseData data = new HouseData();
            AnjufwSpiderForBrowser.GetData(context, data);
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }
    }
}
