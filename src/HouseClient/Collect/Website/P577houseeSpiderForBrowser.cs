/*
 * Parses a house listing detail page into a HouseData record, either as a browser-backed record
 * filling itself or statically from a CollectContext. The title comes from the h1, and the price
 * label found decides between sale and rent. Fields are sliced by label from the house-info block
 * and the house-info-bd2 list. When the property name or estate name is missing, they are filled
 * from the breadcrumb and from the bracketed part of the title, and the title is then trimmed.
 * Fitment, orientation, age, amenities, description and images are read only for browser contexts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 房地产
    /// </summary>
    public class P577houseeSpiderForBrowser : HouseData
    {

        /// <summary>
        /// Browser entry points wrap the page as UTF-8 and pass this record to the static parser.
        /// </summary>
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }

        public override void GetSellData(WebBrowser browser)
        {
            GetData(browser);
        }


        public override void GetRentData(WebBrowser browser)
        {
            GetData(browser);
        }


        public void GetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }


        public static void GetData(CollectContext context, HouseData data)
        {   //标题
            string strTitel = string.Empty;
            // The raw h1 content is kept as the title. The bracketed estate name is handled at the
            // end.
            if (FFHelper.TrySubString1(context.Html, @"<h1>", @"</h1>", out strTitel))
            {
                data.Title = strTitel;
            }

            string datestr = string.Empty;
            // Price, house type, area, floor and the browser-only fields are cut from this slice,
            // between the house-info and description markers.
            FFHelper.TrySubString1(context.Html, @"""house-info""", @"""description""", out datestr);

            //价格
            string strprice = string.Empty;
            // A total price in 万 marks the page as a sale, and a monthly rent in 元 marks it as a
            // rental. With neither label, DataType keeps its prior value.
            if (FFHelper.TrySubString1(datestr, "总价：", "万", out strprice))
            {
                data.DataType = HouseDataType.SellData;
                PerDataExtracter.TryParsePrice(strprice, ref data);
            }
            else if (FFHelper.TrySubString1(datestr, "月租：", "元", out strprice))
            {
                data.DataType = HouseDataType.RentData;
                PerDataExtracter.TryParsePrice(strprice, ref data);
            }

            //房型
            /* 1.5室1厅1卫&nbsp */
            string strHouseType = string.Empty;
            if (FFHelper.TrySubString1(datestr, "户型：", "</li>", out strHouseType))
            {
                // The 相似 and 户型 words are removed along with tags, so only the room counts reach
                // the parser.
                strHouseType = FFHelper.ClearHtmlAndStrings(strHouseType, "相似", "户型");
                PerDataExtracter.TryParseHouseType1(strHouseType, ref data);
            }

            //面积
            string strbuild = string.Empty;
            if (FFHelper.TrySubString1(datestr, "积：", "</li>", out strbuild))
            {
                PerDataExtracter.TryParseBuildArea(strbuild, ref data);
            }

            //楼层
            /* 1（总层数3F&nbsp */
            string strfloor = string.Empty;
            // This matches the first label ending in 层：.
            if (FFHelper.TrySubString1(datestr, "层：", "</li>", out strfloor))
            {
                // 下 and 上 are rewritten as 低 and 高 before parsing, so the floor parser sees the
                // low/high wording.
                strfloor = strfloor.Replace("下", "低");
                strfloor = strfloor.Replace("上", "高");
                PerDataExtracter.TryParseHouseFloor(strfloor, ref data);
            }

            //FrontStreet   前街标
            string strstreet = string.Empty;
            // The same house-info-bd2 list is sliced again for each of the region, estate name and
            // address. Each lookup is independent, so one missing label does not affect the
            // others.
            if (FFHelper.TrySubString1(context.Html, @"""house-info-bd house-info-bd2", "</ul>", out strstreet))
            {
                if (FFHelper.TrySubString1(strstreet, "区域：", "</i>", out strstreet))
                {
                    data.Wymc = FFHelper.ClearHTML(strstreet);
                }
            }

            //AreaName  小区
            string strArea = string.Empty;
            if (FFHelper.TrySubString1(context.Html, @"""house-info-bd house-info-bd2", "</ul>", out strArea))
            {
                if (FFHelper.TrySubString1(strArea, "小区名称：", "</i>", out strArea))
                {
                    data.AreaName = FFHelper.ClearHTML(strArea);
                }
            }

            // 地址
            string straddress = string.Empty;
            if (FFHelper.TrySubString1(context.Html, @"""house-info-bd house-info-bd2", "</ul>", out straddress))
            {
                if (FFHelper.TrySubString1(straddress, "小区地址：", "</i>", out straddress))
                {
                    straddress = FFHelper.ClearHTML(straddress);
                    data.Address = straddress;
                }
            }

            // The breadcrumb is used only when no region was found. Split on '/' with empty parts
            // dropped, A/B/C/D/E gives Wymc D and CommName E. Fewer parts leave those fields
            // unset.
            if (string.IsNullOrEmpty(data.Wymc))
            {
                #region
                if (FFHelper.TrySubString1(context.Html, @"""bread""", @"</div>", out straddress))
                {
                    straddress = FFHelper.ClearHTML(straddress);

                    string[] strAddressArray = straddress.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                    if (strAddressArray.Length > 3)
                    {
                        data.Wymc = strAddressArray[3];
                    }

                    if (strAddressArray.Length > 4)
                    {
                        data.CommName = strAddressArray[4];
                    }
                }
                #endregion
            }

            // The estate name falls back to the text inside 【】 in the title. This must run before
            // the title is trimmed below, or the bracket is gone.
            if (string.IsNullOrEmpty(data.AreaName))
            {
                if (FFHelper.TrySubString1(data.Title, @"【", "】", out data.AreaName))
                {

                }

            }

            // The title is cut to the text after the first 】, dropping the bracketed estate name.
            if (FFHelper.ContainsString(data.Title, @"】"))
            {
                FFHelper.TrySubString1(data.Title, @"】", "", out data.Title);
            }

            if (context.IsBrowser)
            {
                //装修
                /*<i>装修：</i><span>普通</span>*/
                string strfitment = string.Empty;
                if (FFHelper.TrySubString1(datestr, "修：", "</li>", out strfitment))
                {
                    // Placeholder dashes are removed, so a - value becomes empty.
                    data.FitmentType = FFHelper.ClearHtmlAndStrings(strfitment, "-");
                }

                //朝向
                /*<i>朝向：</i><span>南</span>楼层：*/
                string stroir = string.Empty;
                if (FFHelper.TrySubString1(datestr, "向：", "</li>", out stroir))
                {
                    data.HouseOri = FFHelper.ClearHtmlAndStrings(stroir, "-");
                }

                //房屋年代
                /*<span id="txtBuildTime">2005&nbsp;年建&nbsp;</span>*/
                string strAge = string.Empty;
                if (FFHelper.TrySubString1(datestr, @"代：", @"</li>", out strAge))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(strAge);
                }


                string strsupport = string.Empty;
                if (FFHelper.TrySubString1(datestr, "配套：", "</i>", out strsupport))
                {
                    if (FFHelper.TrySubString1(strsupport, "<i>", "", out strsupport))
                    {
                        // Amenities are split on 、, backslash and space and appended to
                        // RentData.HouseHave, even on sale pages.
                        data.RentData.HouseHave.AddRange(strsupport.Split(new char[] { '、', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }

                //房源描述
                HtmlElement hepriceDiv = null;
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "div", "ptb20 mlr5", ref hepriceDiv))
                {
                    // The description keeps the div's HTML, with each image's markup removed so
                    // images are stored only as pictures.
                    data.Content = hepriceDiv.HTML;
                    List<HtmlElement> heimages = hepriceDiv.GetElementsByTagName("img");
                    foreach (HtmlElement heimage in heimages)
                    {
                        HtmlElement image = heimage;

                        //和图片分开存储
                        data.Content = FFHelper.ClearStrings(data.Content, image.HTML);
                    }
                }

                //图片
                HtmlElement heimageul = null;
                // Images come from the li items of the scrollwap list. Each item's data-url is
                // added, and a missing attribute adds an empty path.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ById, "ul", "scrollwap", ref heimageul))
                {
                    List<HtmlElement> heimages = heimageul.GetElementsByTagName("li");

                    foreach (HtmlElement heimage in heimages)
                    {

                        HouseImage tmpimage = new HouseImage();
                        tmpimage.Image = heimage.GetAttributeString("data-url", "");
                        data.AddPictureByHouseImage(tmpimage);

                    }
                }
            }





        }

    }
}
