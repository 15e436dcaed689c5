/*
 * Fills a HouseData for a sale listing page from the parsed document in a CollectContext, writing
 * straight into the caller's object through the ref parameter. GetDetailResult reads the title,
 * the breadcrumb location, the "pinfo" detail block, the build year, the description, the broker
 * name and phone, and then the two picture tabs. Each step runs only when its marker is found, so
 * a missing part leaves the earlier value untouched. Some fields are written twice and the later
 * step wins: the detail block can replace the AreaName, Wymc and CommName taken from the
 * breadcrumb. LoadImageType and LoadImageItem turn a script text holding "big" URLs into
 * HouseImage entries, filed in the list that matches the given image kind.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_House_Sell_Template2
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {

            #region 标题：
            HtmlElement htmlElement = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByClassName, "h3", "fl", ref htmlElement))
            {
                data.Title = htmlElement.Text.Trim();
            }
            #endregion

            #region 获取物业名称、小区名称、区域名称 eg:
            HtmlElement htmlElement_Position = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByClassName, "div", "p_1180 p_crumbs", ref htmlElement_Position))
            {
                // Takes the last three breadcrumb links in page order: the third-from-last goes to
                // Wymc, the next to CommName and the last to AreaName, so any earlier links are
                // ignored.
                List<HtmlElement> list = htmlElement_Position.GetElementsByTagName("a");
                data.Wymc = list[list.Count - 3].Text.Trim();
                data.CommName = list[list.Count - 2].Text.Trim();
                data.AreaName = list[list.Count - 1].Text.Trim();
            }
            #endregion

            #region 获取 price,build_area,house_type,house_floor,fitment_type,house_ori,field:
            HtmlElement htmlElement_Detail = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByClassName, "div", "pinfo", ref htmlElement_Detail))
            {
                // Each field below is cut from this block's HTML between its label and the next
                // "</dd>". It is then handed to a PerDataExtracter parser or cleared of tags. A
                // label that is absent leaves its field as it was.
                string html_Detail = htmlElement_Detail.HTML;
                //售价：<strong>195万</strong>/均价18000元
                string priceString = string.Empty;
                if (html_Detail.TrySubString1("售价", "</dd>", out priceString))
                {
                    PerDataExtracter.TryParsePrice(priceString, ref data);
                }
                //面积：<span class="housemetric"><strong>108.3</strong>㎡
                string buildAreaString = string.Empty;
                if (html_Detail.TrySubString1("面积", "</dd>", out buildAreaString))
                {
                    PerDataExtracter.TryParseBuildArea(buildAreaString, ref data);
                }
                string houseTypeString = string.Empty;
                if (html_Detail.TrySubString1("房型", "</dd>", out houseTypeString))
                {
                    PerDataExtracter.TryParseHouseType1(houseTypeString, ref data);
                }

                string floorString = string.Empty;
                if (html_Detail.TrySubString1("楼层", "</dd>", out floorString))
                {
                    PerDataExtracter.TryParseHouseFloor(floorString, ref data);
                }
                string decorationString = string.Empty;
                if (html_Detail.TrySubString1("装修", "</dd>", out decorationString))
                {
                    data.FitmentType = decorationString.ClearHTML();
                }

                string dirString = string.Empty;
                if (html_Detail.TrySubString1("朝向", "</dd>", out dirString))
                {
                    data.HouseOri = dirString.ClearHTML();
                }

                string cellString = string.Empty;
                // Replaces the breadcrumb's AreaName only when the text holds a full-width "（",
                // and uses the part before it, e.g. "X（Y）" gives "X". Without that bracket the
                // breadcrumb value stays.
                if (html_Detail.TrySubString1("小区", "</dd>", out cellString))
                {
                    cellString = cellString.ClearHTML();
                    if (cellString.ContainsString("（"))
                    {
                        if (cellString.TrySubString1("", "（", out cellString))
                        {
                            data.AreaName = cellString;
                        }
                    }
                }
                // cellString is reused here. The links in the 位置 entry overwrite Wymc with the
                // first and CommName with the second; with a single link only Wymc changes.
                if (html_Detail.TrySubString1("位置", "</dd>", out cellString))
                {
                    List<string> list = cellString.SplitByHtmlElement("a");
                    if (list.Count > 0)
                    {
                        data.Wymc = list[0];
                    }
                    if (list.Count > 1)
                    {
                        data.CommName = list[1];
                    }
                }
                // Searched in the whole document HTML rather than the pinfo block; tags and the
                // text "(地图)" are removed from the result.
                if (context.HtmlDocument.HTML.TrySubString1("<dt>地址</dt>", "</dd>", out cellString))
                {
                    data.Address = cellString.ClearHtmlAndStrings("(地图)");
                }
            }

            #region 获取楼龄eg:
            // The build year is read from the whole page. A range such as "1999-2001" is cut to
            // the part before the dash, "1999", before ParseHouseYear turns it into HouseAge.
            string houseAgeString = string.Empty;
            //<dt>建造年代</dt><dd>1999</dd>
            if (context.HtmlDocument.HTML.TrySubString1("<dt>建造年代</dt>", "</dd>", out houseAgeString))
            {
                houseAgeString = houseAgeString.ClearHTML();
                if (houseAgeString.ContainsString("-"))
                {
                    houseAgeString.TrySubString1("", "-", out houseAgeString);
                }
                data.HouseAge = PerDataExtracter.ParseHouseYear(houseAgeString);

            }
            #endregion

            #endregion

            //房子描述

            HtmlElement htmlElement_Content = null;

            // Keeps the description block's raw HTML, markup included, as Content.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ContainsClassName, "div", "propContent", ref htmlElement_Content))
            {
                data.Content = htmlElement_Content.HTML;
            }

            #region 获取经纪人姓名:data.Customer = htmlElement.Text;
            HtmlElement htmlElement2 = context.HtmlDocument.GetElementById("broker_true_name");
            if (!OpenlabNullHelper.IsNull(htmlElement2))
            {
                data.CustomerData.Customer = htmlElement2.Text;
            }
            #endregion

            #region 获取经纪人电话：data.CustomerTel = htmlElement.Text;
            HtmlElement htmlElement_Contact = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByClassName, "strong", "phone", ref htmlElement_Contact))
            {
                data.CustomerData.CustomerTel = htmlElement_Contact.Text.Trim();
            }
            #endregion

            #region 获取图片
            #region data.Images:
            // arr records each image URL already taken from this tab, so a repeated URL is added
            // only once.
            List<string> arr = new List<string>();
            HtmlElement photo = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "tabscon tnow", ref photo))
            {
                HtmlElement imgs = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(photo, TryGetHEByTagEnum.ByClassName, "div", "picCon", ref imgs))
                {
                    int index = 0;
                    List<HtmlElement> nodes = imgs.GetElementsByTagName("img");

                    foreach (HtmlElement node in nodes)
                    {
                        // index counts every img, including skipped duplicates, so it equals
                        // nodes.Count exactly on the last element.
                        index++;
                        HouseImage 室内图 = new HouseImage();
                        // data-src is tried first, with src as the fallback when it is empty.
                        室内图.Image = node.GetAttributeString("data-src", string.Empty);
                        if (string.IsNullOrEmpty(室内图.Image))
                        {
                            室内图.Image = node.GetAttributeString("src", string.Empty);
                        }
                        if (!arr.Contains(室内图.Image))
                        {
                            arr.Add(室内图.Image);
                            // The last img in the tab is treated as the floor plan and the rest as
                            // interior pictures. With four distinct images, the first three go to
                            // Images and the fourth to HouseTypeImages. If the last one repeats an
                            // earlier URL, it is skipped and no floor plan is added.
                            if (index == nodes.Count)
                            {
                                室内图.ImageType = HouseImageEnum.户型图;
                                data.HouseTypeImages.Add(室内图);
                            }
                            else
                            {
                                室内图.ImageType = HouseImageEnum.室内图;
                                data.Images.Add(室内图);
                            }
                        }
                    }
                }
            }
            #endregion


            #region data.AreaImages:
            HtmlElement photo2 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "tabscon next", ref photo2))
            {
                HtmlElement imgs = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(photo2, TryGetHEByTagEnum.ByClassName, "div", "picCon", ref imgs))
                {
                    List<HtmlElement> nodes = imgs.GetElementsByTagName("img");

                    // Area pictures use the same data-src-then-src choice but are not
                    // de-duplicated; each img becomes one 小区图 entry.
                    foreach (HtmlElement node in nodes)
                    {
                        HouseImage item = new HouseImage();
                        item.Image = node.GetAttributeString("data-src", string.Empty);
                        if (string.IsNullOrEmpty(item.Image))
                        {
                            item.Image = node.GetAttributeString("src", string.Empty);
                        }
                        item.ImageType = HouseImageEnum.小区图;
                        data.AreaImages.Add(item);
                    }
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Scans imgJS for each "big":" key and takes the text up to the next double quote as one
        /// URL. BigFirstIndex, the closing quote of the last match, is where the next search
        /// starts, and the loop ends when no further key is found. For
        /// {"big":"a.jpg"},{"big":"b.jpg"} it yields a.jpg and then b.jpg. Each URL goes through
        /// ClearStrings on the backslash and is passed to LoadImageItem with the same kind.
        /// </summary>
        private static void LoadImageType(string imgJS, HouseImageEnum houseImageEnum, ref HouseData data)
        {
            int BigIndex = 0;
            int BigFirstIndex = 0;

            string keyString = "\"big\":\"";
            string keyEndString = "\"";


            while (BigIndex > -1)
            {
                BigIndex = imgJS.IndexOf(keyString, BigFirstIndex);
                if (BigIndex > -1)
                {
                    BigFirstIndex = imgJS.IndexOf(keyEndString, BigIndex + keyString.Length);
                    // A URL is taken only when the closing quote lies after the key; the substring
                    // starts right after the key and stops before that quote.
                    if (BigFirstIndex > BigIndex)
                    {
                        string image = imgJS.Substring(BigIndex + keyString.Length, BigFirstIndex - BigIndex - keyString.Length);
                        image = image.ClearStrings("\\");
                        LoadImageItem(image, houseImageEnum, ref data);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one URL in a HouseImage of the given kind and appends it to Images,
        /// HouseTypeImages or AreaImages. Any other enum value builds the image but adds it
        /// nowhere.
        /// </summary>
        private static void LoadImageItem(string item, HouseImageEnum houseImageEnum, ref HouseData data)
        {
            HouseImage houseImage = new HouseImage();
            houseImage.Image = item;
            houseImage.ImageType = houseImageEnum;
            switch (houseImageEnum)
            {
                case HouseImageEnum.室内图:
                    data.Images.Add(houseImage);
                    break;
                case HouseImageEnum.户型图:
                    data.HouseTypeImages.Add(houseImage);
                    break;
                case HouseImageEnum.小区图:
                    data.AreaImages.Add(houseImage);
                    break;
            }
        }
    }
}
