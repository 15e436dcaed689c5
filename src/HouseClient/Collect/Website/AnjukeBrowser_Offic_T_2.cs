using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_Offic_T_2
    {
        /// <summary>
        /// Fills HouseData for a layout where most fields sit in the "fy_info" block. They are cut
        /// out of the raw HTML text rather than found as elements.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string titlestr = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "<h1", "</h1>", out titlestr))
            {
                if (FFHelper.TrySubString1(titlestr, ">", "", out titlestr))
                {
                    data.Title = FFHelper.ClearHTML(titlestr);
                }
            }
            //面积
            string area = string.Empty;
            // The area is read before the price on purpose, because the 日租金 branch multiplies by
            // BuildArea.
            if (FFHelper.TrySubString1(context.Html, "\"area-tag\"", "m²", out area))
            {
                if (FFHelper.TrySubString1(area, ">", "", out area))
                {
                    PerDataExtracter.TryParseBuildArea(area, ref data);
                }
            }
            //价格
            string textinfo = string.Empty;
            // Every later textinfo lookup depends on this slice. If "fy_info" is missing, those
            // lookups simply find nothing.
            FFHelper.TrySubString1(context.Html, "\"fy_info\"", "\"xzl_desc\"", out textinfo);
            string priceinfo = string.Empty;
            // The price labels are tried in a fixed order and only the first match is used. 月租金
            // and 日租金 also set IsResidence.
            if (FFHelper.TrySubString1(textinfo, "总价", 5, "</span>", out priceinfo))
            {
                priceinfo = FFHelper.ClearHtmlAndStrings(priceinfo, "：");
                PerDataExtracter.TryParsePrice(priceinfo, ref data);
            }
            else if (FFHelper.TrySubString1(textinfo, "月租金", 5, "元", out priceinfo))
            {
                priceinfo = FFHelper.ClearHtmlAndStrings(priceinfo, "：");
                PerDataExtracter.TryParsePrice(priceinfo, ref data);
                data.IsResidence = true;
            }
            else if (FFHelper.TrySubString1(textinfo, "日租金", 5, "元", out priceinfo))
            {
                priceinfo = FFHelper.ClearHtmlAndStrings(priceinfo, "：");
                PerDataExtracter.TryParsePrice(priceinfo, ref data);
                // A daily rent per square metre is turned into a monthly total over 30 days. 3 元 ×
                // 100 m² × 30 gives 9000. If no area was parsed, the result is 0.
                data.Price = data.Price * data.BuildArea * 30;
                data.IsResidence = true;
            }
            else if (FFHelper.TrySubString1(textinfo, "售价", 5, "</li>", out priceinfo))
            {
                priceinfo = FFHelper.ClearHtmlAndStrings(priceinfo, "：");
                PerDataExtracter.TryParsePrice(priceinfo, ref data);
            }
            string areainfo = string.Empty;
            if (FFHelper.TrySubString1(textinfo, "楼盘", 5, "</li>", out areainfo))
            {
                areainfo = FFHelper.ClearHtmlAndStrings(areainfo, "：");
                data.AreaName = FFHelper.ClearHTML(areainfo);
            }
            if (FFHelper.TrySubString1(textinfo, "地址", 5, "</li>", out areainfo))
            {
                areainfo = FFHelper.ClearHtmlAndStrings(areainfo, "：");
                data.Address = FFHelper.ClearHTML(areainfo);
            }
            //获取地址
            if (FFHelper.TrySubString1(context.Html, "\"p_1180 p_crumbs\"", "</div>", out areainfo))
            {
                var arrayaddre = FFHelper.SplitByHtmlElement(areainfo, "a");
                for (int i = 0; i < arrayaddre.Count; i++)
                {
                    string itembox = arrayaddre[i];
                    string itemstr = FFHelper.ClearStrings(itembox, "商铺", "写字楼", "出租", "出售");
                    if (i == 2)
                    {
                        data.Wymc = itemstr;
                    }
                    else if (i == 3)
                    {
                        data.CommName = itemstr;
                    }
                    else if (i == 4)
                    {
                        data.AreaName = itemstr;
                    }
                }
            }
            //获取楼层
            string fljg = string.Empty;
            if (FFHelper.TrySubString1(textinfo, "楼层", 5, "</li>", out fljg))
            {
                // The encoded slash is restored so the floor parser sees a form like "5/20".
                fljg = fljg.Replace("&#x2F;", "/");
                fljg = FFHelper.ClearHtmlAndStrings(fljg, "：", "区");
                PerDataExtracter.TryParseHouseFloor(fljg, ref data);
            }
            // Missing floor values default to 1 rather than staying at 0.
            if (data.HouseFloor.ProFloor == 0)
                data.HouseFloor.ProFloor = 1;
            if (data.HouseFloor.FloorNum == 0)
                data.HouseFloor.FloorNum = 1;
            //业务员
            string emlpstr = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"bInfo\"", "</div>", out emlpstr))
            {
                string cusname = string.Empty;
                if (FFHelper.TrySubString1(emlpstr, "\"name\"", "</strong>", out cusname))
                {
                    if (FFHelper.TrySubString1(cusname, ">", "", out cusname))
                    {
                        data.CustomerData.Customer = FFHelper.ClearHTML(cusname);
                    }
                }
                if (FFHelper.TrySubString1(emlpstr, "\"phone\"", "</strong>", out cusname))
                {
                    if (FFHelper.TrySubString1(cusname, ">", "", out cusname))
                    {
                        data.CustomerData.CustomerTel = FFHelper.ClearHtmlAndStrings(cusname, "-");
                    }
                }
            }

            if (context.IsBrowser)
            {
                //配套设施
                data.RentData.HouseHave.Clear();
                HtmlElement linkele = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "ul", "mod-peitao clearfix", ref linkele))
                {
                    foreach (var aele in linkele.GetElementsByTagName("p"))
                    {
                        data.RentData.HouseHave.Add(aele.Text.Trim());
                    }
                }
                //物管费
                var gljg = string.Empty;
                if (FFHelper.TrySubString1(textinfo, "物业费", 5, "</li>", out gljg))
                {
                    gljg = FFHelper.ClearHtmlAndStrings(gljg, "：", "区");
                    // If the parse fails, ServiceCharge is left to float.TryParse, which sets it
                    // to 0.
                    float.TryParse(gljg, out data.ServiceCharge);
                }
                //用途
                var yt = string.Empty;
                if (FFHelper.TrySubString1(textinfo, "类型", 5, "</li>", out yt))
                {
                    yt = FFHelper.ClearHtmlAndStrings(yt, "：");
                    // Only the part before the first '-' is kept, as PropertyGrade.
                    string[] temp = yt.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length > 0)
                    {
                        data.OfficeData.PropertyGrade = temp[0];
                    }
                }
                //内容
                HtmlElement contEle = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "div", "desc-con", ref contEle))
                {
                    data.Content = contEle.HTML;
                }
                // Images are collected from the whole document, not from one container. Only
                // images with a data-lazy attribute are taken.
                foreach (var item in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    string storeUrl = item.GetAttributeString("data-lazy", "");
                    if (string.IsNullOrEmpty(storeUrl))
                    { continue; }
                    HouseImage image = new HouseImage();
                    image.Image = FFHelper.GetAbsoluteUrl(storeUrl, context.PageUrl);
                    data.AddPictureByHouseImage(image);
                }
                //视频
                HtmlElement videourl = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TryAll, "div", "jp_container_1", ref videourl))
                {
                    data.VideoUrl = videourl.GetAttributeString("data-src", "");
                }
                // The "var video" script is only a fallback for when the jp_container_1 div gave
                // no URL.
                if (string.IsNullOrEmpty(data.VideoUrl))
                {
                    textinfo = string.Empty;
                    if (FFHelper.TrySubString1(context.Html, "var video ", 5, "'", out textinfo))
                    {
                        data.VideoUrl = textinfo.Trim().TrimStart('=').Trim().Trim('"', '\'');
                    }
                }
            }
        }
    }
}
