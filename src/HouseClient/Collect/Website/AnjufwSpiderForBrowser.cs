/*
 * Pulls a listing's detail fields out of raw page HTML by cutting the text between fixed markers.
 * It runs either on a live WebBrowser, through the instance overrides that fill this object, or on
 * a CollectContext built by AnjufwSpider. The rent or sell type comes from the page URL. Most
 * fields are read from the section between the "propInfoBox" and "propID" markers, while the
 * contact name and phone are read from the whole page. Fitment, age, orientation, facilities,
 * description and pictures are read only when the context comes from a browser.
 */
namespace HouseClient.Collect.Website
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;
    using HtmlElement = Openlab.Utils.Html.HtmlElement;
    using HtmlDocument = Openlab.Utils.Html.HtmlDocument;

    public class AnjufwSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Sell and rent pages go through the same extraction; the type is decided later from the
        /// URL.
        /// </summary>
        public override void GetSellData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        public void GetData(WebBrowser browser)
        {
            // Wraps the browser with the site's gb2312 encoding and fills this instance.
            CollectContext context = new CollectContext(browser, System.Text.Encoding.GetEncoding("gb2312"));
            GetData(context, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            // Any URL without "rent" in it is treated as a sell listing.
            if (context.PageUrl.Contains("rent"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            string propInfoBox = string.Empty;
            // This cut narrows the later field lookups to the property information block.
            FFHelper.TrySubString1(context.Html, "\"propInfoBox\"", "\"propID\"", out propInfoBox);

            string titleHtml = string.Empty;
            if (FFHelper.TrySubString1(propInfoBox, "\"propInfoTitle\"", "<", out titleHtml))
            {
                // The first cut ends at the next "<", so the opening tag's tail is still attached;
                // the second cut, which starts after ">", strips it off so that only the title
                // text is stored.
                if (FFHelper.TrySubString1(titleHtml, ">", "", out titleHtml))
                {
                    data.Title = titleHtml;
                }            
            }

            string priceHtml = string.Empty;
            // The price sits under one of two labels, depending on the listing; the second is
            // tried only when the first is absent, and both are parsed the same way.
            if (FFHelper.TrySubString1(propInfoBox, "格：", "</em>", out priceHtml))
            {
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
            }
            else if (FFHelper.TrySubString1(propInfoBox, "金：", "</em>", out priceHtml))
            {
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
            }

            string areaHtml = string.Empty;
            if (FFHelper.TrySubString1(propInfoBox, "积：", "</li>", out areaHtml))
            {
                PerDataExtracter.TryParseBuildArea(areaHtml, ref data);
            }

            string houseTypeHtml = string.Empty;
            if (FFHelper.TrySubString1(propInfoBox, "房型：", "</li>", out houseTypeHtml))
            {
                PerDataExtracter.TryParseHouseType1(houseTypeHtml, ref data);
            }

            string floorHtml = string.Empty;
            if (FFHelper.TrySubString1(propInfoBox, "层：", "</li>", out floorHtml))
            {
                PerDataExtracter.TryParseHouseFloor(floorHtml, ref data);
            }

            string areaNameHtml = string.Empty;
            if (FFHelper.TrySubString1(propInfoBox, "小区：", "</li>", out areaNameHtml))
            {
                data.AreaName = FFHelper.ClearHTML(areaNameHtml); 
            }

            // The address reuses the area-name buffer, because both are cut with the same "</li>"
            // end marker.
            if (FFHelper.TrySubString1(propInfoBox, "地址：", "</li>", out areaNameHtml))
            {
                data.Address = FFHelper.ClearHTML(areaNameHtml);
            }

            string customerInfoHtml = string.Empty;
            // The customer name is taken from the prop_new_line element up to the first line
            // break, after its opening tag's ">", with HTML stripped.
            if (FFHelper.TrySubString1(context.Html, "\"prop_new_line\"", "<br />", out customerInfoHtml))
            {
                if (FFHelper.TrySubString1(customerInfoHtml, ">", "", out customerInfoHtml))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customerInfoHtml);
                }

            }

            string customerTelHtml = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "联系手机：", "</li>", out customerTelHtml))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTelHtml);
            }

            // The mobile number is preferred; the general phone label is read only when no mobile
            // number was found.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel))
            {
                if (FFHelper.TrySubString1(context.Html, "联系电话：", "</li>", out customerTelHtml))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTelHtml);
                }                
            }

            // The remaining fields are read only when the page came from a browser.
            if (context.IsBrowser)
            {
                string fitmentHtml = string.Empty;
                if (FFHelper.TrySubString1(propInfoBox, "修：", "</li>", out fitmentHtml))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitmentHtml);
                }

                string houseAgeHtml = string.Empty;
                if (FFHelper.TrySubString1(propInfoBox, "龄：", "</li>", out houseAgeHtml))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(houseAgeHtml);
                }

                string houseOriHtml = string.Empty;
                if (FFHelper.TrySubString1(propInfoBox, "朝向：", "</li>", out houseOriHtml))
                {
                    data.HouseOri = FFHelper.ClearHTML(houseOriHtml);
                }

                string rentRequiredHtml = string.Empty;
                if (FFHelper.TrySubString1(propInfoBox, "设施：", "</li>", out rentRequiredHtml))
                {
                    rentRequiredHtml = FFHelper.ClearHTML(rentRequiredHtml);
                    // The list is split on single spaces, so runs of spaces produce empty entries
                    // in HouseHave.
                    data.RentData.HouseHave.AddRange(rentRequiredHtml.Split(' '));
                }

                HtmlElement DescValueElem = null;
                // The description div is searched in the whole document, not only in propInfoBox,
                // and its raw HTML is stored as Content.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByAttributeValue, "div", "propDescValue", ref DescValueElem))
                {
                    data.Content = DescValueElem.HTML;
                    HtmlDocument DescHtmlDoc = HtmlDocument.Create(DescValueElem.HTML);
                    // The description is parsed again on its own so that each img inside it
                    // becomes a HouseImage. The image URL is resolved against the page URL before
                    // it is added to the pictures.
                    foreach (HtmlElement imgElem in DescHtmlDoc.AllElements)
                    {
                        if (FFHelper.EqualsString(imgElem.Name, "img"))
                        {
                            FFHelper.ClearStrings(data.Content, imgElem.HTML);
                            HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(imgElem);
                            image.Image = FFHelper.GetAbsoluteUrl(image.Image, context.PageUrl);
                            data.AddPictureByHouseImage(image);
                        }
                    }
                }
            }
        }
    }
}
