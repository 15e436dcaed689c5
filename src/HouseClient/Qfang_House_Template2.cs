/*
 * Fills a HouseData passed by reference from a second Qfang page layout, in the same order as the
 * first template but with other markers. Labelled values such as area, layout, floor, age,
 * orientation and fitment are read from the 'basic-info clearfix' block, each ending at '</li>'.
 * Price, title, district, building names and broker details are searched in the whole page. Number
 * and text parsing is handed to PerDataExtracter and FFHelper, and browser mode again adds the
 * extra fields, description and images from the parsed HtmlDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class Qfang_House_Template2
    {
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            // A 'rent' substring in the URL marks a rental; anything else is treated as
            // second-hand.
            if (context.PageUrl.Contains("rent"))
            {
                data.DataType = HouseDataType.出售出租;
            }
            else
            {
                data.DataType = HouseDataType.二手房;
            }
            string basicInfo = string.Empty;
            if (!WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"basic-info clearfix", "</div>", out basicInfo))
            {
            }

            string titleString = string.Empty;
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h2", "</h2>", out titleString))
            {
                // As in the first template, the h2 title wins, and h1 is only a fallback.
                if (WebInfoExtracter.FFHelper.TrySubString1(titleString, ">", "", out titleString))
                {
                    data.Title = WebInfoExtracter.FFHelper.ClearHTML(titleString);
                }
            }
            else if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h1", "</h1>", out titleString))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(titleString, ">", "", out titleString))
                {
                    data.Title = WebInfoExtracter.FFHelper.ClearHTML(titleString);
                }
            }

            string price = string.Empty;
            // The price is the text after the '>' of the element classed 'head-info-price fl', cut
            // at '</span>'; the units are left to TryParsePrice.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"head-info-price fl\"", "</span>", out price))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(price, ">", "", out price))
                {
                    WebInfoExtracter.PerDataExtracter.TryParsePrice(price, ref data);
                }
            }

            string areaString = string.Empty;
            // Here the area ends at '平米' rather than '㎡', and no fallback is tried.
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "面积：", "平米", out areaString))
            {
                WebInfoExtracter.PerDataExtracter.TryParseBuildArea(areaString, ref data);
            }
            string type = string.Empty;
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "户型：", "</li>", out type))
            {
                WebInfoExtracter.PerDataExtracter.TryParseHouseType1(type, ref data);
            }

            string floor = string.Empty;
            if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "楼层：", "</li>", out floor))
            {
                WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }


            string wymc = string.Empty;
            string commName = string.Empty;
            string areaName = string.Empty;
            string position = string.Empty;
            // The district comes from the paragraph marked corresponding-con, with markup
            // stripped.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"corresponding-con\"", "</p>", out position))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(position, ">", "", out position))
                {
                    data.AreaName =WebInfoExtracter.FFHelper.ClearHTML(position);
                }
            }
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "\"link\"", "</span>", out position))
            {
                // The 'link' span is split by its a elements. The first piece becomes Wymc, the
                // second CommName, and any further pieces are ignored.
                string[] wybuildingsStrs = WebInfoExtracter.FFHelper.SplitByHtmlElement(position, "a").ToArray();
                if (wybuildingsStrs.Length > 0)
                {
                    data.Wymc = wybuildingsStrs[0];
                }
                if (wybuildingsStrs.Length > 1)
                {
                    data.CommName = wybuildingsStrs[1];
                }
            }

            string customer = string.Empty;
            // The broker block is cut again for the phone because customer is overwritten by the
            // name lookups.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "broker-nt fr", "</div>", out customer))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(customer, "name", "<", out customer))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(customer, ">", "", out customer))
                    {
                        data.CustomerData.Customer = WebInfoExtracter.FFHelper.ClearHTML(customer);
                    }
                }
            }

            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "broker-nt fr", "</div>", out customer))
            {
                if (WebInfoExtracter.FFHelper.TrySubString1(customer, "\"tel\"", "<", out customer))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(customer, ">", "", out customer))
                    {
                        data.CustomerData.CustomerTel = WebInfoExtracter.FFHelper.ClearHTML(customer);
                    }
                }
            }
            ///浏览器模式下额外获取信息
            if (context.IsBrowser)
            {
                string chaoxiang = string.Empty;
                string age = string.Empty;
                string fitment = string.Empty;
                // In browser mode the year, orientation and fitment are read from the labels '年代',
                // '朝向' and '装修情况'.
                if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "年代：", "</li>", out age))
                {
                    data.HouseAge = WebInfoExtracter.PerDataExtracter.ParseHouseYear(age);
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "朝向：", "</li>", out chaoxiang))
                {
                    data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(chaoxiang);
                }
                if (WebInfoExtracter.FFHelper.TrySubString1(basicInfo, "装修情况：", "</li>", out fitment))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(fitment);
                }
               
                HtmlElement content = null;

                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "hsEvaluation", ref content))
                {
                    HtmlElement contentP=null;
                    // The first top-level p of the evaluation div is preferred as Content; without
                    // one, the whole div's HTML is used.
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(content, "p", ref contentP))
                    {
                        data.Content = contentP.HTML;
                    }
                    else
                    {
                        data.Content = content.HTML;
                    }
                   
                }

                HtmlElement imageDiv = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "hsPics", ref imageDiv))
                {
                    // The last img of hsPics is the floor plan and all earlier ones are photos; a
                    // single image becomes the floor plan alone.
                    int imageIndex = 0;

                    List<HtmlElement> imageEls = imageDiv.GetElementsByTagName("img");

                    foreach (var imageHE in imageEls)
                    {
                        HtmlElement element = imageHE;

                        imageIndex++;

                    HouseImage houseImage = new HouseImage();
                    houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("data-src", ""));
                    if (string.IsNullOrEmpty(houseImage.Image))
                    {
                        houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("src", ""));
                    }

                    if (imageIndex == imageEls.Count)
                    {
                        houseImage.ImageType = HouseImageEnum.房型图;

                        data.HouseTypeImages.Add(houseImage);
                    }
                    else
                    {
                        houseImage.ImageType = HouseImageEnum.实景图;

                        data.Images.Add(houseImage);
                    }
                    }
                }

                HtmlElement areaDiv = null;
                // All images in the guideMinmapConGarden list become area images, data-src first,
                // then src.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "ul", "guideMinmapConGarden",ref areaDiv))
                {
                    List<HtmlElement> imageEls = areaDiv.GetElementsByTagName("img");

                    foreach (var imageHE in imageEls)
                    {
                        HtmlElement element = imageHE;

                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("data-src", ""));
                        if (string.IsNullOrEmpty(houseImage.Image))
                        {
                            houseImage.Image = WebInfoExtracter.FFHelper.ClearHTML(element.GetAttributeString("src", ""));
                        }

                        houseImage.ImageType = HouseImageEnum.区域图;

                        data.AreaImages.Add(houseImage);
                    }
                }
            }
        }

    }
}
