/*
 * Fills a HouseData object from one house listing page, for either a for-sale or a rental listing.
 * Every entry point builds a CollectContext, either by downloading the URL itself or by wrapping a
 * browser, and passes it with the target object to the static GetData. GetData picks the sale or
 * rent parser from the page URL. Each parser finds elements by tag and class name and copies their
 * text into data fields, so a field whose element or label is missing keeps whatever value it had.
 * Description, amenities and pictures are read only when the context's IsBrowser flag is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Openlab.Utils.Html;
using HouseCommon;
using System.Web;

namespace HouseClient.WebInfoExtracter.Website {
    public class KeSpiderForBrowser : HouseClient.HouseData {
        /// <summary>
        /// A URL equal to "Supported" returns at once without changing any state. Any other URL is
        /// downloaded as UTF-8, parsed into the HtmlDocument the static parsers query, and marked
        /// IsBrowser so this path also collects description and images.
        /// </summary>
        public override void GetDataByUrl(string url) {
            if (FFHelper.EqualsString(url, "Supported")) {
                return;
            }
            this.CurrentUrl = url;
            // The page is fetched with a new client on each call, so nothing is cached between
            // calls.
            HousePostData client = new HousePostData(Encoding.UTF8, new HttpClient());
            string html = client.DownloadString(url);
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument=HtmlDocument.Create(context.Html);
            context.Encoding = System.Text.Encoding.UTF8;
            KeSpiderForBrowser.GetData(context, this);
        }
        /// <summary>
        /// This overload and the WebBrowser overload below differ only in the browser type they
        /// wrap. Both decode as UTF-8 and fill this same object.
        /// </summary>
        public override void GetData(HouseClient.IDddWebBrowser browser) {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        /// <summary>
        /// Sale and rent both go through one path, because GetData tells the two kinds apart from
        /// the page URL, not from which override was called.
        /// </summary>
        public override void GetSellData(System.Windows.Forms.WebBrowser browser) {
            GetData(browser);
        }
        public override void GetRentData(System.Windows.Forms.WebBrowser browser) {
            GetData(browser);
        }
        public void GetData(System.Windows.Forms.WebBrowser browser) {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        /// <summary>
        /// A URL containing "esf" or "ers" is treated as a sale listing; any other URL is treated
        /// as a rental. For example, a path like /ershoufang/123.html matches "ers". DataType is
        /// set before parsing so the result is typed even when no field can be extracted.
        /// </summary>
        public static void GetData(CollectContext context, HouseClient.HouseData data) {
            if (FFHelper.ContainsString(context.PageUrl, "esf", "ers")) {
                data.DataType = HouseDataType.二手房;
                GetData_Sell(context, data);
            } else {
                data.DataType = HouseDataType.租房;
                GetData_Rent(context, data);
            }
        }
        public static void GetData_Sell(CollectContext context, HouseClient.HouseData data) {
            HtmlElement he = null;
            // The title comes from the first h1 on the page.
            bool isOk = OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref he);
            if (isOk) {
                data.Title = he.Text.Trim();
            }
            HtmlElement heTotalPrice = null;
            // TryParsePrice takes data by ref and writes the price fields itself when the span
            // text parses.
            isOk = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "span", "total", ref heTotalPrice);
            if (isOk) {
                PerDataExtracter.TryParsePrice(heTotalPrice.Text, ref data);
            }

            HtmlElement heBaseDiv = null;
            // The "base" block is searched as raw markup. Each value is the text between its label
            // and the next "</li>", so the order of the list items does not matter. A label that
            // is missing just skips that field.
            isOk = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "base", ref heBaseDiv);
            if (isOk) {
                string houseBase = heBaseDiv.HTML;
                string strHouseType = string.Empty;
                if (FFHelper.TrySubString1(houseBase, @"房屋户型", "</li>", out strHouseType)) {
                    PerDataExtracter.TryParseHouseType1(strHouseType, ref data);
                }
                string strHouseFloor = string.Empty;
                if (FFHelper.TrySubString1(houseBase, @"所在楼层", "</li>", out strHouseFloor)) {
                    PerDataExtracter.TryParseHouseFloor(strHouseFloor, ref data);
                }
                string strHouseArea = string.Empty;
                // The short label "面积" matches the first list item that contains it. If another
                // item holding that word came earlier, it would be the one parsed.
                if (FFHelper.TrySubString1(houseBase, @"面积", "</li>", out strHouseArea)) {
                    PerDataExtracter.TryParseBuildArea(strHouseArea, ref data);
                }
                string strHouseOri = string.Empty;
                if (FFHelper.TrySubString1(houseBase, @"房屋朝向", "</li>", out strHouseOri)) {
                    // The orientation is stored with tags and the character "朝" stripped out.
                    data.HouseOri = FFHelper.ClearHtmlAndStrings(strHouseOri, "朝");
                }
                string strHouseFit = string.Empty;
                if (FFHelper.TrySubString1(houseBase, @"装修情况", "</li>", out strHouseFit)) {
                    data.FitmentType = FFHelper.ClearHTML(strHouseFit);
                }
                string strHouseAge = string.Empty;
                if (FFHelper.TrySubString1(houseBase, @"年代", "</li>", out strHouseAge)) {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(strHouseAge);
                }
            }

            HtmlElement heAreaName = null;
            isOk = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "communityName", ref heAreaName);
            if (isOk) {
                HtmlElement heAName = null;
                // Only the first anchor in the communityName block is used.
                isOk = OpenlabHtmlHelper.TryGetTopHtmlElement(heAreaName, "a", ref heAName);
                if (isOk) {
                    data.AreaName = heAName.Text.Trim();
                }
            }

            HtmlElement heArea = null;
            isOk = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "areaName", ref heArea);
            if (isOk) {
                // The anchors are mapped by position: the first to Wymc, the second to CommName
                // and the third to Address. With fewer anchors, the later fields are left
                // unchanged.
                List<HtmlElement> areas = heArea.GetElementsByTagName("a");
                if (areas.Count > 0) {
                    data.Wymc = areas[0].Text;
                }
                if (areas.Count > 1) {
                    data.CommName = areas[1].Text;
                }
                if (areas.Count > 2) {
                    data.Address = areas[2].Text;
                }
            }

            // Content is overwritten on every browser parse, even with an empty string when the
            // block is missing.
            if (context.IsBrowser) {
                string strContent = string.Empty;
                HtmlElement heContent = null;
                isOk = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "introContent showbasemore", ref heContent);
                if (isOk) {
                    int indexDiv = 0;
                    // Only child divs whose class is exactly "content" count. The first such div
                    // is skipped and the rest are joined, each followed by CRLF. For example,
                    // three matching divs give the text of the second and third.
                    foreach (HtmlElement child in heContent.GetElementsByTagName("div")) {
                        if (FFHelper.EqualsString(child.CssClass, "content")) {
                            indexDiv++;
                            if (indexDiv == 1) {
                                continue;
                            }
                            strContent += child.Text + "\r\n";
                        }
                    }
                }
                data.Content = strContent;
            }

            if (context.IsBrowser) {
                HtmlElement heImg = null;
                // Each img in the picture block becomes one HouseImage.
                isOk = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "content-wrapper housePic", ref heImg);
                if (isOk) {
                    foreach (HtmlElement child in heImg.GetElementsByTagName("img")) {
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = child.GetAttributeString("src", string.Empty);
                        if (string.IsNullOrEmpty(houseImage.Image)) {
                            // When src is empty, data-src is used instead. This covers images that
                            // are not yet loaded.
                            houseImage.Image = child.GetAttributeString("data-src", string.Empty);
                        }
                        // The element markup is HTML-decoded before the keyword tests, so a
                        // keyword written as an entity still matches. A "户" match is tested first,
                        // so markup containing both "户" and "景" is filed as a layout image.
                        string strHttpXml = HttpUtility.HtmlDecode(child.XHTML);
                        if (FFHelper.ContainsString(strHttpXml, @"户")) {
                            houseImage.ImageType = HouseImageEnum.户型;
                            data.HouseTypeImages.Add(houseImage);
                        } else if (FFHelper.ContainsString(strHttpXml, @"景")) {
                            houseImage.ImageType = HouseImageEnum.区域;
                            data.AreaImages.Add(houseImage);
                        } else {
                            houseImage.ImageType = HouseImageEnum.普通;
                            data.Images.Add(houseImage);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rental pages use different class names from sale pages. Fields come from the title
        /// paragraph, the aside price, a table of spans, an info block and a breadcrumb-like anchor
        /// list.
        /// </summary>
        public static void GetData_Rent(CollectContext context, HouseClient.HouseData data) {
            #region 名称
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "p", "content__title", ref he)) {
                // The "·" separators are removed from the title text.
                data.Title = FFHelper.ClearStrings(he.Text, @"·");
            }
            #endregion

            #region 价格
            HtmlElement heTotalPrice = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "p", "content__aside--title", ref heTotalPrice)) {
                HtmlElement totalPrice = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(heTotalPrice, "span", ref totalPrice)) {
                    PerDataExtracter.TryParsePrice(totalPrice.Text, ref data);
                }
            }
            // Rent type is reset to whole-unit on every call and is switched only when a span
            // below mentions "合租".
            data.RentData.RentType = RentType.整租;// 默认都是整租
            #endregion

            HtmlElement he2 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "p", "content__article__table", ref he2)) {
                // Each span is classified by the first keyword it contains, in this order: "合租",
                // "室", "㎡", "朝". A span holding several keywords feeds only the first branch that
                // matches.
                foreach (HtmlElement child in he2.GetElementsByTagName("span")) {
                    string text = FFHelper.ClearHTML(child.Text);
                    if (FFHelper.ContainsString(text, @"合租")) {
                        data.RentData.RentType = RentType.合租;
                    } else if (FFHelper.ContainsString(text, @"室")) {
                        PerDataExtracter.TryParseHouseType1(text, ref data);
                    } else if (FFHelper.ContainsString(text, @"㎡")) {
                        // The area is the integer taken before "㎡". For example, "89㎡" gives 89.
                        data.BuildArea = FFHelper.SubLastIntFromString(text, @"㎡");
                    } else if (FFHelper.ContainsString(text, @"朝")) {
                        data.HouseOri = FFHelper.ClearHTML(text);
                    }
                }
            }

            HtmlElement he3 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "content__article__info", ref he3)) {
                string strHouseFloor = string.Empty;
                // The floor label here ends in a full-width colon, unlike the sale page.
                if (FFHelper.TrySubString1(he3.HTML, @"楼层：", "</li>", out strHouseFloor)) {
                    PerDataExtracter.TryParseHouseFloor(strHouseFloor, ref data);
                }
            }

            HtmlElement he4 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "p", "bottom__list--item__des", ref he4)) {
                // Only the first two anchors are used, for Wymc and CommName. Address is not set
                // on rental pages.
                List<HtmlElement> areas = he4.GetElementsByTagName("a");
                if (areas.Count > 0) {
                    data.Wymc = areas[0].Text;
                }
                if (areas.Count > 1) {
                    data.CommName = areas[1].Text;
                }
            }

            if (context.IsBrowser) {
                // HouseHave is cleared first, so parsing the same object twice does not duplicate
                // the amenities. The he2 variable is reused here for the amenities list.
                data.RentData.HouseHave.Clear();
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "ul", "content__article__info2", ref he2)) {
                    foreach (HtmlElement child in he2.GetElementsByTagName("li")) {
                        // Any item whose text contains "配套" is skipped. The remaining item texts
                        // are stored as they are.
                        if (FFHelper.ContainsString(child.Text, "配套")) {
                            continue;
                        }
                        data.RentData.HouseHave.Add(child.Text);
                    }
                }

                HtmlElement he5 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "ul", "content__article__slide__wrapper", ref he5)) {
                    foreach (HtmlElement child in he5.GetElementsByTagName("img")) {
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = child.GetAttributeString("data-src", "");
                        // Only the part of data-src before ".jpg" is kept. A fixed size suffix is
                        // then appended. For example, "x.jpg!m" becomes "x.jpg.1200x1200.jpg". An
                        // image with nothing left after trimming is skipped.
                        FFHelper.TrySubString1(houseImage.Image, "", ".jpg", out houseImage.Image);
                        if (string.IsNullOrEmpty(houseImage.Image)) {
                            continue;
                        }
                        houseImage.Image += ".jpg.1200x1200.jpg";
                        data.AddPictureByHouseImage(houseImage);
                    }
                }
            }
            return;
        }
    }
}
