/*
 * Turns a rental detail page of this layout into HouseData fields by combining marker-based
 * substring cuts on context.Html with element queries. The heading and price come straight from
 * the raw text; the fact rows, area names, address, phone and name come from a new HtmlDocument
 * parsed from the same text; only in browser mode are the facility list, description HTML,
 * pictures and video added, the last three from context.HtmlDocument. Every step is guarded by its
 * own lookup, so a missing section just leaves its fields unchanged, while a later step that
 * succeeds replaces what an earlier one wrote.
 */
using System;
using System.Collections.Generic;

using Openlab.Utils.Html;

using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class
        SoufunBrowser_House_Rent_Template8
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Sets whole-rent up front, replacing the dispatcher's value; only the 出租方式 row can
            // later switch it to 合租.
            data.RentData.RentType = RentType.整租;



            #region Title

            
            string titleHtml = string.Empty;
            // The first cut runs from the "tab-cont clearfix" marker to the next "</", the second
            // keeps what follows the first ">", and ClearHTML strips any tags left; a failed cut
            // leaves Title unchanged.
            if (FFHelper.TrySubString1(
                context.Html,
                "\"tab-cont clearfix\"",
                "</",
                out titleHtml))
            {
                if (FFHelper.TrySubString1(
                    titleHtml, ">","", out titleHtml))
                {
                    data.Title = FFHelper.ClearHTML(titleHtml);
                }
            }



            #endregion


            #region Price


            string priceHtml = string.Empty;
            // Tried in order: the "trl-item sty1" marker first, "zf_fee" only if that fails. When
            // both fail, TryParsePrice is never called.
            if (FFHelper.TrySubString1(
                context.Html,
                "\"trl-item sty1\"",
                "</i>",
                out priceHtml) ||
                FFHelper.TrySubString1(
                context.Html,
                "\"zf_fee\"",
                "</i>",
                out priceHtml))
            {
                if (FFHelper.TrySubString1(
                     priceHtml, ">", "", out priceHtml))
                {
                    PerDataExtracter.TryParsePrice(
                        priceHtml,
                        ref data);
                }
            }


            #endregion



            // Parsed once here and reused by every lookup up to the facility list; the later
            // content, image and video lookups use context.HtmlDocument instead.
            var doc = HtmlDocument.Create(context.Html);




            HtmlElement divTab = null;
        #region HouseType


            #region HouseOptions


            // Accepts the container under either class value, preferring "tab-cont-right".
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "tab-cont-right", ref divTab)
              || OpenlabHtmlHelper.TryGetHtmlElement(
                doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "tab-cont-right tab-cont-yx", ref divTab)
                )
            {
                var items = divTab.GetElementsByTagName("div");


                foreach (var item in items)
                {
                    // Rows are divs whose class contains trl-item1. The first matching label in
                    // the chain decides how a row is read, so label order matters when a row's
                    // HTML carries more than one; unmatched rows are skipped.
                    if (FFHelper.ContainsString(item.CssClass, "trl-item1"))
                    {

                        var html = item.HTML;

                        var op = string.Empty;

                        // Any 出租方式 row without 整租 in its HTML is treated as 合租.
                        if (FFHelper.ContainsString(html, "出租方式"))
                        {
                            if (FFHelper.ContainsString(html, "整租"))
                            {
                                data.RentData.RentType = RentType.整租;
                            }
                            else
                            {
                                data.RentData.RentType = RentType.合租;
                            }


                            continue;
                        }
                        else if (FFHelper.ContainsString(html, "户型"))
                        {
                            // 户型, 面积, 朝向 and 装修 take their value from the "tt" element inside the
                            // row; a missing "tt" leaves the field as it was.
                            if (FFHelper.TrySubString5(html, "\"tt\"", out op))
                            {

                                PerDataExtracter.TryParseHouseType1(op, ref data);
                            }

                            continue;
                        }

                        else if (FFHelper.ContainsString(html, "面积"))
                        {
                            if (FFHelper.TrySubString5(html, "\"tt\"", out op))
                            {

                                PerDataExtracter.TryParseBuildArea(op, ref data);
                            }
                            continue;
                        }
                        else if (FFHelper.ContainsString(html, "朝向"))
                        {
                            if (FFHelper.TrySubString5(html, "\"tt\"", out op))
                            {

                                data.HouseOri = op;
                            }


                            continue;
                        }
                        else if (FFHelper.ContainsString(html, "楼层"))
                        {


                            // Unlike the other rows, floor text comes from the row's plain text
                            // with "楼层" removed.
                            var strFloor = FFHelper.ClearHtmlAndStrings(item.Text, "楼层");


                            PerDataExtracter.TryParseHouseFloor(strFloor, ref data);


                            continue;


                        }
                        else if (FFHelper.ContainsString(html, "装修"))
                        {
                            if (FFHelper.TrySubString5(html, "\"tt\"", out op))
                            {

                                data.FitmentType = op;
                            }
                            continue;
                        }





                    }
                }



            }

            #endregion

            #endregion
        #region CustomerData

            // Collects, in page order, divs with a class of exactly "rcont" or "rcont address_zf";
            // the list's first two entries drive the address block below.
            var divs = new List<HtmlElement>();

            foreach (var div in doc.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(div.CssClass, "rcont")
                    || FFHelper.EqualsString(div.CssClass, "rcont address_zf"))
                {
                    divs.Add(div);
                }
            }

            #region Address


            // At least two divs are needed; with fewer, AreaName, Wymc, CommName and Address are
            // not set by this block.
            if (divs.Count >= 2)
            {
                var astr = divs[0].GetElementsByTagName("a");
                if (astr.Count == 0)
                {
                    // A link-free first div is split only when its text has both "（" and "/":
                    // "A（B/C）" becomes A, B and C for AreaName, Wymc and CommName, and fewer
                    // pieces fill fewer fields.
                    if (FFHelper.ContainsString(divs[0].Text, "（")
                        && FFHelper.ContainsString(divs[0].Text, "/"))
                    {
                        var aur = new List<string>(FFHelper.ClearHTML(divs[0].Text).Split(new[] { '（', '/', '）' }, StringSplitOptions.RemoveEmptyEntries));
                        if (aur.Count > 0)
                        {
                            data.AreaName = aur[0];
                        }

                        if (aur.Count > 1)
                        {
                            data.Wymc = aur[1];
                        }

                        if (aur.Count > 2)
                        {
                            data.CommName = aur[2];
                        }
                    }
                }
                else
                {
                    // When links exist, the first three link texts fill AreaName, Wymc and
                    // CommName in that order.
                    if (astr.Count > 0)
                    {
                        data.AreaName = astr[0].Text;
                    }

                    if (astr.Count > 1)
                    {
                        data.Wymc = astr[1].Text;
                    }

                    if (astr.Count > 2)
                    {
                        data.CommName = astr[2].Text;
                    }
                }

                // The second div's text is taken as the address as is.
                data.Address = divs[1].Text;
            }

            #endregion

            HtmlElement div1 = null;
            // Looked up after the block above, so when the address_zf div is present its names
            // replace the earlier ones. Two or more links give the names from link texts; with one
            // link or none the div's text is split on the brackets and slash without first
            // checking that they are present.
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "rcont address_zf", ref div1))
            {
                var url = div1.GetElementsByTagName("a");
                if (url.Count > 1)
                {
                    if (url.Count > 0)
                    {
                        data.AreaName = url[0].Text;
                    }

                    if (url.Count > 1)
                    {
                        data.Wymc = url[1].Text;
                    }

                    if (url.Count > 2)
                    {
                        data.CommName = url[2].Text;
                    }
                }
                else
                {

                    var xe = new List<string>(FFHelper.ClearHTML(div1.Text).Split(new[] { '（', '/', '）' }, StringSplitOptions.RemoveEmptyEntries));
                    if (xe.Count > 0)
                    {
                        data.AreaName = xe[0];
                    }

                    if (xe.Count > 1)
                    {
                        data.Wymc = xe[1];
                    }

                    if (xe.Count > 2)
                    {
                        data.CommName = xe[2];
                    }
                }

            }

            #region Contact


            string op2 = string.Empty;
            // Phone and contact name come from the zf_mftel and zf_mfname markers; each is set
            // only if its marker is found, and op2 is shared by both lookups.
            if (FFHelper.TrySubString5(
                context.Html,
                "\"zf_mftel\"",
                out op2))
            {
                data.CustomerData.CustomerTel = op2;
            }


            #endregion



            #region Customer

            if (FFHelper.TrySubString5(
                context.Html,
                "\"zf_mfname\"",
                out op2))
            {
                data.CustomerData.Customer = op2;
            }


            #endregion



            #endregion


            // Facility list, description, pictures and video are collected only in browser mode.
            if (context.IsBrowser)
            {
                #region HouseHave


                HtmlElement div = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(
                    doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "content-item zf_new_ptss", ref div))
                {
                    var items = div.GetElementsByTagName("li");


                    foreach (var item in items)
                    {
                        // Facility texts are appended to any entries already in the list.
                        data.RentData.HouseHave.Add(item.Text);
                    }
                }
                
                #endregion


                #region Content


                div = null;
                // Three class values are tried in order, one with a trailing space; the empty body
                // is intended, and the null check below decides whether Content is set, storing
                // the element's raw HTML.
                if (OpenlabHtmlHelper.TryGetHtmlElement(
                    context.HtmlDocument, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "cont yc pcontc", ref div)
                    || OpenlabHtmlHelper.TryGetHtmlElement(
                    context.HtmlDocument, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "cont yc ", ref div)
                    || OpenlabHtmlHelper.TryGetHtmlElement(
                    context.HtmlDocument, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "cont yc", ref div))
                {

                }
                if (div != null)
                {
                    data.Content = div.HTML;



                }


                #endregion



                #region Image

                div = null;

                if (OpenlabHtmlHelper.TryGetHtmlElement(
                    context.HtmlDocument, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "bigImg", ref div))
                {
                    var imgs = div.GetElementsByTagName("img");
                    foreach (var item in imgs)
                    {
                        HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(item);

                        // The src attribute overrides the Image the helper produced; a missing src
                        // gives "" and the image is still added.
                        image.Image = item.GetAttributeString("src", "");

                        // Sources ending in .htm are dropped.
                        if (image.Image.EndsWith(".htm"))
                        {
                            continue;
                        }

                        if (image.Image.StartsWith("////"))
                        {
                            image.Image = "http://" + image.Image.Substring(4);
                        }

                        if (image.Image.StartsWith("//"))
                        {
                            image.Image = "http://" + image.Image.Substring(2);
                        }
                        data.AddPictureByHouseImage(image);
                    }
                }

                #endregion


                #region Video


                HtmlElement element = null;
                // The video URL is the src of the source element this lookup returns; without one,
                // VideoUrl is left as it was.
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "source", ref element))
                {
                    data.VideoUrl = element.GetAttributeString("src", "");
                }


                #endregion


            }

        }
    }
}
