/*
 * Reads one property listing from a gb2312-encoded detail page into a HouseData object. The sale
 * and rent entry points both wrap the browser in a CollectContext and pass it to the static
 * GetData, which writes into whatever HouseData it is given. If the page has no body tag, the
 * static method first downloads the page named after url=. It then cuts out the house_info block
 * and reads price, area, layout, floor, district and address from it, followed by the contact name
 * and phone. Fitment, orientation, facilities, description and pictures are read only when the
 * context is marked as a browser page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    //HiHi房
    //http://www.hihifang.com

    public class HihifangSpiderForBrowser : HouseData
    {
        #region IHouseDataProvider 成员

        /// <summary>
        /// Sale and rent pages share one layout, so both entry points run the same extraction.
        /// Whether the listing is rent or sale is decided later, from the price label.
        /// </summary>
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        #endregion

        public void GetData(System.Windows.Forms.WebBrowser browser)
        {
            // The page is decoded as gb2312. Every later search matches Chinese labels, so the
            // text must be decoded correctly for any of them to match.
            CollectContext context = new CollectContext(browser, Encoding.GetEncoding("gb2312"));
            GetData(context, this);
        }

        /// <summary>
        /// Fills data in place and returns nothing. Each field is set only when its label is found,
        /// so any field missing from the page keeps the value data already had.
        /// </summary>
        public static void GetData(CollectContext context, HouseData data)
        {
            // A page without a body tag is treated as a redirect. The text between url= and the
            // next quote is downloaded with a new HttpClient, and both Html and HtmlDocument are
            // replaced, so every later search runs on the target page.
            if (!FFHelper.ContainsString(context.Html, "<body"))
            {
                string rediretcUrl = string.Empty;
                FFHelper.TrySubString1(context.Html, "url=", "\"", out rediretcUrl);
                HousePostData hpd = new HousePostData(context.Encoding, new HttpClient());
                context.Html = hpd.DownloadString(rediretcUrl);
                context.HtmlDocument = HtmlDocument.Create(context.Html);
            }
            //标题pLR10  |<DIV class=pLR10>  
            string strTitle = string.Empty;
            // The title is cut in two steps: from the pLR10 marker up to </h1>, then the part
            // after <h1> within that slice. Tags are then removed.
            if (FFHelper.TrySubString1(context.Html, "\"pLR10\"", "</h1>", out strTitle))
            {
                if (FFHelper.TrySubString1(strTitle, "<h1>", "", out strTitle))
                {
                    data.Title = FFHelper.ClearHTML(strTitle);
                }
            }
            //基础信息house_info
            string strBase = string.Empty;
            // The price, area, layout, floor, district, address, fitment and orientation searches
            // all look only inside this slice between house_info and de_pople.
            if (!FFHelper.TrySubString1(context.Html, "\"house_info\"", "\"de_pople\"", out strBase))
            {
            }
            //价格
            string strPrice = string.Empty;
            // The price label decides the listing type. A 租金 label ending in 元 marks rent;
            // otherwise a 售价 label ending in 万 marks sale. With neither label, DataType and price
            // are left untouched.
            if (FFHelper.TrySubString1(strBase, "租金：", "元", out strPrice))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(strPrice, ref data);
            }
            else if (FFHelper.TrySubString1(strBase, "售价：", "万", out strPrice))
            {
                data.DataType = HouseDataType.Sale;
                PerDataExtracter.TryParsePrice(strPrice, ref data);
            }
            //面积
            string strArea = string.Empty;
            if (FFHelper.TrySubString1(strBase, "面积：", "平米", out strArea))
            {
                data.BuildArea = FFHelper.SubLastFloatFromString(strArea);
            }
            //户型
            string strRoomType = string.Empty;
            // Layout, floor, district, estate and address are each read from their label up to the
            // next </td>.
            if (FFHelper.TrySubString1(strBase, "户型：", 5, "</td>", out strRoomType))
            {
                PerDataExtracter.TryParseHouseType1(strRoomType, ref data);
            }
            //楼层
            string strFloor = string.Empty;
            if (FFHelper.TrySubString1(strBase, "楼层：", 5, "</td>", out strFloor))
            {
                PerDataExtracter.TryParseHouseFloor(strFloor, ref data);
            }
            //区域、小区
            string strArea2 = string.Empty;
            if (FFHelper.TrySubString1(strBase, "区域：", 5, "</td>", out strArea2))
            {
                // Non-breaking spaces separate district and sub-area, so they become dashes before
                // splitting; empty pieces are dropped, so "A&nbsp;&nbsp;B" still gives Wymc "A"
                // and CommName "B".
                strArea2 = FFHelper.ClearHTML(strArea2.Replace("&nbsp;", "-"));
                string[] areas = strArea2.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (areas.Length > 0)
                {
                    data.Wymc = areas[0];
                }
                if (areas.Length > 1)
                {
                    data.CommName = areas[1];
                }
            }
            // strArea2 is reused here. The 小区 cell becomes AreaName, separately from the district
            // split above.
            if (FFHelper.TrySubString1(strBase, "小区：", 5, "</td>", out strArea2))
            {
                strArea2 = FFHelper.ClearHTML(strArea2);
                data.AreaName = strArea2;
            }
            //地址
            string strAddress = string.Empty;
            if (FFHelper.TrySubString1(strBase, "地址：", 5, "</td>", out strAddress))
            {
                // The (地图) text is removed along with the markup, so only the address is stored.
                strAddress = FFHelper.ClearHtmlAndStrings(strAddress, new string[] { "(地图)" });
                data.Address = strAddress;
            }
            //--联系
            //--联系人
            string strPerson = string.Empty;
            // Contact name and phone both come from the section between de_pople and the next
            // clearfix class. This section is searched in the full page, not in strBase.
            if (FFHelper.TrySubString1(context.Html, "\"de_pople\"", "\"clearfix", out strPerson))
            {
                
                string tmp = string.Empty;
                if (FFHelper.TrySubString1(strPerson, "姓名：", "</li>", out tmp))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(tmp);
                }
            }
            //--联系电话
            string strTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"de_pople\"", "\"clearfix", out strPerson))
            {
                string tmp = string.Empty;
                if (FFHelper.TrySubString1(strPerson, "电话：", "</li>", out tmp))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(tmp);
                }
            }
            // The remaining fields are collected only when the context is browser-backed.
            if (context.IsBrowser)
            {
                //装修程度
                string strFitment = string.Empty;
                if (FFHelper.TrySubString1(strBase, "装修情况：", "</li>", out strFitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(strFitment);
                }
                // If both 装修情况 and 装修程度 are present, 装修程度 wins because it is assigned last.
                if (FFHelper.TrySubString1(strBase, "装修程度：", "</li>", out strFitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(strFitment);
                }
                //朝向
                string strHouseOri = string.Empty;
                if (FFHelper.TrySubString1(strBase, "朝向：", "</li>", out strHouseOri))
                {
                    data.HouseOri = FFHelper.ClearHTML(strHouseOri);
                }
                //配套信息
                string strHouseHave = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "配套设施：", "</li>", out strHouseHave))
                {
                    // Facilities are searched in the whole page and split on single spaces.
                    // Consecutive spaces therefore add empty entries to HouseHave.
                    data.RentData.HouseHave.AddRange(strHouseHave.Split(' '));
                }
                //描述
                string strContent = string.Empty;
                // The description is first cut between green-round-menu and hxt. TrySubString2
                // then narrows it using the conbox imageauto opening and the next '<'.
                if (FFHelper.TrySubString1(context.Html, "\"green-round-menu\"", "\"hxt\"", out strContent))
                {
                    if (FFHelper.TrySubString2(strContent, "conbox imageauto\">", "<", out strContent))
                    {
                        data.Content = strContent;
                    }
                }
                //图片
                HtmlElement imgElm = context.HtmlDocument.GetElementById("hxt");
                // Every img inside the conbox div becomes a picture, with its src made absolute
                // against the page URL.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassOrId, "div", "conbox", ref imgElm))
                {
                    foreach (HtmlElement imgEle in imgElm.GetElementsByTagName("img"))
                    {
                        HouseImage theImage = new HouseImage();
                        theImage.Image = FFHelper.GetAbsoluteUrl(imgEle.GetAttributeString("src", ""), context.PageUrl);
                        data.AddPictureByHouseImage(theImage);
                    }
                }
            }
        }

    }

}
