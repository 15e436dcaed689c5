/*
 * Fills a resale listing record from a page whose context already holds both the raw HTML and a
 * parsed HtmlDocument. Label searches run on raw strings and element lookups run on the document.
 * Each block writes its fields only when its marker or element is found, so missing parts leave
 * earlier values in place. Later blocks can overwrite earlier ones: SubType from the 物业类型 check
 * can be replaced by the 类型 check. Images go into three separate lists, one per gallery.
 */
using System;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 安居客_二手房
    /// 模板4
    /// 2014年6月30日
    /// </summary>
    public class AnjukeBrowser_House_Sell_Template4
    {
        /// <summary>
        /// Nothing is returned; every result is written into data, which the caller owns and may
        /// already have partly filled.
        /// </summary>
        public static void GetDetailResult(
            WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            string tmpStr = string.Empty;
            var r = context.Html;
            // Looks for the text between the 物业类型： label and the next </dd>; that text is used
            // only to detect the villa subtype.
            if (WebInfoExtracter.FFHelper.TrySubString1(r, "物业类型：", "</dd>", out tmpStr))
            {
                // Only captures shorter than 20 characters are checked, so a long capture (one
                // that ran on through later markup, for instance) cannot set SubType here.
                if (tmpStr.Length < 20)
                {
                    if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "别墅"))
                    {
                        data.SubType = HouseDataSubType.别墅;
                    }
                }
            }
            // The video address comes from the inline script text between 'videoPath : "' and the
            // next quote; passing the field by ref leaves it unchanged when the marker is absent.
            CrawlHelper.TrySubString(r, "videoPath : \"", "\"", ref data.VideoUrl);

            Openlab.Utils.Html.HtmlElement titleElement = null;
            // The title is the text of the h3 that TryGetTopHtmlElement returns, trimmed of
            // surrounding whitespace.
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h3", ref titleElement))
            {
                data.Title = titleElement.Text.Trim();
            }

            Openlab.Utils.Html.HtmlElement houseNameDetail = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "p_1180 p_crumbs", ref houseNameDetail))
            {
                // The number of links in the breadcrumb chooses how the location fields are read.
                // With 3 links they come from the houseInfoBox labels. With 4, links 2 and 3 give
                // Wymc and AreaName. Any other count fills Wymc, CommName and AreaName from links
                // 2, 3 and 4 as far as they exist.
                var ueAElements = houseNameDetail.GetElementsByTagName("a");
                if (ueAElements.Count == 3)
                {
                    Openlab.Utils.Html.HtmlElement houseInfoElement = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(
                        context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "houseInfoBox", ref houseInfoElement))
                    {
                        string tmpStrStringThree = string.Empty;
                        // AreaName is the 小区 value up to its closing anchor, with tags stripped.
                        if (WebInfoExtracter.FFHelper.TrySubString1(houseInfoElement.HTML, "小区：", "</a>", out tmpStrStringThree))
                        {
                            data.AreaName = WebInfoExtracter.FFHelper.ClearHTML(tmpStrStringThree);
                        }
                        // The 位置 value may end at </dd> or at </li>; the || stops at the first
                        // form that matches.
                        if (WebInfoExtracter.FFHelper.TrySubString1(houseInfoElement.HTML, "位置：", "</dd>", out tmpStrStringThree)
                            || WebInfoExtracter.FFHelper.TrySubString1(houseInfoElement.HTML, "位置：", "</li>", out tmpStrStringThree))
                        {
                            // The location is split by anchor element: the first anchor text
                            // becomes Wymc and the second becomes CommName; a missing anchor
                            // leaves its field untouched.
                            var tmpStrStringThreeList2 = WebInfoExtracter.FFHelper.SplitByHtmlElement(tmpStrStringThree, "a");
                            if (tmpStrStringThreeList2.Count > 0)
                            {
                                data.Wymc = tmpStrStringThreeList2[0];
                            }

                            if (tmpStrStringThreeList2.Count > 1)
                            {
                                data.CommName = tmpStrStringThreeList2[1];
                            }
                        }
                    }

                }
                else if (ueAElements.Count == 4)
                {
                    // In the 4-link layout link 3 goes to AreaName rather than CommName, and
                    // ClearStrings drops the words 二手房 and 租房 from both values.
                    data.Wymc = WebInfoExtracter.FFHelper.ClearStrings(ueAElements[2].Text.Trim(), "二手房","租房");
                    data.AreaName = WebInfoExtracter.FFHelper.ClearStrings(ueAElements[3].Text.Trim(), "二手房","租房");
                }
                else
                {
                    // This branch covers counts of 0, 1, 2 and 5 or more. For example, with 5
                    // links, indices 2, 3 and 4 feed Wymc, CommName and AreaName; with 2 or fewer
                    // links nothing is set.
                    if (ueAElements.Count > 2)
                    {
                        data.Wymc = WebInfoExtracter.FFHelper.ClearStrings(ueAElements[2].Text.Trim(), "二手房","租房");
                    }
                    if (ueAElements.Count > 3)
                    {
                        data.CommName = WebInfoExtracter.FFHelper.ClearStrings(ueAElements[3].Text.Trim(), "二手房","租房");
                    }
                    if (ueAElements.Count > 4)
                    {
                        data.AreaName = WebInfoExtracter.FFHelper.ClearStrings(ueAElements[4].Text.Trim(), "二手房","租房");
                    }
                }
            }

            tmpStr = string.Empty;
            // The price is cut from the raw HTML between the "light info-tag" class attribute and
            // the 万 unit. A second cut starting after the first > drops the rest of the opening
            // tag before TryParsePrice reads the number.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"light info-tag\"", "万", out tmpStr))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStr, ">", "", out tmpStr))
                {
                    WebInfoExtracter.PerDataExtracter.TryParsePrice(tmpStr, ref data);
                }
            }

            Openlab.Utils.Html.HtmlElement houseInfoElement2 = null;
            // The info box is accepted under either of the two class values; the plain
            // houseInfoBox is tried first.
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "houseInfoBox", ref houseInfoElement2)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "houseInfoBox block-nocopy", ref houseInfoElement2))
            {
                var tmpStrString = houseInfoElement2.HTML;
                tmpStr = string.Empty;
                // The area value ends at the 平 unit, and TryParseBuildArea reads the number before
                // it.
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "面积：", "平", out tmpStr))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseBuildArea(tmpStr, ref data);
                }
                // Each field below tries up to three patterns and the || keeps the first that
                // succeeds: a label up to </dd>, or the overload that also takes 5 and ends at
                // </div>. Room layout accepts either the 房型 or the 户型 label.
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "房型：", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "户型：", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "户型：", 5, "</div>", out tmpStr))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseType1(tmpStr, ref data);
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "楼层：", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "楼层：", 5, "</div>", out tmpStr))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(tmpStr, ref data);
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "装修程度：", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "装修程度：", 5, "</div>", out tmpStr))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(tmpStr);
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "朝向：", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "朝向：", 5, "</div>", out tmpStr))
                {
                    data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(tmpStr);
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "年代：", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "年代：", 5, "</div>", out tmpStr))
                {
                    // ParseHouseYear turns the 年代 text into the value stored in HouseAge.
                    data.HouseAge = WebInfoExtracter.PerDataExtracter.ParseHouseYear(tmpStr);
                }

                // The key 类型 has no colon, so the first label in the box that contains it is
                // matched. A 住宅 or 别墅 value overrides the SubType set earlier; any other value
                // leaves it as it was.
                tmpStr = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "类型", "</dd>", out tmpStr)
                    || WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "类型", 5, "</div>", out tmpStr))
                {
                    if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "住宅"))
                    {
                        data.SubType = HouseDataSubType.住宅;
                    }
                    else if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "别墅"))
                    {
                        data.SubType = HouseDataSubType.别墅;
                    }
                }

                //产权年限
                tmpStr = string.Empty;
                // Tenure flags are OR-ed into HouseExtType, so they add to flags already set. The
                // 40 check and the 50 check run independently of each other.
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "产权年限：", 5, "</div>", out tmpStr))
                {
                    if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "40"))
                    {
                        data.HouseExtType |= HouseExtType.别墅40年产权;
                    }
                    if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "50"))
                    {
                        data.HouseExtType |= HouseExtType.公寓50年产权;
                    }
                    else
                    {
                        data.HouseExtType |= HouseExtType.非50年或40年产权;
                    }
                }
                //房本年限
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "房本年限：", 5, "</div>", out tmpStr))
                {
                    // Values containing 不 or 未 are skipped entirely. A 满五 value sets only the flag
                    // and leaves IsOverFiveYear as it was; the remaining two cases assign
                    // IsOverFiveYear.
                    tmpStr = WebInfoExtracter.FFHelper.ClearHTML(tmpStr);
                    if (!WebInfoExtracter.FFHelper.ContainsString(tmpStr, "不", "未"))
                    {
                        if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "满五"))
                        {
                            data.HouseExtType |= HouseExtType.满五;
                        }
                        else if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "满二"))
                        {
                            data.IsOverFiveYear = true;
                        }
                        else
                        {
                            data.IsOverFiveYear = false;
                        }
                    }
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(tmpStrString, "唯一住房：", 5, "</div>", out tmpStr))
                {
                    tmpStr = WebInfoExtracter.FFHelper.ClearHTML(tmpStr);
                    // Only a value containing 是 adds the 唯一 flag; any other value adds nothing and
                    // clears nothing.
                    if (WebInfoExtracter.FFHelper.ContainsString(tmpStr, "是"))
                    {
                        data.HouseExtType |= HouseExtType.唯一;
                    }
                }
            }


            // Every div in the document is scanned, and only those whose class equals one of the
            // three item names are used. The heading is matched with its angle brackets, so only a
            // whole element text such as >核心卖点< counts. When several items match, the last one
            // wins.
            foreach (Openlab.Utils.Html.HtmlElement element in context.HtmlDocument.GetElementsByTagName("div"))
            {
                if (WebInfoExtracter.FFHelper.EqualsString(element.CssClass, "houseInfo-item")
                    || WebInfoExtracter.FFHelper.EqualsString(element.CssClass, "houseInfoV2-item")
                    || WebInfoExtracter.FFHelper.EqualsString(element.CssClass, "houseInfo-item-desc"))
                {
                    Openlab.Utils.Html.HtmlElement SummaryDiv = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(element, "div", ref SummaryDiv))
                    {
                        if (WebInfoExtracter.FFHelper.ContainsString(element.HTML, ">核心卖点<"))
                        {
                            // Content keeps the raw inner markup, while the other two texts go
                            // through ClearHtmlAndReplaceBrToRN and keep only text with <br>
                            // turned into line breaks.
                            data.Content = SummaryDiv.InnerHtml;
                        }
                        else if (WebInfoExtracter.FFHelper.ContainsString(element.HTML, ">业主心态<"))
                        {
                            data.YeZhuXingTai = ThreewebUtility.ClearHtmlAndReplaceBrToRN(SummaryDiv.HTML);
                        }
                        else if (WebInfoExtracter.FFHelper.ContainsString(element.HTML, ">小区配套<"))
                        {
                            data.XiaoQuPeiTao = ThreewebUtility.ClearHtmlAndReplaceBrToRN(SummaryDiv.HTML);
                        }
                    }
                }
            }

            Openlab.Utils.Html.HtmlElement official_item_modTag = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "houseInfo-item official-item-mod", ref official_item_modTag))
            {
                Openlab.Utils.Html.HtmlElement pTag = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(official_item_modTag, "p", ref pTag))
                {
                    // The inspecting company text has 房源 and 已由 removed and is then trimmed.
                    data.CheckCompany = WebInfoExtracter.FFHelper.ClearStrings(pTag.Text, "房源","已由");
                    data.CheckCompany = data.CheckCompany.Trim();
                }
            }

            Openlab.Utils.Html.HtmlElement customer = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "p", "broker-name", ref customer))
            {
                // The broker name is stored as the element text without trimming.
                data.CustomerData.Customer = customer.Text;
            }

            Openlab.Utils.Html.HtmlElement customerTel = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "p", "broker-mobile", ref customerTel))
            {
                data.CustomerData.CustomerTel = WebInfoExtracter.FFHelper.ClearHtmlAndStrings(customerTel.Text, "\uE047");
            }

            // Each of the three galleries follows the same pattern. Each img prefers data-src and
            // falls back to src. Images whose address contains bg_nopic3 or big-deft are skipped,
            // and addresses are stored as found without being made absolute.
            Openlab.Utils.Html.HtmlElement house_pic = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.IdPrefixedByClass, "div", "room_pic_wrap", ref house_pic))
            {
                var tagitems = house_pic.GetElementsByTagName("img");
                foreach (var tagitem in tagitems)
                {
                    var element = tagitem;
                    var img = element.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(img))
                    {
                        img = element.GetAttributeString("src", string.Empty);
                    }

                    if (WebInfoExtracter.FFHelper.ContainsString(img, "bg_nopic3", "big-deft"))
                    {
                        continue;
                    }

                    HouseImage imageM = new HouseImage();
                    imageM.Image = img;
                    // Images from the room_pic_wrap gallery are tagged House and go into
                    // data.Images.
                    imageM.ImageType = HouseImageEnum.House;
                    data.Images.Add(imageM);
                }
            }

            Openlab.Utils.Html.HtmlElement huxing_pic = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.IdPrefixedByClass, "div", "hx_pic_wrap", ref huxing_pic))
            {
                var tagitems = huxing_pic.GetElementsByTagName("img");
                foreach (var tagitem in tagitems)
                {
                    var element = tagitem;
                    var img = element.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(img))
                    {
                        img = element.GetAttributeString("src", string.Empty);
                    }
                    if (WebInfoExtracter.FFHelper.ContainsString(img, "bg_nopic3", "big-deft"))
                    {
                        continue;
                    }
                    HouseImage imageM = new HouseImage();
                    imageM.Image = img;
                    // Images from the hx_pic_wrap gallery are tagged Type and go into
                    // HouseTypeImages, kept apart from the main photos.
                    imageM.ImageType = HouseImageEnum.Type;
                    data.HouseTypeImages.Add(imageM);
                }
            }
            Openlab.Utils.Html.HtmlElement huanjing_pic = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.IdPrefixedByClass, "div", "surround_pic_wrap", ref huanjing_pic))
            {
                var tagitems = huanjing_pic.GetElementsByTagName("img");
                foreach (var tagitem in tagitems)
                {
                    var element = tagitem;
                    var img = element.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(img))
                    {
                        img = element.GetAttributeString("src", string.Empty);
                    }
                    if (WebInfoExtracter.FFHelper.ContainsString(img, "bg_nopic3", "big-deft"))
                    {
                        continue;
                    }
                    HouseImage imageM = new HouseImage();
                    imageM.Image = img;
                    // Images from the surround_pic_wrap gallery are tagged Area and go into
                    // AreaImages.
                    imageM.ImageType = HouseImageEnum.Area;
                    data.AreaImages.Add(imageM);
                }
            }
        }
    }
}
