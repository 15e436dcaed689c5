/*
 * Fills a HouseData from one layout of listing detail page, reading the parsed HTML document held
 * in context. The title comes from the first h1. The "info-box left" block supplies price, area,
 * layout, floor, fitment, orientation, community names and build year, each cut from the text
 * between a label marker and an end marker. Tags, description and picture URLs are then read from
 * their own blocks. A field is written only when its marker or element is found, and some later
 * steps overwrite earlier ones: the h2 title on rent pages, and Content, which is set and then
 * appended to.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// 链家网二级窗口结构一
    /// </summary>
    public class LianjiaBrowser_House_Sell_Template1
    {
        /// <summary>
        /// 获取链家网出售房详情
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            HtmlElement ele = null;
            // The first h1 gives the title. On rent-labelled pages it is replaced further down by
            // the h2 text.
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref ele))
            {
                data.Title = ele.Text.Trim();
            }

            HtmlElement divInfoBoxLeft = null;

            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "info-box left", ref divInfoBoxLeft))
            {
                string str_Html = divInfoBoxLeft.HTML;
                //售价区域

                string str_xiaoquStr = string.Empty;
                // The price label decides the listing kind. A "售价：" (sale price) fragment ending
                // at "万" marks a sale; failing that, a "租金：" (rent) fragment ending at "元" marks a
                // rental. If neither is present, DataType keeps its previous value.
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "售价：", "万", out str_xiaoquStr))
                {
                    data.DataType = HouseDataType.Sell;
                    WebInfoExtracter.PerDataExtracter.TryParsePrice(str_xiaoquStr, ref data);
                }
                else if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "租金：", "元", out str_xiaoquStr))
                {
                    data.DataType = HouseDataType.Rent;
                    WebInfoExtracter.PerDataExtracter.TryParsePrice(str_xiaoquStr, ref data);
                }



                string _areaStr = string.Empty;
                // Area is the last float in the fragment between the price label and "㎡", so a
                // fragment ending in "89.5" gives 89.5. The sale label is tried before the rent
                // label, matching the price branch above.
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "售价：", "㎡", out _areaStr))
                {
                    data.BuildArea = WebInfoExtracter.FFHelper.SubLastFloatFromString(_areaStr);
                }
                else if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "租金：", "㎡", out _areaStr))
                {
                    // Only on rent-labelled pages is the title taken from the first h2,
                    // overwriting the h1 title set earlier.
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h2", ref ele))
                    {
                        data.Title = ele.Text.Trim();
                    }
                    data.BuildArea = WebInfoExtracter.FFHelper.SubLastFloatFromString(_areaStr);
                }

                //户型
                string _houseType = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "户型：", "</dd>", out _houseType))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseType1(_houseType, ref data);
                }

                string _floor = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "楼层：", "</dd>", out _floor))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(_floor, ref data);
                }

                string _method = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "装修", "</dd>", out _method))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(_method);
                }

                string _plotArea = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "朝向：", "</dd>", out _plotArea))
                {
                    data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(_plotArea);
                }

                string _area = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "小区：", "</dd>", out _area))
                {
                    // The community name is the part of the "小区：" fragment before the first
                    // "</a>". If there is no "</a>", the text before the full-width "（" is used
                    // instead.
                    if (WebInfoExtracter.FFHelper.TrySubString1(_area, "", "</a>", out _area))
                    {
                        //房子相关信息位置
                        data.AreaName = WebInfoExtracter.FFHelper.ClearHTML(_area);
                    }
                    else if (WebInfoExtracter.FFHelper.TrySubString1(_area, "", "（", out _area))
                    {
                        data.AreaName = WebInfoExtracter.FFHelper.ClearHTML(_area);
                    }
                }

                // The "小区：" fragment is cut again because _area was overwritten above. The part
                // inside the full-width parentheses holds links. Each "</a>" is turned into ";"
                // before the HTML is cleared, so the link texts stay apart: "<a>A</a><a>B</a>"
                // gives "A;B;", which sets Wymc = A and CommName = B.
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "小区：", "</dd>", out _area))
                {

                    //房子相关信息位置
                    if (WebInfoExtracter.FFHelper.TrySubString1(_area, "（", "）", out _area))
                    {
                        _area = _area.Replace("</a>", ";");
                        _area = WebInfoExtracter.FFHelper.ClearHTML(_area);
                        string[] splits = _area.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (splits.Length > 0)
                        {
                            data.Wymc = splits[0];
                        }
                        if (splits.Length > 1)
                        {
                            data.CommName = splits[1];
                        }
                    }
                }

                string _buildTime = string.Empty;
                // House age is the last integer before the first "年" after "小区：". A fragment
                // ending in "12" gives 12.
                if (WebInfoExtracter.FFHelper.TrySubString1(str_Html, "小区：", "年", out _buildTime))
                {
                    data.HouseAge = WebInfoExtracter.FFHelper.SubLastIntFromString(_buildTime);
                }

            }

            //房子其他信息
            HtmlElement divTag = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "view-label", ref divTag))
            {
                // Each "</span>" becomes ";" so the tag texts stay separated once the HTML is
                // cleared, and the split drops empty pieces.
                string tagStr = WebInfoExtracter.FFHelper.ClearHTML(divTag.HTML.Replace("</span>", ";"));
                string[] tags = tagStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in tags)
                {
                    // Each tag is appended with a leading comma, and the first character is cut
                    // off afterwards. Tags "A" and "B" on an empty Traffic give ",A,B" and then
                    // "A,B".
                    data.Traffic += "," + str;
                }
                if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                {
                    data.Traffic = data.Traffic.Substring(1);
                }
            }

            #region 房子详细描述
            HtmlElement divContent = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClassContains, "div", "commentsCon", ref divContent))
            {
                HtmlElement pContent = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(divContent, "p", ref pContent))
                {
                    // Content keeps the raw HTML of the first p in the comments block. The next
                    // block appends plain text after a "<br />".
                    data.Content = pContent.HTML;
                }
            }

            //整合描述
            HtmlElement ele_iinfo_right = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndCssClass, "div", "iinfo right", ref ele_iinfo_right))
            {
                HtmlElement pContent = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(ele_iinfo_right, "p", ref pContent))
                {
                    data.Content += "<br />" + pContent.Text;
                }
            }

            HtmlElement divLabel = null;
            List<HtmlElement> divList = context.HtmlDocument.GetElementsByTagName("div");
            // The loop has no break, so when several divs carry the "baguetteBoxOne" class, the
            // last one supplies the pictures.
            foreach (HtmlElement div in divList)
            {
                if (WebInfoExtracter.FFHelper.EqualsString(div.CssClass, "baguetteBoxOne"))
                {
                    divLabel = div;
                }
            }

            if (null != divLabel)
            {
                List<HtmlElement> _imgList = divLabel.GetElementsByTagName("img");
                foreach (HtmlElement img in _imgList)
                {
                    HouseImage hImg = new HouseImage();
                    // Each picture URL comes from the img's "data-original" attribute, with ""
                    // when the attribute is absent, and is handed to AddPictureByHouseImage.
                    hImg.Image = img.GetAttributeString("data-original", "");
                    data.AddPictureByHouseImage(hImg);
                }
            }
            #endregion
        }
    }
}
