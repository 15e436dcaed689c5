/*
 * Fills a HouseData record for a shop listing by combining string searches on context.Html with
 * element lookups on an HtmlDocument parsed from the same text. Title and price each try a primary
 * marker and then a fallback, the tab-cont-right block is scanned for labelled items, and exactly
 * two rcont blocks supply area, Wymc and community names. Contact fields are read in every mode.
 * The facility list, description and images are read only when context.IsBrowser is true, and the
 * description and images come from context.HtmlDocument rather than the locally parsed copy.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_Shop_Template5
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            String htmlsource = context.Html;

            #region 标题

            String bt = String.Empty;
            // Falls back to the "title" marker only when no "lpname" block is found; both paths
            // clear HTML from the title.
            if (FFHelper.TrySubString1(context.Html, "\"lpname\"", "</div>", out bt))
            {
                if (FFHelper.TrySubString1(bt, ">", "", out bt))
                {
                    data.Title = FFHelper.ClearHTML(bt);
                }
            }
            else if (FFHelper.TrySubString5(context.Html, "\"title\"", out bt))
            {
                data.Title = FFHelper.ClearHTML(bt);
            }

            //  <div class="trl-item sty1"><i>6560元/月</i>
            String context_price = String.Empty;
            // The two price markers differ only in the extra "price_esf" class, which has a double
            // space after it; the second is tried only if the first is absent.
            if (FFHelper.TrySubString1(context.Html, "\"trl-item sty1\"", "</i>", out context_price))
            {
                if (FFHelper.TrySubString1(context_price, ">", "", out context_price))
                {
                    PerDataExtracter.TryParsePrice(context_price, ref data);
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"trl-item price_esf  sty1\"", "</i>", out context_price))
            {
                if (FFHelper.TrySubString1(context_price, ">", "", out context_price))
                {
                    PerDataExtracter.TryParsePrice(context_price, ref data);
                }
            }

            #endregion 标题

            HtmlDocument olhtml = HtmlDocument.Create(context.Html);

            //tab-cont-right
            HtmlElement context_tcr = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(olhtml, TryGetHEByTagEnum.CssClass, "div", "tab-cont-right", ref context_tcr))
            {
                foreach (HtmlElement item in context_tcr.GetElementsByTagName("div"))
                {
                    // Each trl-item1 div is classified by the first label its HTML contains,
                    // checked in the order 类型, 面积, 朝向, 楼层, 装修, so a div matching an earlier label
                    // never reaches the later checks.
                    if (FFHelper.ContainsString(item.CssClass, "trl-item1"))
                    {
                        String var_outerhtml = item.HTML;

                        String var_value = String.Empty;

                        if (FFHelper.ContainsString(var_outerhtml, "类型"))
                        {
                            if (FFHelper.TrySubString5(var_outerhtml, "\"tt\"", out var_value))
                            {
                                data.ShopData.Type = var_value;
                            }
                        }
                        else if (FFHelper.ContainsString(var_outerhtml, "面积"))
                        {
                            if (FFHelper.TrySubString5(var_outerhtml, "\"tt\"", out var_value))
                            {
                                PerDataExtracter.TryParseBuildArea(var_value, ref data);
                            }
                        }
                        else if (FFHelper.ContainsString(var_outerhtml, "朝向"))
                        {
                            if (FFHelper.TrySubString5(var_outerhtml, "\"tt\"", out var_value))
                            {
                                data.HouseOri = var_value;
                            }
                        }
                        else if (FFHelper.ContainsString(var_outerhtml, "楼层"))
                        {
                            // Floor is taken from the element's text with the 楼层 label removed,
                            // rather than from the "tt" span used for the other labels.
                            String var_floor = FFHelper.ClearHtmlAndStrings(item.Text, "楼层");
                            PerDataExtracter.TryParseHouseFloor(var_floor, ref data);
                        }
                        else if (FFHelper.ContainsString(var_outerhtml, "装修"))
                        {
                            if (FFHelper.TrySubString5(var_outerhtml, "\"tt\"", out var_value))
                            {
                                String tempvalue = String.Empty;
                                // Decoration keeps only the part before "(": a value "A(B)"
                                // becomes "A", and a value without a parenthesis is used whole.
                                if (FFHelper.ContainsString(var_value, "("))
                                {
                                    FFHelper.TrySubString1(var_value, "", "(", out tempvalue);
                                }
                                else
                                {
                                    tempvalue = var_value;
                                }
                                data.FitmentType = tempvalue;
                            }
                        }
                    }
                }
            }

            #region 基本信息

            //基本信息
            List<HtmlElement> rconts = new List<HtmlElement>();
            // Every div in the document whose class passes EqualsString against "rcont" is
            // collected, unlike the ContainsString class test used for trl-item1.
            foreach (HtmlElement item in olhtml.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(item.CssClass, "rcont"))
                {
                    rconts.Add(item);
                }
            }

            // Names are read only when exactly two rcont blocks exist: the first link of block 0
            // gives AreaName, and links 0 and 1 of block 1 give Wymc and CommName. With one or
            // three blocks none of these is set.
            if (rconts.Count == 2)
            {
                List<HtmlElement> var_aaaa = rconts[0].GetElementsByTagName("a");
                if (var_aaaa.Count > 0)
                {
                    data.AreaName = FFHelper.ClearHTML(var_aaaa[0].Text);
                }

                var_aaaa = rconts[1].GetElementsByTagName("a");
                if (var_aaaa.Count > 0)
                {
                    data.Wymc = FFHelper.ClearHTML(var_aaaa[0].Text);
                }
                if (var_aaaa.Count > 1)
                {
                    data.CommName = FFHelper.ClearHTML(var_aaaa[1].Text);
                }
            }

            #endregion 基本信息

            String esf_mfname = String.Empty;
            // The phone is read before the name, and both reuse the same variable; each field is
            // assigned only when its own marker is found.
            if (FFHelper.TrySubString5(context.Html, "\"esf_mftel\"", out esf_mfname))
            {
                data.CustomerData.CustomerTel = esf_mfname;
            }
            
            if (FFHelper.TrySubString5(context.Html, "\"esf_mfname\"", out esf_mfname))
            {
                data.CustomerData.Customer = esf_mfname;
            }

            // The blocks below are read only in browser mode.
            if (context.IsBrowser)
            {
                HtmlElement content_item_zz = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(olhtml, TryGetHEByTagEnum.CssClass, "div", "content-item zf_new_ptss", ref content_item_zz))
                {
                    List<HtmlElement> description_div = content_item_zz.GetElementsByTagName("li");
                    foreach (HtmlElement item in description_div)
                    {
                        // Facility items are appended to HouseHave without clearing it first, so
                        // any entries already in the list remain.
                        data.RentData.HouseHave.Add(item.Text);
                    }
                }


                #region 房源描述

                HtmlElement context_description_div = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "ul", "fyms_modify", ref context_description_div))
                {
                }

                // Content receives the ul element's HTML markup, not its plain text.
                if (context_description_div != null)
                {
                    data.Content = context_description_div.HTML;
                }

                #endregion 房源描述

                #region 图片

                HtmlElement bigimgdiv = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "bigImg", ref bigimgdiv))
                {
                    List<HtmlElement> imgdiv_kids = bigimgdiv.GetElementsByTagName("img");
                    foreach (HtmlElement img in imgdiv_kids)
                    {
                        // Each image record is built from the img element, then its Image is set
                        // to the src attribute, or "" when src is missing.
                        HouseImage item = PerDataExtracter.ParseHouseImageByImageHtmlElement(img);
                        item.Image = img.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(item);
                    }
                }

                #endregion 图片
            }
        }
    }
}
