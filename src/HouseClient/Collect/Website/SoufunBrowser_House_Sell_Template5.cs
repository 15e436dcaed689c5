/*
 * Cleans a listing page's HTML and pulls sale-listing fields out of it into a HouseData. The
 * four-argument ClearHtml cuts out one block bounded by two markers per call. The one-argument
 * ClearHtml repeats such cuts in capped loops and tidies semicolons and entities. GetDetailResult
 * fetches and cleans the page only when context.Html is empty. It then reads fields in two ways:
 * string cuts on context.Html through FFHelper, and element lookups on context.HtmlDocument
 * through OpenlabHtmlHelper, so both must describe the same page. Several blocks write the same
 * HouseData field, and a later block overwrites an earlier one, so block order decides which page
 * layout wins.
 */
using System;
using System.IO;

using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;



using HouseClient.WebInfoExtracter;


using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Has only static members and no fields. All state lives in the CollectContext and HouseData
    /// passed in, so calls share nothing.
    /// </summary>
    public class SoufunBrowser_House_Sell_Template5
    {
        /// <summary>
        /// 多次清理垃圾代码
        /// </summary>
        public static string ClearHtml(string html, string bS, string eS, string replace)
        {
            // Finds bS, then the first eS after it, and treats the span from bS through the end of
            // eS as one block. For example, with html "x \"&#0070abc\" y", bS "\"&#0070", eS "\""
            // and replace "\"\"", iStart is 2 and the search resumes at 9, finding the quote at
            // 12. iEnd is 13, the block is "\"&#0070abc\"", and the result is "x \"\" y".
            string s = string.Empty;
            // Any exception is swallowed. Because html is only reassigned as the last step, a
            // failure returns the input unchanged, and a null html comes back as null.
            try
            {
                int iStart = html.IndexOf(bS);
                if (iStart > 0)
                {
                    // The end search starts past the whole start marker, so an eS inside bS is
                    // never taken. Adding eS.Length puts the end marker itself inside the block.
                    int iEnd = html.IndexOf(eS, iStart + bS.Length) + eS.Length;
                    if (iEnd > iStart)
                    {
                        s = html.Substring(iStart, iEnd - iStart);
                        // An empty or null replace hands the whole block to FFHelper.ClearStrings.
                        // Otherwise string.Replace swaps every occurrence of that exact block, not
                        // just the first.
                        if (string.IsNullOrEmpty(replace))
                        {
                            html = FFHelper.ClearStrings(html, s);
                        }
                        else
                        {
                            html = html.Replace(s, replace);
                        }
                    }
                }
            }
            catch
            {
            }
            //返回值：过滤Html代码
            return html;
        }
        /// <summary>
        /// Runs the cleanup passes in a fixed order. It removes "&lt;DIV&lt;!--" … "&lt;/DIV&gt;"
        /// blocks, then blanks quoted values that start with "\"&amp;#0070", then collapses
        /// repeated semicolons, then handles entities. Each loop repeats while its marker is still
        /// present, because one pass of the four-argument overload cuts only one distinct block.
        /// The caps of 50 and 1000 stop a loop whose pass leaves the marker in place. html must not
        /// be null, since Contains would throw outside any try.
        /// </summary>
        public static string ClearHtml(string html)
        {
            int index = 0;
            while (html.Contains("<DIV<!--"))
            {
                html = ClearHtml(html, "<DIV<!--", "</DIV>", string.Empty);
                index++;
                if (index == 50) break;
            }
            index = 0;
            // The empty quotes passed as the replacement keep the attribute's quote pair intact
            // while its value is dropped.
            while (html.Contains("\"&#0070"))
            {
                html = ClearHtml(html, "\"&#0070", "\"", "\"\"");
                index++;
                if (index == 50) break;
            }
            index = 0;
            // string.Replace works on non-overlapping pairs, so ";;;;" becomes ";;" on the first
            // pass and ";" on the second. Hence the loop.
            while (html.Contains(";;"))
            {
                html = html.Replace(";;", ";");
                index++;
                if (index == 1000) break;
            }
            // This entity is converted before the general "&#" clearing on the next line, so it is
            // still whole when matched.
            html = html.Replace("&#183;", "·");
            html = FFHelper.ClearStrings(html, "&#");
            return html;
        }
        /// <summary>
        /// 获取详细结果
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            #region 1级查找

            // The download and cleanup happen only when no HTML was supplied. A caller that fills
            // context.Html itself must also set a matching context.HtmlDocument, because the
            // element lookups below use it without checking. The status text returned by the
            // download is not examined.
            if (string.IsNullOrEmpty(context.Html))
            {
                string statusDescript = string.Empty;
                HousePostData postData = new HousePostData(System.Text.Encoding.UTF8, new HttpClient());

                postData.DownloadString(context.PageUrl, context.PageUrl, null, ref context.Html, ref statusDescript);

                context.Html = SoufunBrowser_House_Sell_Template5.ClearHtml(context.Html);
                context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);
            }

            string totalHtml = context.Html;
            string innerHtml = string.Empty;
            // The three class variants are tried in order, and the first hit sets innerHtml as the
            // region up to "content-item". Only the price lookup reads innerHtml.
            if (!FFHelper.TrySubString1(totalHtml, "\"tab-cont-right sty1\"", "\"content-item\"", out innerHtml))
            {
                if (!FFHelper.TrySubString1(totalHtml, "\"tab-cont-right\"", "\"content-item\"", out innerHtml))
                {
                    FFHelper.TrySubString1(totalHtml, "\"tab-cont-right tab-cont-yx\"", "\"content-item\"", out innerHtml);
                }
            }
            #region 标题
            {
                string value = string.Empty;

                // Three title sources are tried in order. In the two "</div>"-bounded cuts, a
                // second cut after ">" drops the rest of the opening tag before the markup is
                // cleared. The "view_bj" variant is stored as TrySubString5 returns it, without
                // ClearHTML.
                if (FFHelper.TrySubString1(context.Html, "\"lpname\"", "</div>", out value))
                {
                    if (FFHelper.TrySubString1(value, ">", "", out value))
                    {
                        data.Title = FFHelper.ClearHTML(value);
                    }
                }
                else if (FFHelper.TrySubString5(context.Html, "\"view_bj\"", out value))
                {
                    data.Title = value;
                }
                else if (FFHelper.TrySubString1(context.Html, "\"title rel\"", "</div>", out value))
                {
                    if (FFHelper.TrySubString1(value, ">", "", out value))
                    {
                        data.Title = FFHelper.ClearHTML(value);
                    }
                }
            }
            #endregion
            #region 单价
            {
                string value = string.Empty;
                // Two markup variants are accepted; the second has a double space in its class.
                // The cut stops at the unit "万", and the text after the first ">" goes to
                // PerDataExtracter.TryParsePrice, which writes into data.
                if (FFHelper.TrySubString1(innerHtml, "\"trl-item price_esf", "万", out value)
                    || FFHelper.TrySubString1(innerHtml, "\"trl-item  price_esf sty1", "万", out value)
                    )
                {
                    if (FFHelper.TrySubString1(value, ">", "", out value))
                    {
                        PerDataExtracter.TryParsePrice(value, ref data);
                    }
                }
            }
            #endregion

            #region Html元素

            HtmlElement _builderElement = null;

            // The first matching container wins. Each div inside whose class contains "trl-item1"
            // is one labelled attribute, with its value in a nested "tt" div.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "tab-cont-right sty1", ref _builderElement)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "tab-cont-right", ref _builderElement)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "tab-cont-right tab-cont-yx", ref _builderElement)
                )
            {
                foreach (HtmlElement child in _builderElement.GetElementsByTagName("div"))
                {
                    HtmlElement childElement = child as HtmlElement;

                    if (!FFHelper.ContainsString(childElement.CssClass, "trl-item1"))
                    {
                        continue;
                    }

                    HtmlElement childElement2 = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(childElement, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "tt", ref childElement2))
                    {
                        // The label test reads the whole item's text, and the first matching label
                        // wins. "层" is a single character and is checked last, so it only decides
                        // items that matched none of the longer labels.
                        if (FFHelper.ContainsString(childElement.Text, "户型"))
                        {
                            PerDataExtracter.TryParseHouseType1(childElement2.Text, ref data);
                        }
                        else if (FFHelper.ContainsString(childElement.Text, "面积"))
                        {
                            PerDataExtracter.TryParseBuildArea(childElement2.Text, ref data);
                        }
                        else if (FFHelper.ContainsString(childElement.Text, "装修"))
                        {
                            data.FitmentType = childElement2.Text;
                        }
                        else if (FFHelper.ContainsString(childElement.Text, "朝向"))
                        {
                            data.HouseOri = childElement2.Text;
                        }
                        else if (FFHelper.ContainsString(childElement.Text, "层"))
                        {
                            // Unlike the other branches, floor parsing gets the whole item's text
                            // rather than just the "tt" value, although a "tt" div must still
                            // exist.
                            PerDataExtracter.TryParseHouseFloor(childElement.Text, ref data);
                        }
                    }
                }
            }

            HtmlElement compileElement = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "tr-line", ref compileElement))
            {
                foreach (HtmlElement child in compileElement.GetElementsByTagName("div"))
                {
                    HtmlElement childElement = child as HtmlElement;

                    // Here the class must equal "trl-item2 clearfix" exactly, unlike the
                    // contains-test used for "trl-item1" above.
                    if (!FFHelper.EqualsString(childElement.CssClass, "trl-item2 clearfix"))
                    {
                        continue;
                    }

                    HtmlElement childElement2 = null;

                    if (OpenlabHtmlHelper.TryGetHtmlElement(childElement, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "lab", ref childElement2))
                    {
                        //区域
                        if (FFHelper.ContainsString(childElement2.Text, "小") && FFHelper.ContainsString(childElement2.Text, "区"))
                        {
                            // The community test needs both "小" and "区", and the region test needs
                            // "区" and "域". Any label that passes the first test never reaches the
                            // second.
                            List<HtmlElement> elements = childElement.GetElementsByTagName("a");

                            // With exactly two links, the first link's text is the community name.
                            // Any other count falls back to the "rcont" text, first through
                            // TrySubString5, then through a "</div>"-bounded cut after the tag's
                            // ">".
                            if (elements.Count == 2)
                            {
                                data.AreaName = elements[0].Text;
                            }
                            else
                            {
                                string value = string.Empty;
                                if (FFHelper.TrySubString5(childElement.HTML, "\"rcont\"", out value))
                                {
                                    data.AreaName = value;
                                }
                                else if (FFHelper.TrySubString1(childElement.HTML, "\"rcont\"", "</div>", out value))
                                {
                                    if (FFHelper.TrySubString1(value, ">", "", out value))
                                    {
                                        data.AreaName = FFHelper.ClearHTML(value);
                                    }
                                }
                            }
                        }
                        else if (FFHelper.ContainsString(childElement2.Text, "区") && FFHelper.ContainsString(childElement2.Text, "域"))
                        {
                            // The links are split out in page order. The first fills Wymc and the
                            // second CommName. A single link leaves CommName untouched, and links
                            // beyond the second are ignored.
                            List<string> areas = FFHelper.SplitByHtmlElement(childElement.HTML, "a");
                            if (areas.Count > 0)
                            {
                                data.Wymc = areas[0];
                            }
                            if (areas.Count > 1)
                            {
                                data.CommName = areas[1];
                            }
                        }
                    }
                }
            }

            string value2;

            value2 = string.Empty;
            HtmlElement element = null;
            // A hidden input whose class equals "AgentTel" is preferred, and its value attribute
            // is read with "" as the default. Only when it is absent is the "yezhu400big" text cut
            // used. CustomerData must already exist.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteEqual, "input", "AgentTel", ref element))
            {
                data.CustomerData.CustomerTel = element.GetAttributeString("value", "");
            }
            else if (FFHelper.TrySubString5(context.Html, "\"yezhu400big\"", out value2))
            {
                data.CustomerData.CustomerTel = value2;
            }

            //联系人
            element = null;
            // Same pattern as the phone: the "AgentName" input first, then the "zf_jjname" text.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteEqual, "input", "AgentName", ref element))
            {
                data.CustomerData.Customer = element.GetAttributeString("value", "");
            }
            else if (FFHelper.TrySubString5(context.Html, "\"zf_jjname\"", out value2))
            {
                data.CustomerData.Customer = value2;
            }

            #endregion

            #region 基本

            // All the remaining fields, including property type, parameters, description, images
            // and video, are read only for browser-sourced pages. The fields above are read either
            // way.
            if (context.IsBrowser)
            {
                //主类型, 对数据进行整理
                string value = string.Empty;
                // Only a property type mentioning "别墅" changes data. Any other type leaves SubType
                // as it was.
                if (FFHelper.TrySubString1(context.Html, "物业类型", 5, "</span>", out value))
                {
                    if (FFHelper.ContainsString(value, "别墅"))
                    {
                        data.SubType = HouseDataSubType.Villa;
                    }
                }

                value = string.Empty;

                #region 旧的参数信息
                // The older parameter table is cut out once. Each label is then searched only
                // inside that region, so matching text elsewhere on the page is not picked up.
                if (FFHelper.TrySubString1(context.Html, "\"cont clearfix qu_bianqu1\"", "\"content-item\"", out value))
                {
                    value2 = string.Empty;
                    if (FFHelper.TrySubString1(value, "建筑年代", 5, "</span>", out value2))
                    {
                        data.HouseAge = (int)PerDataExtracter.ParseHouseYear(value2);
                    }
                    value2 = string.Empty;
                    if (FFHelper.TrySubString1(value, "建筑形式", 5, "</span>", out value2))
                    {
                        data.VillaData.BuildeType = FFHelper.ClearHTML(value2);
                    }

                    if (FFHelper.TrySubString1(value, "厅结构", 5, "</span>", out value2))
                    {
                        data.VillaData.RoomType = FFHelper.ClearHTML(value2);
                    }
                    value2 = string.Empty;
                    if (FFHelper.TrySubString1(value, "进门朝向", 5, "</span>", out value2))
                    {
                        data.HouseOri = FFHelper.ClearHTML(value2);
                    }
                    value2 = string.Empty;
                    // The area is the cleaned text before "平米". float.TryParse assigns 0 to its
                    // out field when parsing fails, so a non-numeric value overwrites BasementSize
                    // with 0.
                    if (FFHelper.TrySubString1(value, "地下室面积", 5, "</span>", out value2))
                    {
                        value2 = FFHelper.ClearHTML(value2);
                        if (FFHelper.TrySubString1(value2, "", "平米", out value2))
                        {
                            float.TryParse(value2, out data.VillaData.BasementSize);
                        }
                    }
                    value2 = string.Empty;
                    // The same basement field is read again, this time keeping only the text in
                    // parentheses as BasementType.
                    if (FFHelper.TrySubString1(value, "地下室面积", 5, "</span>", out value2))
                    {
                        value2 = FFHelper.ClearHTML(value2);
                        if (FFHelper.TrySubString1(value2, "(", ")", out value2))
                        {
                            data.VillaData.BasementType = value2;
                        }
                    }
                    value2 = string.Empty;

                    if (FFHelper.TrySubString1(value, "花园面积", 5, "</span>", out value2))
                    {
                        value2 = FFHelper.ClearHTML(value2);
                        if (FFHelper.TrySubString1(value2, "", "平米", out value2))
                        {
                            float.TryParse(value2, out data.VillaData.GardenSize);
                        }
                    }
                    value2 = string.Empty;
                    if (FFHelper.TrySubString1(value, "车库数量", 5, "</span>", out value2))
                    {
                        value2 = FFHelper.ClearHTML(value2);
                        // int.TryParse likewise stores 0 on failure, overwriting any earlier
                        // count.
                        int.TryParse(value2, out data.VillaData.CarStoreCount);
                    }

                    value2 = string.Empty;
                    if (FFHelper.TrySubString1(value, "车位数量", 5, "</span>", out value2))
                    {
                        value2 = FFHelper.ClearHTML(value2);
                        int.TryParse(value2, out data.VillaData.CarParkingPlace);
                    }
                    value2 = string.Empty;
                    if (FFHelper.TrySubString1(value, "配套设施", 5, "</span>", out value2))
                    {
                        value2 = FFHelper.ClearHTML(value2);
                        // The split uses only the ASCII comma. Items are appended, so running this
                        // twice on the same data would duplicate them.
                        data.VillaData.HaveList.AddRange(value2.Split(','));
                    }

                }
                #endregion

                #region 新的参数数据
                {
                    element = null;
                    // This runs after the older table, so when both layouts are present the build
                    // year from this block replaces the earlier one.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "content-item fydes-item", ref element))
                    {
                        value2 = string.Empty;
                        if (FFHelper.TrySubString1(element.HTML, "建筑年代", 5, "</span>", out value2))
                        {
                            data.HouseAge = (int)PerDataExtracter.ParseHouseYear(value2);
                        }
                    }

                    value = string.Empty;
                    // This label ends in a full-width colon and is searched across the whole page.
                    // Its items are appended to RentData.HouseHave, not to VillaData.HaveList.
                    if (FFHelper.TrySubString1(context.Html, "配套设施：", "</dt>", out value))
                    {
                        value = FFHelper.ClearHTML(value);
                        data.RentData.HouseHave.AddRange(value.Split(','));
                    }
                }



                element = null;
                // Each list item is one description section, identified by the heading text in its
                // HTML. An item is handled by the first heading it contains.
                if (
                    OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "ul", "fyms_modify", ref element)
                    || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "ul", "fyms_modify fyms_modifysm", ref element)
                    )
                {
                    List<HtmlElement> childElements = element.GetElementsByTagName("li");

                    foreach (HtmlElement child in childElements)
                    {
                        if (FFHelper.ContainsString(child.HTML, "核心卖点"))
                        {
                            HtmlElement child2 = null;
                            // For the selling-point section, the first top-level div inside the
                            // content div is preferred, then the content div itself. Without that
                            // div, the item's own inner HTML is used with the heading removed and
                            // trimmed.
                            if (OpenlabHtmlHelper.TryGetHtmlElement(child, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "fyms_con floatl gray3", ref child2))
                            {
                                HtmlElement child3 = null;
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(child2, "div", ref child3))
                                {
                                    data.Content = child3.InnerHtml;
                                }
                                else
                                {
                                    data.Content = child2.InnerHtml;
                                }
                            }
                            else
                            {
                                data.Content = FFHelper.ClearStrings(child.InnerHtml, "核心卖点").Trim();
                            }
                        }
                        else if (FFHelper.ContainsString(child.HTML, "业主心态"))
                        {
                            // These sections use plain text, not HTML, with their heading removed.
                            data.YeZhuXingTai = FFHelper.ClearStrings(child.Text, "业主心态");
                        }
                        else if (FFHelper.ContainsString(child.HTML, "小区配套"))
                        {
                            data.XiaoQuPeiTao = FFHelper.ClearStrings(child.Text, "小区配套");
                        }
                        else if (FFHelper.ContainsString(child.HTML, "税费分析"))
                        {
                            data.TaxInfo = FFHelper.ClearStrings(child.Text, "税费分析");
                        }
                    }
                }

                //新
                element = null;
                // This runs after the section list, so a "pcont" block replaces any Content taken
                // from a selling-point section.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "pcont", ref element))
                {
                    data.Content = element.InnerHtml;
                }

                element = null;
                // The check code is the text of an "rcont" span nested inside the "teshu" span.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "span", "teshu", ref element))
                {
                    HtmlElement element2 = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(element, TryGetHEByTagEnum.ClassAttrubiteLike, "span", "rcont", ref element2))
                    {
                        data.CheckCode = element2.Text;
                    }
                }


                #endregion

                #region 图片
                {
                    HtmlElement photoList = null;

                    // The "big-img" layout is tried first. The other photo layouts are consulted
                    // only when it is absent.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "big-img", ref photoList))
                    {
                        List<HtmlElement> list = photoList.GetElementsByTagName("img");

                        foreach (HtmlElement child in list)
                        {
                            HtmlElement element2 = child as HtmlElement;

                            HouseImage image = new HouseImage();

                            image.Image = element2.GetAttributeString("src", string.Empty);

                            // Image links matching the ".htm" and ".png" check are skipped and
                            // never added.
                            if (FFHelper.ContainsString(image.Image, ".htm", ".png"))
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
                            // Any non-empty link with no "http" left is resolved against the page URL.
                            if (!string.IsNullOrEmpty(image.Image) && !FFHelper.ContainsString(image.Image, "http"))
                            {
                                image.Image = FFHelper.GetAbsoluteUrl(image.Image, context.PageUrl);
                            }

                            // The data-src fallback is stored as read and is not passed through
                            // the URL rewriting above.
                            if (string.IsNullOrEmpty(image.Image))
                            {
                                image.Image = element2.GetAttributeString("data-src", string.Empty);
                            }

                            string html = System.Web.HttpUtility.HtmlDecode(element2.XHTML);

                            // The decoded tag markup, not the URL, decides the bucket. "户" is
                            // checked before "实景", and anything matching neither goes to the
                            // general images. Each img adds one entry, with no duplicate check.
                            if (FFHelper.ContainsString(html, "户"))
                            {
                                image.ImageType = HouseImageEnum.HouseType;
                                data.HouseTypeImages.Add(image);
                            }
                            else if (FFHelper.ContainsString(html, "实景"))
                            {
                                image.ImageType = HouseImageEnum.HouseArea;
                                data.AreaImages.Add(image);
                            }
                            else
                            {
                                image.ImageType = HouseImageEnum.PropertyImages;
                                data.Images.Add(image);
                            }
                        }
                    }
                    else
                    {
                        // The fallback layout is matched either by an exact "_housePhotoList"
                        // class or by a class like "cont-sty1 clearfix".
                        if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteEqual, "div", "_housePhotoList", ref photoList)
                       || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassAttrubiteLike, "div", "cont-sty1 clearfix", ref photoList))
                        {
                            List<HtmlElement> list = photoList.GetElementsByTagName("img");

                            foreach (HtmlElement child in list)
                            {
                                HtmlElement element2 = child as HtmlElement;
                                // Only lazy-loaded images with class exactly "loadimg" count.
                                // Their URL comes from data-src2, then data-src, without any
                                // scheme or relative-link handling.
                                if (FFHelper.EqualsString(element2.CssClass, "loadimg"))
                                {
                                    HouseImage image = new HouseImage();

                                    image.Image = element2.GetAttributeString("data-src2", string.Empty);
                                    if (string.IsNullOrEmpty(image.Image))
                                    {
                                        image.Image = element2.GetAttributeString("data-src", string.Empty);
                                    }

                                    string html = System.Web.HttpUtility.HtmlDecode(element2.XHTML);

                                    if (FFHelper.ContainsString(html, "户"))
                                    {
                                        image.ImageType = HouseImageEnum.HouseType;
                                        data.HouseTypeImages.Add(image);
                                    }
                                    else if (FFHelper.ContainsString(html, "实景"))
                                    {
                                        image.ImageType = HouseImageEnum.HouseArea;
                                        data.AreaImages.Add(image);
                                    }
                                    else
                                    {
                                        image.ImageType = HouseImageEnum.PropertyImages;
                                        data.Images.Add(image);
                                    }
                                }
                            }
                        }
                    }

                    value = string.Empty;

                    // The video URL is the text between ".housevideourl" and the next ";".
                    if (FFHelper.TrySubString1(context.Html, ".housevideourl", ";", out value))
                    {
                        // Removes the leading "=" and the surrounding quotes, keeping any "=" inside
                        // the URL's query string.
                        data.VideoUrl = value.Trim().TrimStart('=').Trim().Trim('"', '\'');
                        if (!string.IsNullOrEmpty(data.VideoUrl))
                        {
                            if (!data.VideoUrl.ToLower().Contains("http"))
                            {
                                data.VideoUrl = "http:" + data.VideoUrl;
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            #endregion
        }
    }
}
