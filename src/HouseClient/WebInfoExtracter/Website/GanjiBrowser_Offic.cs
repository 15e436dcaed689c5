/*
 * Extracts office listings from a classified-ads detail page into a HouseData passed by reference.
 * GetData picks a rent or sell path from the spider type; both set SubType to Office and call
 * GetOfficeData, which then decides DataType again from the page itself, so the page's wording
 * wins over the spider type. Title, price, area, district, community name, address and contact
 * come from raw string cuts on context.Html. Description and pictures are read only when the
 * context comes from a browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.WebInfoExtracter.Website
{
	public class GanjiBrowser_Offic
	{
        /// <summary>
        /// The rent and sell list types, both full and recent, map to the two paths;
        /// SolrParseDataList and any value not listed leave houseData untouched.
        /// </summary>
        public static void GetData(CollectContext context, GanjiBrowserContext browserContext, ref HouseData houseData)
        {
            switch (browserContext.SpiderType)
            {
                case SpiderType.AllRentList:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.AllSellList:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.RecentRentList:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.RecentSellList:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.SolrParseDataList:

                    break;
            }
        }
        /// <summary>
        /// Sets rent and office before parsing; GetOfficeData may still switch DataType to sale.
        /// </summary>
        static void GetRentData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.出租;
            houseData.SubType = HouseDataSubType.Office;

            GetOfficeData(context, ref houseData);
        }
        static void GetSellData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.出售;
            houseData.SubType = HouseDataSubType.Office;

            GetOfficeData(context, ref houseData);
        }
        /// <summary>
        /// Most numeric fields come from the "er-card-pay" slice, while the title, location, name,
        /// address and contact are cut from the full page.
        /// </summary>
        static void GetOfficeData(CollectContext context, ref HouseData data)
        {
            string subHtmlContent = string.Empty;
            FFHelper.TrySubString1(context.Html, "\"er-card-pay\"", "</ul>", out subHtmlContent);

            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"card-title\"", "</i>", out title))
            {
                // The title is the text after "<i>" inside the "card-title" cut, which ends at
                // "</i>".
                if(FFHelper.TrySubString1(title, "<i>","",out title))
                {
                    data.Title = title;
                }
            }

            string price = string.Empty;
            if (FFHelper.TrySubString5(subHtmlContent, "\"price\"", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            // This overrides the DataType set by GetRentData or GetSellData: "出售" in the pay card
            // means sale, and anything else, including no match, means rent.
            if (FFHelper.ContainsString(subHtmlContent, "出售"))
            {
                data.DataType = HouseDataType.出售;
            }
            else
            {
                data.DataType = HouseDataType.出租;
            }

            string square = string.Empty;
            if (FFHelper.TrySubString1(subHtmlContent, "积：", "</li>", out square))
            {
                PerDataExtracter.TryParseBuildArea(square, ref data);
            }

            string locationInfo = string.Empty;
            // The location text is stripped of markup, cut before any "(", and split on '-':
            // "A-B(C)" gives Wymc "A" and CommName "B". Split always returns at least one element,
            // so Wymc is set whenever the label is found.
            if (FFHelper.TrySubString1(context.Html, "域：", "</li>", out locationInfo))
            {
                locationInfo = FFHelper.ClearHTML(locationInfo);
                if (locationInfo.Contains("("))
                {
                    FFHelper.TrySubString1(locationInfo,"","(",out locationInfo);
                }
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

            if (FFHelper.TrySubString1(context.Html, "名称：", "</li>", out locationInfo))
            {
                locationInfo = FFHelper.ClearHTML(locationInfo);
                data.AreaName = locationInfo;
            }

            if (FFHelper.TrySubString1(context.Html, "址：", "</li>", out locationInfo))
            {
                locationInfo = FFHelper.ClearHTML(locationInfo);
                data.Address = locationInfo;
            }

            string contact = string.Empty;

            // The contact name comes first from the "fc-4b" tag text; only when that marker is
            // absent is the "name" block used, with markup cleared.
            if (FFHelper.TrySubString1(context.Html, "\"fc-4b\"", "<", out contact))
            {
                if (FFHelper.TrySubString1(contact, ">", "", out contact))
                {
                    data.CustomerData.Customer = contact.Trim();
                }
            }
            else if (FFHelper.TrySubString5(context.Html, "\"name\"", out contact))
            {
                contact = FFHelper.ClearHTML(contact);
                data.CustomerData.Customer = contact.Trim();
            }

            // The phone cut is stored as returned, without markup clearing or trimming.
            if (FFHelper.TrySubString5(context.Html, "\"phone_num js_person_phone\"", out contact))
            {
                data.CustomerData.CustomerTel = contact;
            }

            // Description and pictures are read only when context.IsBrowser is true, since they
            // rely on context.HtmlDocument.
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
                        string imgStr = liHE.GetAttributeString("data-image", "");
                        string imgStr2 = string.Empty;
                        string imgStr3 = string.Empty;
                        // The picture address is rebuilt from the part before "_" and the part
                        // TrySubString3 takes from ".", joined with a dot; each result goes
                        // through AddPictureByHouseImage without a type being set here.
                        FFHelper.TrySubString1(imgStr, "", "_", out imgStr2);
                        FFHelper.TrySubString3(imgStr, ".", "",out imgStr3);
                        HouseImage img = new HouseImage();
                        img.Image = string.Format("{0}.{1}", imgStr2, imgStr3);

                        data.AddPictureByHouseImage(img);
                    }
                }
            }
        }
	}
}
