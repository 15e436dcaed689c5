/*
 * Copies fields from a Qfang listing page into a HouseData passed by reference, using string
 * searches on the raw HTML for most values. The URL decides between rental and second-hand data.
 * The block marked header-field-list is cut out once, and the labelled values (price, area,
 * layout, floor, address, district) are searched inside it; title and broker details come from the
 * whole page. Parsing of prices, areas, layouts, floors and years is handed to PerDataExtracter.
 * Orientation, fitment, age, description and the three image lists are filled only when the
 * context reports browser mode, using the parsed HtmlDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class Qfang_House_Template1
    {
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            // Any URL containing 'rent' counts as a rental page; every other URL is treated as
            // second-hand.
            if (context.PageUrl.Contains("rent"))
            {
                data.DataType = HouseDataType.出售出租;
            }
            else
            {
                data.DataType = HouseDataType.二手房;
            }

            string basicInfo = string.Empty;
            // All the labelled lookups below that read basicInfo depend on this block; a failed
            // cut gets no separate handling.
            if (!WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"header-field-list\"", "</ul>", out basicInfo))
            {
            }

            string titleString = string.Empty;
            // An h2 title is preferred, and the h1 is tried only when no h2 segment is found. The
            // text after the tag's '>' is stripped of markup.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h2", "</h2>", out titleString))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(titleString, ">", "", out titleString))
                {
                    data.Title = WebInfoExtracter.FFHelper.ClearHTML(titleString);
                }
            }
            else if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h1", "</h1>", out titleString))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(titleString, ">", "", out titleString))
                {
                    data.Title = WebInfoExtracter.FFHelper.ClearHTML(titleString);
                }
            }

            string price = string.Empty;
            // Rental pages label the price '租金' ending at '元', and sale pages '总价' ending at '万'.
            // Both are tried, and when both match, the 总价 call runs last.
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "租金：", "元", out price))
            {
                WebInfoExtracter.PerDataExtracter.TryParsePrice(price, ref data);
            }
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "总价：", "万", out price))
            {
                WebInfoExtracter.PerDataExtracter.TryParsePrice(price, ref data);
            }

            string areaString = string.Empty;
            // The area is taken from the '面积' label. Failing that, it comes from the rent text up
            // to '㎡', where SubLastFloatFromString picks the value.
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "面积：", "㎡", out areaString))
            {
                WebInfoExtracter.PerDataExtracter.TryParseBuildArea(areaString, ref data);
            }
            else if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "租金：", "㎡", out areaString))
            {
                data.BuildArea = WebInfoExtracter.FFHelper.SubLastFloatFromString(areaString);
            }


            string type = string.Empty;
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "户型：", 5,"</span>", out type))
            {
                WebInfoExtracter.PerDataExtracter.TryParseHouseType1(type, ref data);
            }

            string floor = string.Empty;
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "楼层：", 5, "</span>", out floor))
            {
                WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }


            string wymc = string.Empty;
            string commName = string.Empty;
            string areaName = string.Empty;
            string position = string.Empty;
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "地址：", 5,"</span>", out position))
            {
                // The bracketed part of the address holds Wymc and CommName separated by "&nbsp;".
                // Each "&nbsp;" is turned into ';' before the HTML is cleared, so the split still
                // works.
                if (WebInfoExtracter.FFHelper.TrySubString1(position, "[", "]", out position))
                {
                    position = position.Replace("&nbsp;", ";");
                    position = WebInfoExtracter.FFHelper.ClearHTML(position);

                    string[] qfStrs = position.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    if (qfStrs.Length > 0)
                    {
                        data.Wymc = qfStrs[0];
                    }
                    if (qfStrs.Length > 1)
                    {
                        data.CommName = qfStrs[1];
                    }
                }
            }
            // The district is read from the '区：' label up to the following em tag, with markup
            // stripped.
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "区：", 5,"<em>", out position))
            {
                data.AreaName = WebInfoExtracter.FFHelper.ClearHTML(position);
            }
            // '址：' also matches '地址：'. Only the text after ']' is kept, which leaves out the
            // bracketed Wymc and CommName.
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "址：", 5,"</span>", out position))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(position, "]", "", out position))
                {
                    data.Address=WebInfoExtracter.FFHelper.ClearHTML(position);
                }
            }

            string customer = string.Empty;
            // The broker block is cut twice because customer is overwritten by each nested lookup.
            // The second cut starts again from the page to reach the phone.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "broker-nt fr", "</div>", out customer))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(customer, "name", "<", out customer))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(customer, ">", "", out customer))
                    {
                        data.CustomerData.Customer = WebInfoExtracter.FFHelper.ClearHTML(customer);
                    }
                }
            }

            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "broker-nt fr", "</div>", out customer))
            {
                // The phone is the text after the element marked "tel", up to the next '<'.
                if (WebInfoExtracter.FFHelper.TrySubString1(customer, "\"tel\"", "<", out customer))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(customer, ">", "", out customer))
                    {
                        data.CustomerData.CustomerTel = WebInfoExtracter.FFHelper.ClearHTML(customer);
                    }
                }
            }
            

            ///浏览器模式下额外获取信息
            if (context.IsBrowser)
            {
                string age = string.Empty;
                // The build year sits in the '小区' line between em and '年', and ParseHouseYear
                // converts it.
                if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "小区：", 5,"</span>", out age))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(age, "<em>", "年", out age))
                    {
                        data.HouseAge = WebInfoExtracter.PerDataExtracter.ParseHouseYear(age);
                    }
                }

                string chaoxiang = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "朝向：", 5,"</span>", out chaoxiang))
                {
                    data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(chaoxiang);
                }

                string fitment = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "装修：", 5,"</span>", out fitment))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(fitment);
                }

                HtmlElement content = null;

                // Content keeps the whole evaluation div's HTML.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "hsEvaluation", ref content))
                {
                    data.Content = content.HTML;
                }

                HtmlElement imageDiv = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "hsPics", ref imageDiv))
                {
                    // imageIndex counts the images seen so far, and only the last img in hsPics,
                    // where it equals the count, is filed as a floor plan. With four images, the
                    // first three become photos and the fourth a floor plan.
                    int imageIndex = 0;

                    List<HtmlElement> imageEls = imageDiv.GetElementsByTagName("img");

                    foreach (var imageHE in imageEls)
                    {
                        HtmlElement element = imageHE;

                        imageIndex++;

                    HouseImage houseImage = new HouseImage();
                    // data-src is read first, and src is used only when data-src is empty;
                    // ClearHTML is applied to either.
                    houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("data-src", ""));
                    if (string.IsNullOrEmpty(houseImage.Image))
                    {
                        houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("src", ""));
                    }

                    if (imageIndex == imageEls.Count)
                    {
                        houseImage.ImageType = HouseImageEnum.房型图;

                        data.HouseTypeImages.Add(houseImage);
                    }
                    else
                    {
                        houseImage.ImageType = HouseImageEnum.实景图;

                        data.Images.Add(houseImage);
                    }
                    }
                }

                HtmlElement areaDiv = null;
                // Every img in the list with id guideMinmapConGarden becomes an area image, using
                // the same data-src-then-src order.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "ul", "guideMinmapConGarden",ref areaDiv))
                {
                    List<HtmlElement> imageEls = areaDiv.GetElementsByTagName("img");

                    foreach (var imageHE in imageEls)
                    {
                        HtmlElement element = imageHE;

                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("data-src", ""));
                        if (string.IsNullOrEmpty(houseImage.Image))
                        {
                            houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("src", ""));
                        }

                        houseImage.ImageType = HouseImageEnum.区域图;

                        data.AreaImages.Add(houseImage);
                    }
                }
            }
        }

    }
}
