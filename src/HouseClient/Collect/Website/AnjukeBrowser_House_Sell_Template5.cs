/*
 * Fills a sale listing's HouseData from one page, reading both the raw HTML string and the parsed
 * document held in the CollectContext. GetDetailResult runs a fixed series of extractions:
 * property type, title, breadcrumb, price, the Mod-info details block, labelled info items,
 * description, broker, and three image galleries. Each extraction is guarded by a Try call or a
 * match check, so a missing marker leaves that field as it was. Steps run in order, so later ones
 * overwrite earlier ones; SubType and Content can each be set twice. Number, house type, floor and
 * year parsing is handed to PerDataExtracter.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{   
    public class AnjukeBrowser_House_Sell_Template5
    {
        /// <summary>
        /// 二手房模板5
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Only a short value (under 20 characters) containing "别墅" sets ShangYeBieShu; a
            // longer match is ignored. The "类型" check further down can override this result.
            string info = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "物业类型：", "</dd>", out info))
            {
                if (info.Length < 20)
                {
                    if (FFHelper.ContainsString(info, "别墅"))
                    {
                        data.SubType = HouseDataSubType.ShangYeBieShu;
                    }
                }
            }



            HtmlElement htmlElement1 = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref htmlElement1))
            {
                data.Title = htmlElement1.Text.Trim();
            }



            HtmlElement htmlElement2 = null;            
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "p_1180 p_crumbs", ref htmlElement2))
            {
                List<HtmlElement> as_a = htmlElement2.GetElementsByTagName("a");

                // The last three breadcrumb links become Wymc, CommName and AreaName, each with
                // "二手房" and "租房" removed.
                data.Wymc = FFHelper.ClearStrings(as_a[as_a.Count - 3].Text.Trim(), "二手房", "租房");
                data.CommName = FFHelper.ClearStrings(as_a[as_a.Count - 2].Text.Trim(), "二手房", "租房");
                data.AreaName = FFHelper.ClearStrings(as_a[as_a.Count - 1].Text.Trim(), "二手房", "租房");
            }
            string price = string.Empty;
            // The first cut ends at the "万" unit. The second cut keeps only the text after the
            // first '>', which drops the rest of the opening tag before TryParsePrice converts the
            // figure.
            if (FFHelper.TrySubString1(context.Html,"\"light info-tag\"","万",out price))
            {
                if (FFHelper.TrySubString1(price, ">", "", out price))
                {
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
            }

            HtmlElement htmlElement3 = null;
            // Each detail is searched inside this block's HTML, between its label and the next
            // "</div>". The build year is the exception: it is searched in the whole page HTML.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "Mod Mod-info", ref htmlElement3))
            {
                string html = htmlElement3.HTML;
                string area = string.Empty;
                // The cut stops at "平", so either "平米" or "平方米" ends the number.
                if (FFHelper.TrySubString1(html, "面积：","平", out area))
                {
                    PerDataExtracter.TryParseBuildArea(area, ref data);
                }

                string housetype = string.Empty;
                if (FFHelper.TrySubString1(html,"户型：","</div>",out housetype))
                {
                    // "户" is removed so that TryParseHouseType1 receives the layout text without
                    // that character.
                    housetype = FFHelper.ClearStrings(housetype, "户");
                    PerDataExtracter.TryParseHouseType1(housetype, ref data);
                    
                }

                string housefloor = string.Empty;
                if (FFHelper.TrySubString1(html,"楼层：","</div>",out housefloor))
                {
                    PerDataExtracter.TryParseHouseFloor(housefloor, ref data);
                }

                string fitment = string.Empty;
                if (FFHelper.TrySubString1(html, "装修：", "</div>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }

                string chaoxiang = string.Empty;
                if (FFHelper.TrySubString1(html, "朝向：", "</div>", out chaoxiang))
                {
                    data.HouseOri = FFHelper.ClearHTML(chaoxiang);
                }

                string xx = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "建造年代：", "</div>", out xx))
                {                    
                    data.HouseAge = PerDataExtracter.ParseHouseYear(xx);
                }
                string type = string.Empty;
                // "类型" is matched without a colon, so its first occurrence in the block is used.
                // "住宅" gives ShangYePuTong and "别墅" gives ShangYeBieShu. Any other value keeps the
                // SubType from the earlier step.
                if (FFHelper.TrySubString1(html, "类型", "</div>", out type))
                {
                    if (FFHelper.ContainsString(type, "住宅"))
                    {
                        data.SubType = HouseDataSubType.ShangYePuTong;
                    }
                    else if (FFHelper.ContainsString(type, "别墅"))
                    {
                        data.SubType = HouseDataSubType.ShangYeBieShu;
                    }
                }
            }

            foreach (HtmlElement hE in context.HtmlDocument.GetElementsByTagName("div"))
            {
                // Only divs whose class equals one of the two names are used. The heading text in
                // the item's HTML picks the field, and the first nested div holds the value.
                // "核心卖点" keeps that div's inner HTML, while the other two pass its HTML through
                // ClearHtmlAndReplaceBrToRN.
                if (FFHelper.EqualsString(hE.CssClass, "houseInfoV2-item") || FFHelper.EqualsString(hE.CssClass, "houseInfo-item"))
                {
                    HtmlElement hE1 = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(hE, "div", ref hE1))
                    {
                        if (FFHelper.ContainsString(hE.HTML, ">核心卖点<"))
                        {
                            data.Content = hE1.InnerHtml;
                        }
                        else if (FFHelper.ContainsString(hE.HTML, ">业主心态<"))
                        {
                            data.YeZhuXingTai = ThreewebUtility.ClearHtmlAndReplaceBrToRN(hE1.HTML);
                        }
                        else if (FFHelper.ContainsString(hE.HTML, ">小区配套<"))
                        {
                            data.XiaoQuPeiTao = ThreewebUtility.ClearHtmlAndReplaceBrToRN(hE1.HTML);
                        }
                    }
                   
                }
            }

            HtmlElement htmlElement4 = null;
            // When found, this description replaces any Content taken from the "核心卖点" item.
            // "desc-article" is tried first, and the explain div is used only when it is missing.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "desc-article", ref htmlElement4))
            {
                data.Content = htmlElement4.HTML;
            }
            else if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "houseInfoV2-item-desc js-house-explain", ref htmlElement4))
            {
                data.Content = htmlElement4.HTML;
            }
            HtmlElement htmlElement5 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "p", "broker-name", ref htmlElement5))
            {
                data.CustomerData.Customer = htmlElement5.Text;
            }

            HtmlElement htmlElement6 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "p", "broker-mobile", ref htmlElement6))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHtmlAndStrings(htmlElement6.Text, "\uE047");
            }


            HtmlElement htmlElement7 = null;
            // All three galleries are handled alike. data-src is read first, with src as the
            // fallback when it is empty. URLs containing "bg_nopic3" are skipped before anything
            // is added. room_pic_wrap feeds Images, hx_pic_wrap feeds HouseTypeImages, and
            // surround_pic_wrap feeds AreaImages.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "room_pic_wrap", ref htmlElement7))
            {

                List<HtmlElement> imgs = htmlElement7.GetElementsByTagName("img");
                foreach (HtmlElement item in imgs)
                {
                    HtmlElement e7 = item;
                    HouseImage h = new HouseImage();
                    h.Image = e7.GetAttributeString("data-src", string.Empty);
                    if (String.IsNullOrEmpty(h.Image))
                    {
                        h.Image = e7.GetAttributeString("src", string.Empty);
                    }
                    if (FFHelper.ContainsString(h.Image, "bg_nopic3"))
                    {
                        continue;
                    }

                    h.ImageType = HouseImageEnum.HouseImages;
                    data.Images.Add(h);
                }
            }

            // Reset so each gallery lookup starts from null, as the first one did.
            htmlElement7 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "hx_pic_wrap", ref htmlElement7))
            {

                List<HtmlElement> imgs = htmlElement7.GetElementsByTagName("img");
                foreach (HtmlElement item in imgs)
                {
                    HtmlElement e7 = item;
                    HouseImage h = new HouseImage();
                    h.Image = e7.GetAttributeString("data-src", string.Empty);
                    if (String.IsNullOrEmpty(h.Image))
                    {
                        h.Image = e7.GetAttributeString("src", string.Empty);
                    }
                    if (FFHelper.ContainsString(h.Image, "bg_nopic3"))
                    {
                        continue;
                    }

                    h.ImageType = HouseImageEnum.HouseType;
                    data.HouseTypeImages.Add(h);
                }
            }

            htmlElement7 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "surround_pic_wrap", ref htmlElement7))
            {

                List<HtmlElement> imgs = htmlElement7.GetElementsByTagName("img");
                foreach (HtmlElement item in imgs)
                {
                    HtmlElement e7 = item;
                    HouseImage h = new HouseImage();
                    h.Image = e7.GetAttributeString("data-src", string.Empty);
                    if (String.IsNullOrEmpty(h.Image))
                    {
                        h.Image = e7.GetAttributeString("src", string.Empty);
                    }
                    if (FFHelper.ContainsString(h.Image, "bg_nopic3"))
                    {
                        continue;
                    }

                    h.ImageType = HouseImageEnum.AreaImages;
                    data.AreaImages.Add(h);
                }
            }
        }
    }

    public class AnjukeImageType2
    {
        public AnjukeImageType2()
        {
        }
    }
}
