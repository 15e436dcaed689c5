/*
 * Pulls one for-sale listing out of a parsed detail page and writes the values into the HouseData
 * passed by reference. GetDetailResult reads the page section by section in a fixed sequence:
 * title, price, the "aroundInfo" location block, the "houseInfo" age, the "introContent" attribute
 * list, the "tags clear" labels, the description, and the "smallpic" image strip. Each step runs
 * only when its anchor is found, so a page missing a block leaves those fields as they were. The
 * "tags clear" block is read twice: once to build Traffic and once to strip its markup out of
 * Content.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class LianjiaBrowser_House_Sell_Template4
    {
        /// <summary>
        /// Fills data in place from context.HtmlDocument for structured lookups and from
        /// context.Html for raw string cuts; it returns nothing, and a field is written only when
        /// its marker matches.
        /// </summary>
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            HtmlElement TitleHE = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref TitleHE))
            {
                data.Title = TitleHE.Text.Trim();
            }

            string priceTag = string.Empty;
            // Two cuts reach the price text: first from the "total" attribute up to the next "<",
            // then the part after ">", which leaves the tag's inner text for TryParsePrice.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"total\"", "<", out priceTag))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(priceTag, ">", "", out priceTag))
                {
                    // DataType is marked as a sale only when the price text was found, so a page
                    // with no price keeps whatever DataType the caller set.
                    data.DataType = HouseDataType.出售;
                    WebInfoExtracter.PerDataExtracter.TryParsePrice(priceTag, ref data);
                }
            }

            HtmlElement baseInfoHE = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "aroundInfo", ref baseInfoHE))
            {
                string aroundHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfoHE.HTML, "小区名称", "</div>", out aroundHTML))
                {
                    // When the community name sits in the "info no_resblock_a" element, the text
                    // is narrowed to that element before cleaning; otherwise the whole cut up to
                    // "</div>" is cleaned.
                    if (WebInfoExtracter.FFHelper.ContainsString(aroundHTML, "\"info no_resblock_a\""))
                    {
                        WebInfoExtracter.FFHelper.TrySubString5(aroundHTML, "\"info no_resblock_a\"", out aroundHTML);
                    }
                    // ClearHtmlAndStrings also drops the "查看" and "地图" link words that sit next to
                    // the name.
                    data.AreaName = WebInfoExtracter.FFHelper.ClearHtmlAndStrings(aroundHTML, "查看", "地图");
                }

                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfoHE.HTML, "所在区域", "</div>", out aroundHTML))
                {
                    // The "所在区域" cut holds links in page order; the first goes to Wymc and the
                    // second to CommName, and with a single link CommName is left unchanged.
                    List<string> districtHE = WebInfoExtracter.FFHelper.SplitByHtmlElement(aroundHTML, "a");
                    if (districtHE.Count > 0)
                    {
                        data.Wymc = districtHE[0];
                    }
                    if (districtHE.Count > 1)
                    {
                        data.CommName = districtHE[1];
                    }
                }
            }

            HtmlElement houseInfoHE = null;
            // The scan stops at the first "subInfo" div whose text contains "年", so only the first
            // year-bearing line sets HouseAge.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "houseInfo", ref houseInfoHE))
            {
                List<HtmlElement> infoList = houseInfoHE.GetElementsByTagName("div");
                foreach (HtmlElement item in infoList)
                {
                    if (WebInfoExtracter.FFHelper.EqualsString(item.CssClass, "subInfo"))
                    {
                        if (WebInfoExtracter.FFHelper.ContainsString(item.Text, "年"))
                        {
                            data.HouseAge = WebInfoExtracter.FFHelper.SubLastIntFromString(item.Text, "年");
                            break;
                        }
                    }
                }
            }

            HtmlElement baseInfoHE2 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "introContent", ref baseInfoHE2))
            {
                string baseInfocontent = baseInfoHE2.HTML;
                string SquareHTML = string.Empty;
                // Each attribute is cut from its label to the closing "</li>" of the same list
                // item, so a missing label skips only that field.
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "面积", "</li>", out SquareHTML))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseBuildArea(SquareHTML, ref data);
                }

                string typeHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "户型", "</li>", out typeHTML))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseType1(typeHTML, ref data);
                }

                string floorHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "楼层", "</li>", out floorHTML))
                {
                    // "底" is rewritten to "低" and "顶" to "高" before parsing, so TryParseHouseFloor
                    // gets only the second spelling of each.
                    floorHTML = floorHTML.Replace("底","低");
                    floorHTML = floorHTML.Replace("顶", "高");
                    WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(floorHTML, ref data);
                }


                string fitTypeHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "装修情况", "</li>", out fitTypeHTML))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(fitTypeHTML);
                }

                string oriTypeHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "朝向", "</li>", out oriTypeHTML))
                {
                    data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(oriTypeHTML);
                }
            }

            HtmlElement transphere = null;
            // The link texts of the "tags clear" block become a comma-joined Traffic string.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "tags clear", ref transphere))
            {
                List<HtmlElement> trafList = transphere.GetElementsByTagName("a");
                foreach (var item in trafList)
                {
                    // With Traffic starting null or empty, links "A" and "B" give ",A,B", because
                    // C# concatenation treats null as empty; the leading comma is removed below.
                    data.Traffic = data.Traffic + "," + item.Text;
                }
                if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                {
                    // Substring(1, Length - 1) drops the first character, turning ",A,B" into
                    // "A,B".
                    data.Traffic = data.Traffic.Substring(1, data.Traffic.Length - 1);
                }
            }

            HtmlElement contentHE = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "introContent showbasemore", ref contentHE))
            {
                data.Content = contentHE.HTML;
                HtmlElement remarks = null;
                // The same "tags clear" block used for Traffic is looked up again and its HTML
                // removed from the description, so the labels do not repeat inside Content.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "tags clear", ref remarks))
                {
                    data.Content = WebInfoExtracter.FFHelper.ClearStrings(data.Content, remarks.HTML);
                }
            }
            HtmlElement availsubway = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ul, "smallpic", ref availsubway))
            {
                foreach (HtmlElement item in availsubway.GetElementsByTagName("li"))
                {
                    // List items with no "data-pic" value are skipped and add no image.
                    string imgUrl = item.GetAttributeString("data-pic", "");
                    if (!string.IsNullOrEmpty(imgUrl))
                    {
                        HouseImage imgCls = new HouseImage();
                        imgCls.Image = imgUrl;
                        // The item's XHTML decides the bucket: "户型" makes it a floor-plan image,
                        // otherwise the "其他"/"小区" check sends it to AreaImages, and everything
                        // else goes to Images.
                        if (WebInfoExtracter.FFHelper.ContainsString(item.XHTML, "户型"))
                        {
                            imgCls.ImageType = HouseImageEnum.HouseTypeImg;
                            data.HouseTypeImages.Add(imgCls);
                        }
                        else
                        {
                            if (WebInfoExtracter.FFHelper.ContainsString(item.XHTML, "其他", "小区"))
                            {
                                imgCls.ImageType = HouseImageEnum.AreaImg;
                                data.AreaImages.Add(imgCls);
                            }
                            else
                            {
                                imgCls.ImageType = HouseImageEnum.HouseItemImg;
                                data.Images.Add(imgCls);
                            }
                        }
                    }
                }
            }
        }

    }
}
