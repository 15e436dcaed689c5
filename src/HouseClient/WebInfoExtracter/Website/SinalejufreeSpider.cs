/*
 * Crawls one city's listing pages for rent or sale and turns each list entry into a
 * RemindHouseInfo. The Spider base class drives the crawl. NextpageInit sets the start URLs and
 * optionally narrows them to a district and a community. GetNextPageUrl follows the pager,
 * GetInfoList parses each list page, and GetInfo fetches one listing's details through
 * SinalejufreeSpiderForBrowser. Pages are decoded as GB2312 throughout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Openlab.Utils.Html;
using HouseClient;
using HouseCommon;

namespace HouseClient.WebInfoExtracter.Website {
    public class SinalejufreeSpider : Spider {
        public SinalejufreeSpider(SpiderKey spiderKey)
            : base(spiderKey) {
            // This encoding is used both for the anchor lookups in NextpageInit and for the detail
            // pages read in GetInfo.
            _encode = Encoding.GetEncoding("gb2312");
        }
        protected override void NextpageInit(Listpager listpager) {
            // The base setup runs first, and the URLs it leaves are then overwritten for the rent
            // and sell cases.
            base.NextpageInit(listpager);

            string strPinyin = string.Empty;
            // The city's pinyin becomes the subdomain in both URL templates.
            CityManager.Instance.GetPinYin(Key.City, out strPinyin);
            // Rent and Sell use different hosts. Any other spider type keeps the URLs the base
            // set.
            switch (listpager.Key.SpiderType) {
                case SpiderType.Rent: {
                        listpager.RootUrl = string.Format(@"http://{0}.zufang.sina.com.cn/", strPinyin);
                        listpager.ListPageStartUrl = string.Format(@"http://{0}.zufang.sina.com.cn/house/v0/", strPinyin);
                    }
                    break;
                case SpiderType.Sell: {
                        listpager.RootUrl = string.Format(@"http://{0}.esf.sina.com.cn/", strPinyin);
                        listpager.ListPageStartUrl = string.Format(@"http://{0}.esf.sina.com.cn/house/v0/", strPinyin);
                    }
                    break;
            }

            // Narrowing is done in two steps. First the start page is searched for an anchor
            // matching Wymc, and then that page is searched for one matching Comm. Comm is tried
            // only after Wymc is found. Any failed step is logged and the crawl keeps the broader
            // URL.
            if (!string.IsNullOrEmpty(listpager.Key.Wymc)) {
                string resultUrl = string.Empty;
                if (ToolSet.TryGetGoalAnchorUrl(listpager.ListPageStartUrl, this.Encode, listpager.Key.Wymc, out resultUrl)) {
                    listpager.ListPageStartUrl = resultUrl;

                    if (!string.IsNullOrEmpty(listpager.Key.Comm)) {
                        string resultUrl2 = string.Empty;
                        if (ToolSet.TryGetGoalAnchorUrl(listpager.ListPageStartUrl, this.Encode, listpager.Key.Comm, out resultUrl2)) {
                            listpager.ListPageStartUrl = resultUrl2;
                        } else {
                            RemindLogManager.Error(string.Format(@"NextpageInit-58-{0}-{1} not find comm:{2} url:{3}", listpager.Key.SubType, listpager.Key.SpiderType, listpager.Key.Comm, listpager.ListPageStartUrl));
                        }
                    }

                } else {
                    RemindLogManager.Error(string.Format(@"NextpageInit-fccs-{0}-{1} not find wymc:{2} url:{3}", listpager.Key.SubType, listpager.Key.SpiderType, listpager.Key.Wymc, listpager.ListPageStartUrl));
                }
            }
        }
        protected override string GetNextPageUrl(Listpager listpager) {
            // The next page is worked out from the current page's document and URL. What is
            // returned when there is no next page depends on Listpagers.
            string nextUrl = Listpagers.GetNextPageUrl2(listpager.CurrPageHtmlDoc, listpager.CurrPageUrl);
            return nextUrl;
        }
        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager) {
            switch (listpager.Key.SpiderType) {
                case SpiderType.Rent:
                    return GetRentResults(listpager);
                case SpiderType.Sell:
                    return GetSellResults(listpager);
                default:
                    // Any spider type other than Rent or Sell throws, which stops the crawl for
                    // that key.
                    throw new Exception(string.Format(@"Unsupport type", listpager.Key.SpiderType));
            }
        }
        public List<RemindHouseInfo> GetRentResults(Listpager listpager) {
            List<RemindHouseInfo> ret = new List<RemindHouseInfo>();
            HtmlElement heList = null;
            // Rent entries are divs with class "search_item_font_list" inside the
            // "search_list_img" block. All other divs are skipped.
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.ByClass, "div", "search_list_img", ref heList)) {
                foreach (HtmlElement child in heList.GetElementsByTagName("div")) {
                    if (!FFHelper.EqualsString(child.CssClass, "search_item_font_list")) {
                        continue;
                    }
                    HtmlElement heBaseInfo = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(child, "a", ref heBaseInfo)) {
                        RemindHouseInfo oneInfo = new RemindHouseInfo(listpager.Key);
                        // The href is trimmed and resolved against RootUrl, so relative links
                        // become absolute.
                        oneInfo.PageURL = FFHelper.GetAbsoluteUrl(heBaseInfo.GetAttributeString("href", string.Empty).Trim(), listpager.RootUrl);
                        oneInfo.Title = heBaseInfo.Text;
                        string strTime = string.Empty;
                        // The update time is the text between "[" and "]", with "更新" removed. An
                        // entry is kept only if its time parses, so entries without a readable
                        // time are dropped.
                        if (FFHelper.TrySubString3(child.HTML, "[", "]", out strTime)) {
                            strTime = FFHelper.ClearStrings(strTime, "更新");
                            if (PerDataExtracter.TryParseTime(strTime, ref oneInfo)) {
                                ret.Add(oneInfo);
                            }
                        }
                    }
                }
            }
            return ret;
        }
        public List<RemindHouseInfo> GetSellResults(Listpager listpager) {
            List<RemindHouseInfo> ret = new List<RemindHouseInfo>();
            HtmlElement heList = null;
            // Sell lists are located by ID rather than by class.
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.ByID, "div", "search_item_list", ref heList)) {
                foreach (HtmlElement child in heList.GetElementsByTagName("div")) {
                    if (!FFHelper.EqualsString(child.CssClass, "inventory_list_r")) {
                        continue;
                    }
                    HtmlElement heBaseInfo = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(child, "a", ref heBaseInfo)) {
                        RemindHouseInfo oneInfo = new RemindHouseInfo(listpager.Key);
                        oneInfo.PageURL = FFHelper.GetAbsoluteUrl(heBaseInfo.GetAttributeString("href", string.Empty).Trim(), listpager.RootUrl);
                        oneInfo.Title = heBaseInfo.Text;
                        HtmlElement heDetails = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(child, TryGetHEByTagEnum.ByClass, "div", "inventory_list_r_details_l", ref heDetails)) {
                            // The details text has its tags stripped and is split on "|", and the
                            // last piece is taken as the update time. For example,
                            // "3室2厅|89平|3天前更新" gives "3天前" after "更新" is removed.
                            string[] strArray = FFHelper.ClearHTML(heDetails.Text).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            if (strArray.Length > 0) {
                                string strTime = FFHelper.ClearStrings(strArray[strArray.Length - 1], "更新");
                                // Any time containing "今日" is replaced by exactly "今天", so both
                                // ways of writing "today" reach TryParseTime in the same form.
                                if (FFHelper.ContainsString(strTime, "今日")) {
                                    strTime = "今天";
                                }
                                if (PerDataExtracter.TryParseTime(strTime, ref oneInfo)) {
                                    ret.Add(oneInfo);
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The detail page is parsed into a fresh HouseData, and Adapter then copies the result
        /// back into the same info object that is returned.
        /// </summary>
        protected override RemindHouseInfo GetInfo(RemindHouseInfo info) {
            CollectContext context = new CollectContext(info, _encode);
            HouseClient.HouseData data = new HouseClient.HouseData();
            SinalejufreeSpiderForBrowser.GetData(context, data);
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }
    }
}
