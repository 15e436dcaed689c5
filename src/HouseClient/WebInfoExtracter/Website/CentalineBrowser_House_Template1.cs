/*
 * Fills a HouseData from a listing detail page by cutting strings from the raw HTML, and uses the
 * parsed document for the title, description and pictures. The details table fragment, from
 * "detail_iteminfo_t" to "</table>", is cut first and is the source for layout, area, floor,
 * orientation, fitment, name, address, type and build year. The price suffix decides between rent
 * and sale, and the agent's name and phone come from their own markers. Type, build year,
 * description and pictures are read only when context.IsBrowser is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter.Website
{
    public class CentalineBrowser_House_Template1
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // SubType is reset to None first, so it becomes Villa only when this page's type says
            // so.
            data.SubType = HouseDataSubType.None;
            string str_Html = context.Html;
            string fangxing = string.Empty;
            if (!FFHelper.TrySubString1(str_Html, "\"detail_iteminfo_t\"", "</table>", out fangxing))
            {
            }

            HtmlElement ele_h2 = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h2", ref ele_h2))
            {
                // Only leading whitespace is removed from the h2 title.
                data.Title = ele_h2.Text.TrimStart();
            }

            string str_price = string.Empty;
            // A price ending in "元/月" (per month) marks a rental; otherwise one ending in "万"
            // marks a sale. In both cases the number is the text after "￥", and DataType is set
            // only when that symbol is found.
            if (FFHelper.TrySubString1(str_Html, "\"detail_pc\"", "元/月", out str_price))
            {
                if (FFHelper.TrySubString1(str_price, "￥", "", out str_price))
                {
                    PerDataExtracter.TryParsePrice(str_price, ref data);
                    data.DataType = HouseDataType.Rent;
                }
            }
            else if (FFHelper.TrySubString1(str_Html, "\"detail_pc\"", "万", out str_price))
            {
                if (FFHelper.TrySubString1(str_price, "￥", "", out str_price))
                {
                    PerDataExtracter.TryParsePrice(str_price, ref data);
                    data.DataType = HouseDataType.Sell;
                }
            }

            string str_houseType = string.Empty;
            // Each table field is found by its label and read up to the next "</td>". The 30
            // passed with each label goes to the helper unchanged.
            if (FFHelper.TrySubString1(fangxing, "房型", 30, "</td>", out str_houseType))
            {
                PerDataExtracter.TryParseHouseType1(str_houseType, ref data);
            }

            string str_buildArea = string.Empty;
            if (FFHelper.TrySubString1(fangxing, "面积", 30, "</td>", out str_buildArea))
            {
                PerDataExtracter.TryParseBuildArea(str_buildArea, ref data);
            }
            string str_floor = string.Empty;
            if (FFHelper.TrySubString1(fangxing, "楼层", 30, "</td>", out str_floor))
            {
                PerDataExtracter.TryParseHouseFloor(str_floor, ref data);
            }

            string str_houseOri = string.Empty;
            if (FFHelper.TrySubString1(fangxing, "朝向", 30, "</td>", out str_houseOri))
            {
                data.HouseOri = FFHelper.ClearHTML(str_houseOri);
            }

            string str_fitmentType = string.Empty;
            if (FFHelper.TrySubString1(fangxing, "装修", 30, "</td>", out str_fitmentType))
            {
                data.FitmentType = FFHelper.ClearHTML(str_fitmentType);
            }

            string str_areaName = string.Empty;
            if (FFHelper.TrySubString1(fangxing, "楼盘名", 30, "</td>", out str_areaName))
            {
                data.AreaName = FFHelper.ClearHTML(str_areaName);
            }
            // str_areaName is reused for the address after the building name has already been
            // stored.
            if (FFHelper.TrySubString1(fangxing, "地址", 30, "</td>", out str_areaName))
            {
                data.Address = FFHelper.ClearHTML(str_areaName);
            }

            string str_customer = string.Empty;
            if (FFHelper.TrySubString1(str_Html, "\"detail_agent_n\"", "</a>", out str_customer))
            {
                if (FFHelper.TrySubString1(str_customer, ">", "", out str_customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(str_customer);
                }
            }
            // The agent phone is the text after the first ">" following the "detail_agent_num"
            // marker, up to "</span>", with tags cleared.
            if (FFHelper.TrySubString1(str_Html, "\"detail_agent_num\"", 30, "</span>", out str_customer))
            {
                if (FFHelper.TrySubString1(str_customer, ">", "", out str_customer))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(str_customer);
            }
            }
            if (context.IsBrowser)
            {
                string str_type = string.Empty;
                if (FFHelper.TrySubString1(fangxing, "类型：", "</li>", out str_type))
                {
                    str_type = FFHelper.ClearHTML(str_type);
                    // Only a type containing "别墅" (villa) changes SubType. Any other type leaves
                    // it None.
                    if (str_type.Contains("别墅"))
                    {
                        data.SubType = HouseDataSubType.Villa;
                    }
                }

                string str_buildYear = string.Empty;
                // The build year is the last integer before the first "年" after "建造年代" (built).
                if (FFHelper.TrySubString1(fangxing, "建造年代", "年", out str_buildYear))
                {
                    data.HouseAge = FFHelper.SubLastIntFromString(str_buildYear); ;
                }

                HtmlElement divPlotState = null;
                // The loop keeps the first "detail_main_box" div and stops at the second. The
                // second such div is used when it exists, and the first otherwise.
                foreach (HtmlElement div in context.HtmlDocument.GetElementsByTagName("div"))
                {
                    if (FFHelper.EqualsString(div.CssClass, "detail_main_box"))
                    {
                        if (divPlotState == null)
                        {
                            divPlotState = div;
                        }
                        else
                        {
                            divPlotState = div;
                            break;
                        }
                    }
                }

                if (divPlotState != null)
                {
                    data.Content = divPlotState.HTML;
                }


                HtmlElement ele_small_img = null;
                // Picture URLs are taken from the img "src" attributes inside the first div whose
                // class contains "sildes", and each one is passed to AddPictureByHouseImage.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClassContains, "div", "sildes", ref ele_small_img))
                {
                    List<HtmlElement> img_list = ele_small_img.GetElementsByTagName("img");
                    foreach (HtmlElement ele_img in img_list)
                    {

                        HouseImage image1 = new HouseImage();
                        image1.Image = ele_img.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(image1);
                    }
                }

            }
        }
    }
}
