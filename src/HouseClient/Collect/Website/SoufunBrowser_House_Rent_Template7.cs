/*
 * Parses a rental listing detail page of one layout into a HouseData record, working top to bottom
 * with marker cuts on the raw HTML and element lookups on parsed documents. Title and price come
 * from text markers in context.Html; the fact rows, area names, address and contact come from a
 * freshly parsed copy of that HTML; description, pictures and video, read only when
 * context.IsBrowser is set, come from context.HtmlDocument instead. Each step writes only when its
 * lookup succeeds, so a missing page part leaves earlier values untouched, and later steps can
 * overwrite fields set by earlier ones, which makes their order matter.
 */
using System;
using System.Collections.Generic;

using Openlab.Utils.Html;

using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class
        SoufunBrowser_House_Rent_Template7
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Whole-rent is the default before any parsing and overwrites the RentType the caller
            // set; the 出租方式 row below is the only place that can change it to 合租.
            data.RentData.RentType = RentType.整租;



            #region Title

            
            string titleHtml = string.Empty;
            // Two cuts: from the container's class marker up to the next "</", then from the first
            // ">" onward, leaving the heading text for ClearHTML; if either cut fails the title
            // stays as it was.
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
            // The || short-circuits, so the "zf_fee" marker is searched only when "trl-item sty1"
            // is absent; with neither, the price fields are left unset.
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



            // A separate parse of the same HTML; the fact rows, address blocks and facility list
            // read from this doc, while the content, image and video steps query
            // context.HtmlDocument.
            var doc = HtmlDocument.Create(context.Html);




            HtmlElement divTab = null;
        #region HouseType


            #region HouseOptions


            // Either class value is accepted; when the first lookup succeeds the second is not
            // tried.
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "tab-cont-right", ref divTab)
              || OpenlabHtmlHelper.TryGetHtmlElement(
                doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName, "div", "tab-cont-right tab-cont-yx", ref divTab)
                )
            {
                var items = divTab.GetElementsByTagName("div");


                foreach (var item in items)
                {
                    // Each fact row is a div whose class contains trl-item1. The label tests run
                    // in a fixed order and the first hit handles the row, so a row that mentions
                    // both 户型 and 面积 is parsed only as 户型; rows with no known label are ignored.
                    if (FFHelper.ContainsString(item.CssClass, "trl-item1"))
                    {

                        var html = item.HTML;

                        var op = string.Empty;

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
                            // For these labels the value is taken from the element marked "tt";
                            // when it isn't found the field keeps its previous value.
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


                            // The floor row is read from its plain text with the 楼层 label
                            // stripped, not from the "tt" element, and the remainder goes to
                            // TryParseHouseFloor.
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

            // Keeps, in document order, only divs whose class is exactly "rcont" or "rcont
            // address_zf"; the first is treated as the area line and the second as the street
            // address.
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


            // With fewer than two such divs, none of AreaName, Wymc, CommName or Address is set by
            // this block.
            if (divs.Count >= 2)
            {
                var astr = divs[0].GetElementsByTagName("a");
                if (astr.Count == 0)
                {
                    // Without links the names come from text shaped like "A（B/C）": splitting on
                    // the full-width brackets and the slash gives [A, B, C], mapped to AreaName,
                    // Wymc and CommName. Text lacking either "（" or "/" sets nothing.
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

                // Address is the second div's text whenever at least two divs were found,
                // whichever branch filled the names.
                data.Address = divs[1].Text;
            }

            #endregion

            HtmlElement div1 = null;
            // Runs after the block above and overwrites its names when the address_zf div exists.
            // With two or more links the link texts are used; otherwise the div text is split with
            // no check for brackets, so plain text "A" yields only AreaName = "A".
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

            // Last fallback for the names, used only when Wymc is still null or empty: links at
            // positions 2, 3 and 4 of the bread div give Wymc, CommName and AreaName, an order
            // unlike the address blocks, and AreaName is replaced only if a fifth link exists.
            if (string.IsNullOrEmpty(data.Wymc))
            {
                HtmlElement btv = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.GetByAttributeAndValueAndParentTagName,
                    "div", "bread", ref btv))
                {
                    var aus = btv.GetElementsByTagName("a");
                    if (aus.Count > 2)
                    {
                        data.Wymc = aus[2].Text;
                    }
                    if (aus.Count > 3)
                    {
                        data.CommName = aus[3].Text;
                    }
                    if (aus.Count > 4)
                    {
                        data.AreaName = aus[4].Text;
                    }
                }
            }

            #region Contact


            string op2 = string.Empty;
            // Phone and contact name are read from the elements marked zf_mftel and zf_mfname; op2
            // is reused for both lookups.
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


            // The remaining fields are filled only when context.IsBrowser is true; otherwise the
            // record ends with what was parsed above.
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
                        // Each li text is appended; the list is not cleared first, so entries
                        // already present are kept.
                        data.RentData.HouseHave.Add(item.Text);
                    }
                }
                
                #endregion


                #region Content


                div = null;
                // Class values are tried in order, including one with a trailing space; the body
                // is empty because only the effect on div matters, which the null check below
                // reads. Content keeps the element's HTML, not plain text.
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

                        // The src attribute replaces whatever Image the helper set; an element
                        // without src gets "" and is still added.
                        image.Image = item.GetAttributeString("src", "");

                        // Sources ending in .htm are skipped and never added as pictures.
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
                // VideoUrl is the src of the source element this lookup returns; if none is found
                // VideoUrl keeps its previous value.
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "source", ref element))
                {
                    data.VideoUrl = element.GetAttributeString("src", "");
                }


                #endregion


            }

        }
    }
}
