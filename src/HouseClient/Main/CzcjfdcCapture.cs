/*
 * Fills a HouseData from a loaded listing page and then passes it to the callback. The URL decides
 * sale or rent. The title, community name, venue name, age, price, area, layout, floor, fitment
 * and image addresses are each read from their own page region. Each field is set only when its
 * element or text marker is found, so missing parts leave existing values untouched, and the
 * callback is still invoked once at the end.
 */
using System;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter;

namespace HouseClient
{
    /// <summary>
    /// 出租出售
    /// </summary>
    public class CzcjfdcCapture
    {
        public static void Capture(WebBrowser web, HouseData data, Action<HouseData> callback)
        {
            // Any URL containing "sale" is treated as a sale listing; every other URL, including
            // one with neither marker, becomes a rental.
            if (FFHelper.ContainsString(web.Url.ToString(), "sale"))
            {
                data.DataType = HouseDataType.Sale;
            }
            else
            {
                data.DataType = HouseDataType.Rent;
            }
            HtmlDocument doc = web.Document;
            //从title出
            HtmlElement title = null;
            if (DotNetHtmlHelper.TryGetTopElementByClass(doc, "div", "communityLeft", ref title))
            {
                data.Title = title.InnerText;
            }

            //小区名
            string commBody1 = string.Empty;
            if (FFHelper.TrySubString1(doc.Body.InnerHtml,
               @"小区：", 10, @"</span", out commBody1))
            {
                data.AreaName = FFHelper.ClearHTML(commBody1); //0320 抽取小区名
            }

            //物业名 + 房龄
            int commTitleIndex = doc.Body.InnerHtml.IndexOf("小区：");
            // The bound check keeps the 100-character Substring inside the markup. For example,
            // with the marker at index 200 the page must be longer than 350 characters; otherwise
            // venue name and age are both skipped.
            if (commTitleIndex >= 0 && commTitleIndex + 150 < doc.Body.InnerHtml.Length)
            {
                //截取100个字符出来，在这100个字符里寻找所需信息
                string commTitile = doc.Body.InnerHtml.Substring(commTitleIndex, 100);

                //0321 抽取场地
                string wymcBody1 = string.Empty;
                if (FFHelper.TrySubString1(commTitile, "（", "）",
                    out wymcBody1))
                {
                    data.Wymc = wymcBody1;
                }

                //房龄 这由于直接从网站上截取所以抽到的房龄信息并不完整
                //小区房龄：33年 |来自 |网友 |纠错 |添加图片 |0层
                string commAgeBody1 = string.Empty;
                // The age is taken from the text in the window that ends at "年", and the number at
                // its end is stored. A window holding "房龄：33年" is meant to yield 33.
                if (FFHelper.TrySubString1(commTitile,
                    "", "年", out commAgeBody1))
                {
                    data.HouseAge = FFHelper.SubLastIntFromString(commAgeBody1);
                }
            }

            //售价
            HtmlElement wy_price = null;
            if (DotNetHtmlHelper.TryGetTopElementByClass(doc, "span",
                "orange", ref wy_price))
            {
                PerDataExtracter.TryParsePrice(wy_price.InnerText,ref data);
            }

            //建筑面积 房型 楼层 装修程度
            HtmlElement wy_info = null;
            if (DotNetHtmlHelper.TryGetTopElementByClass(doc, "ul", 
                "housing_ul", ref wy_info))
            {
                // Lowercasing makes tag markers such as "</p>" match whatever tag case the browser
                // serialises; the Chinese markers are unaffected.
                string body = wy_info.InnerHtml.ToLower();
                //0321 建筑面积
                string areaB1 = string.Empty;
                if (FFHelper.TrySubString1(body,
                    "积：", "㎡", out areaB1))
                {
                    data.BuildArea= FFHelper.SubLastFloatFromString(areaB1);
                }

                //0320 房型
                string fxBody1 = string.Empty;
                if (FFHelper.TrySubString1(body,
                    "型：", "</p>", out fxBody1))
                {
                    PerDataExtracter.TryParseHouseType1(fxBody1,ref data);
                }

                //0320 抽楼层
                string lcBody1 = string.Empty;
                if (FFHelper.TrySubString1(body,
                    "层：", "</p>", out lcBody1))
                {
                    PerDataExtracter.TryParseHouseFloor(lcBody1,ref data);
                }

                //0320 装修程度
                string zxBody1 = string.Empty;
                if (FFHelper.TrySubString1(body,
                    "装修情况：", "</p>", out zxBody1))
                {
                    data.FitmentType = FFHelper.ClearHTML(zxBody1);
                }
            }
            
            //房屋图片
            HtmlElement wy_xgfw = null;
            if (DotNetHtmlHelper.TryGetTopElementByClass(doc, "ul", "picList1", ref wy_xgfw))
            {
                HtmlElementCollection imgs = wy_xgfw.GetElementsByTagName("img");
                foreach (HtmlElement img in imgs)
                {
                    HouseImage hi = new HouseImage();
                    hi.Image = img.GetAttribute("src");
                    // Only the part before "?" is kept, so "a.jpg?w=200" is stored as "a.jpg".
                    // Sources without "?" are kept exactly as read.
                    if (FFHelper.ContainsString(hi.Image, "?"))
                    {
                        FFHelper.TrySubString1(hi.Image, "", "?", out hi.Image);
                    }
                    hi.ImageType = HouseImageEnum.Image;
                    data.Images.Add(hi);
                }
            }
            callback(data);
        }
    }
}
