/*
 * Fills a HouseData record for a rental listing page from its already-loaded HTML. It uses raw
 * string cuts on context.Html and element lookups on context.HtmlDocument. Each field is written
 * only when its marker or element is found, so a missing section leaves the caller's value as it
 * was. The price cut also marks the record as a rental. Content is built in stages: the feature
 * block, then the listing number, then the title as a last resort. Gallery images are sorted into
 * three lists by the labels in their markup.
 */
namespace HouseClient
{
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;
    using System;
    using System.Collections.Generic;

    public class LianjiaBrowser_House_Rent_Template2
    {
        /// <summary>
        /// Callers pass a context whose Html and HtmlDocument describe the same page, and data is
        /// updated in place one field at a time.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement element = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref element))
            {
                data.Title = element.Text.Trim();
            }
            string strElement = string.Empty;
            // The first cut takes the region after the "price" marker up to the closing div. The
            // second keeps what follows the first '>', so the rest of the opening tag never
            // reaches the price parser.
            if (FFHelper.TrySubString1(context.Html, "\"price\"", "</div>", out strElement) && FFHelper.TrySubString1(strElement, ">", "", out strElement))
            {
                // DataType is set only when a price block exists, so a page without one keeps
                // whatever type the caller set.
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(strElement, ref data);
            }
            string text2 = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"container\"", "</div>", out text2))
            {
                // Both labels are stripped before the split so they can't land in the positional
                // values read below.
                text2 = FFHelper.ClearStrings(text2, new string[] { "租房", "小区" });
                List<string> list = FFHelper.SplitByHtmlElement(text2, "a");
                // Breadcrumb links are read by position: the third, fourth and fifth go to Wymc,
                // CommName and AreaName. A shorter trail fills only the slots it reaches, so four
                // links set Wymc and CommName but leave AreaName.
                if (list.Count > 2)
                {
                    data.Wymc = list[2];
                }
                if (list.Count > 3)
                {
                    data.CommName = list[3];
                }
                if (list.Count > 4)
                {
                    data.AreaName = list[4];
                }
            }
            HtmlElement element5 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "content forRent", ref element5))
            {
                // The detail fields below are searched only inside this block's markup, so
                // matching labels elsewhere on the page are ignored.
                string html = element5.HTML;
                string text3 = string.Empty;
                if (FFHelper.TrySubString1(html, "地址：", 5, "</td>", out text3))
                {
                    data.Address = FFHelper.ClearHTML(text3);
                }
                string text4 = string.Empty;
                if (FFHelper.TrySubString1(html, "\"area\"", 5, "</div>", out text4) && FFHelper.TrySubString1(text4, ">", "", out text4))
                {
                    PerDataExtracter.TryParseBuildArea(text4, ref data);
                }
                string text5 = string.Empty;
                if (FFHelper.TrySubString1(html, "\"room\"", 5, "</div>", out text5) && FFHelper.TrySubString1(text5, ">", "", out text5))
                {
                    PerDataExtracter.TryParseHouseType1(text5, ref data);
                }
                string text6 = string.Empty;
                if (FFHelper.TrySubString1(html, "楼层：", 5, "</td>", out text6))
                {
                    PerDataExtracter.TryParseHouseFloor(text6, ref data);
                }
                string text7 = string.Empty;
                if (FFHelper.TrySubString1(html, "装修情况：", 5, "</td>", out text7))
                {
                    data.FitmentType = FFHelper.ClearHTML(text7);
                }
                string text8 = string.Empty;
                // An orientation reading "暂无数据" (no data yet) is skipped, so that placeholder
                // never lands in HouseOri.
                if (FFHelper.TrySubString1(html, "朝向：", 5, "</td>", out text8) && !FFHelper.ContainsString(text8, "暂无数据"))
                {
                    data.HouseOri = FFHelper.ClearHTML(text8);
                }
            }
            HtmlElement element6 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "featureContent", ref element6))
            {
                string str6 = FFHelper.ClearHTML(element6.Text);
                // Content takes the block's raw HTML, but only when the block has visible text
                // once its markup is cleared.
                if (!string.IsNullOrEmpty(str6))
                {
                    data.Content = element6.HTML;
                }
            }
            HtmlElement element7 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "span", "houseNum", ref element7))
            {
                HouseData data2 = data;
                data2.Content = data2.Content + "<br />" + element7.Text;
            }
            // The title is the final fallback, so Content is non-empty whenever a title was found.
            if (string.IsNullOrEmpty(data.Content))
            {
                data.Content = data.Title;
            }
            HtmlElement element8 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Contains, "div", "album-view-wrap", ref element8))
            {
                // Each img in the gallery yields one HouseImage whose URL is its data-large
                // attribute, or an empty string when that attribute is missing.
                List<HtmlElement> elementsByTagName = element8.GetElementsByTagName("img");
                foreach (HtmlElement element10 in elementsByTagName)
                {
                    HouseImage image = new HouseImage();
                    image.Image = element10.GetAttributeString("data-large", "");
                    // The img's own markup decides its list. "户型图" (floor plan) goes to
                    // HouseTypeImages, otherwise "其他" (other) goes to AreaImages, and the rest go
                    // to Images. The floor-plan test wins when both labels appear.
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
