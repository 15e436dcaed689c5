/*
 * Fills a HouseData for a sale listing page laid out around an "autoInfo" detail block, writing
 * into the caller's object through the ref parameter. GetDetailResult reads the title, the
 * breadcrumb, the price from the raw page text, the labelled fields of the detail block, the
 * property-right years, the description plus community text, the broker contact and three picture
 * containers. Most missing markers are written to a debug log named "模板3页面无法转换" together with
 * context.PageUrl, and parsing then goes on with the next field. LoadImageType and LoadImageItem
 * turn "big" URLs from script text into HouseImage entries routed by kind.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_House_Sell_Template3
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement htmlElement = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref htmlElement))//为了兼容代理产的页面
            {
                data.Title = htmlElement.Text.Trim();
            }
            #region 获取物业名称、小区名称、区域名称 eg:
            HtmlElement htmlElement_Position = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByClassName, "div", "p_1180 p_crumbs", ref htmlElement_Position))
            {
                // The last three breadcrumb links fill Wymc, CommName and AreaName in that order.
                // "二手房" and "租房" are removed from each, so a link reading "X二手房" is stored as "X".
                List<HtmlElement> list = htmlElement_Position.GetElementsByTagName("a");
                data.Wymc = list[list.Count - 3].Text.Trim().ClearStrings("二手房", "租房");
                data.CommName = list[list.Count - 2].Text.Trim().ClearStrings("二手房", "租房");
                data.AreaName = list[list.Count - 1].Text.Trim().ClearStrings("二手房", "租房");
            }
            #endregion

            #region 获取 price,build_area,house_type,house_floor,fitment_type,house_ori,field:
            HtmlElement htmlElement_Detail = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ContainsClassName, "div", "autoInfo", ref htmlElement_Detail))
            {
                string html_Detail = htmlElement_Detail.HTML;
                string priceString = string.Empty;
                // The price is cut from the raw page text context.Html, not from the detail block.
                // The span between the "price_num" attribute and "万" still begins with the rest of
                // the tag, so only the text after the first ">" is parsed: "price_num">195万 gives
                // "195".
                if (context.Html.TrySubString1("\"price_num\"", "万", out priceString))
                {
                    if (priceString.TrySubString1(">", "", out priceString))
                    {
                        PerDataExtracter.TryParsePrice(priceString, ref data);
                    }
                }
                string areaString = string.Empty;
                // Labels here carry the full-width colon and end at "</div>". A missing label is
                // only logged, and its field keeps any earlier value.
                if (html_Detail.TrySubString1("面积：", "</div>", out areaString))
                {
                    PerDataExtracter.TryParseBuildArea(areaString, ref data);
                }
                else
                {
                    Helper.Debug("模板3页面无法转换")
                   .Write("页面[" + context.PageUrl + "]无法在[面积：21 平米</div>]-中取出面积");
                }
                string houseTypeString = string.Empty;

                if (html_Detail.TrySubString1("户型：", "</div>", out houseTypeString))
                {
                    // Everything from a full-width "（" onward is dropped before the layout is
                    // parsed, so "二房一厅一卫（…）" is parsed as "二房一厅一卫".
                    if (houseTypeString.ContainsString("（"))
                    {
                        houseTypeString.TrySubString1("", "（", out houseTypeString);
                    }
                    PerDataExtracter.TryParseHouseType1(houseTypeString, ref data);
                }
                else
                {
                    Helper.Debug("模板3页面无法转换")
                   .Write("页面[" + context.PageUrl + "]无法在[户型：二房一厅一卫（二室一厅一卫-）</div>]中取出户型");
                }
                string floorString = string.Empty;
                if (html_Detail.TrySubString1("楼层：", "</div>", out floorString))
                {
                    PerDataExtracter.TryParseHouseFloor(floorString, ref data);
                }
                else
                {
                    Helper.Debug("模板3页面无法转换").Write("页面[" + context.PageUrl + "]无法在[楼层：6层/共7层 </div>]中取出楼层");
                }
                string decorationString = string.Empty;
                if (html_Detail.TrySubString1("装修：", "</div>", out decorationString))
                {
                    data.FitmentType = decorationString.ClearHTML();
                }
                else
                {
                    Helper.Debug("模板3页面无法转换").Write("页面[" + context.PageUrl + "]无法在[装修：精装</div>]中取出装修");
                }

                string dirString = string.Empty;
                if (html_Detail.TrySubString1("朝向：", "</div>", out dirString))
                {
                    // Tags are removed from the orientation text, along with "主卧", "客厅", "朝" and
                    // "/".
                    data.HouseOri = dirString.ClearHtmlAndStrings("主卧", "客厅", "朝", "/");
                }
                else
                {
                    Helper.Debug("模板3页面无法转换").Write("页面[" + context.PageUrl + "]无法在[朝向：北 </div>]中取出朝向");
                }
                string cellString = string.Empty;
                // The community name is cut before the first full-width bracket and then before
                // the first half-width one, so "X（Y）" and "X(Y)" both give "X". Whenever this
                // label is found, the result overwrites the breadcrumb's AreaName.
                if (html_Detail.TrySubString1("小区：", "</div>", out cellString))
                {
                    cellString = cellString.ClearHTML();
                    if (cellString.ContainsString("（"))
                    {
                        cellString.TrySubString1("", "（", out cellString);
                    }
                    if (cellString.ContainsString("("))
                    {
                        cellString.TrySubString1("", "(", out cellString);
                    }
                    data.AreaName = cellString;
                }
                // Address is whatever TrySubString5 returns for the "Addr" key, with no further
                // cleaning.
                if (html_Detail.TrySubString5("\"Addr\"", out cellString))
                {
                    data.Address = cellString;
                }
            }

            #region 获取楼龄eg:
            //楼龄:产权：共57年 <strong>|</strong> 余52年
            string houseAgeString = string.Empty;

            // HouseAge is the current year minus the years already used, i.e. total minus
            // remaining. For "共57年 … 余52年" that is 57 − 52 = 5, so in year Y the result is Y − 5.
            // int.TryParse sets 0 on failure, so if both numbers fail to parse, HouseAge becomes
            // the current year.
            if (context.HtmlDocument.HTML.TrySubString1("产权：", "</div>", out houseAgeString))
            {
                int yearNum = 0;
                int yearCount = 0;
                string yearString = string.Empty;
                houseAgeString.TrySubString1("共", "年", out yearString);
                int.TryParse(yearString, out yearNum);
                houseAgeString.TrySubString1("余", "年", out yearString);
                int.TryParse(yearString, out yearCount);
                data.HouseAge = DateTime.Now.Year - (yearNum - yearCount);
            }
            else
            {
                Helper.Debug("模板3页面无法转换").Write("页面[" + context.PageUrl + "]无法在[产权：共57年 <strong>|</strong> 余52年</div>]中取出楼龄");
            }
            #endregion
            #endregion

            #region 房源描述：data.Content
            HtmlElement htmlElement_Content = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ContainsClassName, "div", "ownerSay", ref htmlElement_Content))
            {
                // The owner text comes first, followed by "<br />". The community block below is
                // appended after it, so this order fixes the layout of Content.
                HtmlElement htmlElement_Note = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(htmlElement_Content,
                    TryGetHEByTagEnum.ByClassName, "p", "cont", ref htmlElement_Note))
                {
                    data.Content = htmlElement_Note.HTML + "<br />";
                }
            }
            #endregion

            #region 获取小区信息data.content
            HtmlElement htmlElement_Content_XQ = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ContainsClassName, "div", "communityInfo", ref htmlElement_Content_XQ))
            {
                HtmlElement htmlElement_Note_XQ = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(htmlElement_Content_XQ,
                    TryGetHEByTagEnum.ByClassName, "div", "Mod", ref htmlElement_Note_XQ))
                {
                    // Appends with +=. When the owner text was not found, this adds to whatever
                    // Content already held.
                    data.Content += htmlElement_Note_XQ.HTML;
                }
            }
            #endregion

            #region 获取经纪人姓名:data.Customer = htmlElement.Text;
            HtmlElement htmlElement2 = context.HtmlDocument.GetElementById("broker_true_name");
            // The broker name comes from the element with id broker_true_name; when that element
            // is absent, only a log line is written.
            if (!OpenlabNullHelper.IsNull(htmlElement2))
            {
                data.CustomerData.Customer = htmlElement2.Text;
            }
            else
            {
                Helper.Debug("模板3页面无法转换").Write("页面[" + context.PageUrl + "]无法在[broker_true_name]中取出经纪人姓名");
            }
            #endregion

            #region 获取经纪人电话：data.CustomerTel = htmlElement.Text;
            HtmlElement htmlElement_Contact = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByClassName, "strong", "phone", ref htmlElement_Contact))
            {
                data.CustomerData.CustomerTel = htmlElement_Contact.Text.Trim();
            }
            else
            {
                Helper.Debug("模板3页面无法转换").Write("页面[" + context.PageUrl + "]无法在[phone]中取出经纪人电话");
            }
            #endregion

            #region 获取图片
            #region data.Images:
            // Each of the three containers maps to one image list: room_pic_wrap to Images,
            // hx_pic_wrap to HouseTypeImages and surround_pic_wrap to AreaImages. In these
            // containers no URL is de-duplicated, and an image's position does not decide its
            // kind.
            HtmlElement htmlElement_Imgcontent = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ContainsClassName, "div", "room_pic_wrap", ref htmlElement_Imgcontent))
            {
                List<HtmlElement> htmlElement_ImgMapList = htmlElement_Imgcontent.GetElementsByTagName("img");
                foreach (HtmlElement htmlElement_ImgMap in htmlElement_ImgMapList)
                {
                    HtmlElement htmlElement_Img = htmlElement_ImgMap;

                    HouseImage houseImage = new HouseImage();
                    // data-src is preferred; src is used only when data-src is missing or empty.
                    houseImage.Image = htmlElement_Img.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(houseImage.Image))
                    {
                        houseImage.Image = htmlElement_Img.GetAttributeString("src", string.Empty);
                    }
                    houseImage.ImageType = HouseImageEnum.室内图;
                    data.Images.Add(houseImage);
                }
            }
            else
            {
                Helper.Debug("模板3页面无法转换")
               .Write("页面[" + context.PageUrl + "]无法在[loadImageType(imgContent,'hx',data);]与[loadImageType(imgContent,'big',data);]中取出图片到[HouseType与Images]");
            }
            #endregion

            #region data.HouseTypeImages:
            HtmlElement htmlElement_Imgcontent2 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ContainsClassName, "div", "hx_pic_wrap", ref htmlElement_Imgcontent2))
            {
                List<HtmlElement> htmlElement_ImgMapList = htmlElement_Imgcontent2.GetElementsByTagName("img");
                foreach (HtmlElement htmlElement_ImgMap in htmlElement_ImgMapList)
                {
                    HtmlElement htmlElement_Img = htmlElement_ImgMap;

                    HouseImage houseImage = new HouseImage();
                    houseImage.Image = htmlElement_Img.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(houseImage.Image))
                    {
                        houseImage.Image = htmlElement_Img.GetAttributeString("src", string.Empty);
                    }
                    houseImage.ImageType = HouseImageEnum.户型图;
                    data.HouseTypeImages.Add(houseImage);
                }
            }
            else
            {
                Helper.Debug("模板3页面无法转换")
               .Write("页面[" + context.PageUrl + "]无法在[loadImageType(imgContent,'hx',data);]与[loadImageType(imgContent,'big',data);]中取出图片到[HouseType与Images]");
            }
            #endregion

            #region data.AreaImages:
            HtmlElement htmlElement_Imgcontent3 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ContainsClassName,
                "div", "surround_pic_wrap", ref htmlElement_Imgcontent3))
            {
                List<HtmlElement> htmlElement_ImgMapList = htmlElement_Imgcontent3.GetElementsByTagName("img");
                foreach (HtmlElement htmlElement_ImgMap in htmlElement_ImgMapList)
                {
                    HtmlElement htmlElement_Img = htmlElement_ImgMap;

                    HouseImage houseImage = new HouseImage();
                    houseImage.Image = htmlElement_Img.GetAttributeString("data-src", string.Empty);
                    if (string.IsNullOrEmpty(houseImage.Image))
                    {
                        houseImage.Image = htmlElement_Img.GetAttributeString("src", string.Empty);
                    }
                    houseImage.ImageType = HouseImageEnum.小区图;
                    data.AreaImages.Add(houseImage);
                }
            }
            else
            {
                Helper.Debug("模板3页面无法转换")
               .Write("页面[" + context.PageUrl + "]无法在[loadImageType(imgContent,'hx',data);]与[loadImageType(imgContent,'big',data);]中取出图片到[HouseType与Images]");
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Uses the same scan as the pinfo template: every "big":" key gives one URL running up to
        /// the next double quote, and the search resumes at that quote. Each URL goes through
        /// ClearStrings on the backslash before LoadImageItem files it under houseImageEnum.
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
        /// For enum values other than the three handled kinds, the HouseImage is built but then
        /// dropped.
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
