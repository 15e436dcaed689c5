/*
 * Parses a listing detail page into a HouseData record. It works from a browser and also
 * statically from a CollectContext that the list spider builds. The rent or sale type is chosen
 * from the page URL, and that choice changes how the house type and orientation are sliced. Most
 * fields are cut by label from one block of HTML between two class markers, and contact and
 * breadcrumb data are read from the whole page. Fitment, build year, orientation, description and
 * images are read only when the context comes from a browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.Collect.Website
{
    public class Kfw001SpiderForBrowser : HouseData
    {

        /// <summary>
        /// Sale and rental pages share one parser. The data type is decided inside from the URL,
        /// not from which override was called.
        /// </summary>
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
            // The browser's page is wrapped as UTF-8 and the record fills itself by passing this
            // as the target.
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }


        public static void GetData(CollectContext context, HouseData data)
        {
            // Any URL containing "rent" counts as a rental, and every other URL counts as a sale.
            if (context.PageUrl.Contains("rent"))
            {
                data.DataType = HouseDataType.RentData;
            }
            else
            {
                data.DataType = HouseDataType.SellData;
            }

            string datestr = string.Empty;
            // Most fields below are cut from this slice. Its result is not checked, so a page
            // without these markers makes each later lookup in datestr fail or find nothing.
            FFHelper.TrySubString1(context.Html, @"""textarea fr""", @"""fyms""", out datestr);

            //标题
            string strTitel = string.Empty;
            // The title element carries either the "title" or the "s1" class variant. After the
            // match, only the text after the tag's closing '>' is kept.
            if (FFHelper.TrySubString1(datestr, @"""f20 fea5504 fl title""", "<", out strTitel)
            || FFHelper.TrySubString1(datestr, @"""f20 fea5504 fl s1""", "<", out strTitel))
            {
                if (FFHelper.TrySubString1(strTitel, ">", "", out strTitel))
                {
                    data.Title = strTitel;
                }
            }

            //价格
            string strprice = string.Empty;
            // The total-price label is tried first and the rent label second. If neither is
            // present, no price is set.
            if (FFHelper.TrySubString1(datestr, "总价：", "</span>", out strprice))
            {
                PerDataExtracter.TryParsePrice(strprice, ref data);
            }
            else if (FFHelper.TrySubString1(datestr, "租金：", "</span>", out strprice))
            {
                PerDataExtracter.TryParsePrice(strprice, ref data);
            }
            else
            {
            }

            //面积
            string strbuild = string.Empty;
            // The area is cut up to the first "m", which leaves just the number before the unit.
            if (FFHelper.TrySubString1(datestr, "面积：", "m", out strbuild))
            {
                PerDataExtracter.TryParseBuildArea(strbuild, ref data);
            }

            //房型
            /* 1.5室1厅1卫&nbsp */
            string strHouseType = string.Empty;
            // Rental pages close the house-type value with </span> and sale pages close it with
            // </li>, so the data type set above must come first.
            if (data.DataType == HouseDataType.RentData)
            {
                if (FFHelper.TrySubString1(datestr, "户型：", "</span>", out strHouseType))
                {
                    PerDataExtracter.TryParseHouseType1(strHouseType, ref data);
                }
            }
            else
            {
                if (FFHelper.TrySubString1(datestr, "户型：", "</li>", out strHouseType))
                {
                    PerDataExtracter.TryParseHouseType1(strHouseType, ref data);
                }
            }
            //楼层
            /* 1（总层数3F&nbsp */
            string strfloor = string.Empty;
            // Cutting up to "F" leaves text like 1（总层数3 for the floor parser, as in the sample
            // above.
            if (FFHelper.TrySubString1(datestr, "楼层：", "F", out strfloor))
            {
                PerDataExtracter.TryParseHouseFloor(strfloor, ref data);
            }
            //Wymc  物业名称
            //FrontStreet   前街标
            string strwymc = string.Empty;
            if (FFHelper.TrySubString1(context.Html, @"当前位置：", "</div>", out strwymc))
            {
                // Breadcrumb separators become '-' before tags are cleared. Splitting then gives
                // segments, and the fourth one (index 3) is the property name. Fewer than four
                // segments leaves Wymc unset.
                strwymc = strwymc.Replace(" &gt;", "-");

                strwymc = FFHelper.ClearHTML(strwymc);
                string[] split = strwymc.Split('-');
                if (split.Length > 3)
                {
                    data.Wymc = split[3];
                }
            }

            //AreaName  小区
            string strArea = string.Empty;
            if (FFHelper.TrySubString1(datestr, "小区名称：", "</span>", out strArea))
            {
                data.AreaName = FFHelper.ClearHTML(strArea);
            }

            // 地址
            string straddress = string.Empty;
            if (FFHelper.TrySubString1(datestr, "地址：", "</span>", out straddress))
            {
                data.Address = FFHelper.ClearHTML(straddress);
            }

            //联系人
            string strcustomer = string.Empty;
            // The contact name is the text after the first '>' in the element with class "k", up
            // to </b>.
            if (FFHelper.TrySubString1(context.Html, "\"k\"", "</b>", out strcustomer))
            {
                if (FFHelper.TrySubString1(strcustomer, ">", "", out strcustomer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(strcustomer);
                }
            }

            //联系电话
            string strtel = string.Empty;
            // The phone number follows the 电话： label inside the "mt" element, with HTML removed.
            if (FFHelper.TrySubString1(context.Html, "\"mt\"", "</dd>", out strtel))
            {
                if (FFHelper.TrySubString1(strtel, "电话：", "", out strtel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(strtel);
                }
            }

            // The fields below are read only when the context comes from a browser.
            if (context.IsBrowser)
            {
                //装修
                /*<i>装修：</i><span>普通</span>*/
                string strfitment = string.Empty;
                if (FFHelper.TrySubString1(datestr, "装修：", "</span>", out strfitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(strfitment);
                }

                //建筑年代
                /*<span id="txtBuildTime">2005&nbsp;年建&nbsp;</span>*/
                string strAge = string.Empty;
                if (FFHelper.TrySubString1(datestr, @"建筑年代：", @"年", out strAge))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(strAge);
                }

                //朝向
                /*朝向：<span>南</span>楼层：<span>6层/总11层<img src=""><img src=""></span>*/
                string stroir = string.Empty;
                if (data.DataType == HouseDataType.RentData)
                {
                    // Rental orientation ends at the first '&', for example an &nbsp; entity. Sale
                    // orientation ends at </span>.
                    if (FFHelper.TrySubString1(datestr, "朝向：", "&", out stroir))
                    {
                        data.HouseOri = FFHelper.ClearHTML(stroir);
                    }
                }
                else
                {
                    if (FFHelper.TrySubString1(datestr, "朝向：", "</span>", out stroir))
                    {
                        data.HouseOri = FFHelper.ClearHTML(stroir);
                    }
                }

                //房源描述
                HtmlElement hepriceDiv = null;
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "div", "fyms",
                    ref hepriceDiv))
                {
                    // The description is the whole fyms block, with its 房源描述 heading text removed.
                    data.Content = FFHelper.ClearStrings(hepriceDiv.HTML, "房源描述");
                }


                //图片
                HtmlElement beimage = null;
                // The fyms block is tried first, so images come from the description when it
                // exists. The fytp_list gallery is used only when fyms is absent.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "div", "fyms", ref beimage)
                    || context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ByAttribute, "div", "fytp_list", ref beimage))
                {
                    List<HtmlElement> hecimages = beimage.GetElementsByTagName("img");
                    foreach (HtmlElement heimage in hecimages)
                    {
                        HouseImage tmpimage = new HouseImage();
                        // Each img's src is added as-is, and an img without src adds an empty
                        // image path.
                        tmpimage.Image = heimage.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(tmpimage);
                    }
                }
            }
        }

    }
}
