/*
 * Site spider that sets the start list URL for rentals or sales, then pages through the list by
 * its page query parameter. It reads listing links from each list page and fills each listing from
 * its detail page. The base Spider drives these overrides, and _encode, set to gb2312, is handed
 * to the detail context.
 */
using System;
using System.Collections.Generic;
using System.Text;

using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class LisuiSpider : Spider
    {
        public LisuiSpider(SpiderKey spiderKey) : base(spiderKey)
        {            
            _encode = Encoding.GetEncoding("gb2312");
        }

        
        #region 爬取过程方法

        /// <summary>
        /// Only Rent and Sell get a start URL; other spider types keep whatever the base
        /// initialisation set.
        /// </summary>
        protected override void NextpageInit(Listpager listpager)
        {
            base.NextpageInit(listpager);
            listpager.RootUrl = "http://house.inlishui.com/";
            switch (listpager.Key.SpiderType)
	        {
                case SpiderType.Rent:
                    listpager.ListPageStartUrl = "http://house.inlishui.com/rent/?type=2";
                    break;
                case SpiderType.Sell:
                    listpager.ListPageStartUrl = "http://house.inlishui.com/sell/index.php?type=2";
                    break;
		        default:
                    break;
	        }           
            
        }

        /// <summary>
        /// The next page URL is derived from the current page URL by the shared helper, using the
        /// "page" query parameter.
        /// </summary>
        protected override string GetNextPageUrl(Listpager listpager)
        {
            var nextUrl = Listpagers.GetNextPageUrl(listpager.CurrPageUrl,"page",1);
            return nextUrl;
        }


        /// <summary>
        /// Any spider type other than Rent or Sell raises ArgumentException here.
        /// </summary>
        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
	        {
                case SpiderType.Rent:
                return GetRentResults(listpager);
                case SpiderType.Sell:
                return GetSellResults(listpager);
		        default:
                  throw new ArgumentException(string.Format("Unsupport type",listpager.Key.SpiderType));
	        }
        }


        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {

            var items = new List<RemindHouseInfo>(175);
   

            HtmlElement el = null;

            // Listings are the divs inside the esfy container whose class contains esfylist. From
            // each one, the first link gives the detail URL, resolved against RootUrl, and its
            // title attribute gives the title.
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "div", "esfy", ref el))
            {
                foreach (HtmlElement e in el.GetElementsByTagName("div"))
                {
                    if (!e.CssClass.ContainsString( "esfylist"))
                        continue;

                    HtmlElement elA = null;

                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(e, "a", ref elA))
                    {
                        
                        var info = new RemindHouseInfo(listpager.Key);

                        info.PageURL = FFHelper.GetAbsoluteUrl(elA.GetAttributeString("href", String.Empty).Trim(), listpager.RootUrl);
                        info.Title = elA.GetAttributeString("title",String.Empty);

                        // No time is read from the list; each item is stamped ten minutes before
                        // the current server time.
                        info.PublishTime = HouseGlobal.SrvDateTime.AddMinutes(-10);

                        items.Add(info);
                    }


                }

            }

            return items;
        }

        
        /// <summary>
        /// Sale list pages are parsed exactly like rent pages, through GetRentResults.
        /// </summary>
        public List<RemindHouseInfo> GetSellResults(Listpager listpager)

        {
            var items = GetRentResults(listpager);
            return items;
        }
        


        

        /// <summary>
        /// Parses the detail page into a fresh HouseData through LisuiSpiderForBrowser. Adapter
        /// then copies the result onto the given info, which it receives by ref.
        /// </summary>
        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            CollectContext context = new CollectContext(info, _encode);

            HouseData e = new HouseData();

            LisuiSpiderForBrowser.GetData(context, e);

            RemindHouseInfo.Adapter(e, ref info);

            return info;
        }

        #endregion
    }

}
