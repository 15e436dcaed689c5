/*
 * Fills a HouseData record from one resale listing detail page held in a CollectContext. It cuts
 * labelled fragments out of the raw HTML with FFHelper and passes number text to PerDataExtracter.
 * The title comes from the whole page; price, area, layout, floor, estate names and address come
 * from one info block that is located first and reused by most later lookups. Agent name and phone
 * come from one of two page layouts. Only when context.IsBrowser is set does it collect villa
 * details, age, orientation, fitment, facilities, traffic, description and images; the thumbnailsw
 * thumbnails are read in either mode. When a field is assigned more than once, the later value
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 搜房网浏览器数据抓取模板，找到二手房详细信息页面中的信息
    /// </summary>
    public class SoufunBrowser_House_Sell_Template4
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
            // The title is searched in the whole page, not the info block. The second cut starts
            // at the first '>' of the fragment holding the title marker, and ClearHTML strips any
            // remaining markup.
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
            // detailInfoPart is the info block that most lookups below search. The bookTel end
            // marker is tried first, and tool is used only when that fails.
            if (!FFHelper.TrySubString1(html, "\"inforTxt\"", "\"bookTel\"", out detailInfoPart))
            {
                FFHelper.TrySubString1(html, "\"inforTxt\"", "\"tool\"", out detailInfoPart);
            }
            string tempStr1 = string.Empty;
            // The same 型： entry is read twice: here only to mark shop listings, and again below
            // for the layout parser. A 商铺 match sets SubType, which the villa test further down
            // can still overwrite.
            if (FFHelper.TrySubString1(detailInfoPart, "型：", "</dd>", out tempStr1))
            {
                if (FFHelper.ContainsString(tempStr1, "商铺"))
                {
                    data.SubType = HouseDataSubType.商铺;
                }
            }
            string tempStr2 = string.Empty;
            // The price text stops at the 万 unit, so the parser gets only what lies between the
            // label and 万.
            if (FFHelper.TrySubString1(detailInfoPart, "价：", "万", out tempStr2))
            {
                PerDataExtracter.TryParsePrice(tempStr2, ref data);
            }

            string tempStr3 = string.Empty;
            // The area text stops at ㎡, so the unit itself is not passed to the parser.
            if (FFHelper.TrySubString1(detailInfoPart, "积：", "㎡", out tempStr3))
            {
                PerDataExtracter.TryParseBuildArea(tempStr3, ref data);
            }

            string tempStr4 = string.Empty;
            if (FFHelper.TrySubString1(detailInfoPart, "型：", "</dd>", out tempStr4))
            {
                PerDataExtracter.TryParseHouseType1(tempStr4, ref data);
            }

            string tempStr5 = string.Empty;
            // The floor text runs to the end of its dd entry and is parsed by TryParseHouseFloor.
            if (FFHelper.TrySubString1(detailInfoPart, "层：", "</dd>", out tempStr5))
            {
                PerDataExtracter.TryParseHouseFloor(tempStr5, ref data);
            }

            #endregion
            #region 小区
            string wyStr = string.Empty;
            // First pass over the estate label, using 楼盘名称： or, failing that, 区：. Inside its ASCII
            // brackets, each </a> becomes ';' before tags are stripped, so the link texts split
            // into names. For example, (<a>X</a><a>Y</a>) becomes X;Y;, giving Wymc X and CommName
            // Y. Empty pieces are dropped by RemoveEmptyEntries.
            if (FFHelper.TrySubString1(detailInfoPart, "楼盘名称：", "</dt>", out wyStr)
                || FFHelper.TrySubString1(detailInfoPart, "区：", "</dt>", out wyStr))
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
            // AreaName is the cleaned 楼盘名称： text before an ASCII '('. For example, Name(Block)
            // gives Name.
            if (FFHelper.TrySubString1(detailInfoPart, "楼盘名称：", "</dt>", out wyStr))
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
            // Second pass for 区： using full-width brackets （）. The texts of the a elements replace
            // the Wymc and CommName values set by the first pass.
            if (FFHelper.TrySubString1(detailInfoPart, "区：", "</dt>", out wyStr))
            {
                if (FFHelper.TrySubString1(wyStr, "（", "）", out wyStr))
                {
                    List<string> whList = FFHelper.SplitByHtmlElement(wyStr, "a");
                    if (whList.Count > 0)
                    {
                        data.Wymc = whList[0];
                    }
                    if (whList.Count > 1)
                    {
                        data.CommName = whList[1];
                    }
                }
            }
            // This runs after the 楼盘名称： step, so a 区： match overwrites AreaName. The text is cut
            // at '(', then '（', then '['. For example, Garden（East）[map] has no '(' and is cut at
            // '（', giving Garden.
            if (FFHelper.TrySubString1(detailInfoPart, "区：", "</dt>", out wyStr))
            {
                wyStr = FFHelper.ClearHTML(wyStr);
                if (FFHelper.ContainsString(wyStr, "("))
                {
                    FFHelper.TrySubString1(wyStr, "", "(", out wyStr);
                }
                if (FFHelper.ContainsString(wyStr, "（"))
                {
                    FFHelper.TrySubString1(wyStr, "", "（", out wyStr);
                }
                if (FFHelper.ContainsString(wyStr, "["))
                {
                    FFHelper.TrySubString1(wyStr, "", "[", out wyStr);
                }
                data.AreaName = wyStr;
            }
            // The address is the cleaned text before any '['.
            if (FFHelper.TrySubString1(detailInfoPart, "址：", "</dt>", out wyStr))
            {
                wyStr = FFHelper.ClearHTML(wyStr);
                if (FFHelper.ContainsString(wyStr, "["))
                {
                    FFHelper.TrySubString1(wyStr, "", "[", out wyStr);
                }
                data.Address = wyStr;
            }
            #endregion
            #region 经纪人信息
            // Agent data comes from the PostForm form when it exists. The bookTel block is
            // consulted only when no PostForm is found, so the two layouts never mix.
            string postFormStr = string.Empty;
            //存在经纪人信息模块
            if (FFHelper.TrySubString1(html, "\"PostForm\"", "</form>", out postFormStr))
            {
                //经纪人名称
                string tdlrName = string.Empty;
                // The name and phone come from the value part of the AgentName and AgentTel
                // inputs. ClearHtmlAndStrings then removes leftover '=' and quote characters.
                if (FFHelper.TrySubString1(postFormStr, "\"AgentName\"", "/>", out tdlrName))
                {
                    if (FFHelper.TrySubString1(tdlrName, "value", 3, "\"", out tdlrName))
                    {
                        data.CustomerData.Customer = FFHelper.ClearHtmlAndStrings(tdlrName, "=", "\"");
                    }
                }

                //经纪人电话
                string tdlrTel = string.Empty;
                if (FFHelper.TrySubString1(postFormStr, "\"AgentTel\"", "/>", out tdlrTel))
                {
                    if (FFHelper.TrySubString1(tdlrTel, "value", 3, "\"", out tdlrTel))
                    {
                        data.CustomerData.CustomerTel = FFHelper.ClearHtmlAndStrings(tdlrTel, "=", "\"");
                    }
                }
            }
            else if (FFHelper.TrySubString1(html, "\"bookTel\"", "</div>", out postFormStr))
            {
                //获取经纪人
                string tdlrName = string.Empty;
                // In the bookTel layout, the name comes through TrySubString5 on the name marker.
                // The phone is read from the first '>' of the tel fragment, which ends at the next
                // <a.
                if (FFHelper.TrySubString5(postFormStr, "\"name\"", out tdlrName))
                {
                    data.CustomerData.Customer = tdlrName;
                }
                //获取经纪人电话
                string tdlrTel = string.Empty;
                if (FFHelper.TrySubString1(postFormStr, "\"tel\"", "<a", out tdlrTel))
                {
                    if (FFHelper.TrySubString1(tdlrTel, ">", "", out tdlrTel))
                    {
                        data.CustomerData.CustomerTel = FFHelper.ClearHTML(tdlrTel);
                    }

                }
            }
            #endregion
            //下面的信息只在抓取物业数据时获取
            #region 浏览器特有数据
            if (context.IsBrowser)
            {
                // This searches the whole page, not the info block. SubType becomes 别墅 when the
                // 物业类型： entry mentions it.
                string wyTypeStr = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "物业类型：", "</dd>", out wyTypeStr))
                {
                    if (FFHelper.ContainsString(wyTypeStr, "别墅"))
                    {
                        data.SubType = HouseDataSubType.别墅;
                    }
                }
                // The villa fields are read only when SubType is 别墅, whether it was set just above
                // or was already set on data.
                if (data.SubType == HouseDataSubType.别墅)
                {
                    #region 建筑形式
                    string tempStr6 = string.Empty;
                    if (FFHelper.TrySubString1(detailInfoPart, "建筑形式：", "</dd>", out tempStr6))
                    {
                        data.VillaData.BuildeType = FFHelper.ClearHTML(tempStr6);
                    }
                    #endregion
                    #region 厅室结构
                    tempStr6 = string.Empty;
                    if (FFHelper.TrySubString1(detailInfoPart, "厅 结 构：", "</dd>", out tempStr6))
                    {
                        data.VillaData.RoomType = FFHelper.ClearHTML(tempStr6);
                    }
                    #endregion
                    #region 进门朝向
                    tempStr6 = string.Empty;
                    if (FFHelper.TrySubString1(detailInfoPart, "进门朝向：", "</dd>", out tempStr6))
                    {
                        data.HouseOri = FFHelper.ClearHTML(tempStr6);
                    }
                    #endregion
                    #region 地下面积
                    tempStr6 = string.Empty;
                    // float.TryParse writes 0 to BasementSize when the text before 平米 is not a
                    // number, so a failed parse still overwrites the field. The same holds for
                    // GardenSize and the two int counts below.
                    if (FFHelper.TrySubString1(detailInfoPart, "地下室面积：", "</dd>", out tempStr6))
                    {
                        tempStr6 = FFHelper.ClearHTML(tempStr6);
                        if (FFHelper.TrySubString1(tempStr6, "", "平米", out tempStr6))
                        {
                            float.TryParse(tempStr6, out data.VillaData.BasementSize);
                        }
                    }
                    #endregion
                    #region 地下室类型
                    tempStr6 = string.Empty;
                    // The same 地下室面积： entry is read again, and its ASCII-bracket text becomes the
                    // basement type. For example, 80平米(全明) gives 80 above and 全明 here.
                    if (FFHelper.TrySubString1(detailInfoPart, "地下室面积：", "</dd>", out tempStr6))
                    {
                        tempStr6 = FFHelper.ClearHTML(tempStr6);
                        if (FFHelper.TrySubString1(tempStr6, "(", ")", out tempStr6))
                        {
                            data.VillaData.BasementType = tempStr6;
                        }
                    }
                    #endregion
                    #region 花园面积
                    tempStr6 = string.Empty;
                    if (FFHelper.TrySubString1(detailInfoPart, "花园面积：", "</dd>", out tempStr6))
                    {
                        tempStr6 = FFHelper.ClearHTML(tempStr6);
                        if (FFHelper.TrySubString1(tempStr6, "", "平米", out tempStr6))
                        {
                            float.TryParse(tempStr6, out data.VillaData.GardenSize);
                        }
                    }
                    #endregion
                    #region 车库数量
                    tempStr6 = string.Empty;
                    if (FFHelper.TrySubString1(detailInfoPart, "车库数量：", "</dd>", out tempStr6))
                    {
                        tempStr6 = FFHelper.ClearHTML(tempStr6);
                        if (FFHelper.TrySubString1(tempStr6, "", "个", out tempStr6))
                        {
                            int.TryParse(tempStr6, out data.VillaData.CarStoreCount);
                        }
                    }
                    #endregion
                    #region 车位数量
                    tempStr6 = string.Empty;
                    if (FFHelper.TrySubString1(detailInfoPart, "车位数量：", "</dd>", out tempStr6))
                    {
                        tempStr6 = FFHelper.ClearHTML(tempStr6);
                        if (FFHelper.TrySubString1(tempStr6, "", "个", out tempStr6))
                        {
                            int.TryParse(tempStr6, out data.VillaData.CarParkingPlace);
                        }
                    }
                    #endregion
                    #region 配套设施
                    tempStr6 = string.Empty;
                    // Villa facilities are split on ASCII commas only, with empty pieces kept, and
                    // appended to HaveList rather than replacing it.
                    if (FFHelper.TrySubString1(detailInfoPart, "配套设施：", "</dt>", out tempStr6))
                    {
                        tempStr6 = FFHelper.ClearHTML(tempStr6);
                        data.VillaData.HaveList.AddRange(tempStr6.Split(','));
                    }
                    #endregion
                }
                #region 楼代年
                string lfTempStr = string.Empty;
                // The house age text reaches ParseHouseYear as whatever lies between 代： and the
                // first 年.
                if (FFHelper.TrySubString1(detailInfoPart, "代：", "年", out lfTempStr))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(lfTempStr);
                }
                #endregion
                #region 朝向
                string lfTempStr1 = string.Empty;
                // This runs after the villa entry-orientation step and replaces HouseOri whenever
                // a 向： label is found. Because 进门朝向： also ends in 向：, the first such label in the
                // block decides the value.
                if (FFHelper.TrySubString1(detailInfoPart, "向：", "</dd>", out lfTempStr1))
                {
                    data.HouseOri = FFHelper.ClearHTML(lfTempStr1);
                }
                #endregion
                #region 装修情况
                string lfTempStr2 = string.Empty;
                if (FFHelper.TrySubString1(detailInfoPart, "修：", "</dd>", out lfTempStr2))
                {
                    data.FitmentType = FFHelper.ClearHTML(lfTempStr2);
                }
                #endregion
                #region 配套设施
                string sptStr = string.Empty;
                // Facilities are searched in the whole page, split on both ',' and '/', and
                // appended to RentData.HouseHave.
                if (FFHelper.TrySubString1(context.Html, "配套设施：", "</dt>", out sptStr))
                {
                    sptStr = FFHelper.ClearHTML(sptStr);
                    data.RentData.HouseHave.AddRange(sptStr.Split(new char[] { ',', '/' }));
                }
                #endregion
                #region 获取交通
                // Each span whose CssClass equals colorPink note is appended with a leading comma,
                // and Substring(1) then drops the first character. For example, spans A and B give
                // ,A,B and then A,B. The joined text is then checked by ContainsString against 满二
                // and 满五 to set IsOverFiveYear.
                List<HtmlElement> spanList = context.HtmlDocument.GetElementsByTagName("span");
                foreach (HtmlElement span in spanList)
                {
                    if (FFHelper.EqualsString(span.CssClass, "colorPink note"))
                    {
                        data.Traffic += "," + span.Text; ;
                    }
                }
                if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                {
                    data.Traffic = data.Traffic.Substring(1);
                    if (FFHelper.ContainsString(data.Traffic, "满二", "满五"))
                    {
                        data.IsOverFiveYear = true;
                    }
                }
                #endregion
                #region 获取详细信息
                HtmlElement element = null;
                // The description is the HTML of the describe mt10 div. When a houseTip list
                // exists, its HTML is removed from the description.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Class, "div", "describe mt10", ref element))
                {
                    data.Content = element.HTML;
                    HtmlElement htmlTip = null;
                    if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Class, "ul", "houseTip", ref htmlTip))
                    {
                        data.Content = FFHelper.ClearStrings(data.Content, htmlTip.HTML);
                    }
                }
                #endregion
                #region 获取图片
                // imgList and isHuXingTu are shared by all three image loops. A URL already taken
                // by an earlier loop is skipped. Only the first image kept across all loops is
                // forced into HouseTypeImages, whichever container it came from.
                List<string> imgList = new List<string>();
                bool isHuXingTu = true;
                HtmlElement element1 = null;
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Property, "div", "hsPic-pos", ref element1))
                {
                    List<HtmlElement> images1 = element1.GetElementsByTagName("img");
                    foreach (HtmlElement img in images1)
                    {
                        HtmlElement tdImg = img;
                        HouseImage hi = new HouseImage();
                        hi.Image = tdImg.GetAttributeString("src");
                        // When src is empty, the URL is taken from the srcN attribute instead.
                        if (string.IsNullOrEmpty(hi.Image))
                        {
                            hi.Image = tdImg.GetAttributeString("srcN");
                        }
                        if (imgList.Contains(hi.Image))
                        {
                            continue;
                        }
                        imgList.Add(hi.Image);
                        string alt = tdImg.GetAttributeString("alt");
                        //第一个图片为户型图
                        if (isHuXingTu)
                        {
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);
                            isHuXingTu = false;
                            continue;
                        }
                        // After the first image, an image counts as a floor plan when its alt
                        // contains 型 or its raw src contains houseinfo. Otherwise it becomes a
                        // large picture.
                        if (FFHelper.ContainsString(alt, "型") || FFHelper.ContainsString(tdImg.GetAttributeString("src"), "houseinfo"))
                        {
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);

                        }
                        else
                        {
                            hi.ImageType = HouseImageEnum.Picture大图;
                            data.Images.Add(hi);
                        }
                    }
                }
                HtmlElement element2 = null;
                // The second container is fy-img, or jdt floatl when fy-img is not found.
                if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Class, "div", "fy-img", ref element2)
                    || context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Class, "div", "jdt floatl", ref element2))
                {
                    List<HtmlElement> images2 = element2.GetElementsByTagName("img");
                    foreach (HtmlElement img in images2)
                    {
                        HtmlElement tdImg = img;
                        HouseImage hi = new HouseImage();
                        hi.Image = tdImg.GetAttributeString("src");
                        if (string.IsNullOrEmpty(hi.Image))
                        {
                            hi.Image = tdImg.GetAttributeString("srcN");
                        }
                        if (imgList.Contains(hi.Image))
                        {
                            continue;
                        }
                        // Links ending in .htm are skipped before they are recorded in imgList.
                        if (hi.Image.EndsWith(".htm"))
                        {
                            continue;
                        }
                        if (hi.Image.StartsWith("////"))
                        {
                            hi.Image = "http://" + hi.Image.Substring(4);
                        }
                        if (hi.Image.StartsWith("//"))
                        {
                            hi.Image = "http://" + hi.Image.Substring(2);
                        }
                        imgList.Add(hi.Image);
                        string alt = tdImg.GetAttributeString("alt");
                        //第一个图片为户型图
                        if (isHuXingTu)
                        {
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);
                            isHuXingTu = false;
                            continue;
                        }
                        if (FFHelper.ContainsString(alt, "型") || FFHelper.ContainsString(tdImg.GetAttributeString("src"), "houseinfo"))
                        {
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);
                        }
                        else
                        {
                            hi.ImageType = HouseImageEnum.Picture大图;
                            data.Images.Add(hi);
                        }
                    }
                }

                // Third source: any img on the page whose HTML contains detailimgiserror. When src
                // is empty, the URL is the single-quoted value cut from its onerror attribute.
                foreach (HtmlElement img in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    HtmlElement hImg = img;
                    if (FFHelper.ContainsString(hImg.HTML, "detailimgiserror"))
                    {

                        HouseImage hi = new HouseImage();
                        hi.Image = hImg.GetAttributeString("src");
                        if (string.IsNullOrEmpty(hi.Image))
                        {
                            string onerror = hImg.GetAttributeString("onerror");
                            FFHelper.TrySubString1(onerror, "'", "'", out onerror);
                            hi.Image = onerror;
                        }
                        if (imgList.Contains(hi.Image))
                        {
                            continue;
                        }
                        imgList.Add(hi.Image);
                        string alt = hImg.GetAttributeString("alt");
                        //第一个图片为户型图
                        if (isHuXingTu)
                        {
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);
                            isHuXingTu = false;
                            continue;
                        }

                        // Unlike the two container loops, this one has three outcomes. An image
                        // with a floor-plan hint goes to HouseTypeImages, one with other alt text
                        // goes to Images, and one with no alt goes to AreaImages as a location
                        // image.
                        if (FFHelper.ContainsString(alt, "型") || FFHelper.ContainsString(hImg.GetAttributeString("src"), "houseinfo"))
                        {
                            hi.ImageType = HouseImageEnum.House使用;
                            data.HouseTypeImages.Add(hi);
                        }
                        else if (!string.IsNullOrEmpty(alt))
                        {
                            hi.ImageType = HouseImageEnum.Picture大图;
                            data.Images.Add(hi);
                        }
                        else
                        {
                            hi.ImageType = HouseImageEnum.Other位置图;
                            data.AreaImages.Add(hi);
                        }
                    }
                }
                #endregion
            }
            // This runs whether or not IsBrowser is set. Each thumbnailsw image is added to
            // AreaImages without the imgList check, after ClearStrings removes viewimage/ and
            // /84x60c from its src.
            HtmlElement element3 = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.Property, "div", "thumbnailsw", ref element3))
            {
                List<HtmlElement> images1 = element3.GetElementsByTagName("img");
                foreach (HtmlElement img in images1)
                {
                    HtmlElement tdImg = img;
                    HouseImage hi = new HouseImage();
                    hi.Image = tdImg.GetAttributeString("src");
                    hi.Image = FFHelper.ClearStrings(hi.Image, "viewimage/", "/84x60c");
                    hi.ImageType = HouseImageEnum.Other位置图;
                    data.AreaImages.Add(hi);
                }
            }
            #endregion
        }
    }
}
