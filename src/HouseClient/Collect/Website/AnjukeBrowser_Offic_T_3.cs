using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;
using System.Text.RegularExpressions;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Fills HouseData for an office or shop detail page that is laid out with named div blocks.
    /// Fields are only set when their element is found, so values set earlier stay as they are.
    /// </summary>
    public class AnjukeBrowser_Offic_T_3
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement element = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "div", "bread-crumb-wrap", ref element))
            {
                // The breadcrumb text is split on "&gt". After the sale/rent and property-type
                // words are removed, positions 2, 3 and 4 map to Wymc, CommName and AreaName. Any
                // other positions are ignored.
                Regex regex1 = new Regex("&gt");
                string[] temp = regex1.Split(element.Text);
                for (int i = 0; i < temp.Length; i++)
                {
                    string itembox = temp[i];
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
            HtmlElement locationbox = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "div", "address-wrapper", ref locationbox))
            {
                string locationstr = string.Empty;
                // The address comes from the "位置：" line. The basic-info "地址" row further down
                // overwrites it when that row is present.
                if (FFHelper.TrySubString1(locationbox.HTML, "位置：", 5, "</span>", out locationstr))
                {
                    data.Address = FFHelper.ClearHTML(locationstr);
                }
                // The "物业：" line is only a fallback for when the breadcrumb gave no AreaName. A
                // "暂无" placeholder is stripped from it.
                if (string.IsNullOrEmpty(data.AreaName))
                {
                    if (FFHelper.TrySubString1(locationbox.HTML, "物业：", 5, "</span>", out locationstr))
                    {
                        data.AreaName = FFHelper.ClearHtmlAndStrings(locationstr, "暂无");
                    }
                }
            }
            // As a last resort, the building name is derived from the community, e.g. CommName "X"
            // gives AreaName "X写字楼".
            if (string.IsNullOrEmpty(data.AreaName))
            {
                if (!string.IsNullOrEmpty(data.CommName))
                {
                    data.AreaName = data.CommName + "写字楼";
                }
            }
            //标题
            HtmlElement TitleEle = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "h1", "house-title", ref TitleEle))
            {
                data.Title = TitleEle.Text.Trim();
            }
            // The headline price element is only read for sale listings. For rent listings the
            // price comes from the "月租" row below.
            if (data.DataType == HouseDataType.出售)
            {
                HtmlElement priceele = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "span", "count", ref priceele))
                {
                    PerDataExtracter.TryParsePrice(priceele.Text, ref data);
                }
            }
            HtmlElement baseele = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "div", "basic-info-wrapper", ref baseele))
            {
                foreach (var itemele in baseele.GetElementsByTagName("div"))
                {
                    if (itemele.CssClass == "item")
                    {
                        var spanlist = itemele.GetElementsByTagName("span");
                        if (spanlist.Count > 1)
                        {
                            string namestr = spanlist[0].Text;
                            string valstr = spanlist[1].Text;
                            if (namestr == "总价" || namestr == "月租")
                            {
                                PerDataExtracter.TryParsePrice(valstr, ref data);
                                // Prices quoted in ten-thousands per month are scaled to yuan. If
                                // 1.5 is parsed from "1.5万/月", Price becomes 15000.
                                if (valstr.Contains("万/月"))
                                {
                                    data.Price = data.Price * 10000;
                                }
                            }
                            else if (namestr == "面积")
                            {
                                PerDataExtracter.TryParseBuildArea(valstr, ref data);
                            }
                            else if (namestr == "装修")
                            {
                                data.FitmentType = valstr;
                            }
                            else if (namestr == "相关费用")
                            {
                                // Only the number before "元" is taken. A value that starts with
                                // "元", or has no "元" at all, leaves PropFee unchanged.
                                var costindex = valstr.IndexOf("元");
                                if (costindex > 0)
                                {
                                    float.TryParse(valstr.Substring(0, costindex), out data.PropFee);
                                }
                            }
                            else if (namestr == "楼层")
                            {
                                PerDataExtracter.TryParseHouseFloor(valstr, ref data);
                            }
                            else if (namestr == "类型")
                            {
                                // The type text is split by position: the first two characters
                                // become PropertyGrade and the rest becomes Type.
                                data.OfficeData.PropertyGrade = valstr.Substring(0, 2);
                                data.OfficeData.Type = valstr.Substring(2);
                            }
                            else if (namestr == "楼盘")
                            {
                                // The "楼盘" row only fills AreaName when the breadcrumb and address
                                // block left it empty.
                                if (string.IsNullOrEmpty(data.AreaName))
                                {
                                    data.AreaName = valstr;
                                }
                            }
                            else if (namestr == "分割")
                            {
                                // Only the exact text "可分割" counts as divisible. Any other value
                                // sets IsDivisi to false.
                                data.IsDivisi = valstr == "可分割";
                            }
                            else if (namestr == "地址")
                            {
                                data.Address = valstr;
                            }
                        }
                    }
                }
            }
            //发布人
            HtmlElement cusele = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "span", "name", ref cusele))
            {
                data.CustomerData.Customer = cusele.Text.Trim();
            }
            //发布人电话
            HtmlElement teleele = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "span", "tell-number", ref teleele))
            {
                data.CustomerData.CustomerTel = teleele.Text.Trim();
            }
            // The remaining fields are only read in browser mode. The facility list is cleared
            // first, so running this twice on the same data does not duplicate entries.
            if (context.IsBrowser)
            {
                //关联数据
                data.RentData.HouseHave.Clear();
                HtmlElement linkele = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "ul", "mod-peitao clearfix", ref linkele))
                {
                    foreach (var aele in linkele.GetElementsByTagName("p"))
                    {
                        data.RentData.HouseHave.Add(aele.Text.Trim());
                    }
                }
                //内容
                HtmlElement contEle = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TryAll, "div", "detaildesc", ref contEle))
                {
                    data.Content = FFHelper.ClearStrings(contEle.InnerHtml, "详细信息");
                }
                //图片
                HtmlElement piccon = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TryAll, "div", "photos", ref piccon))
                {
                    foreach (var item in piccon.GetElementsByTagName("img"))
                    {
                        string storeUrl = item.GetAttributeString("data-src", "");
                        // Images without a data-src value are skipped, and so are .png images.
                        if (string.IsNullOrEmpty(storeUrl))
                        { continue; }
                        if (FFHelper.ContainsString(storeUrl, ".png"))
                        {
                            continue;
                        }
                        HouseImage image = new HouseImage();
                        image.Image = FFHelper.GetAbsoluteUrl(storeUrl, context.PageUrl);
                        data.AddPictureByHouseImage(image);
                    }
                }
                //视频
                string textstr = string.Empty;
                // The video URL is taken from a "var video" script assignment when one exists, and
                // only kept if it contains "http". Otherwise the "video: '" form is tried instead.
                if (FFHelper.TrySubString1(context.Html, "var video ", 5, "'", out textstr))
                {
                    if (FFHelper.ContainsString(textstr, "http"))
                    {
                        data.VideoUrl = textstr.Trim().TrimStart('=').Trim().Trim('"', '\'');
                    }
                }
                else
                {
                    CrawlHelper.TrySubString(context.Html, "video: '", "'", ref data.VideoUrl);
                }
            }
        }
    }
}
