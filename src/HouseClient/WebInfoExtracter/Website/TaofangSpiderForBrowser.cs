/*
 * Fills a HouseData record from one rental or second-hand listing page shown in a WebBrowser. Both
 * listing overrides pass the browser to GetData, which wraps it in a UTF-8 CollectContext and
 * hands it to the static GetData. That method cuts labelled fragments out of the raw HTML and
 * passes them to PerDataExtracter parsers or cleans and stores them directly. Each field is
 * written only when its fragment is found, so missing fields keep whatever the record already
 * held.
 */
using HouseClient.WebInfoExtracter.Website;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace HouseClient.WebInfoExtracter.Website
{
    public class TaofangSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Sell and rent share one routine because the listing type is taken from the page URL, not
        /// from which override was called.
        /// </summary>
        public override void GetSellData(WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            GetData(browser);
        }

        #region 公共方法

        /// <summary>
        /// Fills this instance, so callers read the results from the same object they invoked.
        /// </summary>
        public void GetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            TaofangSpiderForBrowser.GetData(context, this);
        }
        /// <summary>
        /// Static so any context and any HouseData can be paired. Every later lookup depends on the
        /// context's Html, HtmlDocument, PageUrl and IsBrowser.
        /// </summary>
        public static void GetData(CollectContext context, HouseData data)
        {
            bool flag;

            // A URL containing "zufang" marks a rental listing, and any other URL is treated as
            // second-hand.
            flag = context.PageUrl.ContainsString("zufang") == true;
            if (flag)
            {
                data.DataType = HouseDataType.Rental;
            }
            else
            {
                data.DataType = HouseDataType.SecondHand;
            }

            #region 标题

            string sTitle = string.Empty;
            // The title is the text between the <title> tag and the underscore, with markup then
            // stripped.
            flag = context.Html.TrySubString3("<title>", "_", out sTitle) == true;
            if (flag)
            {
                data.Title = sTitle.ClearHTML();
            }

            #endregion

            #region sPrice，sHType,sBuildArea，sFloor

            string sPrice = string.Empty;
            // Captures the block between the "detail-r" and "mfoot" markers. Price, layout, area,
            // floor, district, address, fitment, orientation and age are searched only inside this
            // block, not the whole page.
            context.Html.TrySubString1("\"detail-r\"", "\"mfoot\"", out sPrice);

            string price = string.Empty;
            // The price sits between the currency sign and the closing </em>. Parsing it into data
            // is left to PerDataExtracter.
            flag = sPrice.TrySubString1("￥", "</em>", out price) == true;
            if (flag)
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            string htype = string.Empty;
            flag = sPrice.TrySubString1("型：", "</span>", out htype) == true;
            if (flag)
            {
                PerDataExtracter.TryParseHouseType1(htype, ref data);
            }

            string builAarer = string.Empty;
            // The area ends at the square-metre sign, so the unit is excluded before
            // TryParseBuildArea sees the number.
            flag = sPrice.TrySubString1("积：", "㎡", out builAarer) == true;
            if (flag)
            {
                PerDataExtracter.TryParseBuildArea(builAarer, ref data);
            }

            string floor = string.Empty;
            flag = sPrice.TrySubString1("层：", "</span>", out floor) == true;
            if (flag)
            {
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }
            #endregion

            #region 区域和小区

            string sAreaName = string.Empty;
            flag = sPrice.TrySubString1("区：", "</a>", out sAreaName);
            if (flag)
            {
                sAreaName = sAreaName.ClearHTML();
                data.AreaName = sAreaName;
            }

            string sArea = string.Empty;
            // Reads the breadcrumb trail so it can be split into its link texts.
            flag = context.Html.TrySubString1("\"crumbs-links\"", "</p>", out sArea);
            if (flag)
            {
                string sAreaTmp = string.Empty;
                flag = sArea.TrySubString1(">", "", out sAreaTmp);
                if (flag)
                {
                    // Each closing </a> becomes a ';' so every breadcrumb link ends up as its own
                    // segment after markup is cleared.
                    sAreaTmp = sAreaTmp.Replace("</a>", ";");
                    // The separator entity and the two listing-kind words are removed so they do
                    // not survive as segments.
                    string[] arrReplace1 = { "&raquo","二手房","租房" };
                    sAreaTmp = sAreaTmp.ClearHtmlAndStrings(arrReplace1);
                    // Empty segments are dropped, which shifts later indexes. With segments [a, b,
                    // c, d], Wymc is "c" and CommName is "d".
                    string[] arrArea = sAreaTmp.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    // The length checks keep short breadcrumbs from throwing. Three segments set
                    // only Wymc, and two or fewer set neither field.
                    flag = arrArea.Length > 2;
                    if (flag)
                    {
                        data.Wymc = arrArea[2];
                    }
                    flag = arrArea.Length > 3;
                    if (flag)
                    {
                        data.CommName = arrArea[3];
                    }

                }
            }


            #endregion

            #region Address
            string sAddress = string.Empty;
            flag = sPrice.TrySubString1("址：", "</span>", out sAddress);
            if (flag)
            {
                sAddress = sAddress.ClearHTML();
                data.Address = sAddress;
            }
            #endregion


            #region 客户

            string sCustomerTel = string.Empty;
            // The phone number is searched across the whole page, not the detail block.
            flag = context.Html.TrySubString1("电话：", "</em>", out sCustomerTel);
            if (flag)
            {
                data.CustomerData.CustomerTel = sCustomerTel.ClearHTML();
            }

            string sCustomerName = string.Empty;
            flag = context.Html.TrySubString1("\"agent-name\"", "</span>", out sCustomerName);
            if (flag)
            {
                flag = sCustomerName.TrySubString1(">", "", out sCustomerName);
                if (flag)
                {
                    data.CustomerData.Customer = sCustomerName.ClearHTML();
                }
            }
            #endregion


            #region 装修,朝向
            // Fitment, orientation, age, facilities, description and photos are collected only
            // when the context reports IsBrowser.
            flag = context.IsBrowser == true;
            if (flag)
            {
                string sFitmentType = string.Empty;
                flag = sPrice.TrySubString1("修：", "</span>", out sFitmentType);
                if (flag)
                {
                    data.FitmentType = sFitmentType.ClearHTML();
                }

                string sHouseOri = string.Empty;
                flag = sPrice.TrySubString1("向：", "</span>", out sHouseOri);
                if (flag)
                {
                    data.HouseOri = sHouseOri.ClearHTML();
                }

                #endregion

                #region 年代
                string sHouseAge = string.Empty;
                flag = sPrice.TrySubString1("年代：", "</span>", out sHouseAge);
                if (flag)
                {
                    // Unlike most fields, the age is always assigned once found, using whatever
                    // ParseHouseYear returns.
                    data.HouseAge = PerDataExtracter.ParseHouseYear(sHouseAge);
                }

                #endregion

                #region 租房设施
                string sHouseHave = string.Empty;
                flag = context.Html.TrySubString1("设施：", "</p>", out sHouseHave);
                if (flag)
                {
                    sHouseHave = sHouseHave.ClearHTML();
                    // Facilities are split on the enumeration comma and on backslashes, and the
                    // pieces are appended to HouseHave.
                    data.RentData.HouseHave.AddRange(sHouseHave.Split(new Char[] { '、', '\\' }, StringSplitOptions.RemoveEmptyEntries));
                }
                #endregion

                //内容
                #region 内容

                Openlab.Utils.Html.HtmlElement heContent = null;
                flag = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "description", ref heContent) == true;
                if (flag)
                {
                    flag = OpenlabHtmlHelper.TryGetHtmlElement(heContent, TryGetHEByTagEnum.Tag, "div", "mbody", ref heContent) == true;
                    if (flag)
                    {
                        //设置内容
                        data.Content = heContent.HTML.ClearStrings(new string[] { "联系我时，请说是在淘房网上看到的，谢谢。" });
                    }
                }
                #endregion


                //得到图片
                #region 图片

                Openlab.Utils.Html.HtmlElement hePhotoList = null;
                // Every img inside the photo block becomes a HouseImage, added in document order.
                flag = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag, "div", "detail-info de-photos", ref hePhotoList) == true;
                if (flag)
                {
                    //得到相应的图片
                    foreach (var one in hePhotoList.GetElementsByTagName("img"))
                    {
                        HouseImage houseImage = PerDataExtracter.ParseHouseImageByImageHtmlElement(one);

                        //添加图片
                        data.AddPictureByHouseImage(houseImage);
                    }

                }
                #endregion

            }
        }


        #endregion
    }
}
