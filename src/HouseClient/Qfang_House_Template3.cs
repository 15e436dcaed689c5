/*
 * Fills a HouseData record from a property listing page that may be a rental or a sale. The type
 * comes from the page URL. Every other field is read only when the context says the page came from
 * a browser, so otherwise the record gains nothing but its DataType. Inside that branch, raw
 * string cuts on context.Html are mixed with element lookups on context.HtmlDocument, and some
 * fields can be assigned by more than one step. Rent type and payment come from tagged paragraphs,
 * and the layout block feeds area, floor, orientation, fitment and age by keyword. Gallery images
 * are split into house, floor-plan and garden lists.
 */
namespace HouseClient
{
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;
    using System;
    using System.Collections.Generic;

    public class Qfang_House_Template3
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Any URL containing "rent" is treated as a rental, and every other URL as a sale.
            if (context.PageUrl.Contains("rent"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.ToSale;
            }
            // All extraction sits inside this branch, so when IsBrowser is false only DataType is
            // set.
            if (context.IsBrowser)
            {
                string text2 = string.Empty;
                // TrySubString5 is tried first; the "<h1 … </h1>" cut below is a fallback for pages
                // without an h2, stripped of markup.
                if (FFHelper.TrySubString5(context.Html, "<h2", out text2))
                {
                    data.Title = text2.Trim();
                }
                else if (FFHelper.TrySubString1(context.Html, "<h1", "</h1>", out text2) && FFHelper.TrySubString1(text2, ">", "", out text2))
                {
                    data.Title = FFHelper.ClearHTML(text2);
                }
                string text3 = string.Empty;
                // The price is the text after the "head-info-price" marker's first '>' up to the
                // closing span.
                if (FFHelper.TrySubString1(context.Html, "\"head-info-price", "</span>", out text3) && FFHelper.TrySubString1(text3, ">", "", out text3))
                {
                    PerDataExtracter.TryParsePrice(text3, ref data);
                }
                List<HtmlElement> source = new List<HtmlElement>();
                // The first pass only collects the paragraphs whose class matches "area fl"; the
                // second pass classifies them.
                foreach (HtmlElement element2 in context.HtmlDocument.GetElementsByTagName("p"))
                {
                    HtmlElement element = element2;
                    if (FFHelper.EqualsString(element.CssClass, "area fl"))
                    {
                        source.Add(element);
                    }
                }
                foreach (HtmlElement element in source)
                {
                    // A paragraph mentioning "租" (rent) sets RentType: Min_whole if it also has
                    // "整" (whole), otherwise Single. Only paragraphs without "租" are checked for
                    // "押" (deposit), which goes to HousePayment.Parse. When several paragraphs
                    // match, the last one decides.
                    if (FFHelper.ContainsString(element.Text, "租"))
                    {
                        if (FFHelper.ContainsString(element.Text, "整"))
                        {
                            data.RentData.RentType = HouseClient.RentType.Min_whole;
                        }
                        else
                        {
                            data.RentData.RentType = HouseClient.RentType.Single;
                        }
                    }
                    else if (FFHelper.ContainsString(element.Text, "押"))
                    {
                        data.RentData.Payment = HousePayment.Parse(element.Text);
                    }
                }
                HtmlElement element3 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "housing-info", ref element3))
                {
                    string str2 = string.Empty;
                    // Fitment from housing-info is set first, and the layout block below
                    // overwrites it when one of its items matches the fitment keywords.
                    if (FFHelper.TrySubString1(element3.HTML, "装修情况", 5, "</div>", out str2))
                    {
                        data.FitmentType = FFHelper.ClearHTML(str2);
                    }
                }
                HtmlElement element4 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Full, "div", "house-model", ref element4))
                {
                    // source is reused: paragraphs come first and spans are appended after them,
                    // so span values are handled last.
                    source = element4.GetElementsByTagName("p");
                    List<HtmlElement> items = element4.GetElementsByTagName("span");
                    source.AddRange(items);
                    foreach (HtmlElement element in source)
                    {
                        // The keyword tests run in a fixed order, and each item takes only the
                        // first branch it matches. For example, "3室2厅" goes to the layout parser,
                        // "89平" to the area and "中层/共18层" to the floor. An item containing both
                        // "室" and "层" is parsed only as layout, and the direction test runs before
                        // the fitment test.
                        if (FFHelper.ContainsString(element.Text, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(element.Text, ref data);
                        }
                        else if (FFHelper.ContainsString(element.Text, "平"))
                        {
                            PerDataExtracter.TryParseBuildArea(element.Text, ref data);
                        }
                        else if (FFHelper.ContainsString(element.Text, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(element.Text, ref data);
                        }
                        else if (FFHelper.ContainsString(element.Text, new string[] { "东", "南", "西", "北" }))
                        {
                            data.HouseOri = FFHelper.ClearHTML(element.Text);
                        }
                        else if (FFHelper.ContainsString(element.Text, new string[] { "毛", "简", "普", "精", "豪", "装" }))
                        {
                            data.FitmentType = FFHelper.ClearHTML(element.Text);
                        }
                        else if (FFHelper.ContainsString(element.Text, "年"))
                        {
                            // The earlier age is saved first. When the extraction yields 0, that
                            // value is put back, so a year-labelled item without a usable number
                            // doesn't wipe a known age.
                            int houseAge = data.HouseAge;
                            data.HouseAge = FFHelper.SubLastIntFromString(element.Text, "年");
                            if (data.HouseAge == 0)
                            {
                                data.HouseAge = houseAge;
                            }
                        }
                    }
                }
                string text4 = string.Empty;
                // The layout is parsed again from the "房屋户型" (house layout) row of the
                // housing-info list, with markup cleared. This runs after the layout block.
                if (FFHelper.TrySubString1(context.Html, "\"housing-info\"", "</ul>", out text4) && FFHelper.TrySubString1(text4, "房屋户型", "</li>", out text4))
                {
                    text4 = FFHelper.ClearHTML(text4);
                    PerDataExtracter.TryParseHouseType1(text4, ref data);
                }
                string text7 = string.Empty;
                // text7 first holds the community name cut and is then reused for the breadcrumb
                // region.
                if (FFHelper.TrySubString1(context.Html, "\"corresponding-con\"", "</p>", out text7) && FFHelper.TrySubString1(text7, ">", "", out text7))
                {
                    data.AreaName = FFHelper.ClearHTML(text7);
                }
                if (FFHelper.TrySubString1(context.Html, "\"r-b-a fl clearfix\"", "</div>", out text7))
                {
                    // Link texts are read by position, each with markup cleared: the first goes to
                    // Wymc, the second to CommName and the third to Address. A trail of two links
                    // leaves Address unchanged.
                    string[] strArray = FFHelper.SplitByHtmlElement(text7, "a").ToArray();
                    if (strArray.Length > 0)
                    {
                        data.Wymc = FFHelper.ClearHTML(strArray[0]);
                    }
                    if (strArray.Length > 1)
                    {
                        data.CommName = FFHelper.ClearHTML(strArray[1]);
                    }
                    if (strArray.Length > 2)
                    {
                        data.Address = FFHelper.ClearHTML(strArray[2]);
                    }
                }
                string text8 = string.Empty;
                // The broker name is the text after the "name" marker up to the next '<', then
                // taken after its '>'.
                if (FFHelper.TrySubString1(context.Html, "broker-nt fr", "</div>", out text8) && FFHelper.TrySubString1(text8, "name", "<", out text8))
                {
                    if (FFHelper.TrySubString1(text8, ">", "", out text8))
                    {
                        data.CustomerData.Customer = FFHelper.ClearHTML(text8);
                    }
                }
                // The broker block is cut again from the full page because text8 was overwritten
                // by the name step. The phone is the text after the "tel" marker's '>' up to the
                // next '<'.
                if (FFHelper.TrySubString1(context.Html, "broker-nt fr", "</div>", out text8) && FFHelper.TrySubString1(text8, "\"tel\"", "<", out text8) && FFHelper.TrySubString1(text8, ">", "", out text8))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(text8);
                }
                HtmlElement element5 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Contains, "div", "hsEvaluation", ref element5))
                {
                    List<HtmlElement> items = element5.GetElementsByTagName("span");
                    foreach (HtmlElement element6 in items)
                    {
                        // Each span classed "gray-tag fl" is appended to Traffic behind a comma.
                        // For example, tags "A" and "B" on an empty Traffic give ",A,B".
                        if (FFHelper.EqualsString(element6.CssClass, "gray-tag fl"))
                        {
                            HouseData data2 = data;
                            data2.Traffic = data2.Traffic + "," + element6.Text;
                        }
                    }
                    // Dropping the first character removes that leading comma, so ",A,B" becomes
                    // "A,B".
                    if ((!string.IsNullOrEmpty(data.Traffic) && (data.Traffic.Length > 0)))
                    {
                        data.Traffic = data.Traffic.Substring(1);
                    }
                }
                element5 = null;
                // The same block is looked up again for its li items. Each li classed "json" adds
                // its first paragraph's text to Content, followed by "<br />".
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Contains, "div", "hsEvaluation", ref element5))
                {
                    List<HtmlElement> items = element5.GetElementsByTagName("li");
                    foreach (HtmlElement element10 in items)
                    {
                        if (FFHelper.EqualsString(element10.CssClass, "json"))
                        {
                            HtmlElement element11 = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(element10, "p", ref element11))
                            {
                                HouseData data3 = data;
                                data3.Content = data3.Content + element11.Text + "<br />";
                            }
                        }
                    }
                }
                HtmlElement element7 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Contains, "div", "guideMinmapCon", ref element7))
                {
                    List<HtmlElement> items = element7.GetElementsByTagName("img");
                    foreach (HtmlElement element12 in items)
                    {
                        HouseImage image = new HouseImage();
                        // The data-zoom-image attribute is preferred, with src as the fallback
                        // when it is empty; both pass through ClearHTML.
                        image.Image = FFHelper.ClearHTML(element12.GetAttributeString("data-zoom-image", ""));
                        if (string.IsNullOrEmpty(image.Image))
                        {
                            image.Image = FFHelper.ClearHTML(element12.GetAttributeString("src", ""));
                        }
                        // Images whose markup contains "户型" (layout) go to HouseTypeImages, and
                        // all others in this gallery go to Images.
                        if (FFHelper.ContainsString(element12.XHTML, "户型"))
                        {
                            image.ImageType = HouseImageEnum.HouseType;
                            data.HouseTypeImages.Add(image);
                        }
                        else
                        {
                            image.ImageType = HouseImageEnum.House;
                            data.Images.Add(image);
                        }
                    }
                }
                HtmlElement element8 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Contains, "ul", "guideMinmapConGarden", ref element8))
                {
                    List<HtmlElement> items = element8.GetElementsByTagName("img");
                    foreach (HtmlElement element13 in items)
                    {
                        HouseImage image2 = new HouseImage();
                        // Garden images prefer data-src, fall back to src, and are always filed as
                        // Area images.
                        image2.Image = FFHelper.ClearHTML(element13.GetAttributeString("data-src", ""));
                        if (string.IsNullOrEmpty(image2.Image))
                        {
                            image2.Image = FFHelper.ClearHTML(element13.GetAttributeString("src", ""));
                        }
                        image2.ImageType = HouseImageEnum.Area;
                        data.AreaImages.Add(image2);
                    }
                }
            }
        }
    }
}
