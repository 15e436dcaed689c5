/*
 * Fills a HouseData listing from a detail page of one property site read as UTF-8. The three
 * browser entry points build a CollectContext and call the static GetData, which spiders can also
 * call with their own context. The parsing follows House577SpiderForBrowser: most fields come from
 * the block between the house-info and description markers, and the breadcrumb settles the type
 * behind a plain price label. Orientation, decoration, facilities, content and pictures are read
 * only for a browser context. Unlike that parser, Wymc is a fixed value and the third breadcrumb
 * link becomes CommName.
 */
using System;
using System.Collections.Generic;
using System.Text;




using HouseClient;
using HouseClient.WebInfoExtracter;
using System.Windows.Forms;

using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 瑞安房产网浏览器解析
    /// </summary>
    public class RuianfangSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Entry point for the IDddWebBrowser wrapper; it builds the same UTF-8 context as the
        /// WebBrowser overload.
        /// </summary>
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        #region IBrowserExtract 成员
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            this.GetData(browser);
        }
        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            this.GetData(browser);
        }
        #endregion

        public void GetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        public static void GetData(CollectContext context, HouseData data)
        {
            string sDiv = string.Empty;
            // The block is cut first, and every field lookup below searches it; only title,
            // breadcrumb and contacts use the full page.
            FFHelper.TrySubString1(context.Html, "\"house-info\"", "\"description\"", out sDiv);

            string sTitle = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "<h1>", "</h1>", out sTitle))
            {
                // Only the text after 】 is kept as the title; the bracketed part becomes AreaName
                // further down.
                if (FFHelper.ContainsString(sTitle, "】"))
                {
                    FFHelper.TrySubString1(sTitle, "】", "", out sTitle);
                }
            
                data.Title = sTitle;
            }


            string sPrice = string.Empty;
            // 月租 gives Rent and 总价 gives Sell, while a plain 价格 label is settled by a 租 in the
            // breadcrumb. Without any of the three labels the type stays as it was.
            if (FFHelper.TrySubString1(sDiv, "月租：", 5, "</span>", out sPrice))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(sPrice, ref data);
            }
            else if (FFHelper.TrySubString1(sDiv, "总价：", 5, "</span>", out sPrice))
            {
                data.DataType = HouseDataType.Sell;
                PerDataExtracter.TryParsePrice(sPrice, ref data);
            }
            else if (FFHelper.TrySubString1(sDiv, "价格：", 5, "</span>", out sPrice))
            {
                string CurrentLocation = string.Empty;
                FFHelper.TrySubString1(context.Html, "\"bread\"", "</span>", out CurrentLocation);


                if (FFHelper.ContainsString(CurrentLocation, "租"))
                {
                    data.DataType = HouseDataType.Rent;
                }
                else
                {
                    data.DataType = HouseDataType.Sell;
                }

                PerDataExtracter.TryParsePrice(sPrice, ref data);
            }

            
            //     建筑面积
            string strArea = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "积：", "</li>", out strArea))
            {
                PerDataExtracter.TryParseBuildArea(strArea, ref  data);
            }


            // Type
            string sHT = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "型：", "</li>", out sHT))
            {
                PerDataExtracter.TryParseHouseType1(sHT, ref data);
            }
            // 楼层
            string sFloor = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "层：", "</li>", out sFloor))
            {
                PerDataExtracter.TryParseHouseFloor(sFloor, ref data);
            }


            //物业名称
            data.Wymc = "瑞安";


            // <a href="HouseInAll_HouseList.asp?search_where=11">富润楼盘</a>
            string sLocation = string.Empty;
            // The third breadcrumb link, index 2, becomes CommName; with fewer than three links
            // CommName is not set.
            if (FFHelper.TrySubString1(context.Html, "\"bread\"", "</span>", out sLocation))
            {
                List<string> addrs = FFHelper.SplitByHtmlElement(sLocation, "a");

                if (addrs.Count >= 3)
                {
                    //  小区名
                    data.CommName = FFHelper.ClearHTML(addrs[2]);

                }

            }
            //小区名字
            if (FFHelper.TrySubString1(context.Html, "<h1>", "</h1>", out sLocation))
            {
                if (FFHelper.TrySubString1(sLocation, "【", "】", out sLocation))
                {
                    data.AreaName = sLocation;
                }
            }


            string sAddress = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "地址：", "</li>", out sAddress))
            {
                data.Address = FFHelper.ClearHTML(sAddress);
            }

            //房东&联系电话
            // 联&nbsp;&nbsp;系&nbsp;&nbsp;人
            string sContact = string.Empty;


            // The arial block is cut twice because the first pass overwrites sContact. Text after
            // </i> gives the contact name, and the first text between > and < gives the phone.
            if (FFHelper.TrySubString1(context.Html, "\"arial\"", "</div>", out sContact))
            {
                if (FFHelper.TrySubString1(sContact, "</i>", "", out sContact))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(sContact);
                }
            }

            if (FFHelper.TrySubString1(context.Html, "\"arial\"", "</div>", out sContact))
            {
                if (FFHelper.TrySubString1( sContact, ">", "<", out sContact))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(sContact);
                }
            }

                     

            // These fields are filled only for a browser-backed context.
            if (context.IsBrowser)
            {
                //朝向
                string houseOri = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "向：", "</li>", out houseOri))
                {
                    data.HouseOri = FFHelper.ClearHTML( houseOri);
                }

                //装修情况 FitMent
                string houseFitMent = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "装修：", "</li>", out houseFitMent))
                {
                    data.FitmentType = FFHelper.ClearHTML(houseFitMent);
                }

                //特色配套
                string houseHave = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "配套：", "</li>", out houseHave))
                {
                    // Facilities are read from the <i> element and split on spaces with empty
                    // entries removed. The list is cleared first, so parsing the same data again
                    // does not duplicate them.
                    if (FFHelper.TrySubString1(houseHave, "<i>", "</i>", out houseHave))
                    {
                        data.RentData.HouseHave.Clear();
                        data.RentData.HouseHave.AddRange(houseHave.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }


                //其他说明
                HtmlElement divtcont = null;
                // The content is the raw HTML of the div with class ptb20 mlr5, kept without
                // stripping tags.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Class, "div", "ptb20 mlr5", ref divtcont))
                {
                    data.Content = divtcont.HTML;
                }
                

                //图片

                HtmlElement hediv = null;
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Id, "ul", "scrollwap", ref hediv))
                {
                    // Each li under ul#scrollwap supplies one picture through its data-url
                    // attribute, and a missing attribute yields an empty image path.
                    foreach (HtmlElement ele in hediv.GetElementsByTagName("li"))
                    {
                        HouseImage img = new HouseImage();

                        img.Image = ele.GetAttributeString("data-url", "");

                        data.AddPictureByHouseImage(img);
                    }
                }

 

            }
       


        }



    }
}
