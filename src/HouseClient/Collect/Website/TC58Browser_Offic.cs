/*
 * Fills a HouseData record for an office listing from a detail page's HTML. GetData dispatches on
 * the context's spider type: the two rent variants go to GetRentData and the two sell variants go
 * to GetSellData. ToHire_RentAndSell and any other value leave the record untouched. Both helpers
 * stamp the data type and the Office subtype, then call GetOfficeData. GetOfficeData rebuilds
 * context.HtmlDocument from context.Html and reads title, price, area, floor, fitment, building
 * and address, and contact name and phone, using string slices and class-name lookups. Description
 * and pictures are read only when context.IsBrowser is set.
 */
using System;
using System.Web;

using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_Offic
    {
        /// <summary>
        /// For ToHire_RentAndSell or an unknown spider type, no branch writes to houseData, so the
        /// caller gets back what it passed in.
        /// </summary>
        public static void GetData(CollectContext context, TC58BrowserContext browserContext, ref HouseData houseData)
        {
            switch (browserContext.SpiderType)
            {
                case SpiderType.Rent:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.Sell:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.RentAsRealestate:
                    GetRentData(context, ref houseData);
                    break;
                case SpiderType.SellAsRealestate:
                    GetSellData(context, ref houseData);
                    break;
                case SpiderType.ToHire_RentAndSell:
                    break;
                default:
                    break;
            }
        }

        static void GetRentData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.Rent;
            houseData.SubType = HouseDataSubType.Office;
            GetOfficeData(context, ref houseData);
        }
        static void GetSellData(CollectContext context, ref HouseData houseData)
        {
            houseData.DataType = HouseDataType.Sell;
            houseData.SubType = HouseDataSubType.Office;
            GetOfficeData(context, ref houseData);
        }

        static void GetOfficeData(CollectContext context, ref HouseData data)
        {
            // context.HtmlDocument is replaced here, so the element lookups below always search
            // the DOM of the current context.Html. The title, right-hand block and phone are still
            // sliced from the raw string.
            context.HtmlDocument = HtmlDocument.Create(context.Html);

            string result = string.Empty;

            //标题
            if (FFHelper.TrySubString5(context.Html, "<h1", out result))
            {
                // Removes the half-width and full-width "(sale)" and "(rent)" tags from the
                // heading text.
                data.Title = FFHelper.ClearStrings(result, "(出售)", "（出售）", "(出租)", "（出租）");
            }

            //右边信息区域
            string rightArea = string.Empty;
            // The price below is searched for only inside this slice, after the &nbsp; entities
            // are removed from it.
            if (FFHelper.TrySubString1(context.Html, "\"house-basic-right fr\"", "</ul>", out rightArea))
            { 
                //1,过滤
                rightArea = FFHelper.ClearStrings(rightArea, "&nbsp;");
            }

            //价格
            string priceString = string.Empty;
            if (FFHelper.TrySubString5(rightArea, "\"house_basic_title_money_num\"", out priceString))
            {
                PerDataExtracter.TryParsePrice(priceString, ref data);
            }

            //简介
            HtmlElement intro = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "div", "generalSituation", ref intro))
            {
                //面积
                string areaString = string.Empty;
                // Area, floor and fitment all come from the generalSituation block's HTML. Each is
                // taken between its label and the next </span>.
                if (FFHelper.TrySubString1(intro.HTML, "建筑面积", 5, "</span>", out areaString))
                {
                    PerDataExtracter.TryParseBuildArea(areaString, ref data);
                }

                //楼层
                string floorString = string.Empty;
                if (FFHelper.TrySubString1(intro.HTML, "所在楼层", 5, "</span>", out floorString))
                {
                    // When a floor label is found but its text can't be parsed, the listing falls
                    // back to floor 1 of 1. When there is no floor label at all, nothing is
                    // written.
                    if (!PerDataExtracter.TryParseHouseFloor(floorString, ref data))
                    {
                        data.HouseFloor.FloorNum = 1;
                        data.HouseFloor.ProFloor = 1;
                    }
                }
                //装修
                string fitmentString = string.Empty;
                if (FFHelper.TrySubString1(intro.HTML, "装修情况", 5, "</span>", out fitmentString))
                {
                    // Removes markup plus the "find decoration" and "none yet" placeholder words,
                    // so an unspecified fitment can end up as empty text.
                    data.FitmentType = FFHelper.ClearHtmlAndStrings(fitmentString, "找装修", "暂无");
                }
            }

            //左侧小区信息
            HtmlElement leftarea = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "ul", "house-basic-item3", ref leftarea))
            {
                //楼盘名称
                string loupanString = string.Empty;
                if (FFHelper.TrySubString1(leftarea.HTML, "楼盘：", "</li>", out loupanString))
                {
                    data.AreaName = FFHelper.ClearHTML(loupanString);
                }

                //地址
                string addressString = string.Empty;
                if (FFHelper.TrySubString1(leftarea.HTML, "详细地址：", 5, "</span>",out addressString))
                {
                    // Each link's closing tag becomes a dash before tags are stripped, so
                    // "A</a>B</a>C" turns into "A-B-C". Empty pieces are dropped. Positions 0, 1
                    // and 2 fill Wymc, CommName and Address in that order, and absent pieces leave
                    // those fields as they were.
                    addressString = addressString.Replace("</a>", "-");
                    addressString = FFHelper.ClearHTML(addressString);

                    string[] listadd = addressString.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (listadd.Length > 0)
                    {
                        data.Wymc = listadd[0];
                    }
                    if (listadd.Length > 1)
                    {
                        data.CommName = listadd[1];
                    }
                    if (listadd.Length > 2)
                    {
                        data.Address = listadd[2];
                    }
                }
            }

            //联系人
            HtmlElement contactad = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "a", "c_000 jjr-name-txt", ref contactad))
            {
                // The broker name is the anchor's visible text, trimmed.
                data.CustomerData.Customer = contactad.Text.Trim();
            }

            //联系电话
            string phone = string.Empty;
            // The phone is the slice after the 'phone-num' marker in the raw HTML. It is stored
            // without trimming.
            if (FFHelper.TrySubString5(context.Html, "'phone-num'", out phone))
            {
                data.CustomerData.CustomerTel = phone;
            }

            // Outside browser mode, Content and pictures are left as they were.
            if (context.IsBrowser)
            {
                //1,描述
                HtmlElement describetion = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "div", "generalSound", ref describetion))
                {
                    HtmlElement desnetest = null;
                    // The description is searched for only inside the generalSound block. It
                    // passes through TC58SpiderGlobal.ClearContent before it is kept.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(describetion, TryGetHEByTagEnum.byClassName, "div", "general-item-wrap", ref desnetest))
                    {
                        data.Content = desnetest.HTML;

                        data.Content = TC58SpiderGlobal.ClearContent(data.Content);
                    }

                }

                //2,图片
                HtmlElement imageary = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "ul", "general-pic-list", ref imageary))
                {
                    foreach (var img in imageary.GetElementsByTagName("img"))
                    {
                        HouseImage houseImage = new HouseImage();
                        // Prefers the lazy-load data-src attribute and falls back to src when
                        // data-src is missing or empty. Every img in the list is added, even when
                        // both attributes are empty.
                        houseImage.Image = img.GetAttributeString("data-src", "");
                        
                        if (string.IsNullOrEmpty(houseImage.Image))
                        {
                            houseImage.Image = img.GetAttributeString("src", "");
                        }

                        data.AddPictureByHouseImage(houseImage);
                    }
                }



            }


        }

    }
}
