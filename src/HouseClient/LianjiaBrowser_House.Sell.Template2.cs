/*
 * Fills a HouseData from a second listing-page layout, and marks it as a sale when a price is
 * found. The price is cut from the raw HTML string. Community, basic facts, description and images
 * come from elements located in the parsed document. Each field is written only when its element
 * or marker exists, and Content falls back to the title when nothing else filled it. Pictures are
 * sorted into floor-plan, area and general lists by the caption text of each picture block.
 */
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;

namespace HouseClient
{
    /// <summary>
    /// Holds only a static parser and keeps no state between calls.
    /// </summary>
    public class LianjiaBrowser_House_Sell_Template2
    {
        /// <summary>
        /// Reads both context.Html and context.HtmlDocument, so the two must describe the same
        /// page.
        /// </summary>
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            HtmlElement topElement = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref topElement))
            {
                data.Title = topElement.Text.Trim();
            }
            string priceStr = string.Empty;
            // The price is the text after the first ">" in the fragment running from the quoted
            // "price" marker to the next "</div>". Finding it is the only thing that sets DataType
            // to Sell here.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"price\"", "</div>", out priceStr))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(priceStr, ">", "", out priceStr))
                {
                    data.DataType = HouseDataType.Sell;
                    WebInfoExtracter.PerDataExtracter.TryParsePrice(priceStr, ref data);
                }
            }


            #region 小区
            HtmlElement divBase = null;
            // The table is tried under three class strings: plain, with a trailing space, and with
            // an extra class. The first one found is used.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "table", "aroundInfo", ref divBase)
                    || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "table", "aroundInfo ", ref divBase)
                    || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "table", "aroundInfo hideAnswerFast", ref divBase)
                    )
            {
                string houseHtml = string.Empty;
                // The community name is the link text in the "小区：" row: what follows the opening
                // tag's ">" up to "</a>".
                if (WebInfoExtracter.FFHelper.TrySubString1(divBase.HTML, "小区：", "</tr>", out houseHtml))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, "<a", "</a>", out houseHtml))
                    {
                        if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, ">", "", out houseHtml))
                        {
                            data.AreaName = houseHtml;
                        }
                    }
                }

                // The "areaEllipsis" text is split on spaces. The first word goes to Wymc and the
                // second to CommName, so "A B C" gives A and B and ignores C.
                if (WebInfoExtracter.FFHelper.TrySubString5(divBase.HTML, "\"areaEllipsis\"", out houseHtml))
                {
                    string[] split = houseHtml.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (split.Length > 0)
                    {
                        data.Wymc = split[0];
                    }

                    if (split.Length > 1)
                    {
                        data.CommName = split[1];
                    }
                }
                
            }
            #endregion

            #region 基本信息
            HtmlElement divBase1 = null;
            // All basic facts are cut from the HTML of the div with class "base", each running
            // from its label to the next "</li>".
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "base", ref divBase1))
            {
                string houseHtml = divBase1.HTML;

                string areaStr = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, "面积：", "</li>", out areaStr))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseBuildArea(areaStr, ref data);
                }

                string houseType = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, "户型：", "</li>", out houseType))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseType1(houseType, ref data);
                }

                string floor = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, "楼层：", "</li>", out floor))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(floor, ref data);
                }

                string metod = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, "装修情况：", "</li>", out metod))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(metod);
                }

                string plotArea = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(houseHtml, "朝向：", "</li>", out plotArea))
                {
                    // An orientation containing "暂无数据" (no data) is skipped, which leaves HouseOri
                    // as it was.
                    if (WebInfoExtracter.FFHelper.ContainsString(plotArea, "暂无数据"))
                    { }
                    else
                    {
                        data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(plotArea);
                    }
                }
            }
            #endregion

            #region 描述信息
            HtmlElement des = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "featureContent", ref des))
            {
                // The description block is kept as raw HTML only when its text is non-empty after
                // clearing HTML, so an empty block cannot overwrite Content.
                string content = WebInfoExtracter.FFHelper.ClearHTML(des.Text);
                if (string.IsNullOrEmpty(content))
                { }
                else
                {
                    data.Content = des.HTML;
                }
            }
            HtmlElement houseNum = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "span", "houseNum", ref houseNum))
            {
                // The houseNum text is appended after a "<br />". If Content was still empty, it
                // becomes "<br />" followed by that text.
                data.Content += "<br />" + houseNum.Text;
            }
            // If neither the description nor houseNum filled Content, it is set to the title.
            if (String.IsNullOrEmpty(data.Content))
            {
                data.Content = data.Title;
            }
            #endregion

            #region 图片信息
            HtmlElement divhxpic = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "hx_pic", ref divhxpic))
            {
                HtmlElement imgEle = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(divhxpic, "img", ref imgEle))
                {
                    HouseImage hImg = new HouseImage();
                    // The picture URL comes from "src" by default. When src contains
                    // "default_block", "data-original" is used instead; the same rule applies in
                    // the list loop below.
                    hImg.Image = imgEle.GetAttributeString("src", "");
                    if (WebInfoExtracter.FFHelper.ContainsString(hImg.Image, "default_block"))
                    {
                        hImg.Image = imgEle.GetAttributeString("data-original", "");
                    }
                    hImg.ImageType = HouseImageEnum.HouseType;

                    // The floor-plan image is added straight to HouseTypeImages rather than passed
                    // through AddPictureByHouseImage.
                    data.HouseTypeImages.Add(hImg);
                }
            }

            HtmlElement houseImg = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClassContains, "div", "houseImg", ref houseImg))
            {
                HtmlElement divList = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(houseImg, TryGetHEByTagEnum.TagNameAndCssClass, "div", "list", ref divList))
                {
                    // Every div under the "list" block that holds an img becomes one picture, and
                    // the HTML of that div decides which list it goes to.
                    List<HtmlElement> divImgList = divList.GetElementsByTagName("div");

                    foreach (HtmlElement div in divImgList)
                    {
                        HtmlElement imgEle = null;
                        if (OpenlabHtmlHelper.TryGetTopHtmlElement(div, "img", ref imgEle))
                        {
                            HouseImage hImg = new HouseImage();
                            hImg.Image = imgEle.GetAttributeString("src", "");
                            if (WebInfoExtracter.FFHelper.ContainsString(hImg.Image, "default_block"))
                            {
                                hImg.Image = imgEle.GetAttributeString("data-original", "");
                            }

                            // "户型图" (floor plan) is checked first and sends the image to
                            // HouseTypeImages. "其他" (other) sends it to AreaImages, and anything
                            // else goes to Images.
                            if (WebInfoExtracter.FFHelper.ContainsString(div.HTML, "户型图"))
                            {
                                hImg.ImageType = HouseImageEnum.HouseType;
                                data.HouseTypeImages.Add(hImg);
                            }
                            else if (WebInfoExtracter.FFHelper.ContainsString(div.HTML, "其他"))
                            {
                                hImg.ImageType = HouseImageEnum.AreaImages;
                                data.AreaImages.Add(hImg);
                            }
                            else
                            {
                                hImg.ImageType = HouseImageEnum.Images;
                                data.Images.Add(hImg);
                            }
                        }
                    }
                }
            }
            #endregion

        }
    }
}
