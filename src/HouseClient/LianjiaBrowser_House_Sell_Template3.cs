/*
 * Fills the caller's HouseData from one sale-listing page by reading the parsed document and the
 * raw HTML side by side. Each field is written only when its marker or element is found, so a
 * missing section leaves whatever data already held. Title comes from the first h1 and price from
 * the element after the "total" attribute. The aroundInfo and base blocks give community,
 * district, area, layout, floor, fitment and orientation. The gallery div's slides are sorted into
 * three image lists, with number parsing handed to PerDataExtracter through ref.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
namespace HouseClient
{
    public class LianjiaBrowser_House_Sell_Template3
    {
        /// <summary>
        /// Expects context.Html and context.HtmlDocument to describe the same page, and the three
        /// image lists on data to exist, since slides are added to them without a null check.
        /// </summary>
        public static void GetDetailResult(HouseClient.WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            ///房源标题
            HtmlElement who = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref who))
            {
                data.Title = who.Text.Trim();
            }
            ///房源价格
            string str_price = string.Empty;
            // Two cuts isolate the price text: first from the "total" attribute to the next '<',
            // then everything after the first '>', leaving only the element's text. DataType is
            // marked 二手房 only when both cuts succeed.
            if (FFHelper.TrySubString1(context.Html, "\"total\"", "<", out str_price))
            {
                if (FFHelper.TrySubString1(str_price, ">", "", out str_price))
                {
                    data.DataType = HouseDataType.二手房;
                    PerDataExtracter.TryParsePrice(str_price, ref data);
                }
            }

            ///小区、区域、板块
            HtmlElement he_aroundInfo = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.HEClass_Value, "div", "aroundInfo", ref he_aroundInfo))
            {
                string community = string.Empty;
                // The community line carries a "查看地图" link label, which is stripped out together
                // with the markup.
                if (FFHelper.TrySubString1(he_aroundInfo.HTML, "小区名称：", "</div>", out community))
                {
                    data.AreaName = FFHelper.ClearHtmlAndStrings(community, "查看地图");
                }
                if (FFHelper.TrySubString1(he_aroundInfo.HTML, "所在区域：", "</div>", out community))
                {
                    // The district line is split by anchor element: the first link text goes to
                    // Wymc and the second to CommName. A line with one link leaves CommName
                    // unchanged.
                    List<string> list = FFHelper.SplitByHtmlElement(community, "a");
                    if (list.Count > 0)
                    {
                        data.Wymc = list[0];
                    }
                    if (list.Count > 1)
                    {
                        data.CommName = list[1];
                    }
                }
            }
            ///面积、户型、楼层、装修情况、朝向
            HtmlElement he_base = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.HEClass_Value, "div", "base", ref he_base))
            {
                string base_html = he_base.HTML;
                string str_area = string.Empty;
                // Each attribute is read from its label up to the closing li of the base block, so
                // a label outside that block is never picked up.
                if (FFHelper.TrySubString1(base_html, "面积：", "</li>", out str_area))
                {
                    PerDataExtracter.TryParseBuildArea(str_area, ref data);
                }
                string str_type = string.Empty;
                if (FFHelper.TrySubString1(base_html, "户型：", "</li>", out str_type))
                {
                    PerDataExtracter.TryParseHouseType1(str_type, ref data);
                }
                string str_floor = string.Empty;
                if (FFHelper.TrySubString1(base_html, "楼层：", "</li>", out str_floor))
                {
                    PerDataExtracter.TryParseHouseFloor(str_floor, ref data);
                }
                string str_fitment = string.Empty;
                if (FFHelper.TrySubString1(base_html, "装修情况：", "</li>", out str_fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(str_fitment);
                }
                string str_ori = string.Empty;
                if (FFHelper.TrySubString1(base_html, "朝向：", "</li>", out str_ori))
                {
                    data.HouseOri = FFHelper.ClearHTML(str_ori);
                }
            }
            ///补充描述Content
            HtmlElement content = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.HEClass_Value, "div", "featureContent", ref content))
            {
                // Content receives the block's inner HTML with markup kept, not plain text.
                data.Content = content.HTML;
            }
            ///室内图
            HtmlElement he_img = null;
            // The gallery is found by scanning every div in the page for log-mod equal to
            // houseImg, and the first match wins.
            List<HtmlElement> divs = context.HtmlDocument.GetElementsByTagName("div");
            foreach(HtmlElement div in divs)
            {
                HtmlElement div1 = div;
                if(FFHelper.EqualsString(div1.GetAttributeString("log-mod",""),"houseImg"))
                {
                    he_img = div1;
                    break;
                }
            }
            if(he_img != null)
            {
                List<HtmlElement> imgs = he_img.GetElementsByTagName("div");
                foreach(HtmlElement img in imgs)
                {
                    HtmlElement img1 = img;
                    // Only divs with a non-empty data-index are treated as slides. The src of each
                    // slide's first img becomes the image URL.
                    if(!string.IsNullOrEmpty(img1.GetAttributeString("data-index","")))
                    {
                        HtmlElement img_url = null;
                        if(OpenlabHtmlHelper.TryGetTopHtmlElement(img1,"img", ref img_url))
                        {
                            HouseImage imgobj = new HouseImage();
                            imgobj.Image = img_url.GetAttributeString("src", "");
                            // The floor-plan label is tested first, so a slide mentioning both
                            // labels goes to HouseTypeImages. Slides marked "其他" go to AreaImages,
                            // and all others go to Images.
                            if (FFHelper.ContainsString(img1.HTML,"户型图"))
                            {
                                imgobj.ImageType = HouseImageEnum.户型图;
                                data.HouseTypeImages.Add(imgobj);
                            }
                            else if (FFHelper.ContainsString(img1.HTML, "其他"))
                            {
                                imgobj.ImageType = HouseImageEnum.区域图;
                                data.AreaImages.Add(imgobj);
                            }
                            else
                            {
                                imgobj.ImageType = HouseImageEnum.室内图;
                                data.Images.Add(imgobj);
                            }
                        }
                    }
                }
            }
        }
    }
}
