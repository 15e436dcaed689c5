/*
 * Crawls the site's listing pages as a Spider subclass. NextpageInit looks up each pager's start
 * URL by city, sub type and spider type. GetNextPageUrl follows the "下一页" (next page) link from
 * the current page. GetInfoList sends each downloaded page to a parser chosen by sub type and
 * spider type; each parser turns list rows into RemindHouseInfo items, and most keep a row only
 * when its posting time parses. GetInfo later loads one item's detail page with
 * SouFunSpiderForBrowser and copies the result back, reading pages with the gb2312 encoding set in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.IO;
using HouseClient.Collect.Import;

namespace HouseClient.Collect.Website {
    public class SoufunSpider : Spider {
        public SoufunSpider(SpiderKey spiderKey)
            : base(spiderKey) {
            // _encode is the encoding GetInfo hands to CollectContext when it loads a detail page.
            _encode = Encoding.GetEncoding("gb2312");
        }

        /// <summary>
        /// The base initialisation runs first, then the start URL is replaced. Any city, sub type
        /// and spider type combination the prototype table can't resolve throws here, so an
        /// unsupported pager fails at setup rather than crawling nothing.
        /// </summary>
        protected override void NextpageInit(Listpager listpager) {
            base.NextpageInit(listpager);
            string url = string.Empty;
            if (SoufunListPageTaskPrototypeV2.TryGetUrl(base.Key.City, listpager.Key.SubType, listpager.Key.SpiderType, ref url)) {
                listpager.ListPageStartUrl = url;
            } else {
                throw new Exception(string.Format("Unsupport:{0}-{1}-{2}", base.Key.City, listpager.Key.SubType, listpager.Key.SpiderType));
            }
        }

        protected override string GetNextPageUrl(Listpager listpager) {
            string nextPageUrl = string.Empty;

            // The feedback1029 div opener is rewritten to close a style element and open a plain
            // div. The link search runs on this rewritten copy; the pager's own document is not
            // changed.
            string htmlString = listpager.CurrPageHtmlDoc.HTML.Replace("<div class=\"feedback1029\">", "</style><div>");

            HtmlDocument tempDoc = HtmlDocument.Create(htmlString);

            // The first anchor whose text equals 下一页 wins, and its href is made absolute against
            // the current page URL. With no such link the method returns the empty string.
            foreach (HtmlElement alink in tempDoc.GetElementsByTagName("a")) {
                if (FFHelper.EqualsString(alink.Text, "下一页")) {
                    nextPageUrl = FFHelper.GetAbsoluteUrl(alink.GetAttributeString("href", ""), listpager.CurrPageUrl);
                    break;
                }
            }

            return nextPageUrl;
        }

        #region GetRemindHouseInfoList

        /// <summary>
        /// Only House pages go through ClearDirtyHtml before parsing. Hire and Buy exist only for
        /// House, and Office and Shop handle only Rent and Sell. Any other combination falls
        /// through to the exception, whose message names only the spider type.
        /// </summary>
        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager) {
            switch (listpager.Key.SubType) {
                case HouseDataSubType.House:
                    SoufunSpiderGlobal.ClearDirtyHtml(listpager);
                    switch (listpager.Key.SpiderType) {
                        case SpiderType.Rent:
                            return GetHouseRentResults(listpager);
                        case SpiderType.Sell:
                            return GetHouseSellResults(listpager);
                        case SpiderType.Hire:
                            return GetHouseToHireResults(listpager);
                        case SpiderType.Buy:
                            return GetHouseToBuyResults(listpager);
                    }
                    break;
                case HouseDataSubType.Office:
                    switch (listpager.Key.SpiderType) {
                        case SpiderType.Rent:
                            return GetOfficeRentResults(listpager);
                        case SpiderType.Sell:
                            return GetOfficeSellResults(listpager);
                    }
                    break;
                case HouseDataSubType.Shop:
                    switch (listpager.Key.SpiderType) {
                        case SpiderType.Rent:
                            return GetShopRentResults(listpager);
                        case SpiderType.Sell:
                            return GetShopSellResults(listpager);
                    }
                    break;
            }
            throw new Exception(string.Format("Unsupport type:{0}", listpager.Key.SpiderType));
        }

        /// <summary>
        /// The detail spider is passed to its own GetHouseData as the target it fills. Adapter then
        /// copies its fields into data by ref, and the same object is returned.
        /// </summary>
        protected override RemindHouseInfo GetInfo(RemindHouseInfo data) {
            CollectContext context = new CollectContext(data, _encode);
            SouFunSpiderForBrowser spider = new SouFunSpiderForBrowser();
            spider.GetHouseData(context, spider);
            RemindHouseInfo.Adapter(spider, ref data);
            return data;
        }

        /// <summary>
        /// The empty list allocated here is discarded and replaced by the result of
        /// GetHouseRentResults_4.
        /// </summary>
        public List<RemindHouseInfo> GetHouseRentResults(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>();
            _result = GetHouseRentResults_4(listpager);

            return _result;
        }

        /// <summary>
        /// A page containing both 抱歉 ("sorry") and 没有找到 ("not found") counts as having no results,
        /// and an empty list is returned. The list starts with a capacity of 175 entries.
        /// </summary>
        public List<RemindHouseInfo> GetHouseRentResults_4(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(175);

            if (listpager.CurrPageHtmlDoc.HTML.Contains("抱歉") && listpager.CurrPageHtmlDoc.HTML.Contains("没有找到")) {
                return _result;
            }

            HtmlElement houseList = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Attribute_Value, "div", "houseList", ref houseList)) {
                RemindHouseInfo info;
                HtmlElement houseLink;
                // Each dd inside the houseList div is one listing, and its top-level anchor gives
                // the absolute page URL and the trimmed title. A dd without an anchor is skipped.
                foreach (HtmlElement dd in houseList.GetElementsByTagName("dd")) {
                    houseLink = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(dd, "a", ref houseLink)) {
                        info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(houseLink.GetAttributeString("href", string.Empty), listpager.CurrPageUrl);
                        info.Title = houseLink.NodeText.Trim();
                        string str = string.Empty;
                        // The time text is cut in two steps. The first takes everything after the
                        // "gray9 pr10" class value up to </span>, which still begins with the
                        // tag's closing '>'. The second takes what follows that '>'.
                        if (FFHelper.TrySubString1(dd.HTML, "\"gray9 pr10\"", "</span>", out str)) {
                            if (FFHelper.TrySubString1(str, ">", "", out str)) {
                                // TryParseTime gets info by ref and decides whether the row is
                                // kept. A row whose time text is missing or can't be parsed is
                                // dropped.
                                if (PerDataExtracter.TryParseTime(str, ref info)) {
                                    _result.Add(info);
                                }
                            }
                        }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// The preallocated list is replaced by the result of GetHouseSellResults2.
        /// </summary>
        public List<RemindHouseInfo> GetHouseSellResults(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(175);
            _result = GetHouseSellResults2(listpager);

            return _result;
        }

        /// <summary>
        /// Unlike the other parsers, this one has no no-results check and reads no time. Every dd
        /// with an anchor is added, marked IsSimpleComplete = false.
        /// </summary>
        public List<RemindHouseInfo> GetHouseSellResults2(Listpager listpager) {

            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(175);
            HtmlElement houseList = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Attribute_Value, "div", "houseList", ref houseList)) {
                RemindHouseInfo info;
                HtmlElement houseLink;
                foreach (HtmlElement dd in houseList.GetElementsByTagName("dd")) {
                    houseLink = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(dd, "a", ref houseLink)) {
                        info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(houseLink.GetAttributeString("href", string.Empty), listpager.CurrPageUrl);
                        info.Title = houseLink.NodeText.Trim();
                        info.IsSimpleComplete = false;
                        _result.Add(info);
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// Buy pages use a different layout: rows are li elements inside the ul found by the
        /// "YaHei" attribute value. The title is kept untrimmed, and the list starts with a
        /// capacity of 252 entries.
        /// </summary>
        public List<RemindHouseInfo> GetHouseToBuyResults(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(252);

            if (listpager.CurrPageHtmlDoc.HTML.Contains("抱歉") && listpager.CurrPageHtmlDoc.HTML.Contains("没有找到")) {
                return _result;
            }

            HtmlElement houseList = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Attribute_Value, "ul", "YaHei", ref houseList)) {
                IList<HtmlElement> lis = houseList.GetElementsByTagName("li");
                HtmlElement houseLink;
                RemindHouseInfo info;
                foreach (HtmlElement li in lis) {
                    houseLink = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(li, "a", ref houseLink)) {
                        info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(houseLink.GetAttributeString("href", string.Empty), listpager.CurrPageUrl);
                        info.Title = houseLink.NodeText;

                        string str = string.Empty;
                        // The start marker is "date with no closing quote, so it matches any class
                        // value that begins with date. The text runs to the next '<', and the part
                        // after '>' is what gets parsed.
                        if (FFHelper.TrySubString1(li.HTML, "\"date", "<", out str)) {
                            if (FFHelper.TrySubString1(str, ">", "", out str)) {
                                if (PerDataExtracter.TryParseTime(str, ref info)) {
                                    _result.Add(info);
                                }
                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Hire pages share the houseList/dd layout with rent pages but read the time from the
        /// "ml25" element. The title is not trimmed.
        /// </summary>
        public List<RemindHouseInfo> GetHouseToHireResults(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(252);

            if (listpager.CurrPageHtmlDoc.HTML.Contains("抱歉") && listpager.CurrPageHtmlDoc.HTML.Contains("没有找到")) {
                return _result;
            }

            HtmlElement houseList = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Attribute_Value, "div", "houseList", ref houseList)) {
                IList<HtmlElement> dds = houseList.GetElementsByTagName("dd");
                HtmlElement houseLink;
                RemindHouseInfo info;
                foreach (HtmlElement dd in dds) {
                    houseLink = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(dd, "a", ref houseLink)) {
                        info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(houseLink.GetAttributeString("href", string.Empty), listpager.CurrPageUrl);
                        info.Title = houseLink.NodeText;

                        string str = string.Empty;
                        if (FFHelper.TrySubString1(dd.HTML, "\"ml25\"", "<", out str)) {
                            if (FFHelper.TrySubString1(str, ">", "", out str)) {
                                if (PerDataExtracter.TryParseTime(str, ref info)) {
                                    _result.Add(info);
                                }
                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// The time is read from the "ml10 gray9" element. Rows without a parsable time are
        /// dropped, as in the house parsers.
        /// </summary>
        public List<RemindHouseInfo> GetOfficeRentResults(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(175);

            if (listpager.CurrPageHtmlDoc.HTML.Contains("抱歉") && listpager.CurrPageHtmlDoc.HTML.Contains("没有找到")) {
                return _result;
            }

            HtmlElement houseList = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Attribute_Value, "div", "houseList", ref houseList)) {
                IList<HtmlElement> dds = houseList.GetElementsByTagName("dd");
                HtmlElement houseLink;
                RemindHouseInfo info;
                foreach (HtmlElement dd in dds) {
                    houseLink = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(dd, "a", ref houseLink)) {
                        info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(houseLink.GetAttributeString("href", string.Empty), listpager.CurrPageUrl);
                        info.Title = houseLink.NodeText.Trim();
                        string str = string.Empty;
                        if (FFHelper.TrySubString1(dd.HTML, "\"ml10 gray9\"", "<", out str)) {
                            if (FFHelper.TrySubString1(str, ">", "", out str)) {
                                if (PerDataExtracter.TryParseTime(str, ref info)) {
                                    _result.Add(info);
                                }
                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Office sell pages are parsed exactly as office rent pages, so a change to
        /// GetOfficeRentResults affects both.
        /// </summary>
        public List<RemindHouseInfo> GetOfficeSellResults(Listpager listpager) {
            List<RemindHouseInfo> _result = GetOfficeRentResults(listpager);

            return _result;
        }

        /// <summary>
        /// Uses the same selectors as GetOfficeRentResults: the houseList div, dd rows and the
        /// "ml10 gray9" time.
        /// </summary>
        public List<RemindHouseInfo> GetShopRentResults(Listpager listpager) {
            List<RemindHouseInfo> _result = new List<RemindHouseInfo>(175);
            if (listpager.CurrPageHtmlDoc.HTML.Contains("抱歉") && listpager.CurrPageHtmlDoc.HTML.Contains("没有找到")) {
                return _result;
            }

            HtmlElement houseList = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(listpager.CurrPageHtmlDoc, TryGetHEByTagEnum.Attribute_Value, "div", "houseList", ref houseList)) {
                IList<HtmlElement> dds = houseList.GetElementsByTagName("dd");
                HtmlElement houseLink;
                RemindHouseInfo info;
                foreach (HtmlElement dd in dds) {
                    houseLink = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(dd, "a", ref houseLink)) {
                        info = new RemindHouseInfo(listpager.Key);
                        info.PageURL = FFHelper.GetAbsoluteUrl(houseLink.GetAttributeString("href", string.Empty), listpager.CurrPageUrl);
                        info.Title = houseLink.NodeText.Trim();
                        string str = string.Empty;
                        if (FFHelper.TrySubString1(dd.HTML, "\"ml10 gray9\"", "<", out str)) {
                            if (FFHelper.TrySubString1(str, ">", "", out str)) {
                                if (PerDataExtracter.TryParseTime(str, ref info)) {
                                    _result.Add(info);
                                }
                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Shop sell pages reuse the shop rent parser, so a change to GetShopRentResults affects
        /// both.
        /// </summary>
        public List<RemindHouseInfo> GetShopSellResults(Listpager listpager) {
            List<RemindHouseInfo> _result = GetShopRentResults(listpager);

            return _result;
        }

        #endregion
    }
}
