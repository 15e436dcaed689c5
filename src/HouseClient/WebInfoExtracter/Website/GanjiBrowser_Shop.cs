/*
 * Parses shop listings for four spider types. GetData dispatches on the spider type. Each handler
 * first fixes DataType and sets SubType to Shop, then calls one of two field parsers. GetShopData
 * serves the rent, sell and to-buy types. GetShopData_ToHire serves the to-rent type, whose page
 * is read through "期望" (expected) labels. Both parsers cut text between label markers in the raw
 * HTML and write a field only when its marker is found. Description, pictures and shop details are
 * read only when context.IsBrowser is set.
 */
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// 赶集网3.0 商铺爬取类
    /// </summary>
    public class GanjiBrowser_Shop
    {
        /// <summary>
        /// Any spider type other than the four handled falls through to default and leaves
        /// houseData untouched.
        /// </summary>
        public static void GetData(CollectContext context, GanjiBrowserContext browserContext, ref HouseData houseData)
        {
            switch (browserContext.SpiderType)
            {
                case SpiderType.RentSpider:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.SellSpider:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.ToRentSpider:
                    GetToHireData(context, ref houseData);
                    break;
                case SpiderType.ToBuySpider:
                    GetToBuyData(context, ref houseData);
                    break;
                default:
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

        /// <summary>
        /// The to-rent type is stored as a rental but parsed with the expected-value layout.
        /// </summary>
        private static void GetToHireData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.Rent;
            houseData.SubType = HouseDataSubType.Shop;
            GetShopData_ToHire(context, ref houseData);
        }

        /// <summary>
        /// The to-buy type is stored as a sale and parsed with the same layout as the rent and sell
        /// types.
        /// </summary>
        private static void GetToBuyData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.Sell;
            houseData.SubType = HouseDataSubType.Shop;
            GetShopData(context, ref houseData);
        }

        /// <summary>
        /// 获取赶集网出售出租商铺数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        private static void GetShopData(CollectContext context, ref HouseData data)
        {
            // str_house starts as the whole page. When the "er-list" fragment (up to its first
            // "</div>") is found, str_house is narrowed to it. Area, floor, region and shop
            // details are read from str_house, while title, price, address and contact come from
            // the full HTML.
            string str_house = context.Html;
            string str_title = string.Empty;//标题
            if (FFHelper.TrySubString1(context.Html, "\"card-title\"", "</i>", out str_title))
            {
                // The title is the text after "<i>" inside the "card-title" fragment, up to
                // "</i>".
                if (FFHelper.TrySubString1(str_title, "<i>", "", out str_title))
                {
                    data.Title = str_title;
                }
            }

            string str_erList = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"er-list", "</div>", out str_erList))
            {
                str_house = str_erList;
            }

            string str_price = string.Empty;
            if (FFHelper.TrySubString5(context.Html, "\"price\"", out str_price))
            {
                PerDataExtracter.TryParsePrice(str_price, ref data);
            }

            string str_area = string.Empty;
            // The 5 passed with each label goes to the helper unchanged, and the value ends at the
            // next "</span>".
            if (FFHelper.TrySubString1(str_house, "积：", 5, "</span>", out str_area))
            {
                PerDataExtracter.TryParseBuildArea(str_area, ref data);
            }
            string str_floor = string.Empty;
            if (FFHelper.TrySubString1(str_house, "层：", 5, "</span>", out str_floor))
            {
                PerDataExtracter.TryParseHouseFloor(str_floor, ref data);
            }
            
            string str_plot = string.Empty;
            //小区查找
            if (FFHelper.TrySubString1(str_house, "域：", "</li>", out str_plot))
            {
                str_plot = FFHelper.ClearHTML(str_plot);
                // Text from "(" onward is dropped, and the rest is split on '-' with empty pieces
                // kept. "A-B(c)" gives Wymc = A and CommName = B, while a value without '-' sets
                // only Wymc.
                if (str_plot.Contains("("))
                {
                    FFHelper.TrySubString1(str_plot, "", "(", out str_plot);
                }
                string[] splits = str_plot.Split(new char[] { '-' });
                if (splits.Length > 0)
                {
                    data.Wymc = splits[0];
                }
                if (splits.Length > 1)
                {
                    data.CommName = splits[1];
                }
            }

            //房子相关信息位置
            if (FFHelper.TrySubString1(context.Html, "所在地址：", 5, "</span>", out str_plot))
            {
                str_plot = FFHelper.ClearHTML(str_plot);
                data.Address = str_plot;
            }
            

            //房东姓名
            string str_name = string.Empty;
            // The contact name is trimmed after its tags are cleared. The phone below is stored
            // exactly as cut, without clearing.
            if (FFHelper.TrySubString5(context.Html, "\"name\"", out str_name))
            {
                str_name = FFHelper.ClearHTML(str_name);
                data.CustomerData.Customer = str_name.Trim();
            }

            //房东部分信息提取
            if (FFHelper.TrySubString5(context.Html, "\"phone_num js_person_phone\"", out str_name))
            {
                data.CustomerData.CustomerTel =str_name;
            }

            //房子其他信息
            if (context.IsBrowser)
            {
                string str_type = string.Empty;
                if (FFHelper.TrySubString1(str_house, "型：", 5, "</li>", out str_type))
                {
                    // Link ends become '-' so linked parts stay apart once tags are cleared, and
                    // empty pieces are dropped. "<a>X</a><a>Y</a>" gives Type = X and ShopType =
                    // Y.
                    str_type = str_type.Replace("</a>", "-");
                    str_type = FFHelper.ClearHTML(str_type);
                    string[] parts = str_type.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 0)
                    {
                        data.ShopData.Type = parts[0];
                    }
                    if (parts.Length > 1)
                    {
                        data.ShopData.ShopType = parts[1];
                    }
                }

                string str_level = string.Empty;//历史经营
                if (FFHelper.TrySubString1(str_house, "历史经营：", 5, "</span>", out str_level))
                {
                    data.ShopData.Hitsory = FFHelper.ClearHTML(str_level);
                }
                string str_state = string.Empty;//经营状态
                if (FFHelper.TrySubString1(str_house, "经营状态：", 5, "</span>", out str_state))
                {
                    // The state uses the same link-splitting, but only the first part is kept.
                    str_state = str_state.Replace("</a>", "-");
                    str_state = FFHelper.ClearHTML(str_state);
                    string[] parts = str_state.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 0)
                    {
                        data.ShopData.State = parts[0];
                    }
                }

                string str_decoration = string.Empty;//面宽、进深、层高
                if (FFHelper.TrySubString1(str_house, "宽：", 5, "</span>", out str_decoration))
                {
                    // Width, depth and height are each cleared with ClearHtmlAndStrings using "m"
                    // and prefixed with "m". The last float in the result is then stored.
                    str_decoration = "m" + FFHelper.ClearHtmlAndStrings(str_decoration, "m");
                    data.ShopData.Width = FFHelper.SubLastFloatFromString(str_decoration);
                }
                if (FFHelper.TrySubString1(str_house, "深：", 5, "</span>", out str_decoration))
                {
                    str_decoration = "m" + FFHelper.ClearHtmlAndStrings(str_decoration, "m");
                    data.ShopData.Deep = FFHelper.SubLastFloatFromString(str_decoration);
                }
                if (FFHelper.TrySubString1(str_house, "高：", 5, "</span>", out str_decoration))
                {
                    str_decoration = "m" + FFHelper.ClearHtmlAndStrings(str_decoration, "m");
                    data.ShopData.Height = FFHelper.SubLastFloatFromString(str_decoration);
                }

                //配套服务
                HtmlElement ele_div_peizhi = null;
                if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,TryGetHEByTagEnum.TagNameAndCssClassContains,"div","js-house-peizhi",ref ele_div_peizhi))
                {
                    foreach(HtmlElement ele in ele_div_peizhi.GetElementsByTagName("li"))
                    {
                        // Only li elements whose class is exactly "item" and that contain a p with
                        // class "text" are counted. The li's whole text, not the p's, is added to
                        // BaseService.
                        if (FFHelper.EqualsString(ele.CssClass, "item"))
                        {
                            HtmlElement ele_p = null;

                            if (OpenlabHtmlHelper.TryGetHtmlElement(ele, TryGetHEByTagEnum.TagNameAndCssClass, "p", "text", ref ele_p))
                            {
                                data.ShopData.BaseService.Add(FFHelper.ClearHTML(ele.Text));
                            }
                        }
                    }
                }
                //描述
                HtmlElement ele_div_facility = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "describe", ref ele_div_facility))
                {
                    data.Content = ele_div_facility.HTML;
                }

                HtmlElement ele_small_img = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "small-img", ref ele_small_img))
                {
                    List<HtmlElement> img_list = ele_small_img.GetElementsByTagName("li");
                    foreach (HtmlElement ele_img in img_list)
                    {
                        // Each picture URL is the li's "data-image" attribute, or "" when the
                        // attribute is absent.
                        string str_img = ele_img.GetAttributeString("data-image", "");
                        HouseImage image = new HouseImage();
                        image.Image = str_img;
                        data.AddPictureByHouseImage(image);
                    }
                }
            }
        }

        private static void GetShopData_ToHire(CollectContext context, ref HouseData data)
        {
            string str_house = context.Html;
            string str_title = string.Empty;//标题
            // The title is the text after ">" following the "title-name" marker, up to the next
            // "<".
            if (FFHelper.TrySubString1(context.Html, "\"title-name\"", "<", out str_title))
            {
                if (FFHelper.TrySubString1(str_title, ">", "", out str_title))
                {
                    data.Title = str_title;
                }
            }


            string str_price = string.Empty;//整体租金
            // A "合计" (total) price is parsed first. A "期望售价：" (expected price) value found later
            // is parsed into the same data after it.
            if (FFHelper.TrySubString1(str_house, "合计", "）", out str_price))
            {
                PerDataExtracter.TryParsePrice(str_price, ref data);
            }
            if (FFHelper.TrySubString1(str_house, "期望售价：", "</li>", out str_price))
            {
                str_price = FFHelper.ClearHTML(str_price);
                // For a range like "3-5", only the part before '-' is parsed, giving 3. A value
                // containing "以", such as "5以下", keeps the part before it, giving 5. Any other
                // value is parsed whole.
                if (str_price.Contains("-"))
                {
                    FFHelper.TrySubString1(str_price, "", "-", out str_price);
                    PerDataExtracter.TryParsePrice(str_price, ref data);
                }
                else if (str_price.Contains("以"))
                {
                    FFHelper.TrySubString1(str_price, "", "以", out str_price);
                    PerDataExtracter.TryParsePrice(str_price, ref data);
                }
                else
                {
                    PerDataExtracter.TryParsePrice(str_price, ref data);
                }
            }

            string str_area = string.Empty;//商铺面积
            if (FFHelper.TrySubString1(str_house, "期望面积：", "</li>", out str_area))
            {
                PerDataExtracter.TryParseBuildArea(str_area, ref data);
            }

            string str_plot = string.Empty;
            //小区查找
            if (FFHelper.TrySubString1(context.Html, "期望区域：", "</li>", out str_plot))
            {
                str_plot = FFHelper.ClearHTML(str_plot);
                if (str_plot.Contains("("))
                {
                    FFHelper.TrySubString1(str_plot, "", "(", out str_plot);
                }
                string[] splits = str_plot.Split(new char[] { '-' });
                // Unlike GetShopData, the first '-' piece is skipped here: "X-A-B" gives Wymc = A
                // and CommName = B.
                if (splits.Length > 1)
                {
                    data.Wymc = splits[1];
                }
                if (splits.Length > 2)
                {
                    data.CommName = splits[2];
                }
            }

            if (FFHelper.TrySubString1(context.Html, "期望商铺：", "</li>", out str_plot))
            {
                str_plot = FFHelper.ClearHTML(str_plot);
                // The "期望商铺：" (expected shop) text is stored as AreaName.
                data.AreaName = str_plot;
            }

            //房子相关信息位置
            if (FFHelper.TrySubString1(context.Html, "期望地址：", "</li>", out str_plot))
            {
                str_plot = FFHelper.ClearHTML(str_plot);
                data.Address = str_plot;
            }

            //房东姓名
            string str_name = string.Empty;

            if (FFHelper.TrySubString1(context.Html, "在线联系：", "</i>", out str_name))
            {
                str_name = FFHelper.ClearHTML(str_name);
                data.CustomerData.Customer = str_name.Trim();
            }

            //房东部分信息提取
            if (FFHelper.TrySubString1(context.Html, "联系方式：", "</em>", out str_name))
            {
                str_name = FFHelper.ClearHTML(str_name);
                // The contact phone is the cleaned text running from "联系方式：" (contact) up to
                // "</em>".
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(str_name);
            }

            //房子其他信息
            if (context.IsBrowser)
            {
                HtmlElement ele_content = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "summary-cont", ref ele_content))
                {
                    data.Content =ele_content.HTML;
                }

                HtmlElement ele_pic = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "cont-box pics", ref ele_pic))
                {
                    List<HtmlElement> img_list = ele_pic.GetElementsByTagName("img");
                    foreach (HtmlElement ele in img_list)
                    {
                        // Each img in the "cont-box pics" block is turned into a HouseImage by
                        // PerDataExtracter.ParseHouseImageByImageHtmlElement and then added.
                        data.AddPictureByHouseImage(PerDataExtracter.ParseHouseImageByImageHtmlElement(ele));
                    }
                }
            }
        }
    }
}
