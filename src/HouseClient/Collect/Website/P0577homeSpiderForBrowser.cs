/*
 * Reads one listing from a UTF-8 detail page into a HouseData object. The WebBrowser and
 * IDddWebBrowser entry points wrap the page in a CollectContext and call the static GetData. The
 * import collector also calls GetData, with a context built from downloaded HTML. The static
 * method cuts a summary block, then reads price, type, layout and area from one run of spans. It
 * reads floor and estate from labels, block and address from the detailed2 section, and the
 * agent's name and phone from the full page. Fitment, orientation, facilities, description, photos
 * and area images are collected only when the context is marked as a browser page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class P0577homeSpiderForBrowser : HouseData
    {
        #region IHouseDataProvider 成员

        /// <summary>
        /// Sale and rent pages share one layout, so both overrides run the same extraction. The
        /// listing type is set later, from the unit on the price.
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
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
           GetData(context, this);
        }
        /// <summary>
        /// Fills data in place. A field is written only when its marker is found, so anything
        /// absent from the page keeps its existing value.
        /// </summary>
        public static void GetData(CollectContext context, HouseData data)
        {
            //标题-小区-户型
            string strTittle = string.Empty;
            // Most label searches below run on this block between div_right div_500 and
            // agent_phone_box. The detailed2 section and the contact fields are searched in the
            // full page instead.
            FFHelper.TrySubString1(context.Html, "\"div_right div_500\"", "\"agent_phone_box\"", out strTittle);

            string strTitle_a = string.Empty;
            // The title comes from TrySubString5 keyed on newhouse_title and is stored as
            // returned, without ClearHTML.
            if (FFHelper.TrySubString5(context.Html, "newhouse_title\"", out strTitle_a))
            {
                data.Title = strTitle_a;
            }

            //基础信息
            //-----租金，房型，面积，层
            //<div class="layout_ind">
            //<span class="number price_rent hot_price">3000元/月</span>
            //&nbsp;<span class="number">3室2厅2卫</span>
            //&nbsp;<span class="number">158平米</span>
            //<span class="floor"><i class="iconfont">&#xe618;</i>
            //&nbsp;3-18层</span>
            //<span class="area"><i class="iconfont">&#xe60c;</i>
            //&nbsp;<a href="http://www.0577home.net/index.php?r=search&amp;type=index&amp;bian=&amp;bigType_id=&amp;houseName=白象山,%20白象街道">白象山</a>
            //</span>
            //<span class="house_type"><i class="iconfont">&#xe7b6;</i>
            //&nbsp;新房</span>
            //%nbsp;na
            //</div>
            string strTypePrice = string.Empty;
            // Sale and rent pages mark the price span with different classes. Either one opens the
            // run of spans holding price, layout and area, which ends at the next <div.
            if (FFHelper.TrySubString1(strTittle, "\"number price hot_price\"", "<div", out strTypePrice)
                || FFHelper.TrySubString1(strTittle, "\"number price_rent hot_price\"", "<div", out strTypePrice))
            {
                //类型、价格
                //-----类
                if (FFHelper.TrySubString1(strTypePrice, ">", "", out strTypePrice))
                {
                    // &nbsp; and full-width spaces become '|' before tags are removed, so each
                    // span's text becomes its own piece. The sample above yields pieces such as
                    // 3000元/月, 3室2厅2卫 and 158平米.
                    strTypePrice = strTypePrice.Replace("&nbsp;", "|");
                    strTypePrice = strTypePrice.Replace("　", "|");
                    strTypePrice = FFHelper.ClearHTML(strTypePrice);
                    string[] strParams = strTypePrice.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in strParams)
                    {
                        // Each piece is classified by its unit: 万 means a sale price, 元/月 a rent
                        // price, 室 a layout and 平米 an area. The first matching test wins, and a
                        // piece such as 3-18层 matches none and is ignored.
                        if (FFHelper.ContainsString(str, "万"))
                        {
                            //价格
                            data.DataType = HouseDataType.Sale;
                            PerDataExtracter.TryParsePrice(str, ref data);
                        }
                        else if (FFHelper.ContainsString(str, "元/月"))
                        {
                            //价格
                            data.DataType = HouseDataType.Rent;
                            PerDataExtracter.TryParsePrice(str, ref data);
                        }
                        else if (FFHelper.ContainsString(str, "室"))
                        {
                            //户型
                            PerDataExtracter.TryParseHouseType1(str, ref data);
                        }
                        else if (FFHelper.ContainsString(str, "平米"))
                        {
                            //面积
                            PerDataExtracter.TryParseBuildArea(str, ref data);
                        }
                    }
                }
            }
            //楼层
            string strFloor = string.Empty;
            // The floor and estate name are found by the labels 层： and 小区： in the summary block,
            // each ending at the next </span>.
            if (FFHelper.TrySubString1(strTittle, "层：", "</span>", out strFloor))
            {
                PerDataExtracter.TryParseHouseFloor(strFloor, ref data);
            }
            //小区
            string strArea2 = string.Empty;
            if (FFHelper.TrySubString1(strTittle, "小区：", "</span>", out strArea2))
            {
                data.AreaName = FFHelper.ClearHTML(strArea2);
            }
            //板块、地址
            string strDetail = string.Empty;
            // The detailed2 section holds the block, split on '-' into Wymc and CommName, and the
            // address. The short 址： label also matches the end of 地址：.
            if (FFHelper.TrySubString1(context.Html, "\"detailed2\"", "\"newhouse_box\"", out strDetail))
            {
                //板块
                if (FFHelper.TrySubString1(strDetail, "所在板块：", "</span>", out strArea2))
                {
                    strArea2 = FFHelper.ClearHTML(strArea2);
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
                //地址
                if (FFHelper.TrySubString1(strDetail, "址：", "</span>", out strArea2))
                {
                    data.Address = FFHelper.ClearHTML(strArea2);
                }
            }
            //--联系
            //--联系人
            string strPerson = string.Empty;
            // Name and phone each take the text after the first '>' inside their div, with markup
            // removed.
            if (FFHelper.TrySubString1(context.Html, "\"div_left agent_name\"", "</div>", out strPerson))
            {
                if (FFHelper.TrySubString1(strPerson, ">", "", out strPerson))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(strPerson);
                }
            }
            //--联系电话
            string strTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"agent_phone\"", "</div>", out strTel))
            {
                if (FFHelper.TrySubString1(strTel, ">", "", out strTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(strTel);
                }
            }
            if (context.IsBrowser)
            {
                //装修程度
                string strFitment = string.Empty;
                // Fitment, orientation and facilities are matched only on the last character of
                // their label plus the full-width colon, inside the summary block.
                if (FFHelper.TrySubString1(strTittle, "修：", "</span>", out strFitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(strFitment);
                }
                //朝向
                string strHouseOri = string.Empty;
                if (FFHelper.TrySubString1(strTittle, "向：", "</span>", out strHouseOri))
                {
                    data.HouseOri = FFHelper.ClearHTML(strHouseOri);
                }
                //配套
                string strHave = string.Empty;
                if (FFHelper.TrySubString1(strTittle, "套：", 5, "</div>", out strHave))
                {
                    strHave = FFHelper.ClearHTML(strHave);
                    // Facilities are split on ASCII commas, and each entry keeps any surrounding
                    // spaces.
                    data.RentData.HouseHave.AddRange(strHave.Split(','));
                }
                HtmlElement elem = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassOrId, "div", "house-default-info", ref elem))
                {
                    HtmlElement elemContent = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(elem, TryGetHEByTagEnum.ClassName, "div", "content_box", ref elemContent))
                    {
                        // The description is the raw HTML of content_box inside
                        // house-default-info, markup included.
                        data.Content = ((HtmlNode)elemContent).HTML;
                    }
                }
                //图片
                HtmlElement imgElm = null;
                // Photos come from the href of each anchor in focusbox-2, not from img tags. Only
                // URLs that contain http after being made absolute are kept.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassOrId, "div", "focusbox-2", ref imgElm))
                {
                    foreach (HtmlElement elem1 in imgElm.GetElementsByTagName("a"))
                    {
                        HtmlElement imgEle = elem1;
                        HouseImage theImage = new HouseImage();
                        theImage.Image = FFHelper.GetAbsoluteUrl(imgEle.GetAttributeString("href", ""), context.PageUrl);
                        if (FFHelper.ContainsString(theImage.Image, "http"))
                        {
                            data.AddPictureByHouseImage(theImage);
                        }
                    }
                }
                //户型图
                HtmlElement imgElm2 = null;
                // Anchors in focusbox-1 become images tagged HouseImageEnum.Area. They go into
                // AreaImages instead of the picture list.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassOrId, "div", "focusbox-1", ref imgElm2))
                {
                    foreach (HtmlElement elem2 in imgElm2.GetElementsByTagName("a"))
                    {
                        HtmlElement imgEle = elem2;
                        HouseImage theImage = new HouseImage();
                        theImage.Image = FFHelper.GetAbsoluteUrl(imgEle.GetAttributeString("href", ""), context.PageUrl);
                        theImage.ImageType = HouseImageEnum.Area;//图片分类为小区图
                        if (FFHelper.ContainsString(theImage.Image, "http"))
                        {
                            //小区图方法
                            data.AreaImages.Add(theImage);
                        }
                    }
                }
            }
        }
    }
}
