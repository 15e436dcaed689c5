/*
 * Crawls list pages of one property site for rent and sale listings and turns each detail page
 * into a RemindHouseInfo. It overrides Spider's steps: NextpageInit sets the root and first list
 * URL, GetNextPageUrl advances the page parameter, and GetInfoList picks listing items off the
 * current page. GetInfo loads each detail page with the GB2312 encoding set in the constructor.
 * Rent and sale lists share one parser and differ only in their start URL.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Openlab.Utils.Html;


using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class Qz0570Spider : Spider
    {
        public Qz0570Spider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            // _encode is later passed to each detail page's CollectContext.
            _encode = Encoding.GetEncoding("gb2312");
        }



        protected override void NextpageInit(Listpager listpager)
        {
            base.NextpageInit(listpager);

            listpager.RootUrl = "http://www.0570.com/";

            // Other spider types leave ListPageStartUrl as the base set it.
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.House_rent:
                    listpager.ListPageStartUrl = "http://www.0570.com/index.php?caid=4&mchid=1";
                    break;
                case SpiderType.House_sell:
                    listpager.ListPageStartUrl = "http://www.0570.com/index.php?caid=3&mchid=1";
                    break;
            }
        }


        protected override string GetNextPageUrl(Listpager listpager)
        {
            string url = Listpagers.GetNextPageUrl(listpager.CurrPageUrl, "page", 1);
            return url;
        }




        /// <summary>
        /// Any type other than rent or sell throws ArgumentException.
        /// </summary>
        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.House_rent:
                    return GetRentResults(listpager);
                case SpiderType.House_sell:
                    return GetSellResults(listpager);
                default:
                    throw new ArgumentException(string.Format("Unsupport type", listpager.Key.SpiderType));
            }
        }


        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {

            // 175 is only the initial capacity; the list grows past it.
            List<RemindHouseInfo> chuzus = new List<RemindHouseInfo>(175);


            HtmlElement lists_ul = null;

            if (listpager.CurrPageHtmlDoc.TryGetHtmlElement(TryGetHEByTagEnum.Id, "div", "esfy", ref lists_ul))
            {
                foreach (HtmlElement item in lists_ul.GetElementsByTagName("div"))
                {
                    // Only divs with the esfylist class are listing items; other nested divs are
                    // skipped.
                    if (!FFHelper.EqualsString(item.CssClass, "esfylist"))
                    {
                        continue;
                    }

                    HtmlElement lia = null;

                    if (item.TryGetTopHtmlElement("a", ref lia))
                    {

                        RemindHouseInfo info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(lia.GetAttributeString("href", string.Empty).Trim(), listpager.RootUrl);
                        info.Title = lia.GetAttributeString("title", string.Empty);

                        //解析时间
                        HtmlElement label = null;
                        // An item without an info div is dropped, because items are added only
                        // after their time parses.
                        if (item.TryGetHtmlElement(TryGetHEByTagEnum.Class, "div", "info", ref label))
                        {
                            string strDate = string.Empty;
                            if (FFHelper.TrySubString3(label.HTML, "<span>", "</span>", out strDate))
                            {
                                if (PerDataExtracter.TryParseTime(strDate, ref info))
                                {
                                    chuzus.Add(info);
                                }

                            }
                            else
                            {
                                // When there is no span date, the item is dated two days before
                                // now, formatted by DateTime.ToString in the current culture. That
                                // text still has to pass TryParseTime for the item to be kept.
                                System.DateTime SystemDate = DateTime.Now;
         
                                SystemDate=SystemDate.AddDays(-2);

                                 strDate = SystemDate.ToString();

                                if (PerDataExtracter.TryParseTime(strDate, ref info))
                                {
                                    chuzus.Add(info);
                                }
                         
                            }


                        }

                        
                    }
                }
            }

            return chuzus;
        }

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {
            // Sale lists share the rent list markup, so the rent parser is reused.
            List<RemindHouseInfo> chuzus = GetRentResults(listpager);
           
            return chuzus;
        }

        //抓取详细界面
        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        {
            CollectContext context = new CollectContext(info, _encode);
            HouseData data = new HouseData();
            // The detail page fills a fresh HouseData, and Adapter then copies its fields into
            // info.
            Qz0570SpiderForBrowser.GetData(context, data);

            RemindHouseInfo.Adapter(data, ref info);

            return info;
        }
    }
}
