/*
 * Fills a shop listing record from a page whose context already holds a parsed HtmlDocument. It
 * reads the title, the price, the label and value rows of the basic-info block, the breadcrumb,
 * the address block and the broker. Services, description, photos and video are read only in
 * browser mode. Later steps can overwrite earlier ones: the 位置 value replaces Address from the 地址
 * row, and the breadcrumb replaces AreaName from the 楼盘 row.
 */
using HouseClient.WebInfoExtracter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 安居客_商铺出租
    /// 模板3
    /// 2014年8月26日
    /// </summary>
    public class AnjukeBrowser_Shop_T_3
    {
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            Openlab.Utils.Html.HtmlElement titleElement = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "h1", "house-title", ref titleElement))
            {
                data.Title = titleElement.Text.Trim();
            }
            Openlab.Utils.Html.HtmlElement priceElement = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "span", "count", ref priceElement))
            {
                // This first price comes from span.count; a 总价 or 月租 row below parses again and
                // can replace it.
                WebInfoExtracter.PerDataExtracter.TryParsePrice(priceElement.Text, ref data);
            }

            Openlab.Utils.Html.HtmlElement basicInfo = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "basic-info-wrapper", ref basicInfo))
            {
                foreach (var items in basicInfo.GetElementsByTagName("div"))
                {
                    // Only divs whose class is exactly item count as rows. Each row needs at least
                    // two spans: the first is the label and the second is the value.
                    if (items.CssClass != "item")
                        continue;

                    var spanElems = items.GetElementsByTagName("span");
                    if (spanElems.Count <= 1)
                        continue;

                    var name = spanElems[0].Text;
                    var value = spanElems[1].Text;

                    // Labels are compared exactly and untrimmed, so a label with stray whitespace
                    // falls to the default case.
                    switch (name)
                    {
                        case "总价":
                        case "月租":
                            WebInfoExtracter.PerDataExtracter.TryParsePrice(value, ref data);
                            // Monthly rent quoted in 万/月 is scaled by 10000. For example, if
                            // TryParsePrice stores 1.2 for 1.2万/月, Price becomes 12000; values
                            // without 万/月 are not scaled.
                            if (value.Contains("万/月"))
                                data.Price *= 10000;
                            break;
                        case "装修":
                            data.FitmentType = value;
                            break;
                        case "相关费用":
                            {
                                // PropFee takes the number before the first 元, e.g. 300元/月 gives
                                // 300. If 元 is missing or comes first, PropFee is left unchanged;
                                // a non-numeric prefix sets it to 0, because float.TryParse writes
                                // 0 on failure.
                                var index = value.IndexOf("元");
                                if (index > 0)
                                    float.TryParse(value.Substring(0, index), out data.PropFee);
                            }
                            break;
                        case "楼层":
                            WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(value, ref data);
                            break;
                        case "商铺类型":
                            {
                                // The shop type is cut at the first hyphen, e.g. 住宅底商-临街 gives
                                // 住宅底商. A hyphen at the very start, or no hyphen at all, keeps the
                                // whole value.
                                var index = value.IndexOf("-");
                                if (index > 0)
                                    data.ShopData.Type = value.Substring(0, index);
                                else
                                    data.ShopData.Type = value;
                            }
                            break;
                        case "楼盘":
                            // This fills AreaName only when it is still empty, though the
                            // breadcrumb below may overwrite it.
                            if (string.IsNullOrEmpty(data.AreaName))
                                data.AreaName = value;
                            break;
                        case "分割":
                            // IsDivisi is true only for the exact text 可分割 and false for every
                            // other value.
                            data.IsDivisi = value == "可分割";
                            break;
                        case "地址":
                            data.Address = value;
                            break;
                        case "经营类型":
                            data.ShopData.ShopType = value;
                            break;
                        case "物业":
                            data.PropCompany = value;
                            break;
                        case "经营状态":
                            data.ShopData.State = value;
                            break;
                        case "客流人群":
                            {
                                // The list is replaced on each such row and split on the ASCII
                                // comma only, so a full-width comma stays inside one entry.
                                data.ShopData.AimOperastion = new List<string>();
                                data.ShopData.AimOperastion.AddRange(value.Split(','));
                            }
                            break;
                        case "规格":
                            {
                                // Width, height and depth each come from the text between 宽, 高 or
                                // 深 and the next m. For example, 宽5m高4m深10m gives 5, 4 and 10. A
                                // marker that is found but holds non-numeric text sets that field
                                // to 0.
                                string x = null;

                                if (FFHelper.TrySubString1(value, "宽", "m", out x))
                                    float.TryParse(x, out data.ShopData.Width);
                                if (FFHelper.TrySubString1(value, "高", "m", out x))
                                    float.TryParse(x, out data.ShopData.Height);
                                if (FFHelper.TrySubString1(value, "深", "m", out x))
                                    float.TryParse(x, out data.ShopData.Deep);
                            }
                            break;
                        default:
                            // Any other label containing 面积 is read as the building area.
                            if (name.Contains("面积"))
                                WebInfoExtracter.PerDataExtracter.TryParseBuildArea(value, ref data);
                            break;
                    }
                }//foreach
            }

            Openlab.Utils.Html.HtmlElement addressElement = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "bread-crumb-wrapper", ref addressElement)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                    context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "bread-crumb-wrap", ref addressElement))
            {
                // The split is on the bare entity name, so each piece may keep a leading ; from
                // &gt;. Pieces 2 to 4 map to Wymc, CommName and AreaName; pieces that are missing
                // leave those fields unchanged.
                Regex regex = new Regex("&gt");
                var tmpElements = regex.Split(addressElement.Text);
                for (int i = 0; i < tmpElements.Length; i++)
                {
                    // Each piece loses the words 商铺, 写字楼, 出租 and 出售. Piece 4 overwrites AreaName
                    // even when the 楼盘 row has already set it.
                    var tmp = WebInfoExtracter.FFHelper.ClearStrings(tmpElements[i], "商铺", "写字楼", "出租", "出售");
                    if (i == 2)
                    {
                        data.Wymc = tmp;
                    }
                    else if (i == 3)
                    {
                        data.CommName = tmp;
                    }
                    else if (i == 4)
                    {
                        data.AreaName = tmp;
                    }
                }
            }

            // addressElement is reused for this lookup. The 位置 value replaces any Address from the
            // 地址 row, and 物业 is used only while AreaName is still empty, with 暂无 removed.
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "div", "address-wrapper", ref addressElement))
            {
                string tmpStr = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(addressElement.HTML, "位置：", 5, "</span>", out tmpStr))
                {
                    data.Address = WebInfoExtracter.FFHelper.ClearHTML(tmpStr);
                }
                if (string.IsNullOrEmpty(data.AreaName))
                {
                    if (WebInfoExtracter.FFHelper.TrySubString1(addressElement.HTML, "物业：", 5, "</span>", out tmpStr))
                    {
                        data.AreaName = WebInfoExtracter.FFHelper.ClearHtmlAndStrings(tmpStr, "暂无");
                    }
                }
            }
            // Fallback name: when AreaName is still empty and CommName is, say, XX, AreaName
            // becomes XX商铺.
            if (string.IsNullOrEmpty(data.AreaName))
            {
                if (!string.IsNullOrEmpty(data.CommName))
                {
                    data.AreaName = data.CommName + "商铺";
                }
            }

            Openlab.Utils.Html.HtmlElement customer = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "span", "name", ref customer))
            {
                data.CustomerData.Customer = customer.Text.Trim();
            }
            Openlab.Utils.Html.HtmlElement customerTel = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "span", "tell-number", ref customerTel))
            {
                data.CustomerData.CustomerTel = customerTel.Text.Trim();
            }

            // The fields below are read only when the page was loaded through the browser.
            // BaseService is reset to an empty list even if the services list is missing.
            if (context.IsBrowser)
            {
                data.ShopData.BaseService = new List<string>();
                Openlab.Utils.Html.HtmlElement ServiceElement = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(
                    context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "ul", "mod-peitao clearfix", ref ServiceElement))
                {
                    foreach (var items in ServiceElement.GetElementsByTagName("p"))
                    {
                        data.ShopData.BaseService.Add(items.Text.Trim());
                    }
                }

                Openlab.Utils.Html.HtmlElement contentE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.IdPrefixedByClass, "div", "detaildesc", ref contentE))
                {
                    // Content keeps the inner markup of the detaildesc div, with the text 详细信息
                    // removed.
                    data.Content = FFHelper.ClearStrings(contentE.InnerHtml, "详细信息");
                }

                Openlab.Utils.Html.HtmlElement ImagesElement = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.IdPrefixedByClass, "div", "photos", ref ImagesElement))
                {
                    // Only data-src is read here, and .png addresses are skipped. Each address is
                    // resolved against the page URL before AddPictureByHouseImage stores it.
                    foreach (var items in ImagesElement.GetElementsByTagName("img"))
                    {
                        var src = items.GetAttributeString("data-src", "");
                        if (string.IsNullOrEmpty(src))
                            continue;
                        if (FFHelper.ContainsString(src, ".png"))
                            continue;
                        data.AddPictureByHouseImage(new HouseImage { Image = FFHelper.GetAbsoluteUrl(src, context.PageUrl), });
                    }
                }

                Openlab.Utils.Html.HtmlElement VideoElement = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.IdPrefixedByClass, "div", "jp_container_1", ref VideoElement))
                {
                    data.VideoUrl = VideoElement.GetAttributeString("data-src", "");
                }
                // The script fallback runs only when the container gave no address. A var video
                // capture counts only if it contains http, and it is stripped of spaces, a leading
                // = and quotes. The video: form is tried only when the var video marker is absent
                // altogether.
                if (string.IsNullOrEmpty(data.VideoUrl))
                {
                    string tmpStr = string.Empty;
                    if (FFHelper.TrySubString1(context.Html, "var video ", 5, "'", out tmpStr))
                    {
                        if (FFHelper.ContainsString(tmpStr, "http"))
                            data.VideoUrl = tmpStr.Trim().TrimStart('=').Trim().Trim('"', '\'');
                    }
                    else
                    {
                        CrawlHelper.TrySubString(context.Html, "video: '", "'", ref data.VideoUrl);
                    }
                }
            }
        }
    }
}
