/*
 * Fills a HouseData record from one rental detail page in two ways: by cutting text between known
 * markers of context.Html, and by walking an HtmlDocument parsed from the same markup. Fields are
 * filled in a fixed sequence: rent type default, title, price, the labelled detail rows, community
 * names and contact. Facilities, description and images are filled only when context.IsBrowser is
 * set. RentType is first reset to 整租 on every call, while every other section leaves its fields as
 * they were when its marker or element is absent. Parsed values go through PerDataExtracter
 * helpers that write into data by ref.
 */
using System;
using System.Collections.Generic;


using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;


namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Has one static entry point and keeps no state between calls, so each call depends only on
    /// context and data.
    /// </summary>
    public class SoufunBrowser_House_Rent_Template6
    {
        //http://guangzhou.zu.soufun.com/chuzu/3_162455848.htm
        #region 详细
        public static void GetDetailResult(
            CollectContext context,
            ref HouseData data)
        {

            // Default for pages with no 出租方式 row; the detail loop below overrides it when that row
            // is present.
            data.RentData.RentType = RentType.整租;
            string html = string.Empty;
            // Takes the raw markup between the right-hand info pane and the community row; the
            // price is searched only inside this slice, while the title below is read from the
            // whole page.
            FFHelper.TrySubString1(context.Html, "\"tab-cont-right sty1\"", "\"tr-line hasewm\"", out html);

            //标题
            string tString = string.Empty;
            if (FFHelper.TrySubString5(context.Html, "\"title\"", out tString))
            {
                data.Title = FFHelper.ClearHTML(tString);
            }

            //价格
            string tHtml = string.Empty;
            // Two-step cut: first from the price item's class marker up to the closing </i>, then,
            // with an empty end marker, the part after the first '>', which drops the rest of the
            // opening tag so only the price text reaches TryParsePrice.
            if (FFHelper.TrySubString1(html, "\"trl-item sty1\"", "</i>", out tHtml))
            {
                if (FFHelper.TrySubString1(tHtml, ">", "", out tHtml))
                {
                    PerDataExtracter.TryParsePrice(tHtml, ref data);
                }
            }

            //详细数据
            HtmlDocument htmlDoc = HtmlDocument.Create(context.Html);
            HtmlElement htmlElement = null;

            // Walks every div under the right pane and acts only on those whose class is exactly
            // trl-item1, each holding one labelled attribute.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByCssClass, "div", "tab-cont-right sty1", ref htmlElement))
            {
                foreach (HtmlElement item in htmlElement.GetElementsByTagName("div"))
                {
                    if (FFHelper.EqualsString(item.CssClass, "trl-item1"))
                    {
                        string itemHtml = item.HTML;

                        string tDes = string.Empty;
                        // Labels are tested in this order and only the first match is used, so a
                        // row whose markup holds two labels is read by the earlier branch. Any
                        // 出租方式 value that does not contain 整租 is treated as 合租.
                        if (FFHelper.ContainsString(itemHtml, "出租方式"))
                        {
                            if (FFHelper.ContainsString(itemHtml, "整租"))
                            {
                                data.RentData.RentType = RentType.整租;
                            }
                            else
                            {
                                data.RentData.RentType = RentType.合租;
                            }
                        }
                        else if (FFHelper.ContainsString(itemHtml, "户型"))
                        {                            
                            // The value is taken at the element marked with class tt; a row
                            // without that marker leaves the field unchanged.
                            if (FFHelper.TrySubString5(itemHtml, "\"tt\"", out tDes))
                            {
                                PerDataExtracter.TryParseHouseType1(tDes, ref data);
                            }
                        }
                        else if (FFHelper.ContainsString(itemHtml, "面积"))
                        {
                            if (FFHelper.TrySubString5(itemHtml, "\"tt\"", out tDes))
                            {
                                PerDataExtracter.TryParseBuildArea(tDes, ref data);
                            }
                        }
                        else if (FFHelper.ContainsString(itemHtml, "朝向"))
                        {
                            if (FFHelper.TrySubString5(itemHtml, "\"tt\"", out tDes))
                            {
                                data.HouseOri = tDes;
                            }
                        }
                        else if (FFHelper.ContainsString(itemHtml, "楼层"))
                        {
                            // Unlike the other rows, the floor is parsed from the row's plain text
                            // with the label removed, so all of the remaining text reaches
                            // TryParseHouseFloor.
                            string html2 = FFHelper.ClearHtmlAndStrings(item.Text, "楼层");
                            PerDataExtracter.TryParseHouseFloor(html2, ref data);
                        }
                        else if (FFHelper.ContainsString(itemHtml, "装修"))
                        {
                            if (FFHelper.TrySubString5(itemHtml, "\"tt\"", out tDes))
                            {
                                data.FitmentType = tDes;
                            }
                        }
                    }
                }
            }


            //小区
            HtmlElement loucengHtmlEle = null;
            // Collects the rcont divs of the community row; the mapping below relies on their
            // positions, so it runs only when exactly two are found and is skipped for any other
            // count.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByCssClass, "div", "tr-line hasewm", ref loucengHtmlEle))
            {
                List<HtmlElement> chidrens = new List<HtmlElement>();
                foreach (var item in loucengHtmlEle.GetElementsByTagName("div"))
                {
                    if (FFHelper.EqualsString(item.CssClass, "rcont"))
                    {
                        chidrens.Add(item);
                    }
                }

                if (chidrens.Count == 2)
                {
                    HtmlElement ele = null;

                    // Prefers the text of the first link; without a link the block's plain text is
                    // used with 地图 stripped out.
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(chidrens[0], "a", ref ele))
                    {
                        data.AreaName = ele.Text;
                    }
                    else
                    {
                        data.AreaName = FFHelper.ClearHtmlAndStrings(chidrens[0].Text, "地图");
                    }


                    // Anchor positions decide the fields: the first anchor goes to Wymc and the
                    // second to CommName, so with a single anchor CommName keeps its earlier
                    // value.
                    List<HtmlElement> eles = chidrens[1].GetElementsByTagName("a");
                    if (eles.Count > 0)
                        data.Wymc = eles[0].Text;
                    if (eles.Count > 1)
                        data.CommName = eles[1].Text;
                }

            }

            //联系人
            HtmlElement contactHtmlEle = null;
            //非全部

            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByCssClass, "img", "gt", ref contactHtmlEle))
            {
                // Agent name and phone come from attributes of img.gt, with empty strings when an
                // attribute is absent; the phonewrap block is read only when that image is not
                // found.
                data.CustomerData.Customer = contactHtmlEle.GetAttributeString("agentname", "");
                data.CustomerData.CustomerTel = contactHtmlEle.GetAttributeString("mobilecode", "");
            }
            else
            {
                //全部
                if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByCssClass, "div", "phonewrap clearfix", ref contactHtmlEle))
                {
                    string tString2 = string.Empty;

                    // Each value is set on its own, so a block with only one of the two markers
                    // fills just that field.
                    if (FFHelper.TrySubString5(contactHtmlEle.HTML, "\"phoneicon floatl\"", out tString2))
                    {
                        data.CustomerData.CustomerTel = tString2;
                    }

                    if (FFHelper.TrySubString5(contactHtmlEle.HTML, "\"floatl name\"", out tString2))
                    {
                        data.CustomerData.Customer = tString2;
                    }
                }
            }

            // Outside browser mode, facilities, description and images are not touched and keep
            // their prior contents.
            if (context.IsBrowser)
            {
                HtmlElement devHtmlEle = null;

                //房屋设施
                if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ByCssClass, "div", "content-item sty2", ref devHtmlEle))
                {
                    List<HtmlElement> items = devHtmlEle.GetElementsByTagName("li");
                    foreach (var item in items)
                    {
                        // The leading space means on must follow another class name, as in class
                        // 'a on'; an item whose class is only 'on' is not added.
                        if (FFHelper.ContainsString(item.CssClass, " on"))
                        {
                            data.RentData.HouseHave.Add(item.Text);
                        }
                    }
                }

                //文描
                //交通概况
                devHtmlEle = null;
                // This lookup and the image lookup search context.HtmlDocument, not the htmlDoc
                // built above. Content receives the element's markup, not its text.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByCssClass, "div", "mscont  yc", ref devHtmlEle))
                {
                }
                if (devHtmlEle != null)
                {
                    data.Content = devHtmlEle.HTML;
                }

                //图片
                HtmlElement imgsHtmlEle = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByCssClass, "div", "cont-sty1 clearfix", ref imgsHtmlEle))
                {
                    List<HtmlElement> list = imgsHtmlEle.GetElementsByTagName("div");
                    foreach (HtmlElement item in list)
                    {
                        devHtmlEle = item;
                        if (FFHelper.EqualsString(devHtmlEle.CssClass, "item"))
                        {
                            // Category is chosen from the item's markup: 室内 gives All, otherwise
                            // 户型 gives HouseType, and anything else gives Area. An item holding
                            // both words therefore counts as All.
                            HouseImageEnum ii = HouseImageEnum.All;
                            if (FFHelper.ContainsString(devHtmlEle.HTML, "室内"))
                            {
                                ii = HouseImageEnum.All;
                            }
                            else if (FFHelper.ContainsString(devHtmlEle.HTML, "户型"))
                            {
                                ii = HouseImageEnum.HouseType;
                            }
                            else
                            {
                                ii = HouseImageEnum.Area;
                            }

                            HtmlElement eles = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(devHtmlEle ,"img",ref eles))
                            {

                                HouseImage hi = PerDataExtracter.ParseHouseImageByImageHtmlElement(eles);
                                // The src attribute replaces whatever Image value the parser set.
                                hi.Image = eles.GetAttributeString("src", "");

                                // Sources ending in .htm are not taken as images, and the item is
                                // skipped entirely.
                                if (hi.Image.EndsWith(".htm"))
                                {
                                    continue;
                                }
                                if (hi.Image.StartsWith("////"))
                                {
                                    hi.Image = "http://" + hi.Image.Substring(4);
                                }
                                if (hi.Image.StartsWith("//"))
                                {
                                    hi.Image = "http://" + hi.Image.Substring(2);
                                }
                                hi.ImageType = ii;

                                // ii is always one of these three cases, so every kept image lands
                                // in exactly one list.
                                switch (hi.ImageType)
                                { 
                                case HouseImageEnum.All:
                                        data.Images.Add(hi);
                                        break;
                                    case HouseImageEnum.HouseType:
                                        data.HouseTypeImages.Add(hi);
                                        break;
                                    case HouseImageEnum.Area:
                                        data.AreaImages.Add(hi);
                                        break;
                                }

                            }

                        }
                    }
                }
            }
        }
        #endregion
    }
}
