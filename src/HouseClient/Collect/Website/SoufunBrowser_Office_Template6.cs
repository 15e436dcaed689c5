/*
 * Fills a HouseData record from one office listing detail page that uses template 6.
 * GetDetailResult reads the collect context's raw HTML in two ways. Title, price, phone and
 * contact name come from plain string cuts between markers. Building info, area and property names
 * come from an HtmlDocument parsed from the same HTML. A field is written only when its marker or
 * element is found, so anything the caller already put in data stays for parts the page lacks.
 * Amenities, description and images are read only for browser-fetched pages, and two of those
 * lookups use the context's own HtmlDocument rather than the one parsed here.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_Office_Template6
    {
        /// <summary>
        /// data is passed by ref and changed field by field, and nothing is returned. A page that
        /// matches none of the markers leaves data unchanged.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            String pageHtml = context.Html;
            String getStr = String.Empty;

            // 获得标题
            if (context.Html.TrySubString5("\"lpname\"", out getStr))
            {
                data.Title = getStr.ClearHTML();
            }
            else if (context.Html.TrySubString5("\"title\"", out getStr))
            {
                data.Title = getStr.ClearHTML();
            }

            // 获得出售价格
            getStr = String.Empty;
            // Two price layouts are checked in order, and the second is used only when the first
            // marker is missing. In both cases the cut text is cut again after '>' before
            // TryParsePrice reads it.
            if (context.Html.TrySubString1("\"trl-item sty1\"", "</i>", out getStr))
            {
                if (getStr.TrySubString1(">", "", out getStr))
                {
                    PerDataExtracter.TryParsePrice(getStr, ref data);                    
                }
            }
            else if (context.Html.TrySubString1("\"trl-item price_es", "</div>", out getStr))
            {
                if (getStr.TrySubString1(">", "", out getStr))
                {
                    PerDataExtracter.TryParsePrice(getStr, ref data);                    
                }
            }
            
            HtmlDocument doc = HtmlDocument.Create(context.Html);

            // 获得物业类型名称, 面积, 朝向, 楼层， 装修等信息
            HtmlElement elementBuildInfo = null;
            // Only the first div with class tab-cont-right is used. If none is found, type, area,
            // orientation, floor and fitment stay unset.
            if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.TagName_ClassName, "div", "tab-cont-right", ref elementBuildInfo))
            {
                foreach (HtmlElement elementBuildInfoChild in elementBuildInfo.GetElementsByTagName("div"))
                {
                    // 解析面积等信息
                    if (elementBuildInfoChild.CssClass.ContainsString("trl-item1"))
                    {
                        String pageStr = elementBuildInfoChild.HTML;
                        String pageStr2 = String.Empty;

                        // 解析类型
                        if (pageStr.ContainsString("类型"))
                        {
                            if (pageStr.TrySubString5("\"tt\"", out pageStr2))
                            {
                                data.ShopData.Type = pageStr2;
                            }
                        }
                        // 解析面积
                        else if (pageStr.ContainsString("面积"))
                        {
                            if (pageStr.TrySubString5("\"tt\"", out pageStr2))
                            {
                                PerDataExtracter.TryParseBuildArea(pageStr2, ref data);
                            }
                        }
                        // 解析朝向
                        else if (pageStr.ContainsString("朝向"))
                        {
                            if (pageStr.TrySubString5("\"tt\"", out pageStr2))
                            {
                                data.HouseOri = pageStr2;
                            }
                        }
                        // 解析楼层
                        else if (pageStr.ContainsString("楼层"))
                        {                            
                            // Floor is read from the block's plain text with the label removed,
                            // not from the tt marker the other items use.
                            String getResult = elementBuildInfoChild.Text.ClearHtmlAndStrings("楼层");
                            PerDataExtracter.TryParseHouseFloor(getResult, ref data);
                        }
                        // 解析装修程度
                        else if (pageStr.ContainsString("装修"))
                        {
                            if (pageStr.TrySubString5("\"tt\"", out pageStr2))
                            {
                                String getStr22 = String.Empty;
                                // A bracketed note after the fitment level is dropped by keeping
                                // only the text before '('. For example, 'X(Y)' keeps X.
                                if (pageStr2.ContainsString("("))
                                {
                                    pageStr2.TrySubString1("", "(", out getStr22);
                                }
                                else
                                {
                                    getStr22 = pageStr2;
                                }
                                data.FitmentType = getStr22;
                            }
                        }
                    }
                }
            }

            // 楼盘名称, 区域, 物业名称在 "rcont" 中
            List<HtmlElement> elementRConts = new List<HtmlElement>();
            // Every div whose class equals rcont exactly is collected, in document order.
            foreach(HtmlElement elementDiv in doc.GetElementsByTagName("div"))
            {
                if (elementDiv.CssClass.EqualsString("rcont"))
                {
                    elementRConts.Add(elementDiv);
                }
            }

            // The rcont blocks are read only when exactly two are found. With none, one or three,
            // the area, property and complex names all stay unset. The first block gives the area
            // from its first link. The second gives the property name from its first link and the
            // complex name from its second.
            if (elementRConts.Count == 2)
            {
                // 区域
                List<HtmlElement> elementAs;    
                elementAs = elementRConts[0].GetElementsByTagName("a");
                if (elementAs.Count > 0)
                {
                    data.AreaName = elementAs[0].Text.ClearHTML();
                }
                // 物业名称, 楼盘名称
                elementAs = elementRConts[1].GetElementsByTagName("a");
                if (elementAs.Count > 0)
                {
                    data.Wymc = elementAs[0].Text.ClearHTML();
                }
                if (elementAs.Count > 1)
                {
                    data.CommName = elementAs[1].Text.ClearHTML();
                }
            }
            
            // 获得联系电话
            getStr = String.Empty;
            // Phone and contact name are stored as cut, without ClearHTML, unlike the title and
            // names above.
            if (context.Html.TrySubString5("\"esf_mftel\"", out getStr))
            {
                data.CustomerData.CustomerTel = getStr;
            }

            // 获得联系人
            getStr = String.Empty;
            if (context.Html.TrySubString5("\"esf_mfname\"", out getStr))
            {
                data.CustomerData.Customer = getStr;
            }
            
            // Only pages with IsBrowser set get amenities, description and images. Otherwise the
            // record holds just the fields read above.
            if (context.IsBrowser)
            {
                // 配套信息
                HtmlElement elementHouseHave = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.TagName_ClassName, "div", "content-item zf_new_ptss", ref elementHouseHave))
                {
                    List<HtmlElement> elementLis = elementHouseHave.GetElementsByTagName("li");
                    foreach (HtmlElement elementLi in elementLis)
                    {
                        // Each li's text is appended as it is, so calling this twice on the same
                        // data adds the items again.
                        data.RentData.HouseHave.Add(elementLi.Text);
                    }
                }

                // 房源描述
                HtmlElement elementContent = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName_ClassName, "ul", "fyms_modify", ref elementContent))
                {
                }

                // The description is stored as the element's HTML, not its text. It is set only
                // when the fyms_modify list is found.
                if (elementContent != null)
                {
                    data.Content = elementContent.HTML;
                }

                HtmlElement elementHouseImages = null;
                // Each img under the bigImg div becomes one picture. Its src attribute, or an
                // empty string when there is none, replaces the Image value the parser set.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName_ClassName, "div", "bigImg", ref elementHouseImages))
                {
                    List<HtmlElement> elementImgs = elementHouseImages.GetElementsByTagName("img");
                    foreach (HtmlElement elementImg in elementImgs)
                    {
                        HouseImage hi = PerDataExtracter.ParseHouseImageByImageHtmlElement(elementImg);
                        hi.Image = elementImg.GetAttributeString("src", String.Empty);
                        data.AddPictureByHouseImage(hi);
                    }
                }
            }
        }
    }
}
