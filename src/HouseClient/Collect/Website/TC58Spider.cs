/*
 * Builds the listing start URLs for one classifieds site, reads its listing pages and fills detail
 * records, across residential, office and shop listings. Each of these has four directions: rent,
 * sell, seek-to-rent and seek-to-buy. The base Spider drives the flow: NextpageInit sets
 * Listpager.ListPageStartUrl and RootUrl, GetNextPageUrl passes RootUrl to TC58SpiderGlobal for
 * paging, and GetInfoList picks a parser by SubType and SpiderType and then normalises each
 * PageURL. GetInfo fills one record through TC58SpiderForBrowser. The list parsers share one
 * pattern: return empty on a no-result keyword page, find a container, walk its items and build a
 * RemindHouseInfo with URL, title and time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient.WebInfoExtracter;
using HouseClient;
using Openlab.Utils.Html;


namespace HouseClient.Collect.Website
{
#region 主类
    /// <summary>
    /// 抓取网站常见页面共性数据 
    /// </summary>
    public class TC58Spider : Spider
    {
        /// <summary>
        /// Passes the key to the base and stores ParseImageToPhone.TC58Cds in the inherited
        /// _yzmKey, so base logic that reads _yzmKey uses this site's setting.
        /// </summary>
        public TC58Spider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            _yzmKey = ParseImageToPhone.TC58Cds;
        }

        /// <summary>
        /// 获取第一页的网址。根据公开的规则
        /// </summary>
        /// <param name="listpager"></param>
        protected override void NextpageInit(Listpager listpager)
        {
            // The base setup runs first and the rest overwrites ListPageStartUrl and RootUrl. The
            // order matters: the city and kind path come first, then the keyword query, then the
            // area and community lookups, and each step works on the URL the previous step left.
            base.NextpageInit(listpager);
            string city_index_url;        //某城市的首页
            string tmpUrl;

            //取得起始的URL
            switch (listpager.Key.SubType)
            {
                // Residential listings find the city's own site by its link text on the index
                // page. Two configured cities are searched under a longer name than the one stored
                // in Key.City. Every other city is searched as given.
                case HouseDataSubType.Res:
                    city_index_url = "http://www.58.com/index.htm";
                    tmpUrl = string.Empty;
                    if (FFHelper.EqualsString(base.Key.City, "兴安"))
                    {
                        tmpUrl = ToolSet.GetCityLink(city_index_url, "兴安盟", "UTF-8");
                    }
                    else if (FFHelper.EqualsString(base.Key.City, "锡林郭勒"))
                    {
                        tmpUrl = ToolSet.GetCityLink(city_index_url, "锡林郭勒盟", "UTF-8");
                    }
                    else
                    {
                        tmpUrl = ToolSet.GetCityLink(city_index_url, base.Key.City, "UTF-8");
                    }

                    if (!string.IsNullOrEmpty(tmpUrl))
                    {
                        listpager.ListPageStartUrl = tmpUrl;
                        if (!listpager.ListPageStartUrl.EndsWith("/"))
                        {
                            listpager.ListPageStartUrl += "/";
                        }
                    }
                    // If no link was found and ListPageStartUrl was already empty, no kind path is
                    // added and RootUrl stays unset here. RootUrl is the city-page link whose text
                    // names the category, while the start URL is built from a fixed path.
                    // Seek-to-buy shares the sell root and only adds h2 to the path.
                    if (!string.IsNullOrEmpty(listpager.ListPageStartUrl))
                    {
                        switch (listpager.Key.SpiderType)
                        {
                            case SpiderType.HouseRent:
                                listpager.RootUrl = ToolSet.GetCityLink(tmpUrl, "整套出租", "UTF-8");
                                listpager.ListPageStartUrl += "zufang/0/";
                                break;
                            case SpiderType.HouseSell:
                                listpager.RootUrl = ToolSet.GetCityLink(tmpUrl, "二手房买卖", "UTF-8");
                                listpager.ListPageStartUrl += "ershoufang/0/";
                                break;
                            case SpiderType.HouseToHire:
                                listpager.RootUrl = ToolSet.GetCityLink(tmpUrl, "房屋求租", "UTF-8");
                                listpager.ListPageStartUrl += "qiuzu/0/";
                                break;
                            case SpiderType.HouseToBuy:
                                listpager.RootUrl = ToolSet.GetCityLink(tmpUrl, "二手房买卖", "UTF-8");
                                listpager.ListPageStartUrl += "ershoufang/0/h2/";
                                break;
                            default:
                                break;
                        }
                    }
                    // Resolves RootUrl against the city URL so a relative category link becomes
                    // absolute. This runs even when the switch above was skipped.
                    listpager.RootUrl = FFHelper.GetAbsoluteUrl(listpager.RootUrl, tmpUrl);
                    break;
                // Office and shop start URLs come from TC58SpiderGlobal.GetCityUrl instead of the
                // index search. All four office directions share RootUrl zhaozu/ and differ only
                // in the last number of the pve_1092 segment: 0 for rent, 2 for sell, 1 for
                // seek-to-rent and 3 for seek-to-buy.
                case HouseDataSubType.Office:
                    listpager.ListPageStartUrl = TC58SpiderGlobal.GetCityUrl(base.Key.City);
                    if (!string.IsNullOrEmpty(listpager.ListPageStartUrl))
                    {
                        tmpUrl = listpager.ListPageStartUrl;
                        switch (listpager.Key.SpiderType)
                        {
                            case SpiderType.HouseRent:
                                listpager.RootUrl = tmpUrl + "zhaozu/";
                                listpager.ListPageStartUrl = tmpUrl + "zhaozu/0/pve_1092_0/";
                                break;
                            case SpiderType.HouseSell:
                                listpager.RootUrl = tmpUrl + "zhaozu/";
                                listpager.ListPageStartUrl = tmpUrl + "zhaozu/0/pve_1092_2/";
                                break;
                            case SpiderType.HouseToHire:
                                listpager.RootUrl = tmpUrl + "zhaozu/";
                                listpager.ListPageStartUrl = tmpUrl + "zhaozu/0/pve_1092_1/";
                                break;
                            case SpiderType.HouseToBuy:
                                listpager.RootUrl = tmpUrl + "zhaozu/";
                                listpager.ListPageStartUrl = tmpUrl + "zhaozu/0/pve_1092_3/";
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Shops use a separate path per direction: shangpucz, shangpucs, shangpuqz and
                // shangpuqg. Seek-to-buy also takes its own shangpuqg/ as RootUrl; the other three
                // share shangpu/.
                case HouseDataSubType.Shop:
                    listpager.ListPageStartUrl = TC58SpiderGlobal.GetCityUrl(base.Key.City);
                    if (!string.IsNullOrEmpty(listpager.ListPageStartUrl))
                    {
                        tmpUrl = listpager.ListPageStartUrl;
                        switch (listpager.Key.SpiderType)
                        {
                            case SpiderType.HouseRent:
                                listpager.RootUrl = tmpUrl + "shangpu/";
                                listpager.ListPageStartUrl = tmpUrl + "shangpucz/0/";
                                break;
                            case SpiderType.HouseSell:
                                listpager.RootUrl = tmpUrl + "shangpu/";
                                listpager.ListPageStartUrl = tmpUrl + "shangpucs/0/";
                                break;
                            case SpiderType.HouseToHire:
                                listpager.RootUrl = tmpUrl + "shangpu/";
                                listpager.ListPageStartUrl = tmpUrl + "shangpuqz/0/";
                                break;
                            case SpiderType.HouseToBuy:
                                listpager.RootUrl = tmpUrl + "shangpuqg/";
                                listpager.ListPageStartUrl = tmpUrl + "shangpuqg/0/";
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }

            //根据关键字选择不同的格式
            if (!string.IsNullOrEmpty(listpager.ListPageStartUrl))
            {
                // Without a keyword the start URL stays as built. With one, the URL-encoded
                // keyword is added as a query string, so .../zufang/0/ with keyword abc becomes
                // .../zufang/0/?final=1&key=abc. The format assumes the URL has no query yet.
                if (string.IsNullOrEmpty(listpager.Key.Keyword))
                {
                }
                else
                {
                    listpager.ListPageStartUrl = string.Format("{0}?final=1&key={1}"
                        , listpager.ListPageStartUrl, System.Web.HttpUtility.UrlEncode(listpager.Key.Keyword));
                }
            }
            //是否指定了商圈
            if (!string.IsNullOrEmpty(listpager.Key.Wymc))
            {
                string wymcUrl = string.Empty;
                // The area (Wymc) is matched as anchor text for the current start URL. On a match,
                // the anchor's URL replaces the whole start URL, including any keyword query added
                // above.
                if (ToolSet.TryGetGoalAnchorUrl(listpager.ListPageStartUrl, base.Encode, listpager.Key.Wymc, out wymcUrl))
                {
                    listpager.ListPageStartUrl = wymcUrl;

                    // The community is looked up only after the area was found, and it is searched
                    // from the area URL. If it is not found, an error is logged and the area URL
                    // is kept as the start URL.
                    if (!string.IsNullOrEmpty(listpager.Key.Comm))
                    {
                        string commUrl = string.Empty;
                        if (ToolSet.TryGetGoalAnchorUrl(listpager.ListPageStartUrl, base.Encode, listpager.Key.Comm, out commUrl))
                        {
                            listpager.ListPageStartUrl = commUrl;
                        }
                        else
                        {
                            RemindLogManager.Error(string.Format("NextpageInit-58-{0}-{1} not find comm:{2} url:{3}"
                                , listpager.Key.SubType, listpager.Key.SpiderType, listpager.Key.Comm, listpager.ListPageStartUrl));
                        }
                    }
                }
                else
                {
                    // When the area is missing, the community is not tried and the start URL stays
                    // as built. The log line records the subtype, spider type, area text and the
                    // URL that was searched.
                    RemindLogManager.Error(string.Format("NextpageInit-58-{0}-{1} not find wymc:{2} url:{3}"
                        , listpager.Key.SubType, listpager.Key.SpiderType, listpager.Key.Wymc, listpager.ListPageStartUrl));
                }
            }
        }

        /// <summary>
        /// Returns what TC58SpiderGlobal.GetNextPageUrl finds in the parsed current page, with the
        /// RootUrl set in NextpageInit as the second argument.
        /// </summary>
        protected override string GetNextPageUrl(Listpager listpager)
        {
            var nextUrl = TC58SpiderGlobal.GetNextPageUrl(listpager.CurrPageHtmlDoc, listpager.RootUrl);
            return nextUrl;
        }

        /// <summary>
        /// Unknown SubType or SpiderType values leave the list empty. Offices and shops use one
        /// parser per subtype for all four directions, and residential seek-to-buy reuses the sell
        /// parser.
        /// </summary>
        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            List<RemindHouseInfo> rets = new List<RemindHouseInfo>();
            switch (listpager.Key.SubType)
            {
                case HouseDataSubType.Res:
                    switch (listpager.Key.SpiderType)
                    {
                        case SpiderType.HouseRent:
                            rets = GetHouseRentResults(listpager);
                            break;
                        case SpiderType.HouseSell:
                            rets = GetHouseSellResults(listpager);
                            break;
                        case SpiderType.HouseToHire:
                            rets = GetHouseToHireResults(listpager);
                            break;
                        case SpiderType.HouseToBuy:
                            rets = GetHouseToBuyResults(listpager);
                            break;
                        default:
                            break;
                    }
                    break;
                case HouseDataSubType.Shop:
                    switch (listpager.Key.SpiderType)
                    {
                        case SpiderType.HouseRent:
                            rets = GetShopRentResults(listpager);
                            break;
                        case SpiderType.HouseSell:
                            rets = GetShopSellResults(listpager);
                            break;
                        case SpiderType.HouseToHire:
                            rets = GetShopToHireResults(listpager);
                            break;
                        case SpiderType.HouseToBuy:
                            rets = GetShopToBuyResults(listpager);
                            break;
                        default:
                            break;
                    }
                    break;
                case HouseDataSubType.Office:
                    switch (listpager.Key.SpiderType)
                    {
                        case SpiderType.HouseRent:
                            rets = GetOfficeRentResults(listpager);
                            break;
                        case SpiderType.HouseSell:
                            rets = GetOfficeSellResults(listpager);
                            break;
                        case SpiderType.HouseToHire:
                            rets = GetOfficeToHireResults(listpager);
                            break;
                        case SpiderType.HouseToBuy:
                            rets = GetOfficeToBuyResults(listpager);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            foreach (var item in rets)
            {
                if (item.PageURL.StartsWith("//"))
                {
                    item.PageURL = "http:" + item.PageURL;
                }
                item.PageURL = TC58SpiderGlobal.GetStandardUrl(item.PageURL, listpager.CurrPageUrl);     //网址标准化
            }
            return rets;
        }

        /// <summary>
        /// Standardises PageURL with the callback rule and builds a CollectContext from the record
        /// and _encode. A new TC58SpiderForBrowser then collects the data, and
        /// RemindHouseInfo.Adapter copies it back through the ref parameter; the data that results
        /// is returned.
        /// </summary>
        protected override RemindHouseInfo GetInfo(RemindHouseInfo data)
        {
            data.PageURL = TC58SpiderGlobal.GetStandardUrlForCallBack(data.PageURL);    //要放在GetHouseData前面
 
            //基本数据
            CollectContext cct = new CollectContext(data, _encode);
            TC58SpiderForBrowser spider = new TC58SpiderForBrowser();
            spider.GetHouseData(cct, spider, data);
            RemindHouseInfo.Adapter(spider, ref data);
            return data;
        }
#endregion

        #region 房屋出租


        public List<RemindHouseInfo> GetHouseRentResults(Listpager listpager)
        {
            // 175 is only the starting capacity, not a limit on how many items are returned.
            var retList = new List<RemindHouseInfo>(175);
            if (TC58SpiderGlobal.HasNoSearchResultByKeywork(listpager.CurrPageHtmlDoc))     //201607091315增加了关键字无数据的处理
            {
                return retList;
            }
            HtmlElement he = null;
            // Items are the li elements under the div found as list-box. If that div is missing,
            // the method returns an empty list.
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "div", "list-box", ref he))
            {
                var tags = he.GetElementsByTagName("li");
                foreach (var tag in tags)
                {
                    // Only items whose HTML contains 个人 are kept; all others are skipped before
                    // any field is read.
                    if (!FFHelper.ContainsString(tag.HTML, "个人"))
                    {
                        continue;
                    }
                    HtmlElement he_Time = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "div", "des", ref he_Time))
                    {
                        HtmlElement he_Position = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(he_Time, "a", ref he_Position))
                        {
                            var onePos = new RemindHouseInfo(listpager.Key);
                            onePos.PageURL = he_Position.GetAttributeString("href", string.Empty).Trim();
                            onePos.Title = he_Position.NodeText.Trim();
                            // PublishTime starts as the server time, and a parsed send-time
                            // overwrites it. The item is added even when the send-time div is
                            // missing or does not parse.
                            onePos.PublishTime = HouseClient.HouseGlobal.SrvDateTime;
                            HtmlElement he_time = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "div", "send-time", ref he_time))
                            {
                                if (PerDataExtracter.TryParseTime(he_time.Text, ref onePos))
                                {
                                }
                            }
                            retList.Add(onePos);
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// This parser reads the table layout: every table with CSS class tbimg, and each of its
        /// rows whose HTML contains 个人 and that has an a found as t. Unlike the list-box parser, a
        /// row is added only when its time parses.
        /// </summary>
        public List<RemindHouseInfo> GetHouseRentResults1(Listpager listpager)
        {
            var retList = new List<RemindHouseInfo>(175);
            if (TC58SpiderGlobal.HasNoSearchResultByKeywork(listpager.CurrPageHtmlDoc))     //201607091315增加了关键字无数据的处理
            {
                return retList;
            }
            var tables = listpager.CurrPageHtmlDoc.GetElementsByTagName("table");
            foreach (var table in tables)
            {
                if (FFHelper.EqualsString(table.CssClass, "tbimg"))
                {
                    var trs = table.GetElementsByTagName("tr");
                    foreach (var tr in trs)
                    {
                        if (!FFHelper.ContainsString(tr.HTML, "个人"))
                        {
                            continue;
                        }
                        HtmlElement he_a = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(tr, TryGetHEByTagEnum.Id, "a", "t", ref he_a))
                        {
                            var url = he_a.GetAttributeString("href", string.Empty);
                            var title = he_a.NodeText;
                            var tds = tr.GetElementsByTagName("td");
                            if (tds.Count > 0)
                            {
                                var one = new RemindHouseInfo(listpager.Key);
                                one.PageURL = url.Trim();
                                one.Title = title.Trim();
                                string timeText = string.Empty;
                                // The text after qj-renaddr up to </p> is stripped of tags and
                                // split on '/', and the second part is parsed. Text like "area/3
                                // minutes" yields "3 minutes". Text without a '/' drops the row.
                                if (FFHelper.TrySubString1(tr.HTML, "\"qj-renaddr\"", "</p>", out timeText))
                                {
                                    timeText = FFHelper.ClearHTML(timeText);
                                    var tmps = timeText.Split('/');
                                    if (tmps.Length > 1)
                                    {
                                        timeText = tmps[1];
                                        if (PerDataExtracter.TryParseTime(timeText, ref one))
                                        {
                                            retList.Add(one);
                                        }
                                    }
                                }
                                else
                                {
                                    // When there is no qj-renaddr marker, the time is read as the
                                    // first text between '>' and '<' in the row's last td.
                                    var td = tds[tds.Count - 1];
                                    FFHelper.TrySubString1(td.HTML, ">", "<", out timeText);
                                    if (PerDataExtracter.TryParseTime(timeText, ref one))
                                    {
                                        retList.Add(one);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retList;
        }

        #endregion

        #region 房屋出售

        /// <summary>
        /// Reads li items under ul house-list-wrap. An item is kept only if its text contains 个人
        /// and does not contain 经纪人. The URL and title come from the first a inside the list-info
        /// div.
        /// </summary>
        public List<RemindHouseInfo> GetHouseSellResults(Listpager listpager)
        {
            var retList = new List<RemindHouseInfo>(175);
            if (TC58SpiderGlobal.HasNoSearchResultByKeywork(listpager.CurrPageHtmlDoc))     //201607091315增加了关键字无数据的处理
            {
                return retList;
            }
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "ul", "house-list-wrap", ref he))
            {
                var tags = he.GetElementsByTagName("li");
                foreach (var tag in tags)
                {
                    if (FFHelper.ContainsString(tag.Text, "经纪人") || !FFHelper.ContainsString(tag.Text, "个人"))
                    {
                        continue;
                    }
                    HtmlElement he_info = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "div", "list-info", ref he_info))
                    {
                        HtmlElement he_a = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(he_info, "a", ref he_a))
                        {
                            var url = he_a.GetAttributeString("href", string.Empty);
                            var title = he_a.NodeText;
                            var one = new RemindHouseInfo(listpager.Key);
                            one.PageURL = url.Trim();
                            one.Title = title.Trim();
                            one.PublishTime = HouseClient.HouseGlobal.SrvDateTime;
                            //时间
                            HtmlElement he_time = null;
                            // When a time div exists, Summary is set to AnalyzeTimeOKMark whether
                            // or not TryParseTime succeeded. The item is added in every case, with
                            // the server time as PublishTime unless a time was parsed.
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "div", "time", ref he_time))
                            {
                                PerDataExtracter.TryParseTime(he_time.Text, ref one);
                                one.Summary = Partner.Obletix.Task.Common.ObletixCommonConfig.AnalyzeTimeOKMark;
                            }
                            retList.Add(one); 
                        }
                    }
                }
            }
            return retList;
        }
        #endregion

        #region 房屋求购
        /// <summary>
        /// The h2 segment added in NextpageInit is the only thing that separates these pages from
        /// sell pages.
        /// </summary>
        public List<RemindHouseInfo> GetHouseToBuyResults(Listpager listpager)      //与出售相同
        {
            List<RemindHouseInfo> retList = new List<RemindHouseInfo>();
            retList = GetHouseSellResults(listpager);
            return retList;
        }

        /// <summary>
        /// Starts as true and becomes false only in one case. If the sel anchor on the current page
        /// (also tried with a trailing space) lacks 求购, the start URL is downloaded again as UTF-8.
        /// The result is false only if that fresh page has the anchor and its text lacks 求购; a
        /// missing anchor on either page leaves true.
        /// </summary>
        private bool CheckHouseToBuy20161220(Listpager listpager)
        {
            bool ret = true;

            //进入的是用户设置的格式应返回true
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "a", "sel", ref he)
                    || OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "a", "sel ", ref he))
            {
                if (FFHelper.ContainsString(he.Text, "求购"))
                {
                    //如果当前的情况是求购的，则直接返回当前结果
                    ret = true;
                }
                else
                {
                    //否则要手动访问一次当前页面，看看对方到底返回的是什么结果
                    var client = new HouseClient.HttpClient();
                    // Each call that reaches this branch makes a new client and a network request.
                    var postData = new HouseClient.HousePostData(Encoding.UTF8, client);
                    var oData = postData.DownloadString(listpager.ListPageStartUrl);
                    var doc = HtmlDocument.Create(oData);
                    if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Id, "a", "sel", ref he)
                    || OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Id, "a", "sel ", ref he))
                    {
                        if (FFHelper.ContainsString(he.Text, "求购"))
                        {
                            //如果当前的情况是求购的，则直接返回当前结果
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }
            }
            return ret;
        }
        #endregion

        #region 房屋求租
        /// <summary>
        /// Reads seek-to-rent rows from the table found as tblist. Each kept row needs 个人 in its
        /// HTML and an a found as t. Its time is the first text between '&gt;' and '&lt;' in the
        /// last td, and a row is added only if that time parses.
        /// </summary>
        public List<RemindHouseInfo> GetHouseToHireResults(Listpager listpager)
        {
            var retList = new List<RemindHouseInfo>(175);
            if (TC58SpiderGlobal.HasNoSearchResultByKeywork(listpager.CurrPageHtmlDoc))     //201607091315增加了关键字无数据的处理
            {
                return retList;
            }

            // Putting </tr> before each "<tr logr" closes any open row before the next listing
            // starts, so each listing becomes its own tr. This changes listpager.CurrPageHtml and
            // CurrPageHtmlDoc in place, so later readers of the listpager see the patched page.
            listpager.CurrPageHtml = listpager.CurrPageHtml.Replace("<tr logr", "</tr><tr logr");
            listpager.CurrPageHtmlDoc = HtmlDocument.Create(listpager.CurrPageHtml);    //重新初始化文档对象
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "table", "tblist", ref he))
            {
                var tags = he.GetElementsByTagName("tr");
                foreach (var tag in tags)
                {
                    if (!FFHelper.ContainsString(tag.HTML, "个人"))
                    {
                        continue;
                    }
                    HtmlElement he_a = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "a", "t", ref he_a))
                    {
                        var url = he_a.GetAttributeString("href", string.Empty);
                        var title = he_a.NodeText;
                        var tds = tag.GetElementsByTagName("td");
                        if (tds.Count > 0)
                        {
                            RemindHouseInfo one = new RemindHouseInfo(listpager.Key);
                            one.PageURL = url.Trim();
                            one.Title = title.Trim();
                            var td = tds[tds.Count - 1];
                            string timeText = string.Empty;
                            FFHelper.TrySubString1(td.HTML, ">", "<", out timeText);
                            if (PerDataExtracter.TryParseTime(timeText, ref one))
                            {
                                retList.Add(one);
                            }
                        }
                    }
                }
            }
            return retList;
        }
        #endregion

        #region 商圈区域
        /// <summary>
        /// Downloads sellRootUrl as UTF-8 and fills four dictionaries keyed by area link text, each
        /// holding that area's rent, sell, seek-to-rent or seek-to-buy URL. All four are created
        /// empty first, so callers get empty dictionaries when no area links are found.
        /// </summary>
        public static void GetRentWymcList(string cityText
            , string sellRootUrl
            , out Dictionary<string, string> rentList, out Dictionary<string, string> sellList, out Dictionary<string, string> toHireList, out Dictionary<string, string> toBuyList)
        {
            rentList = new Dictionary<string, string>();
            sellList = new Dictionary<string, string>();
            toHireList = new Dictionary<string, string>();
            toBuyList = new Dictionary<string, string>();
            var client = new HouseClient.HttpClient();
            var postData = new HouseClient.HousePostData(Encoding.UTF8, client);
            var okData = postData.DownloadString(sellRootUrl);             
            var doc1 = HtmlDocument.Create(okData);
            HtmlElement qySelectFirst = null;
            // Area links come from the div qySelectFirst, matched with Id2. Only when that div is
            // missing does the code fall back to the first dl whose HTML contains 区域：.
            if (OpenlabHtmlHelper.TryGetHtmlElement(doc1, TryGetHEByTagEnum.Id2, "div", "qySelectFirst", ref qySelectFirst))
            {
                foreach (var ale in qySelectFirst.GetElementsByTagName("a"))
                {
                    HtmlElement he = ale;
                    // Skips links whose text contains 全 plus the city name, 不限 or 号线. The dl
                    // fallback also skips 周边.
                    if (FFHelper.ContainsString(he.Text, "全" + cityText, "不限", "号线"))
                    {
                        continue;
                    }
                    string tmpText = he.Text.Trim();
                    string aUrl = FFHelper.GetAbsoluteUrl(he.GetAttributeString("href", ""), sellRootUrl);
                    string tmpUrl = string.Empty;
                    FFHelper.TrySubString1(aUrl, "", "ershoufang", out tmpUrl);
                    string rentUrl = string.Format("{0}zufang/0/", tmpUrl);
                    string to_hireUrl = string.Format("{0}qiuzu/0/", tmpUrl);
                    string to_buyUrl = string.Format("{0}ershoufang/0/h2/", tmpUrl);
                    // The same link text seen twice overwrites the earlier entry in all four
                    // dictionaries.
                    rentList[tmpText] = rentUrl;
                    sellList[tmpText] = aUrl;
                    toHireList[tmpText] = to_hireUrl;
                    toBuyList[tmpText] = to_buyUrl;
                }
            }
            else
            {
                HtmlElement oneRegion = null;
                foreach (var o in doc1.GetElementsByTagName("dl"))
                {
                    if (FFHelper.ContainsString(o.HTML, "区域："))
                    {
                        oneRegion = o;
                        break;
                    }
                }
                if (oneRegion != null)
                {
                    foreach (var ale in oneRegion.GetElementsByTagName("a"))
                    {
                        HtmlElement he = ale;
                        if (FFHelper.ContainsString(he.Text, "全" + cityText, "不限", "周边", "号线"))
                        {
                            continue;
                        }
                        string tmpText = he.Text.Trim();
                        string aUrl = FFHelper.GetAbsoluteUrl(he.GetAttributeString("href", ""), sellRootUrl);
                        string tmpUrl = string.Empty;
                        FFHelper.TrySubString1(aUrl, "", "ershoufang", out tmpUrl);
                        string rentUrl = string.Format("{0}zufang/0/", tmpUrl);
                        string to_hireUrl = string.Format("{0}qiuzu/0/", tmpUrl);
                        string to_buyUrl = string.Format("{0}ershoufang/0/h2/", tmpUrl);
                        rentList[tmpText] = rentUrl;
                        sellList[tmpText] = aUrl;
                        toHireList[tmpText] = to_hireUrl;
                        toBuyList[tmpText] = to_buyUrl;
                    }
                }
            }
        }

        #endregion

        #region 写字楼
        /// <summary>
        /// Reads li items under ul house-list-wrap and takes the URL and tag-stripped title from
        /// the first a inside the first h2. Unlike the residential parsers, there is no 个人 filter.
        /// PublishTime defaults to the server time and is overwritten when the time div parses.
        /// Every item that has a title link is added.
        /// </summary>
        public List<RemindHouseInfo> GetOfficeRentResults(Listpager listpager)
        {
            var retList = new List<RemindHouseInfo>(175);
            if (TC58SpiderGlobal.HasNoSearchResultByKeywork(listpager.CurrPageHtmlDoc))     //201607091315增加了关键字无数据的处理
            {
                return retList;
            }
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "ul", "house-list-wrap", ref he))
            {
                var tags = he.GetElementsByTagName("li");
                foreach (var tag in tags)
                {
                    HtmlElement he_title = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(tag, "h2", ref he_title))
                    {
                        HtmlElement he_a = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(he_title, "a", ref he_a))    
                        {
                            var url = he_a.GetAttributeString("href", string.Empty);
                            var title = FFHelper.ClearHTML(he_a.NodeText);
                            var one = new RemindHouseInfo(listpager.Key);
                            one.PageURL = url.Trim();
                            one.Title = title.Trim();
                            one.PublishTime = HouseClient.HouseGlobal.SrvDateTime;
                            HtmlElement he_time = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "div", "time", ref he_time))
                            {
                                PerDataExtracter.TryParseTime(he_time.Text, ref one);
                            }
                            retList.Add(one);
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Office sell pages use the rent layout; the direction lives only in the pve_1092 number
        /// chosen in NextpageInit.
        /// </summary>
        public List<RemindHouseInfo> GetOfficeSellResults(Listpager listpager)
        {
            return GetOfficeRentResults(listpager);
        }
        /// <summary>
        /// Seek-to-buy office pages share the rent parser as well.
        /// </summary>
        public List<RemindHouseInfo> GetOfficeToBuyResults(Listpager listpager)
        {
            return GetOfficeRentResults(listpager);
        }
        /// <summary>
        /// Seek-to-rent office pages share the rent parser too.
        /// </summary>
        public List<RemindHouseInfo> GetOfficeToHireResults(Listpager listpager)
        {
            return GetOfficeRentResults(listpager);
        }
        #endregion

        #region 商铺
        /// <summary>
        /// Same markup path and time handling as GetOfficeRentResults: house-list-wrap, then the
        /// first h2, then its first a, with no 个人 filter. A markup change on the site means
        /// checking both parsers.
        /// </summary>
        public List<RemindHouseInfo> GetShopRentResults(Listpager listpager)
        {
            var retList = new List<RemindHouseInfo>(175);
            if (TC58SpiderGlobal.HasNoSearchResultByKeywork(listpager.CurrPageHtmlDoc))     //201607091315增加了关键字无数据的处理
            {
                return retList;
            }
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Id, "ul", "house-list-wrap", ref he))
            {
                var tags = he.GetElementsByTagName("li");
                foreach (var tag in tags)
                {
                    HtmlElement he_title = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(tag, "h2", ref he_title))
                    {
                        HtmlElement he_a = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(he_title, "a", ref he_a))
                        {
                            var url = he_a.GetAttributeString("href", string.Empty);
                            var title = FFHelper.ClearHTML(he_a.NodeText);
                            var one = new RemindHouseInfo(listpager.Key);
                            one.PageURL = url.Trim();
                            one.Title = title.Trim();
                            one.PublishTime = HouseClient.HouseGlobal.SrvDateTime;
                            HtmlElement he_time = null;
                            if (OpenlabHtmlHelper.TryGetHtmlElement(tag, TryGetHEByTagEnum.Id, "div", "time", ref he_time))
                            {
                                PerDataExtracter.TryParseTime(he_time.Text, ref one);
                            }
                            retList.Add(one);
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// All shop directions reuse this rent parser; the direction is set only by the path chosen
        /// in NextpageInit.
        /// </summary>
        public List<RemindHouseInfo> GetShopSellResults(Listpager listpager)
        {
            return GetShopRentResults(listpager);
        }
        /// <summary>
        /// Seek-to-buy shop pages, read from the shangpuqg path, use the same parser.
        /// </summary>
        public List<RemindHouseInfo> GetShopToBuyResults(Listpager listpager)
        {
            return GetShopRentResults(listpager);
        }
        /// <summary>
        /// Seek-to-rent shop pages, read from the shangpuqz path, use the same parser.
        /// </summary>
        public List<RemindHouseInfo> GetShopToHireResults(Listpager listpager)
        {
            return GetShopRentResults(listpager);
        }
        #endregion
    }


}
