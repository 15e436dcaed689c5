/*
 * Fills a HouseData listing from a detail page of one property site decoded as GB2312. The browser
 * entry points wrap the page in a CollectContext and call the static GetData, which spiders can
 * reuse with their own context. Title, area name and contacts come from the whole page, and the
 * breadcrumb decides the type when the price label is neutral. The remaining fields are cut from
 * the block between the house-info and description markers. Decoration, facilities and remarks are
 * read only for a browser context.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Windows.Forms;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// ShaoxingFC网浏览器解析
    /// </summary>
    public class House577SpiderForBrowser : HouseData
    {
        #region IBrowserExtract 成员
        /// <summary>
        /// Rent and sale pages are parsed by the same code; the listing type comes from the price
        /// label.
        /// </summary>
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
            CollectContext context = new CollectContext(browser, Encoding.GetEncoding("gb2312"));
            GetData(context, this);
        }
        public static void GetData(CollectContext context, HouseData data)
        {
            //标题title
            string sTitle = string.Empty;
            // The title keeps only the text after 】, so a heading such as 【Garden】Two rooms gives
            // "Two rooms". AreaName below reads the bracketed part of the same heading.
            if (FFHelper.TrySubString1(context.Html, "<h1>", "</h1>", out sTitle))
            {
                if (FFHelper.ContainsString(sTitle, "】"))
                {
                    FFHelper.TrySubString1(sTitle,"】","",out sTitle);
                }
            
                data.Title = sTitle;
            }

            //裁剪出描述
            string sDiv = string.Empty;
            FFHelper.TrySubString1(context.Html, "\"house-info\"", "\"description\"", out sDiv);

            string sPrice = string.Empty;
            // 月租 marks Rent and 总价 marks Sell, while a plain 价格 label falls back to the
            // breadcrumb. If none of the three match, DataType is not set here.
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


                // Any 租 in the breadcrumb slice makes the listing Rent. Otherwise it is Sell,
                // including when the breadcrumb is not found.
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
            // <a href="HouseInAll_HouseList.asp?search_where=11">富润楼盘</a>
            string sLocation = string.Empty;
            // The third breadcrumb link, index 2, is taken as Wymc; with fewer than three links
            // Wymc is left unset.
            if (FFHelper.TrySubString1(context.Html, "\"bread\"", "</span>", out sLocation))
            {
                List<string> addrs = FFHelper.SplitByHtmlElement(sLocation, "a");

                if (addrs.Count >= 3)
                {
                    data.Wymc = FFHelper.ClearHTML(addrs[2]);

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
            // </i> is the contact name, and the first text between > and < is the phone.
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

                     

            if (context.IsBrowser)
            {
                //装修情况
                //装修情况：                           <tr> 精装修 </tr>
                string decTitle = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "装修情况：", "</tr>", out decTitle))
                {
                    data.FitmentType = FFHelper.ClearHTML(decTitle);
                }
                

                //特色配套
                string houseHave = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "配套设施：", "</tr>", out houseHave))
                {
                    houseHave = FFHelper.ClearHTML(houseHave);
                    // Facilities are split on ASCII commas and added to whatever HouseHave already
                    // holds.
                    data.RentData.HouseHave.AddRange(houseHave.Split(','));

                }



                //其他说明
                string otherContent = string.Empty;// 其他说明：
                if (FFHelper.TrySubString1(sDiv, "其他说明：", "</tr>", out otherContent))
                {
                    // A fixed notice sentence is stripped from the remarks, along with the HTML,
                    // before they become the content.
                    data.Content = FFHelper.ClearHtmlAndStrings(otherContent, "联系我时，请说明是在晋城房产网上看到的，谢谢！");
                }
            }
       


        }



    }
}
