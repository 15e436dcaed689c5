/*
 * Fills a HouseData record from one shop listing detail page. The title comes from the whole page;
 * price or rent, area, layout, floor, estate names and address come from one info block; the agent
 * name and phone come from the agentInf box. When context.IsBrowser is set, it also reads property
 * type, age, orientation, fitment, facilities, the hsPro-pos description and images. Images in the
 * thumbnail and hsPic-pos containers are built by PerDataExtracter and stored through
 * data.AddPictureByHouseImage rather than sorted here.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 搜房网浏览器数据抓取模板，找到商铺详细信息页面中的信息
    /// </summary>
    public class SoufunBrowser_Shop_Template4
    {
        /// <summary>
        /// 获取详细结果信息
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;
            string tempStr = string.Empty;
            #region 获取标题
            if (FFHelper.TrySubString1(html, "\"title\"", "</h1>", out tempStr))
            {
                if (FFHelper.TrySubString1(tempStr, ">", "", out tempStr))
                {
                    data.Title = FFHelper.ClearHTML(tempStr);
                }
            }
            #endregion
            #region 获取价格，面积，户型，楼层
            //价格，面积，户型，楼层
            string detailInfoPart = string.Empty;
            // The info block ends at tool, or at sytool when tool is not found. Label lookups
            // below search only inside it unless they use context.Html.
            if (!FFHelper.TrySubString1(html, "\"inforTxt\"", "\"tool\"", out detailInfoPart))
            {
                FFHelper.TrySubString1(html, "\"inforTxt\"", "\"sytool\"", out detailInfoPart);
            }
            string tempStr2 = string.Empty;
            if (FFHelper.TrySubString1(detailInfoPart, "价：", "万", out tempStr2))
            {
                PerDataExtracter.TryParsePrice(tempStr2, ref data);
            }
            // The sale price (价：…万) and the rent (金：…元) both go to TryParsePrice, rent second, so
            // on a page with both labels the rent text is parsed last.
            if (FFHelper.TrySubString1(detailInfoPart, "金：", "元", out tempStr2))
            {
                PerDataExtracter.TryParsePrice(tempStr2, ref data);
            }
            string tempAreaStr = string.Empty;
            // The area text stops at ㎡ when that unit is found. Otherwise the text up to </strong>
            // is passed to the same parser.
            if (FFHelper.TrySubString1(detailInfoPart, "面积：", "㎡", out tempAreaStr))
            {
                PerDataExtracter.TryParseBuildArea(tempAreaStr, ref data);
            }
            else if (FFHelper.TrySubString1(detailInfoPart, "面积：", "</strong>", out tempAreaStr))
            {
                PerDataExtracter.TryParseBuildArea(tempAreaStr, ref data);
            }
            string tempHouseTypeStr = string.Empty;
            // The leading '>' makes the label match only where 型： directly follows a tag. Labels
            // such as 类型： are therefore not picked up.
            if (FFHelper.TrySubString1(detailInfoPart, ">型：", "</dd>", out tempHouseTypeStr))
            {
                PerDataExtracter.TryParseHouseType1(tempHouseTypeStr, ref data);
            }
            string tempFloorStr = string.Empty;
            if (FFHelper.TrySubString1(detailInfoPart, "层：", "</dd>", out tempFloorStr))
            {
                PerDataExtracter.TryParseHouseFloor(tempFloorStr, ref data);
            }

            #endregion
            #region 获取小区
            string wyStr = string.Empty;
            // Estate names use 楼盘名称： or, failing that, 商铺名称：. Inside ASCII brackets, each </a>
            // marks a split point. For example, (<a>X</a><a>Y</a>) gives Wymc X and CommName Y.
            if (FFHelper.TrySubString1(detailInfoPart, "楼盘名称：", "</dt>", out wyStr)
                || FFHelper.TrySubString1(detailInfoPart, "商铺名称：", "</dt>",out wyStr))
            {
                if (FFHelper.TrySubString1(wyStr, "(", ")", out wyStr))
                {
                    //获取物业名称
                    wyStr = wyStr.Replace("</a>", ";");
                    wyStr = FFHelper.ClearHTML(wyStr);
                    string[] nameArray = wyStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (nameArray.Length > 0)
                    {
                        data.Wymc = nameArray[0];
                    }
                    if (nameArray.Length > 1)
                    {
                        data.CommName = nameArray[1];
                    }
                }

            }
            // AreaName is the cleaned label text before any ASCII '('.
            if (FFHelper.TrySubString1(detailInfoPart, "楼盘名称：", "</dt>", out wyStr)
                || FFHelper.TrySubString1(detailInfoPart, "商铺名称：", "</dt>", out wyStr))
            {

                wyStr = FFHelper.ClearHTML(wyStr);

                if (FFHelper.ContainsString(wyStr, "("))
                {
                    if (FFHelper.TrySubString1(wyStr, "", "(", out wyStr))
                    {
                    }
                }
                data.AreaName = wyStr;
            }
            // The address is only stripped of markup and is not cut at any bracket.
            if (FFHelper.TrySubString1(detailInfoPart, "址：", "</dt>", out wyStr))
            {
                wyStr = FFHelper.ClearHTML(wyStr);

                data.Address = wyStr;
            }
            #endregion
            #region 获取经纪人信息
            string wytop = string.Empty;
            // Agent fields are read only when the agentInf div exists. The name follows 人： and the
            // phone follows 机：. Without a 机： label, the phone falls back to the mobilecode element
            // anywhere on the page, read from its first '>'.
            if (FFHelper.TrySubString1(html, "\"agentInf\"", "</div>", out wytop))
            {
                //经纪人名称
                string TdlrName = string.Empty;
                if (FFHelper.TrySubString1(wytop, "人：", "</", out TdlrName))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(TdlrName);
                }
                //经纪人电话
                string WytopTel = string.Empty;
                if (FFHelper.TrySubString1(wytop, "机：", "</", out WytopTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(WytopTel);
                }
                else
                {
                    if (FFHelper.TrySubString1(html, "\"mobilecode\"", "</", out WytopTel))
                    {
                        if (FFHelper.TrySubString1(WytopTel, ">", "", out WytopTel))
                        {
                            data.CustomerData.CustomerTel = FFHelper.ClearHTML(WytopTel);
                        }

                    }
                }
            }
            #endregion
            //下面的信息只在抓取物业数据时获取
            #region 浏览器特有数据
            if (context.IsBrowser)
            {
                #region 物业类型
                string wyTypeStr = string.Empty;
                // For villas, only SubType is set here; no villa-specific fields are read.
                if (FFHelper.TrySubString1(context.Html, "物业类型：", "</dd>", out wyTypeStr))
                {
                    if (FFHelper.ContainsString(wyTypeStr, "别墅"))
                    {
                        data.SubType = HouseDataSubType.别墅;
                    }
                }
                #endregion
                #region 楼代年
                string lfTempStr = string.Empty;
                if (FFHelper.TrySubString1(detailInfoPart, "代：", "年", out lfTempStr))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(lfTempStr);
                }
                #endregion
                #region 朝向
                string lfTempStr1 = string.Empty;
                if (FFHelper.TrySubString1(detailInfoPart, "向：", "</dd>", out lfTempStr1))
                {
                    data.HouseOri = FFHelper.ClearHTML(lfTempStr1);
                }
                #endregion
                #region 装修情况
                string lfTempStr2 = string.Empty;
                if (FFHelper.TrySubString1(detailInfoPart, "修：", "</dd>", out lfTempStr2))
                {
                    // The fitment text is cut before any ASCII '('. For example, 精装(new) gives 精装.
                    lfTempStr2 = FFHelper.ClearHTML(lfTempStr2);
                    if (FFHelper.ContainsString(lfTempStr2, "("))
                    {
                        FFHelper.TrySubString1(lfTempStr2, "", "(", out lfTempStr2);
                    }
                    data.FitmentType = lfTempStr2;
                }
                #endregion
                #region 配套设施
                string sptStr = string.Empty;
                // Facilities from the whole page are split on ',' only and appended to
                // RentData.HouseHave.
                if (FFHelper.TrySubString1(context.Html, "配套设施：", "</dt>", out sptStr))
                {
                    sptStr = FFHelper.ClearHTML(sptStr);
                    data.RentData.HouseHave.AddRange(sptStr.Split(','));
                }
                #endregion
                #region 获取详细信息
                HtmlElement element = null;
                // The description is the whole hsPro-pos div HTML, with nothing removed.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Property, "div", "hsPro-pos", ref element))
                {
                    data.Content = element.HTML;
                }
                #endregion
                #region 获取图片
                // Each img whose HTML contains detailimgiserror is sorted by its alt text. Alt
                // containing 型 gives a floor plan from src, and any other alt gives a large
                // picture from src. An empty alt gives a location image whose URL is the
                // single-quoted onerror value. No list of seen URLs is kept here.
                foreach (HtmlElement img in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    HtmlElement hImg = img;
                    if (FFHelper.ContainsString(hImg.HTML, "detailimgiserror"))
                    {
                        string alt = hImg.GetAttributeString("alt");
                        HouseImage hi = new HouseImage();
                        if (FFHelper.ContainsString(alt, "型"))
                        {
                            hi.Image = hImg.GetAttributeString("src");
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);
                        }
                        else if (!string.IsNullOrEmpty(alt))
                        {
                            hi.Image = hImg.GetAttributeString("src");
                            hi.ImageType = HouseImageEnum.Picture大图;
                            data.Images.Add(hi);
                        }
                        else
                        {
                            string onerror = hImg.GetAttributeString("onerror");
                            FFHelper.TrySubString1(onerror, "'", "'", out onerror);
                            hi.Image = onerror;
                            hi.ImageType = HouseImageEnum.Other位置图;
                            data.AreaImages.Add(hi);
                        }
                    }
                }
                HtmlElement element1 = null;
                #region 获取楼里图片
                // Images in the thumbnail and hsPic-pos containers are turned into HouseImage
                // objects by PerDataExtracter and passed to data.AddPictureByHouseImage. No image
                // type is chosen in this method.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Property, "div", "thumbnail", ref element1))
                {
                    List<HtmlElement> images1 = element1.GetElementsByTagName("img");
                    foreach (HtmlElement img in images1)
                    {
                        HtmlElement tdImg = img;
                        HouseImage houseImg = PerDataExtracter.ParseHouseImageByImageHtmlElement(tdImg);
                        data.AddPictureByHouseImage(houseImg);
                    }
                }
                HtmlElement element2 = null;
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Property, "div", "hsPic-pos", ref element2))
                {
                    List<HtmlElement> images1 = element2.GetElementsByTagName("img");
                    foreach (HtmlElement img in images1)
                    {
                        HtmlElement tdImg = img;
                        HouseImage houseImg = PerDataExtracter.ParseHouseImageByImageHtmlElement(tdImg);
                        data.AddPictureByHouseImage(houseImg);
                    }
                }
                #endregion
                #endregion
            }
            #endregion
        }
    }
}
