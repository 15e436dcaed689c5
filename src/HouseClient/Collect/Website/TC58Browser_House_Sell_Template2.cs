/*
 * Fills a HouseData record from a second-hand sale listing page. Most fields come from string
 * searches in the raw context.Html, while tags, description sections and photos come from the
 * parsed context.HtmlDocument. GetDetailResult first cuts the 概况 section into strbasic, and the
 * price, layout, area, floor, fitment and build-year lookups search only that text. When price,
 * layout, area, floor or the estate block are not found, values from context.RemindInfo.HouseInfo
 * are used if it exists. Building type, build year, tags, publish time, description sections,
 * photos and video are read only when context.IsBrowser is true.
 */
using System;
using HouseClient.WebInfoExtracter;
using System.Collections.Generic;
using Openlab.Utils.Html;
namespace HouseClient.Collect.Website
{
    public class TC58Browser_House_Sell_Template2
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string strhtml = context.Html;
            string strbasic = string.Empty;
            // This must run before the lookups that search strbasic, because they all read
            // whatever this call leaves in it. Nothing is done when the 概况 marker is not found.
            if (!FFHelper.TrySubString1(strhtml,"概况</h3>", "</div>", out strbasic))
            {
            }

            string strTitle = string.Empty;
            // The title comes from the first h1 in the page. If that fails, the title stored on
            // RemindInfo.HouseInfo is used, but only when it is non-empty.
            if (FFHelper.TrySubString5(context.Html, "<h1", out strTitle))
            {
                data.Title = strTitle;
            }
            else if (context.RemindInfo.HouseInfo != null && !string.IsNullOrEmpty(context.RemindInfo.HouseInfo.Title))
            {
                data.Title = context.RemindInfo.HouseInfo.Title;
            }

            string strTotalPrice = string.Empty;
            if (FFHelper.TrySubString1(strbasic, "房屋总价", "万", out strTotalPrice))
            {
                //价格
                PerDataExtracter.TryParsePrice(strTotalPrice, ref data);
            }
            else
            {
                // Fallback path: the price comes from RemindInfo. If TotalPrice and AveragePrice
                // are both still 0 afterwards, the record is flagged incomplete. The flag is set
                // only on this path, never when 房屋总价 was found in strbasic.
                if (context.RemindInfo.HouseInfo != null)
                {
                    PerDataExtracter.TryParsePrice(context.RemindInfo.HouseInfo.Price, ref data);
                }
                if (data.TotalPrice == 0 && data.AveragePrice == 0)
                {
                    data.IsCompleteData = false;
                }
            }

            string strHouseType = string.Empty;
            if (FFHelper.TrySubString1(strbasic,"房屋户型", "</li>", out strHouseType))
            {
                //户型
                PerDataExtracter.TryParseHouseType1(strHouseType, ref data);
            }
            else if (context.RemindInfo.HouseInfo != null)
            {
                // The layout fallback reads HouseInfo.OtherHouseType and passes it to the same
                // parser as the page text.
                PerDataExtracter.TryParseHouseType1(context.RemindInfo.HouseInfo.OtherHouseType, ref data);
            }

            string strBuildArea = string.Empty;
            if (FFHelper.TrySubString1(strbasic,"房本面积", "㎡", out strBuildArea))
            {
                //面积
                PerDataExtracter.TryParseBuildArea(strBuildArea, ref data);
            }
            else if (context.RemindInfo.HouseInfo != null)
            {
                PerDataExtracter.TryParseBuildArea(context.RemindInfo.HouseInfo.Area, ref data);
            }

            string strHouseFloor = string.Empty;
            if (FFHelper.TrySubString1(strbasic, "所在楼层", "</li>", out strHouseFloor))
            {
                PerDataExtracter.TryParseHouseFloor(strHouseFloor, ref data);
            }
            else if (context.RemindInfo.HouseInfo != null)
            {
                PerDataExtracter.TryParseHouseFloor(context.RemindInfo.HouseInfo.Floor, ref data);
            }

            string strHouseOri = string.Empty;
            // Orientation is searched in the whole page rather than strbasic. It is narrowed to
            // the text after the first >, and dropped when it contains 暂无 or 朝向.
            if (FFHelper.TrySubString1(strhtml, "\"toward\"", "</span>", out strHouseOri))
            {
                if (FFHelper.TrySubString1(strHouseOri, ">", "", out strHouseOri))
                {
                    if (FFHelper.ContainsString(strHouseOri, new string[] { "暂无", "朝向" }) == false)
                    {
                        data.HouseOri = FFHelper.ClearHTML(strHouseOri);
                    }
                }
            }

            string strFitmentType = string.Empty;
            // The fitment lookup passes an extra 5 to TrySubString1. The cut text has its markup
            // cleared before it is stored.
            if (FFHelper.TrySubString1(strbasic, "装修情况", 5, "</span>", out strFitmentType))
            {
                data.FitmentType = FFHelper.ClearHTML(strFitmentType);
            }

            string strXiaoqu = string.Empty;
            string strtemp = string.Empty;
            // The 小区： row of house-basic-item3 is split by anchor. With no links, its cleaned text
            // becomes AreaName. With links, the first anchor text becomes AreaName and the second,
            // if any, becomes CommName. CommName falls back to RemindInfo only when the whole
            // item3 block is missing.
            if (FFHelper.TrySubString1(strhtml, "\"house-basic-item3\"", "</ul>", out strXiaoqu))
            {
                if (FFHelper.TrySubString1(strXiaoqu, "小区：", "</li>", out strtemp))
                {
                    List<string> alxiaoqu = FFHelper.SplitByHtmlElement(strtemp, "a");
                    if (alxiaoqu.Count == 0)
                    {
                        data.AreaName = FFHelper.ClearHTML(strtemp);
                    }
                    else
                    {
                        if (alxiaoqu.Count > 0)
                        {
                            data.AreaName = alxiaoqu[0];
                        }
                        if (alxiaoqu.Count > 1)
                        {
                            data.CommName = alxiaoqu[1];
                        }
                    }
                }
            }
            else if (context.RemindInfo.HouseInfo != null)
            {
                data.CommName = context.RemindInfo.HouseInfo.CommName;
            }

            // The nav-top-bar breadcrumb runs after the item3 step, so its third anchor overwrites
            // the CommName set there. After 二手房 is removed, anchors A, B, C give Wymc B and
            // CommName C. A single anchor sets nothing.
            if (FFHelper.TrySubString1(context.Html, "\"nav-top-bar", "</div>", out strXiaoqu))
            {
                strXiaoqu = FFHelper.ClearStrings(strXiaoqu, new string[] { "二手房" });
                List<string> alxiaoqu = FFHelper.SplitByHtmlElement(strXiaoqu, "a");
                if (alxiaoqu.Count > 1)
                {
                    data.Wymc = alxiaoqu[1];
                }
                if (alxiaoqu.Count > 2)
                {
                    data.CommName = alxiaoqu[2];
                }
            }
            else if (FFHelper.TrySubString1(strXiaoqu, "位置：", "</li>", out strtemp))
            {
                // In this branch, reached when the nav-top-bar marker is absent, the 位置： anchors
                // are read, and the first anchor becomes Wymc rather than the second.
                List<string> alxiaoqu = FFHelper.SplitByHtmlElement(strtemp, "a");
                if (alxiaoqu.Count > 0)
                {
                    data.Wymc = alxiaoqu[0];
                }
                if (alxiaoqu.Count > 1)
                {
                    data.CommName = alxiaoqu[1];
                }
            }
            // This is the last attempt, made only when both Wymc and CommName are still empty. It
            // searches the fuller nav-top-bar class string, removes 二手房 and 58同城, keeps the first
            // anchor in strCity, and removes that text from the second anchor. For example,
            // anchors X, XEast, Y give Wymc East and CommName Y.
            if (string.IsNullOrEmpty(data.Wymc) && string.IsNullOrEmpty(data.CommName))
            {
                if (FFHelper.TrySubString1(context.Html, "\"nav-top-bar fl c_888 f12\"",
                    "</div>", out strXiaoqu))
                {
                    string strCity = string.Empty;
                    strXiaoqu = FFHelper.ClearStrings(strXiaoqu, new string[] { "二手房", "58同城" });
                    List<string> alxiaoqu = FFHelper.SplitByHtmlElement(strXiaoqu, "a");
                    if (alxiaoqu.Count > 0)
                    {
                        strCity = alxiaoqu[0];
                    }
                    if (alxiaoqu.Count > 1)
                    {
                        data.Wymc = FFHelper.ClearStrings(alxiaoqu[1], new string[] { strCity });
                    }
                    if (alxiaoqu.Count > 2)
                    {
                        data.CommName = alxiaoqu[2];
                    }
                }
            }

            string strName = string.Empty;
            if (FFHelper.TrySubString1(strhtml, "'agent-name f14 c_555'", "</a>", out strName))
            {
                // The agent name is the trimmed text after the > found inside the agent-name
                // anchor. TrySubString3 is used here rather than TrySubString1.
                if (FFHelper.TrySubString3(strName, ">", "", out strName))
                {
                    data.CustomerData.Customer = strName.Trim();
                }
            }

            string strTel = string.Empty;
            if (FFHelper.TrySubString5(strhtml, "'phone-num'", out strTel))
            {
                // The phone text is taken after the phone-num class marker, and markup is cleared
                // from it.
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(strTel);
            }


            // Everything below runs only for pages collected through the browser, where
            // context.HtmlDocument is queried for elements.
            if (context.IsBrowser)
            {
                string strhouseType = string.Empty;
                if (FFHelper.TrySubString1(strhtml,"房屋类型", "</li>", out strhouseType))
                {
                    strhouseType = FFHelper.ClearHTML(strhouseType);
                    // SubType changes only when the building type text contains 别墅; otherwise it
                    // keeps its current value.
                    if (strhouseType.Contains("别墅"))
                    {
                        data.SubType = HouseDataSubType.别墅;
                    }
                }

                string strage = string.Empty;
                if (FFHelper.TrySubString1(strbasic, "建筑年代", "</li>", out strage))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(strage);
                }
                //标签
                HtmlElement elements = null;
                // Each span with class ts is appended as a comma plus its text, and the leading
                // comma is then cut off. For example, spans 近地铁 and 满五年, starting from an empty
                // Traffic, give 近地铁,满五年.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "p", "house-update-info", ref elements))
                {
                    List<HtmlElement> alems = elements.GetElementsByTagName("span");
                    foreach (HtmlElement item in alems)
                    {
                        HtmlElement elem = item;
                        if (FFHelper.EqualsString(elem.CssClass, "ts"))
                        {
                            data.Traffic += "," + elem.Text;
                        }
                    }
                    if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                    {
                        data.Traffic = data.Traffic.Substring(1);
                    }
                }
                // The same p element is looked up again. When it holds more than two spans, the
                // second-to-last span's text is parsed as a time; five spans, for example, give
                // index 3. The RemindHouseInfo built with empty keys exists only as the target of
                // TryParseTime, and its PublishTime string is what is stored in HouseQrCode.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "p", "house-update-info", ref elements))
                {
                    List<HtmlElement> alems = elements.GetElementsByTagName("span");
                    if (alems.Count > 2)
                    {
                        string strtime = alems[alems.Count - 2].Text;
                        RemindHouseInfo reminds = new RemindHouseInfo(new ListpagerKey(new SpiderKey(string.Empty, string.Empty), string.Empty, string.Empty, HouseDataSubType.不限, SpiderType.Listpager));
                        if (PerDataExtracter.TryParseTime(strtime, ref reminds))
                        {
                            data.HouseQrCode = reminds.PublishTime.ToString();
                        }

                    }
                }

                //核心卖点
                List<HtmlElement> divs = context.HtmlDocument.GetElementsByTagName("div");
                // Scans every div in the document. Each div with class genaral-pic-desc is treated
                // as a section, headed by the text of its pic-desc-item span, or an empty title
                // when that span is missing.
                foreach (HtmlElement item in divs)
                {
                    if (FFHelper.EqualsString(item.CssClass, "genaral-pic-desc"))
                    {
                        string title = string.Empty;
                        HtmlElement tmp = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(item, TryGetHEByTagEnum.ByClass, "span", "pic-desc-item", ref tmp))
                        {
                            title = tmp.Text;
                        }
                        if (FFHelper.ContainsString(title, "核心卖点"))
                        {
                            string temp = string.Empty;
                            List<HtmlElement> tmpHN = item.GetElementsByTagName("p");
                            foreach (var pp in tmpHN)
                            {
                                HtmlElement p = pp;
                                if (p.CssClass == "pic-desc-word")
                                {
                                    // The selling point is the text between the first > and the
                                    // next < in the first paragraph with class pic-desc-word. When
                                    // that text is empty or no such paragraph exists, the whole
                                    // section HTML, minus the 核心卖点 heading, becomes Content.
                                    CrawlHelper.TrySubString2(p.HTML, ">", "<", ref temp);
                                    break;
                                }
                            }
                            if (!string.IsNullOrEmpty(temp))
                            {
                                data.Content = temp;
                            }
                            else
                            {
                                data.Content = FFHelper.ClearStrings(((HtmlNode)item).HTML, "核心卖点");
                            }
                        }
                        else
                        {
                            HtmlElement p = null;
                            // The other sections use their first top-level p. Its HTML is cleared,
                            // with br tags turned into line breaks, for 业主心态 and 小区配套. For 官方核验,
                            // CheckCompany is the text after 该房源由 up to the next <, taken from the
                            // section HTML and not from the p.
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "p", ref p))
                            {
                                if (FFHelper.ContainsString(title, "业主心态"))
                                {
                                    data.YeZhuXingTai = ThreewebUtility.ClearHtmlAndReplaceBrToRN(p.HTML);
                                }
                                else if (FFHelper.ContainsString(title, "小区配套"))
                                {
                                    data.XiaoQuPeiTao = ThreewebUtility.ClearHtmlAndReplaceBrToRN(p.HTML);
                                }
                                else if (FFHelper.ContainsString(title, "官方核验"))
                                {
                                    string temp = string.Empty;
                                    if (FFHelper.TrySubString1(((HtmlNode)item).HTML, "该房源由", "<", out temp))
                                    {
                                        data.CheckCompany = temp;
                                    }
                                }
                            }
                        }

                        string checkcode = string.Empty;
                        // The check code is searched in every section, not only 官方核验, so the last
                        // section that contains 房源核验码： wins.
                        if (FFHelper.TrySubString1(((HtmlNode)item).HTML, "房源核验码：", "<", out checkcode))
                        {
                            data.CheckCode = checkcode;
                        }
                    }
                }
                //图片
                HtmlElement ele = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "ul", "general-pic-list", ref ele))
                {
                    // Photos come from data-src. Values starting with ? are skipped, values
                    // without http are resolved against context.PageUrl, and any query part is cut
                    // off. For example, /p/a.jpg?w=600 becomes the absolute URL of /p/a.jpg. Each
                    // photo is appended as a 房源图片.
                    foreach (var item in ele.GetElementsByTagName("img"))
                    {
                        HtmlElement imageElement = item;
                        HouseImage image = new HouseImage();
                        image.Image = imageElement.GetAttributeString("data-src", "");
                        if (image.Image.StartsWith("?"))
                        {
                            continue;
                        }
                        if (!FFHelper.ContainsString(image.Image, "http"))
                        {
                            image.Image = FFHelper.GetAbsoluteUrl(image.Image, context.PageUrl);
                        }
                        if (FFHelper.ContainsString(image.Image, "?"))
                        {
                            FFHelper.TrySubString1(image.Image, "", "?", out image.Image);
                        }

                        image.ImageType = HouseImageEnum.房源图片;
                        data.Images.Add(image);
                    }
                }
                //视频地址
                HtmlElement videoele = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "div", "jp_container_1", ref videoele))
                {
                    // The video address is the data-src attribute of the jp_container_1 div. It
                    // becomes the empty string when that attribute is missing.
                    data.VideoUrl = videoele.GetAttributeString("data-src", "");
                }

            }
        }
    }
}
