/*
 * Fills a HouseData listing from a detail page of one property site, read as UTF-8 text. Every
 * entry point wraps the browser in a CollectContext and hands it to the static GetData, which a
 * spider can also call with its own context and a fresh HouseData. Most fields are cut from one
 * info block bounded by the "info" and "iconfont" markers, and each field is guarded by its own
 * label, so a missing label leaves that field untouched. Decoration, age, orientation, description
 * and pictures are read only when the context comes from a browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Windows.Forms;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 0579 房产网浏览器解析
    /// </summary>
    public class Fang0579SpiderForBrowser : HouseData
    {
        #region IBrowserExtract 成员
        /// <summary>
        /// Sale and rent pages share one layout, so both route to the same parser and the listing
        /// type is decided from the page itself.
        /// </summary>
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            this.GetData(browser);
        }
        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            this.GetData(browser);
        }
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        #endregion

        public void GetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        /// <summary>
        /// Static so a list spider can fill a separate HouseData from a downloaded page; the
        /// browser entry points pass this instance.
        /// </summary>
        public static void GetData(CollectContext context, HouseData data)
        {
            //类型
            if (context.PageUrl.Contains("zfdetail"))
            {
                // This is only a first guess from the URL. A price label found below overrides it,
                // so a "zfdetail" URL whose info block shows a 价： price still ends up as Sell.
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }
            //标题title
            string sTitle = string.Empty;
            if (FFHelper.TrySubString5(context.Html, "\"title\"", out sTitle))
            {
                data.Title = FFHelper.ClearHTML(sTitle);
            }

            //裁剪出描述
            string sDiv = string.Empty;
            // The result is not checked, and every field lookup below searches only this slice,
            // not the whole page.
            FFHelper.TrySubString1(context.Html, "\"info\"", "\"iconfont\"", out sDiv);
            string sPrice = string.Empty;
            // 价： is tried before 金：, so a label ending in 价 wins and marks the listing as Sell; a
            // 金： label marks it as Rent only when no 价： label is present.
            if (FFHelper.TrySubString1(sDiv, "价：", "</em>", out sPrice))
            {
                data.DataType = HouseDataType.Sell;
                PerDataExtracter.TryParsePrice(sPrice, ref data);
            }
            else if (FFHelper.TrySubString1(sDiv, "金：", "</em>", out sPrice))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(sPrice, ref data);
            }

            //     建筑面积
            string strArea = string.Empty;
            // The slice stops before the m² unit, so only the number part reaches
            // TryParseBuildArea.
            if (FFHelper.TrySubString1(sDiv, "积：", "m²", out strArea))
            {
                PerDataExtracter.TryParseBuildArea(strArea, ref  data);
            }


            // Type
            string sHT = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "型：", "<span>", out sHT))
            {
                // Text from an ASCII bracket onward is dropped and what comes before it is kept:
                // an input such as 3室2厅(南北) becomes 3室2厅.
                if (sHT.Contains("("))
                {
                    FFHelper.TrySubString1(sHT, "", "(", out sHT);
                }
                PerDataExtracter.TryParseHouseType1(sHT, ref data);
            }
            // 楼层
            string sFloor = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "层：", "<span>", out sFloor))
            {
                sFloor = sFloor.Replace("（", "");
                sFloor = sFloor.Replace("（", "");
                PerDataExtracter.TryParseHouseFloor(sFloor, ref data);
            }


            //物业名称&小区名字
            string sPropName = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "小区名称：", "<span>", out sPropName))
            {
                // Only a full-width bracket triggers the split. The bracketed part holds links:
                // the first link text becomes Wymc and the second becomes CommName. With only one
                // link, CommName keeps its earlier value.
                if (sPropName.Contains("（"))
                {
                    FFHelper.TrySubString1(sPropName, "（", "）", out sPropName);
                    List<string> addrs = FFHelper.SplitByHtmlElement(sPropName, "a");
                    if (addrs.Count > 0)
                    {
                        data.Wymc =  addrs[0];
                    }
                    if (addrs.Count > 1)
                    {
                        data.CommName = addrs[1] ;
                    }
                }
            }
            // The same slice is cut again because the block above overwrote sPropName. Here the
            // part before the full-width bracket becomes AreaName, or the whole slice when there
            // is no bracket.
            if (FFHelper.TrySubString1(sDiv, "小区名称：", "<span>", out sPropName))
            {
                if (sPropName.Contains("（"))
                {
                    FFHelper.TrySubString1(sPropName, "", "（", out sPropName);
                }
                data.AreaName = FFHelper.ClearHTML(sPropName);
            }


            /////房屋地址
            string sAddress = string.Empty;
            if (FFHelper.TrySubString1(sDiv, "址：", "</li>", out sAddress))
            {
                data.Address = FFHelper.ClearHTML(sAddress);
            }
           

            //房东&联系电话
            string sContact1 = string.Empty;
            string sContact2 = string.Empty;
            string sContact3 = string.Empty;//联系方式
            string sContact4 = string.Empty;

            // The tel-box slice is read twice into separate variables. The first span text gives
            // the phone, and the ASCII-bracketed text gives the contact name.
            if (FFHelper.TrySubString1(sDiv, "\"tel-box\"", "</div>", out sContact1))
            {
                if (FFHelper.TrySubString1(sContact1, "<span>", "<", out sContact3))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(sContact3);
                }
            }

            if (FFHelper.TrySubString1(sDiv, "\"tel-box\"", "</div>", out sContact2))
            {
                if (FFHelper.TrySubString1(sContact2, "(", ")", out sContact4))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(sContact4);
                }
            }

            // These fields are filled only for a browser-backed context.
            if (context.IsBrowser)
            {
                ////可以详细解析的信息
                ////装修：毛坯
                string sO = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "修：", "<span>", out sO))
                {
                    // ClearHtmlAndStrings also strips the 暂无 placeholder, so that word is not
                    // stored as the value.
                    data.FitmentType = FFHelper.ClearHtmlAndStrings(sO, "暂无");
                }
                string sA = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "代：", "<span>", out sA))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(sA);
                }
                //朝向：
                string sV = string.Empty;
                if (FFHelper.TrySubString1(sDiv, "向：", "<span>", out sV))
                {
                    data.HouseOri = FFHelper.ClearHtmlAndStrings(sV, "暂无");
                }


                //内容
                List<HtmlElement> tBodys = new List<HtmlElement>();

                foreach (HtmlElement element in context.HtmlDocument.GetElementsByTagName("div"))
                {

                    if (FFHelper.EqualsString(element.CssClass, "desc"))
                    {
                        tBodys.Add(element);
                    }

                }
                // The page must have exactly three desc divs. The first is kept as raw HTML
                // content and the second is searched for images; any other count skips both.
                if (tBodys.Count == 3)
                {
                    data.Content = tBodys[0].HTML;


                    //图片

                    List<HtmlElement> imgs = tBodys[1].GetElementsByTagName("img");

                    foreach (HtmlElement img in imgs)
                    {

                        HouseImage image = new HouseImage();

                        image.Image = img.GetAttributeString("src", "");
                        // The query string is cut off, so a src like a.jpg?w=200 is stored as
                        // a.jpg.
                        if (FFHelper.ContainsString(image.Image, "?"))
                        {
                            FFHelper.TrySubString1(image.Image, "", "?", out image.Image);
                        }
                        data.AddPictureByHouseImage(image);
                    }
                }
            }
        }
    }
}
