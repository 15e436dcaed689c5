/*
 * Extracts shop listings, for rent or for sale, from a listing page into HouseData. GetData picks
 * rent or sale from the spider type, and the two small wrappers set DataType and the Shop subtype
 * before both hand over to GetShopData. That method cuts the basic-info block out of the raw HTML
 * once and searches most fields inside it, and it reads contact details from the whole page. Only
 * in browser mode does it go on to the shop-specific fields, services, description and pictures.
 */
using System;
using System.Drawing;
using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Website;
using Openlab.Utils.Html;
using HouseClient;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_Shop
    {
        public static void GetData(CollectContext context, TC58BrowserContext browserContext, ref HouseData houseData)
        {
            // Rent and ProductRent share the rent path, and Sell and ProductSell share the sale
            // path. RentSell, and any value not listed, leave houseData untouched.
            switch (browserContext.SpiderType)
            {
                case SpiderType.Rent:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.Sell:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.ProductRent:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.ProductSell:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.RentSell:
                    break;
            }
        }

        private static void GetRentData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.Rent;
            houseData.SubType = HouseDataSubType.Shop;

            GetShopData(context, ref houseData);
        }

        private static void GetSellData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.Sell;
            houseData.SubType = HouseDataSubType.Shop;

            GetShopData(context, ref houseData);
        }


        private static void GetShopData(CollectContext context, ref HouseData data)
        {
            string strTitle = string.Empty;
            if (FFHelper.TrySubString5(context.Html, @"<h1", out strTitle))
            {
                // Sale and rent markers are stripped from the title in both the ASCII and the
                // full-width bracket forms.
                data.Title = FFHelper.ClearStrings(strTitle, "(出售)", "（出售）", "(出租)", "（出租）");
            }

            string strBasicRight = string.Empty;
            // strBasicRight is the text from the house-basic-right marker to the next </ul>, with
            // &nbsp; removed. Price, area, floor, position, address, type, history, state and size
            // are all searched only inside it, so if the marker is missing they are searched in an
            // empty string.
            if (FFHelper.TrySubString1(context.Html, @"""house-basic-right fr""", "</ul>", out strBasicRight))
            {
                strBasicRight = FFHelper.ClearStrings(strBasicRight, "&nbsp;");
            }

            string strPrice = string.Empty;
            if (FFHelper.TrySubString5(strBasicRight, @"""house_basic_title_money_num""", out strPrice))
            {
                PerDataExtracter.TryParsePrice(strPrice, ref data);
            }

            string strBuildArea = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "面积:", 5, "</span>", out strBuildArea))
            {
                PerDataExtracter.TryParseBuildArea(strBuildArea, ref data);
            }

            string strFloor = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "楼层:", 5, "</span>", out strFloor))
            {
                PerDataExtracter.TryParseHouseFloor(strFloor, ref data);
            }

            string strPositon = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "置:", "</li>", out strPositon))
            {
                // Each </a> becomes '-' so the linked names can be split after ClearHTML. Once
                // tags are cleared, two links X and Y read "X-Y-", which gives Wymc X and CommName
                // Y.
                strPositon = strPositon.Replace("</a>", "-");
                strPositon = FFHelper.ClearHTML(strPositon);
                string[] positions = strPositon.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (positions.Length > 0)
                {
                    data.Wymc = positions[0];
                }
                if (positions.Length > 1)
                {
                    data.CommName = positions[1];
                }
            }

            // Address is reset first so that a value from earlier data never survives when the
            // block lacks one, and so the length check below never sees null.
            data.Address = string.Empty;
            if (FFHelper.TrySubString5(strBasicRight, @"""house_basic_title_content_item3 xxdz-des""", out strPositon))
            {
                data.Address = strPositon;
            }

            // An address of 4 to 7 characters is also taken as the area name; shorter or longer
            // text leaves AreaName as it was.
            if (data.Address.Length > 3 && data.Address.Length < 8)
            {
                data.AreaName = data.Address;
            }
            
            string strCustomer = string.Empty;
            // The contact name and phone are read from the whole page, not from the basic block.
            if (FFHelper.TrySubString5(context.Html, @"'f14 c_333 jjrsay'", out strCustomer))
            {
                data.CustomerData.Customer = strCustomer.Trim();
            }

            string strMobile = string.Empty;
            if (FFHelper.TrySubString5(context.Html, @"'phone-num'", out strMobile))
            {
                data.CustomerData.CustomerTel = strMobile;
            }

            // Without a browser the method stops here, so shop type, history, state, size,
            // services, description and pictures are filled only in browser mode.
            if (!context.IsBrowser)
            {
                return;
            }

            string strType = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "类型:", 5, "</li>", out strType))
            {
                // Uses the same '-' splitting as the position: the first linked name goes to
                // ShopData.Type and the second to ShopType.
                strType = strType.Replace("</a>", "-");
                strType = FFHelper.ClearHTML(strType);
                string[] types = strType.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (types.Length > 0)
                {
                    data.ShopData.Type = types[0];
                }
                if (types.Length > 1)
                {
                    data.ShopData.ShopType = types[1];
                }
            }

            string strHitsory = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "历史经营:", 5, "</span>", out strHitsory))
            {
                data.ShopData.Hitsory = FFHelper.ClearHTML(strHitsory);
            }

            string strState = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "经营状态:", 5, "</span>", out strState))
            {
                data.ShopData.State = FFHelper.ClearHTML(strState);
            }

            string strShopSize = string.Empty;
            if (FFHelper.TrySubString1(strBasicRight, "宽:", 5, "</span>", out strShopSize))
            {
                // Any "m" is removed and a single one is put in front before the last number is
                // taken, so "3.5m" becomes "m3.5" and gives 3.5.
                strShopSize = "m" + FFHelper.ClearHtmlAndStrings(strShopSize, "m");
                data.ShopData.Width = FFHelper.SubLastFloatFromString(strShopSize);
            }
            
            // strShopSize is reused for depth and height. Each lookup overwrites it, and a failed
            // lookup only skips its own field.
            if (FFHelper.TrySubString1(strBasicRight, "深:", 5, "</span>", out strShopSize))
            {
                strShopSize = "m" + FFHelper.ClearHtmlAndStrings(strShopSize, "m");
                data.ShopData.Deep = FFHelper.SubLastFloatFromString(strShopSize);
            }

            if (FFHelper.TrySubString1(strBasicRight, "高:", 5, "</span>", out strShopSize))
            {
                strShopSize = "m" + FFHelper.ClearHtmlAndStrings(strShopSize, "m");
                data.ShopData.Height = FFHelper.SubLastFloatFromString(strShopSize);
            }

            HtmlElement mapServices = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_EQUALS, "ul", "peitao-icon", ref mapServices))
            {
                foreach (HtmlElement service in mapServices.GetElementsByTagName("li"))
                {
                    // Only list items whose HTML contains peitao-on are added to BaseService, by
                    // their text.
                    if (FFHelper.ContainsString(service.HTML, "peitao-on"))
                    {
                        data.ShopData.BaseService.Add(service.Text);
                    }
                }
            }

            HtmlElement generalSound = null;
            HtmlElement generalItem = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "div", "generalSound", ref generalSound))
            {
                if (generalSound.TryGetHtmlElement(TryGetHEByTagEnum.ATT_EQUALS, "div", "general-item-wrap", ref generalItem))
                {
                    // The inner HTML of the general-item-wrap div is stored and then passed
                    // through TC58SpiderGlobal.ClearContent, replacing any earlier Content.
                    data.Content = generalItem.HTML;

                    data.Content = TC58SpiderGlobal.ClearContent(data.Content);
                }
            }

            HtmlElement mapImgs = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_EQUALS, "ul", "general-pic-list", ref mapImgs))
            {
                foreach (HtmlElement img in mapImgs.GetElementsByTagName("img"))
                {
                    HouseImage image = new HouseImage();
                    // data-src is preferred, and src is used when data-src is missing or empty.
                    // Every img found produces one AddPictureByHouseImage call.
                    image.Image = img.GetAttributeString("data-src", "");
                    if (string.IsNullOrEmpty(image.Image))
                    {
                        image.Image = img.GetAttributeString("src", "");
                    }
                    data.AddPictureByHouseImage(image);
                }
            }
        }
    }
}
