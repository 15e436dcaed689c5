/*
 * Extracts a listing from a loaded page into a HouseData object, which this class also is, through
 * one static GetData. Every browser entry point reaches that method via a UTF-8 CollectContext.
 * The URL only sets DataType; one parser reads the title, price, a list of info lines, breadcrumb
 * names and agent details for both sale and rent pages. Only when the context reports a browser
 * does it also read the description HTML and the slider pictures. Fields are written only when
 * their element is found.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Drawing;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HouseClient;

namespace HouseClient.WebInfoExtracter.Website
{
    public class LoupanSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Both browser overloads wrap the page in a UTF-8 CollectContext, and sale and rent
        /// requests run the same code.
        /// </summary>
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext pageCollectContext = new CollectContext(browser, Encoding.UTF8);

            LoupanSpiderForBrowser.GetData(pageCollectContext, this);
        }

        public override void GetSellData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        public void GetData(WebBrowser browser)
        {
            CollectContext pageCollectContext = new CollectContext(browser, Encoding.UTF8);

            LoupanSpiderForBrowser.GetData(pageCollectContext, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            // A URL containing "esf" marks a sale and anything else a rental; no later parsing
            // step depends on this choice.
            if (FFHelper.ContainsString(context.PageUrl, "esf"))
            {
                data.DataType = HouseDataType.Sell;
            }
            else
            {
                data.DataType = HouseDataType.Rent;
            }

            HtmlElement he = null;

            if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref he))
            {
                data.Title = he.Text.Trim();
            }

            #region 金额

            HtmlElement divElement = null;
            // divElement is reused as the output of the nested lookup, so after a match it holds
            // the first p inside the price div, whose text goes to TryParsePrice.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "price", ref divElement))
            {
                if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(divElement, "p", ref divElement))
                {
                    PerDataExtracter.TryParsePrice(divElement.Text, ref data);
                }
            }

            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "info", ref divElement))
            {
                HtmlElement ulElement = null;
                if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(divElement, "ul", ref ulElement))
                {
                    List<HtmlElement> infoElements = ulElement.GetElementsByTagName("p");
                    List<HtmlElement> tempElements = new List<HtmlElement>();
                    tempElements.AddRange(infoElements);

                    // Each p under the first ul of the info div is tested. 整租 sets whole-house
                    // rental on its own; after that, the first matching keyword wins. 别墅 is
                    // checked before 室, so a villa line sets SubType instead of being parsed as a
                    // layout. Orientation (朝向 or a compass character) comes before 层, so "南北通透" is
                    // read as orientation with 朝, 向 and 通透 removed.
                    foreach (HtmlElement liElement in tempElements)
                    {
                        string text =  liElement.Text;

                        if (text.Contains("整租"))
                        {
                            data.RentData.RentType = RentType.WholeHouse;
                        }

                        if (FFHelper.ContainsString(text, "别墅"))
                        {
                            data.SubType = HouseDataSubType.Villa;
                        }
                        else if (FFHelper.ContainsString(text, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(text, ref data);
                        }
                        else if (FFHelper.ContainsString(text, "㎡"))
                        {
                            data.BuildArea = FFHelper.SubLastIntFromString(text, "㎡");
                        }
                        else if (FFHelper.ContainsString(text, "平方米"))
                        {
                            data.BuildArea = FFHelper.SubLastIntFromString(text, "平");
                        }
                        else if (FFHelper.ContainsString(text, "平米"))
                        {
                            data.BuildArea = FFHelper.SubLastIntFromString(text, "平");
                        }
                        else if (FFHelper.ContainsString(text, "装"))
                        {
                            data.FitmentType = text;
                        }
                        else if (FFHelper.ContainsString(text, "朝向", "东", "南", "西", "北"))
                        {
                            data.HouseOri = FFHelper.ClearStrings(text, "朝", "向","通透");
                        }
                        else if (FFHelper.ContainsString(text, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(text, ref data);
                        }
                        else if (FFHelper.ContainsString(text, "年"))
                        {
                            data.HouseAge = PerDataExtracter.ParseHouseYear(text);
                        }
                    }
                }
            }
            #endregion

            #region 获取小区名称
            HtmlElement wzElement = null;
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "wz", ref wzElement))
            {
                List<HtmlElement> eles = wzElement.GetElementsByTagName("a");

                // The wz breadcrumb links map by count: a single link is the estate name; with
                // more, the first is Wymc, the second CommName and the third AreaName, so three
                // links fill all three fields.
                if (eles.Count == 1)
                {
                    data.AreaName = FFHelper.ClearHTML(eles[0].Text);
                }
                else
                {
                    if (eles.Count > 0)
                    {
                        data.Wymc = FFHelper.ClearHTML(eles[0].Text);
                    }
                    if (eles.Count > 1)
                    {
                        data.CommName = FFHelper.ClearHTML(eles[1].Text);
                    }
                    if (eles.Count > 2)
                    {
                        data.AreaName = FFHelper.ClearHTML(eles[2].Text);
                    }
                }
            }
            #endregion

            #region 获取经纪人
            HtmlElement telElement = null;
            // Agent phone and name come from the divs located by "tel" and "name", each stripped
            // of HTML.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "tel", ref telElement))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(telElement.Text);
            }

            HtmlElement customerElement = null;
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "name", ref customerElement))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(customerElement.Text);
            }
            #endregion
            
            if (context.IsBrowser)
            {
                HtmlElement textElement = null;
                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "text", ref textElement))
                {
                    // The description is kept here as raw HTML rather than as plain text.
                    data.Content = textElement.HTML;
                }

                #region 图片，取电脑端的图片比较好
                HtmlElement sltDiscElement = null;
                // Pictures come from the div with id slider. Each img becomes a HouseImage through
                // ParseHouseImageByImageHtmlElement and has its query string cut at "?".
                // AddPictureByHouseImage then files it on data.
                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "slider", ref sltDiscElement))
                {
                    foreach (HtmlElement childImageElement in sltDiscElement.GetElementsByTagName("img"))
                    {
                        HouseImage houseImage = PerDataExtracter.ParseHouseImageByImageHtmlElement(childImageElement);
                        
                        if (FFHelper.ContainsString(houseImage.Image, "?"))
                        {
                            FFHelper.TrySubString1(houseImage.Image, "", "?", out houseImage.Image);
                        }

                        data.AddPictureByHouseImage(houseImage);
                    }
                }
                
                #endregion

            }
        }
    }
}
