/*
 * Extracts non-residential listings (factory, warehouse, land, parking) from a classified-ads
 * detail page into a HouseData passed by reference. GetData first narrows the page to the
 * "er-list" block when it exists and reads type, area, floor and district from that slice. Price,
 * full address and contact are always cut from the whole page. Description and images are read
 * only for browser-sourced contexts. DataType is never set here.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.WebInfoExtracter.Website
{
    public class GanjiBrowser_Other
	{
        /// <summary>
        /// Writes fields in place, and only those whose labels match; browserContext is not read.
        /// </summary>
        public static void GetData(CollectContext context, GanjiBrowserContext browserContext, ref HouseData data)
        {
            string subHtmlContent = context.Html;
            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"card-title\"", "</i>", out title))
            {
                if (FFHelper.TrySubString1(title, "<i>", "", out title))
                {
                    data.Title = title;
                }
            }
            // If the er-list block is missing, subHtmlContent keeps the whole page, so the fields
            // read from it after this call fall back to the full HTML.
            string erListHtml = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"er-list", "</div>", out erListHtml))
            {
                subHtmlContent = erListHtml;
            }

            string type = string.Empty;
            if (FFHelper.TrySubString1(subHtmlContent, "型：", "</li>", out type))
            {
                type = FFHelper.ClearHTML(type);

                // Type text is matched in a fixed order, so text containing both "厂房" and "仓库" is
                // a factory; if the "型：" label is missing, SubType is left unchanged.
                if (FFHelper.ContainsString(type, "厂房"))
                {
                    data.SubType = HouseDataSubType.Factory;
                }
                else if (FFHelper.ContainsString(type, "仓库"))
                {
                    data.SubType = HouseDataSubType.Warehouse;
                }
                else if (FFHelper.ContainsString(type, "土地"))
                {
                    data.SubType = HouseDataSubType.Land;
                }
                else if (FFHelper.ContainsString(type, "车位"))
                {
                    data.SubType = HouseDataSubType.Parking;
                }
                else
                {
                    // Any type text that matches none of the four words also becomes Factory.
                    data.SubType = HouseDataSubType.Factory;
                }
            }

            string price = string.Empty;
            // Price is cut from the full page, not from the er-list slice.
            if (FFHelper.TrySubString5(context.Html, "\"price\"", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            string square = string.Empty;
            if (FFHelper.TrySubString1(subHtmlContent, "积：", 5, "</span>", out square))
            {
                PerDataExtracter.TryParseBuildArea(square, ref data);
            }

            string floorStr = string.Empty;
            if (FFHelper.TrySubString1(subHtmlContent, "层：", 5, "</span>", out floorStr))
            {
                PerDataExtracter.TryParseHouseFloor(floorStr, ref data);
            }

            string locationInfo = string.Empty;
            if (FFHelper.TrySubString1(subHtmlContent, "地址：", "</li>", out locationInfo))
            {
                locationInfo = FFHelper.ClearHTML(locationInfo);
                if (locationInfo.Contains("("))
                {
                    FFHelper.TrySubString1(locationInfo, "", "(", out locationInfo);
                }
                // "A-B(C)" yields Wymc "A" and CommName "B"; Split always returns at least one
                // element, so Wymc is set whenever the label matched.
                string[] arr = locationInfo.Split('-');
                if (arr.Length > 0)
                {
                    data.Wymc = arr[0];
                }
                if (arr.Length > 1)
                {
                    data.CommName = arr[1];
                }
            }

            if (FFHelper.TrySubString1(context.Html, "所在地址：", 5, "</span>", out locationInfo))
            {
                locationInfo = FFHelper.ClearHTML(locationInfo);
                data.Address = locationInfo;
            }

            string contact = string.Empty;
            // Contact name and phone are both stripped of markup and trimmed before being stored.
            if (FFHelper.TrySubString5(context.Html, "\"name\"", out contact))
            {
                contact = FFHelper.ClearHTML(contact);
                data.CustomerData.Customer = contact.Trim();
            }

            if (FFHelper.TrySubString5(context.Html, "\"phone_num", out contact))
            {
                contact = FFHelper.ClearHTML(contact);
                data.CustomerData.CustomerTel = contact.Trim();
            }

            if (context.IsBrowser)
            {
                HtmlElement desHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "describe", ref desHE))
                {
                    data.Content = desHE.HTML;
                }

                HtmlElement imgDiv = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "small-img", ref imgDiv))
                {
                    List<HtmlElement> imgs = imgDiv.GetElementsByTagName("li");
                    foreach (HtmlElement liHE in imgs)
                    {
                        // The "data-image" value is used as is, and an empty value still adds an
                        // image through AddPictureByHouseImage.
                        string imgStr = liHE.GetAttributeString("data-image", "");
                        HouseImage img = new HouseImage();
                        img.Image = imgStr;

                        data.AddPictureByHouseImage(img);
                    }
                }
            }
        }
    }
}
