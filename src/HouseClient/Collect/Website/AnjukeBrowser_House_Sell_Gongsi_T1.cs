/*
 * Reads a company sale listing's detail page into a HouseData record. Values come from raw-HTML
 * label markers, the page heading, breadcrumb links and the houseInfoBox block, read in that
 * order, so the later location and type rows overwrite the district, community and subtype set
 * earlier. Descriptions come from labelled info item divs, broker details from two paragraph
 * classes, and images from three gallery divs, each image taking data-src when present and src
 * otherwise; a video address is cut from inline script last.
 */
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 说明：安居客公司出售房源详细页模板1
    /// </summary>
    public class AnjukeBrowser_House_Sell_Gongsi_T1
    {
        /// <summary>
        /// Works on both the parsed document and the raw Html of context; data is updated in place
        /// and images are appended to its lists.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string subType = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "物业类型：", "</dd>", out subType))
            {
                // The 20-character limit keeps a match only when the closing tag follows the label
                // closely, so a distant </dd> does not pull in unrelated text.
                if (subType.Length < 20)
                {
                    if (FFHelper.ContainsString(subType, "别墅"))
                    {
                        data.SubType = HouseDataSubType.BieShu;
                    }
                }
            }
            HtmlElement element = null;
            // The title is the text of the h2 found by TryGetTopHtmlElement, trimmed.
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h2", ref element))
            {
                data.Title = element.Text.Trim();
            }
            HtmlElement parent = null;
            // The second and third breadcrumb links give district and community, with the words
            // 二手房 and 租房 removed, so a link "X二手房" becomes "X".
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "p_1180 p_crumbs", ref parent))
            {
                List<HtmlElement> lst = parent.GetElementsByTagName("a");
                if (lst.Count > 1)
                {
                    data.Wymc = FFHelper.ClearStrings(lst[1].Text.Trim(), new string[] { "二手房", "租房" });
                }
                if (lst.Count > 2)
                {
                    data.CommName = FFHelper.ClearStrings(lst[2].Text.Trim(), new string[] { "二手房", "租房" });
                }
            }
            string price = string.Empty;
            // The text between the info-tag class marker and the first 万 is narrowed to what
            // follows '>' before it is parsed as the price.
            if (FFHelper.TrySubString1(context.Html, "\"light info-tag\"", "万", out price))
            {
                if (FFHelper.TrySubString1(price, ">", "", out price))
                {
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
            }
            element = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "houseInfoBox", ref element))
            {
                string text = element.InnerHTML;
                string ss = string.Empty;
                // Each field tries the dd-style layout first and then the alternative layout that
                // ends at a closing div; the first that matches wins.
                if (FFHelper.TrySubString1(text, "小区：", "</dd>", out ss) || FFHelper.TrySubString1(text, "小区：", 5, "</div>", out ss))
                {
                    data.AreaName = FFHelper.ClearHTML(ss);
                }
                if (FFHelper.TrySubString1(text, "位置：", "</dd>", out ss))
                {
                    // The location is stripped of HTML, cut at the first '&', then split on the
                    // full-width dash, hyphen and space with empties dropped, so "A－B C" gives
                    // district A, community B and address C, overwriting the breadcrumb values.
                    ss = FFHelper.ClearHTML(ss);
                    if (FFHelper.ContainsString(ss, "&"))
                    {
                        FFHelper.TrySubString1(ss, "", "&", out ss);
                    }
                    string[] loc = ss.Split(new char[] { '－', '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (loc.Length > 0)
                    {
                        data.Wymc = loc[0];
                    }
                    if (loc.Length > 1)
                    {
                        data.CommName = loc[1];
                    }
                    if (loc.Length > 2)
                    {
                        data.Address = loc[2];
                    }
                }
                string size = string.Empty;
                // The area is the text between the label and the unit character 平.
                if (FFHelper.TrySubString1(text, "面积：", "平", out size))
                {
                    PerDataExtracter.TryParseBuildArea(size, ref data);
                }
                string houseType = string.Empty;
                if (FFHelper.TrySubString1(text, "房型：", "</dd>", out houseType) || FFHelper.TrySubString1(text, "户型：", "</dd>", out houseType) || FFHelper.TrySubString1(text, "户型：", 5, "</div>", out houseType))
                {
                    PerDataExtracter.TryParseHouseType1(houseType, ref data);
                }
                string floor = string.Empty;
                if (FFHelper.TrySubString1(text, "楼层：", "</dd>", out floor) || FFHelper.TrySubString1(text, "楼层：", 5, "</div>", out floor))
                {
                    PerDataExtracter.TryParseHouseFloor(floor, ref data);
                }
                string fitment = string.Empty;
                if (FFHelper.TrySubString1(text, "装修程度：", "</dd>", out fitment) || FFHelper.TrySubString1(text, "装修程度：", 5, "</div>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }
                string ori = string.Empty;
                if (FFHelper.TrySubString1(text, "朝向：", "</dd>", out ori) || FFHelper.TrySubString1(text, "朝向：", 5, "</div>", out ori))
                {
                    data.HouseOri = FFHelper.ClearHTML(ori);
                }
                string time = string.Empty;
                if (FFHelper.TrySubString1(text, "年代：", "</dd>", out time) || FFHelper.TrySubString1(text, "年代：", 5, "</div>", out time))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(time);
                }
                // The bare 类型 label also matches inside 物业类型, and a result here overrides the
                // villa check at the top; residential is tested before villa.
                subType = string.Empty;
                if (FFHelper.TrySubString1(text, "类型", "</dd>", out subType) || FFHelper.TrySubString1(text, "类型", 5, "</div>", out subType))
                {
                    if (FFHelper.ContainsString(subType, "住宅"))
                    {
                        data.SubType = HouseDataSubType.ZhuZhai;
                    }
                    else if (FFHelper.ContainsString(subType, "别墅"))
                    {
                        data.SubType = HouseDataSubType.BieShu;
                    }
                }
            }
            // Every div with either item class is scanned; its first inner div holds the text, and
            // the heading is matched as >label< in the div's markup, so one div can only fill the
            // field whose heading it contains.
            foreach (HtmlElement div in context.HtmlDocument.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(div.CssClass, "houseInfoV2-item") || FFHelper.EqualsString(div.CssClass, "houseInfo-item"))
                {
                    element = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(div, "div", ref element))
                    {
                        if (FFHelper.ContainsString(div.InnerHTML, ">核心卖点<"))
                        {
                            data.Content = element.Text.Trim();
                        }
                        if (FFHelper.ContainsString(div.InnerHTML, ">业主心态<"))
                        {
                            data.YeZhuXingTai = element.Text.Trim();
                        }
                        if (FFHelper.ContainsString(div.InnerHTML, ">小区配套<"))
                        {
                            data.XiaoQuPeiTao = element.Text.Trim();
                        }
                    }
                }
            }
            element = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "p", "broker-name", ref element))
            {
                // The broker name is stored with no trimming.
                data.CustomerData.Customer = element.Text;
            }
            element = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "p", "broker-mobile", ref element))
            {
                // HTML tags and the listed marker character are removed from the broker phone
                // text.
                data.CustomerData.CustomerTel = FFHelper.ClearHtmlAndStrings(element.Text, new string[] { "\ue047" });
            }
            element = null;
            // For indoor images, data-src is preferred over src, and any source containing either
            // listed token is skipped.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "room_pic_wrap", ref element))
            {
                List<HtmlElement> lst = element.GetElementsByTagName("img");
                foreach (HtmlElement item in lst)
                {
                    HtmlElement temp = item;
                    string src = temp.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(src))
                    {
                        src = temp.GetAttributeString("src", string.Empty);
                    }
                    if (FFHelper.ContainsString(src, new string[] { "bg_nopic3", "big-deft" }))
                    {
                        continue;
                    }
                    HouseImage image = new HouseImage();
                    image.Image = src;
                    image.ImageType = HouseImageEnum.室内图;
                    data.Images.Add(image);
                }
            }
            element = null;
            // Floor-plan and surroundings images use the same data-src-then-src rule but apply no
            // token filter, so empty sources are also added.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "hx_pic_wrap", ref element))
            {
                List<HtmlElement> lst = element.GetElementsByTagName("img");
                foreach (HtmlElement item in lst)
                {
                    HtmlElement temp = item;
                    string src = temp.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(src))
                    {
                        src = temp.GetAttributeString("src", string.Empty);
                    }
                    HouseImage image = new HouseImage();
                    image.Image = src;
                    image.ImageType = HouseImageEnum.户型图;
                    data.HouseTypeImages.Add(image);
                }
            }
            element = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "surround_pic_wrap", ref element))
            {
                List<HtmlElement> lst = element.GetElementsByTagName("img");
                foreach (HtmlElement item in lst)
                {
                    HtmlElement temp = item;
                    string src = temp.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(src))
                    {
                        src = temp.GetAttributeString("src", string.Empty);
                    }
                    HouseImage image = new HouseImage();
                    image.Image = src;
                    image.ImageType = HouseImageEnum.小区图;
                    data.AreaImages.Add(image);
                }
            }
            string vd = string.Empty;
            // The video address runs from the videoPath marker to the next comma, with double
            // quotes removed and no further trimming.
            if (FFHelper.TrySubString1(context.Html, "videoPath :", ",", out vd))
            {
                data.VideoUrl = FFHelper.ClearStrings(vd, new string[] { "\"" });
            }
        }
    }
}
