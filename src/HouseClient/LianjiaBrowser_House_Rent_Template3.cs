/*
 * Fills a HouseData record for a rental listing in a layout where most details sit in a "zf-room"
 * block. That block's labelled lines hold area, layout, floor, orientation, community and
 * location. The price cut marks the record as a rental, and every other field is written only when
 * its marker is found. The feature section's HTML becomes Content. Thumbnail list items supply
 * images, which are sorted into floor-plan, area and house lists by the labels in each item.
 */
namespace HouseClient
{
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;
    using System;

    public class LianjiaBrowser_House_Rent_Template3
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement element = null;
            HtmlElement element2;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref element))
            {
                data.Title = element.Text.Trim();
            }
            string strElement = string.Empty;
            // The price is the text after the "total" marker's '>' and before the next '<'.
            if (FFHelper.TrySubString1(context.Html, "\"total\"", "<", out strElement) && FFHelper.TrySubString1(strElement, ">", "", out strElement))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(strElement, ref data);
            }
            HtmlElement element6 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "zf-room", ref element6))
            {
                strElement = string.Empty;
                if (FFHelper.TrySubString1(element6.HTML, "面积：", "</p>", out strElement))
                {
                    // An area such as "89平米(建筑)" is cut at "(" so only "89平米" reaches the parser.
                    // Text without a bracket is parsed whole.
                    if (FFHelper.ContainsString(strElement, "("))
                    {
                        FFHelper.TrySubString1(strElement, "", "(", out strElement);
                    }
                    PerDataExtracter.TryParseBuildArea(strElement, ref data);
                }
                string text2 = string.Empty;
                if (FFHelper.TrySubString1(element6.HTML, "户型：", "</p>", out text2))
                {
                    PerDataExtracter.TryParseHouseType1(text2, ref data);
                }
                string text3 = string.Empty;
                if (FFHelper.TrySubString1(element6.HTML, "楼层：", "</p>", out text3))
                {
                    PerDataExtracter.TryParseHouseFloor(text3, ref data);
                }
                string text4 = string.Empty;
                // Fitment is read from the whole page rather than the zf-room block, yet it runs
                // only when that block exists. The value is the text between the "tips tips0"
                // tag's '>' and the next '<'.
                if (FFHelper.TrySubString1(context.Html, "\"tips tips0\"", "<", out text4) && FFHelper.TrySubString1(text4, ">", "", out text4))
                {
                    data.FitmentType = FFHelper.ClearHTML(text4);
                }
                string text5 = string.Empty;
                if (FFHelper.TrySubString1(element6.HTML, "朝向：", "</p>", out text5))
                {
                    data.HouseOri = FFHelper.ClearHTML(text5);
                }
                string text6 = string.Empty;
                if (FFHelper.TrySubString1(element6.HTML, "小区：", "</p>", out text6))
                {
                    data.AreaName = FFHelper.ClearHTML(text6);
                    // A community such as "A-B" keeps only the part before the '-'. TrySubString2
                    // writes that part straight into data.AreaName.
                    if (data.AreaName.Contains("-"))
                    {
                        FFHelper.TrySubString2(data.AreaName, "", "-", out data.AreaName);
                    }
                }
                // text6 is reused here. Location links are read by position: the first goes to
                // Wymc and the second to CommName.
                if (FFHelper.TrySubString1(element6.HTML, "位置：", "</div>", out text6))
                {
                    System.Collections.Generic.List<string> list = FFHelper.SplitByHtmlElement(text6, "a");
                    if (list.Count > 0)
                    {
                        data.Wymc = list[0];
                    }
                    if (list.Count > 1)
                    {
                        data.CommName = list[1];
                    }
                }
            }
            HtmlElement element8 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "featureContent", ref element8))
            {
                // Content is the block's raw HTML whenever the block exists, even if it has no
                // visible text, and there is no title fallback.
                data.Content = element8.HTML;
            }
            HtmlElement element9 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "thumbnail", ref element9))
            {
                // Each li is checked for a top img, and items without one are skipped, so fewer
                // images than list items may be added.
                System.Collections.Generic.List<HtmlElement> elementsByTagName = element9.GetElementsByTagName("li");
                foreach (HtmlElement element10 in elementsByTagName)
                {
                    element2 = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(element10, "img", ref element2))
                    {
                        HouseImage image = new HouseImage();
                        // The image URL comes from the src attribute, or an empty string when it
                        // is missing.
                        image.Image = element2.GetAttributeString("src", "");
                        // Labels are searched in the whole li markup, not just the img, so a
                        // caption beside the image decides its list. "户型图" (floor plan) wins over
                        // "其他" (other), and unlabelled images go to Images.
                        if (FFHelper.ContainsString(element10.XHTML, "户型图"))
                        {
                            image.ImageType = HouseImageEnum.HouseType;
                            data.HouseTypeImages.Add(image);
                        }
                        else if (FFHelper.ContainsString(element10.XHTML, "其他"))
                        {
                            image.ImageType = HouseImageEnum.Area;
                            data.AreaImages.Add(image);
                        }
                        else
                        {
                            image.ImageType = HouseImageEnum.House;
                            data.Images.Add(image);
                        }
                    }
                }
            }
        }
    }
}
