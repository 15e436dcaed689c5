/*
 * Fills a HouseData from a newer listing layout by combining marker searches on context.Html with
 * element lookups. Title and price come from marker pairs, each with a fallback. The detail items
 * under tab-cont-right are sorted by their label text, names come from the rcont divs, and contact
 * data from two marked elements. Only when context.IsBrowser is set are facilities, the
 * description and the images also read.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_Office_Template5
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;

            string title = string.Empty;
            if (FFHelper.TrySubString5(context.Html, "\"lpname\"", out title))
            {
                data.Title = FFHelper.ClearHTML(title);
            }
            else if (FFHelper.TrySubString5(context.Html, "\"title\"", out title))
            {
                data.Title = FFHelper.ClearHTML(title);
            }

            string price = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"trl-item sty1\"", "</i>", out price))
            {
                if (FFHelper.TrySubString1(price, ">", "", out price))
                {
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"trl-item price_es", "</div>", out price))
            {
                if (FFHelper.TrySubString1(price, ">", "", out price))
                {
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
            }

            // A separate document parsed from context.Html serves the detail, name and facility
            // lookups; the description and images below use context.HtmlDocument.
            HtmlDocument doc = HtmlDocument.Create(context.Html);
            HtmlElement lpInfoDiv = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Class, "div", "tab-cont-right", ref lpInfoDiv))
            {
                foreach (HtmlElement div in lpInfoDiv.GetElementsByTagName("div"))
                {
                    // Each trl-item1 div is classified by the first label found in the order 类型,
                    // 面积, 朝向, 楼层, 装修, so a div naming two of them feeds only the earlier one.
                    if (FFHelper.ContainsString(div.CssClass, "trl-item1"))
                    {
                        string divHtml = div.HTML;
                        string houseType = string.Empty;
                        if (FFHelper.ContainsString(divHtml, "类型"))
                        {
                            if (FFHelper.TrySubString5(divHtml, "\"tt\"", out houseType))
                            {
                                data.ShopData.Type = houseType;
                            }
                        }
                        else if (FFHelper.ContainsString(divHtml, "面积"))
                        {
                            if (FFHelper.TrySubString5(divHtml, "\"tt\"", out houseType))
                            {
                                PerDataExtracter.TryParseBuildArea(houseType, ref data);
                            }
                        }
                        else if (FFHelper.ContainsString(divHtml, "朝向"))
                        {
                            if (FFHelper.TrySubString5(divHtml, "\"tt\"", out houseType))
                            {
                                data.HouseOri = houseType;
                            }
                        }
                        else if (FFHelper.ContainsString(divHtml, "楼层"))
                        {
                            // The floor is the div text with 楼层 removed, rather than the tt
                            // element used for the other labels.
                            string floor = FFHelper.ClearHtmlAndStrings(div.Text, "楼层");
                            PerDataExtracter.TryParseHouseFloor(floor, ref data);
                        }
                        else if (FFHelper.ContainsString(divHtml, "装修"))
                        {
                            if (FFHelper.TrySubString5(divHtml, "\"tt\"", out houseType))
                            {
                                string ftype = string.Empty;
                                // A fitment value like 'A(B)' is cut to 'A'; without a bracket it
                                // is stored whole.
                                if (FFHelper.ContainsString(houseType, "("))
                                {
                                    FFHelper.TrySubString1(houseType, "", "(", out ftype);
                                }
                                else
                                {
                                    ftype = houseType;
                                }
                                data.FitmentType = ftype;
                            }
                        }
                    }
                }
            }

            List<HtmlElement> rcontDivs = new List<HtmlElement>();
            foreach (HtmlElement div in doc.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(div.CssClass, "rcont"))
                {
                    rcontDivs.Add(div);
                }
            }
            // Names are set only when exactly two divs have the exact class rcont: the first link
            // of the first gives AreaName, and the first two links of the second give Wymc and
            // CommName; any other count leaves all three unset.
            if (rcontDivs.Count == 2)
            {
                List<HtmlElement> aEles = rcontDivs[0].GetElementsByTagName("a");
                if (aEles.Count > 0)
                {
                    data.AreaName = FFHelper.ClearHTML(aEles[0].Text);
                }
                aEles = rcontDivs[1].GetElementsByTagName("a");
                if (aEles.Count > 0)
                {
                    data.Wymc = FFHelper.ClearHTML(aEles[0].Text);
                }
                if (aEles.Count > 1)
                {
                    data.CommName = FFHelper.ClearHTML(aEles[1].Text);
                }
            }

            string Tel = string.Empty;
            // Tel is reused for the contact name; each value is stored as TrySubString5 returns
            // it, without markup clearing.
            if (FFHelper.TrySubString5(context.Html, "\"esf_mftel\"", out Tel))
            {
                data.CustomerData.CustomerTel = Tel;
            }
            if (FFHelper.TrySubString5(context.Html, "\"esf_mfname\"", out Tel))
            {
                data.CustomerData.Customer = Tel;
            }
            if (context.IsBrowser)
            {
                HtmlElement eTemp = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.Class,
                    "div", "content-item zf_new_ptss", ref eTemp))
                {
                    List<HtmlElement> lis = eTemp.GetElementsByTagName("li");
                    // Each li text is appended to HouseHave as is, without splitting or clearing.
                    foreach (HtmlElement li in lis)
                    {
                        data.RentData.HouseHave.Add(li.Text);
                    }
                }

                HtmlElement ulEle = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                    TryGetHEByTagEnum.Class, "ul", "fyms_modify", ref ulEle))
                {
                }
                // Content is set from the fyms_modify list when the lookup left ulEle set.
                if (ulEle != null)
                {
                    data.Content = ulEle.HTML;
                }

                HtmlElement bigImgDiv = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                    TryGetHEByTagEnum.Class, "div", "bigImg", ref bigImgDiv))
                {
                    List<HtmlElement> imgEles = bigImgDiv.GetElementsByTagName("img");

                    // Every img in bigImg is added; whatever image address
                    // ParseHouseImageByImageHtmlElement set is replaced by the src attribute, and
                    // an empty src stays empty.
                    foreach (HtmlElement imgEle in imgEles)
                    {
                        var houseImage = PerDataExtracter.ParseHouseImageByImageHtmlElement(imgEle);
                        houseImage.Image = imgEle.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(houseImage);
                    }
                }
            }
        }
    }
}
