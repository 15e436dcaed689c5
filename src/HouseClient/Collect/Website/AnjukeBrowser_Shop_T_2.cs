/*
 * Fills a HouseData for a shop listing page, mostly by cutting text out of the raw page string
 * context.Html between fixed markers. The parsed document is used only for the description, the
 * images and the video. The "fy_info" block up to "xzl_desc" is cut once and then searched for
 * price, address, property, floor and shop fields. When only a daily rent is shown, the price
 * depends on BuildArea, so the area must be read first. Property services, fee, shop type,
 * description, pictures and video are collected only when context.IsBrowser is true.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_Shop_T_2
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            #region 标题：

            string titleString = string.Empty;
            // Taking the text after the first ">" skips the h1's attributes; tags inside the
            // heading are then cleared.
            if (context.Html.TrySubString1("<h1", "</h1>", out titleString))
            {
                if (titleString.TrySubString1(">", "", out titleString))
                {
                    data.Title = titleString.ClearHTML();
                }
            }
            #endregion

            #region 获取 price,build_area,house_type,house_floor,fitment_type,house_ori,field:
            string priceString = string.Empty;
            // priceString here holds the area: the text after the "area-tag" element's ">" and
            // before "m²".
            if (context.Html.TrySubString1("\"area-tag\"", "m²", out priceString))
            {
                if (priceString.TrySubString1(">", "", out priceString))
                {
                    PerDataExtracter.TryParseBuildArea(priceString, ref data);
                }
            }

            string 基本信息Html1 = string.Empty;
            // The later searches for price, address, property, floor and shop fields look only
            // inside this block.
            context.Html.TrySubString1("\"fy_info\"", "\"xzl_desc\"", out 基本信息Html1);

            string priceHtml = string.Empty;
            // A total price is used if present. Otherwise the daily rent becomes a monthly amount:
            // the number before "元" times BuildArea times 30, so a daily rent of 2 on 50 m² gives
            // 2 × 50 × 30 = 3000. This relies on the BuildArea parsed above, and IsResidence is
            // set only on this branch.
            if (基本信息Html1.TrySubString1("总价", 5, "</li>", out priceHtml))
            {
                priceHtml = priceHtml.ClearHtmlAndStrings("：");
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
            }
            else if (基本信息Html1.TrySubString1("日租金", 5, "</span>", out priceHtml))
            {
                if (priceHtml.TrySubString1("", "元", out priceHtml))
                {
                    PerDataExtracter.TryParsePrice(priceHtml, ref data);
                    data.Price = data.Price * data.BuildArea * 30;
                    data.IsResidence = true;
                }
            }

            string adressHtml = string.Empty;
            if (基本信息Html1.TrySubString1("地址：</span>", "</span>", out adressHtml))
            {
                data.Address = adressHtml.ClearHTML();
            }

            if (context.Html.TrySubString1("\"p_1180 p_crumbs\"", "</div>", out adressHtml))
            {
                List<string> list = adressHtml.SplitByHtmlElement("a");
                // Only breadcrumb links 2, 3 and 4 (zero-based) are used, for Wymc, CommName and
                // AreaName. "商铺", "写字楼", "出租" and "出售" are removed from each first; the other
                // links are ignored.
                for (int i = 0; i < list.Count; i++)
                {
                    string 位置 = list[i].ClearStrings("商铺", "写字楼", "出租", "出售");
                    if (i == 2)
                    {
                        data.Wymc = 位置;
                    }
                    else if (i == 3)
                    {
                        data.CommName = 位置;
                    }
                    else if (i == 4)
                    {
                        data.AreaName = 位置;
                    }
                }
            }
            // The 物业 entry overwrites the AreaName taken from the breadcrumb.
            if (基本信息Html1.TrySubString1("物业</span>", "</li>", out adressHtml))
            {
                data.AreaName = adressHtml.ClearHtmlAndStrings("：");
            }
            string floorHtml = string.Empty;
            if (基本信息Html1.TrySubString1("楼层：", "</li>", out floorHtml))
            {
                // The page writes the slash as the entity "&#x2F;", so "3&#x2F;10" becomes "3/10"
                // before TryParseHouseFloor.
                floorHtml = floorHtml.Replace("&#x2F;", "/");
                PerDataExtracter.TryParseHouseFloor(floorHtml, ref data);
            }
            // A floor number or floor count that is still 0 after parsing is set to 1, so neither
            // stays 0 even when no floor text was found.
            if (data.HouseFloor.ProFloor == 0) data.HouseFloor.ProFloor = 1;
            if (data.HouseFloor.FloorNum == 0) data.HouseFloor.FloorNum = 1;
            #endregion

            string telString = string.Empty;
            // Name and phone are cut from the "bInfo" block up to its first "</div>". nameString
            // is reused for both, and dashes are removed from the phone, so "400-123" becomes
            // "400123".
            if (context.Html.TrySubString1("\"bInfo\"", "</div>", out telString))
            {
                string nameString = string.Empty;
                if (telString.TrySubString1("\"name\"", "</strong>", out nameString))
                {
                    if (nameString.TrySubString1(">", "", out nameString))
                    {
                        data.CustomerData.Customer = nameString.ClearHTML();
                    }
                }

                if (telString.TrySubString1("\"phone\"", "</strong>", out nameString))
                {
                    if (nameString.TrySubString1(">", "", out nameString))
                    {
                        data.CustomerData.CustomerTel = nameString.ClearHtmlAndStrings("-");
                    }
                }

            }

            if (context.IsBrowser)
            {
                string 物业配套Html = string.Empty;
                if (基本信息Html1.TrySubString1("物业配套</span>", "</li>", out 物业配套Html))
                {
                    // Facilities are split on the full-width comma '，'. Empty pieces are dropped,
                    // and the rest are appended to BaseService.
                    data.ShopData.BaseService.AddRange(物业配套Html.ClearHTML().Split(new char[] { '，' }, StringSplitOptions.RemoveEmptyEntries));
                }
                string 物业费 = string.Empty;
                if (基本信息Html1.TrySubString1("物业费</span>", "元", out 物业费))
                {
                    if (物业费.TrySubString1(">", "", out 物业费))
                    {
                        物业费 = 物业费.ClearHTML();
                        // ServiceCharge is a field, so float.TryParse writes into it directly and
                        // sets it to 0 when the text is not a number.
                        float.TryParse(物业费, out data.ServiceCharge);
                    }
                }

                string 商铺类型 = string.Empty;
                if (基本信息Html1.TrySubString1("商铺类型</span>", "</li>", out 商铺类型))
                {
                    商铺类型 = 商铺类型.ClearHtmlAndStrings("：");
                    // Shop type is split on '-': "A-B" gives Type "A" and ShopType "B", and a
                    // value without a dash sets only Type.
                    string[] 商铺类型arr = 商铺类型.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (商铺类型arr.Length > 0)
                    {
                        data.ShopData.Type = 商铺类型arr[0];
                    }
                    if (商铺类型arr.Length > 1)
                    {
                        data.ShopData.ShopType = 商铺类型arr[1];
                    }
                }


                HtmlElement content = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "desc-con", ref content))
                {
                    data.Content = content.HTML;
                }
                // Every img in the whole page with a non-empty data-lazy attribute is taken. Its
                // URL is made absolute against PageUrl before AddPictureByHouseImage stores it.
                foreach (HtmlElement node in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    string img = node.GetAttributeString("data-lazy", "");
                    if (string.IsNullOrEmpty(img))
                    {
                        continue;
                    }
                    HouseImage 室内图 = new HouseImage();
                    室内图.Image = FFHelper.GetAbsoluteUrl(img, context.PageUrl);
                    data.AddPictureByHouseImage(室内图);

                }

                //影集文件：<div class="jp_container_1" data-src="http://m.hangzhou.anjuke.com/videofile/20151019103525_3790.mp4"></div>
                HtmlElement Video2 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ContainsClassName, "div", "jp_container_1", ref Video2))
                {
                    data.VideoUrl = Video2.GetAttributeString("data-src", "");
                }
                // This fallback runs when the container is absent or its data-src is empty. The
                // script text after "var video " is cleaned by trimming, dropping a leading "="
                // and stripping surrounding quotes.
                if (string.IsNullOrEmpty(data.VideoUrl))
                {
                    //影集文件：var video = {src:'http://m.hangzhou.anjuke.com/videofile/20151019103525_3790.mp4'}
                    string video = string.Empty;
                    if (FFHelper.TrySubString1(context.Html, "var video ", 5, "'", out video))
                    {
                        data.VideoUrl = video.Trim().TrimStart('=').Trim().Trim('"', '\'');
                    }
                }
            }

        }

    }
}
