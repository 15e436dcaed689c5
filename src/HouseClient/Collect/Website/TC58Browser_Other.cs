/*
 * Fills a HouseData from a detail page for other property kinds (plants, warehouses, land and
 * parking spaces). Fields are cut from the raw HTML with FFHelper helpers, mostly inside the
 * house-basic-right block. The sub-type starts as ChangFang and the deal type is first guessed
 * from the h1 title. Both can then be overridden by the 类型 row in that block. Shop types, content
 * and images are read only when context.IsBrowser is set. Those parts use context.HtmlDocument,
 * which must already be parsed.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 58其它房源
    /// </summary>
    public class TC58Browser_Other
    {
        /// <summary>
        /// 通过浏览器的HTML抓取数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="browserContext"></param>
        /// <param name="data"></param>
        public static void GetData(CollectContext context, TC58BrowserContext browserContext, ref HouseData data)
        {
            // ChangFang is the default when the page has no recognisable type row.
            data.SubType = HouseDataSubType.ChangFang;

            #region 标题、类型、出售或出租
            string title = string.Empty;
            // Any h1 mentioning 出租 marks a rental, and any other h1 marks a sale. The sale and
            // rent markers in both bracket widths are then removed from the stored title.
            if (FFHelper.TrySubString5(context.Html, "<h1", out title))
            {
                if (FFHelper.ContainsString(title, "出租"))
                {
                    data.DataType = HouseDataType.ZuFang;
                }
                else
                {
                    data.DataType = HouseDataType.ERShou;
                }
                data.Title = FFHelper.ClearStrings(title, new string[] { "(出售)", "（出售）", "(出租)", "（出租）" });
            }
            #endregion

            #region 提取Desc
            string desc = string.Empty;//交易属性
            // &nbsp; is removed from desc before the label searches below.
            if (FFHelper.TrySubString1(context.Html, "\"house-basic-right fr\"", "</ul>", out desc))
            {
                desc = FFHelper.ClearStrings(desc, new string[] { "&nbsp;" });
            }
            #endregion

            #region 交易属性
            //交易类型==========================
            string dealType = string.Empty;
            // The type row overrides the title-based deal type. Its tag-stripped text then picks
            // the sub-type in order: 厂房, 仓库, 土地, 车位, with ChangFang for anything else.
            if (FFHelper.TrySubString1(desc, "型:", "</li>", out dealType))
            {
                if (FFHelper.ContainsString(dealType, "出租"))
                {
                    data.DataType = HouseDataType.ZuFang;
                }
                else
                {
                    data.DataType = HouseDataType.ERShou;
                }
                dealType = FFHelper.ClearHTML(dealType);
                if (FFHelper.ContainsString(dealType, "厂房"))
                {
                    data.SubType = HouseDataSubType.ChangFang;
                }
                else if (FFHelper.ContainsString(dealType, "仓库"))
                {
                    data.SubType = HouseDataSubType.CangKu;
                }
                else if (FFHelper.ContainsString(dealType, "土地"))
                {
                    data.SubType = HouseDataSubType.TuDi;
                }
                else if (FFHelper.ContainsString(dealType, "车位"))
                {
                    data.SubType = HouseDataSubType.CheWei;
                }
                else
                {
                    data.SubType = HouseDataSubType.ChangFang;
                }
            }
            //价格==========================
            string price = string.Empty;
            // The price is taken from the element with class house_basic_title_money_num inside
            // the block and parsed into data.
            if (FFHelper.TrySubString5(desc, "\"house_basic_title_money_num\"", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            //建筑面积==========================
            string buildArea = string.Empty;
            // The area and floor rows both end at a closing span rather than at the end of the
            // list item.
            if (FFHelper.TrySubString1(desc, "面积:", 5, "</span>", out buildArea))
            {
                PerDataExtracter.TryParseBuildArea(buildArea, ref data);
            }

            //楼层属性==========================
            string floor = string.Empty;
            if (FFHelper.TrySubString1(desc, "楼层:", 5, "</span>", out floor))
            {
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }
            #endregion

            #region 地址
            //地址属性==========================
            //提取物业名称、小区名称
            string wYName = string.Empty;
            // Each closing link tag becomes a '-' before the tags are stripped. The text is split
            // with empty parts dropped, and the first two parts become Wymc and CommName.
            if (FFHelper.TrySubString1(desc, "详细地址:", "</li>", out wYName))
            {
                wYName = wYName.Replace("</a>", "-");
                wYName = FFHelper.ClearHTML(wYName);
                var tempString = wYName.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                //物业名称==========================
                if (tempString.Length > 0)
                {
                    data.Wymc = tempString[0];
                }
                //小区名称==========================
                if (tempString.Length > 1)
                {
                    data.CommName = tempString[1];
                }
            }
            //提取地址属性==========================
            data.Address = string.Empty;
            // Address was cleared just above, so it stays empty unless the xxdz-des element is
            // found.
            if (FFHelper.TrySubString5(desc, "\"house_basic_title_content_item3 xxdz-des\"", out wYName))
            {
                data.Address = wYName;
            }
            #endregion

            #region 联系人姓名
            //姓名==========================
            string custormName = string.Empty;
            // The contact name is the trimmed text of the jjrsay element, and the phone is the
            // text of the phone-num element.
            if (FFHelper.TrySubString5(context.Html, "'f14 c_333 jjrsay'", out custormName))
            {
                data.CustomerData.Customer = custormName.Trim();
            }
            #endregion

            #region 联系方式
            //电话号码==========================
            string phone = string.Empty;
            if (FFHelper.TrySubString5(context.Html, "'phone-num'", out phone))
            {
                data.CustomerData.CustomerTel = phone;
            }
            #endregion

            #region 图片、标签和内容
            //这三个会吃数据库IO，当处于抓取或移动时不抓取
            if (context.IsBrowser)
            {
                #region 商铺类型、店铺类型
                string shopType = string.Empty;
                // The 出售/转让 link with its trailing dash becomes "- -", so that segment turns into
                // a single-space entry, not the link text. The remaining link ends become dashes,
                // and the first two split parts go to the shop type fields.
                if (FFHelper.TrySubString1(desc, "类型:", 5, "</li>", out shopType))
                {
                    if (FFHelper.ContainsString(shopType, "出售/转让</a>-"))
                    {
                        shopType = shopType.Replace("出售/转让</a>-", "- -");
                    }
                    shopType = shopType.Replace("</a>", "-");
                    shopType = FFHelper.ClearHTML(shopType);
                    var tempString = shopType.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (tempString.Length > 0)
                    {
                        data.ShopData.Type = tempString[0];
                    }
                    if (tempString.Length > 1)
                    {
                        data.ShopData.ShopType = tempString[1];
                    }
                }
                #endregion

                #region 内容
                //提取内容==================
                HtmlElement descriptionImgElement = null;//图片描述节点
                // The content is the general-item-wrap div found inside the generalSound div. Its
                // HTML is passed through TC58SpiderGlobal.ClearContent before it is kept.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "generalSound", ref descriptionImgElement))
                {
                    HtmlElement descEle = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(descriptionImgElement, TryGetHEByTagEnum.ByClassName, "div", "general-item-wrap", ref descEle))
                    {
                        data.Content = descEle.HTML;
                        data.Content = TC58SpiderGlobal.ClearContent(data.Content);
                    }
                }
                #endregion

                #region 图片
                //提取图片==================
                descriptionImgElement = null;//图片描述节点
                // Each img in the general-pic-list list becomes a picture. The data-src attribute
                // is used, and src is the fallback when data-src is missing or empty.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "ul", "general-pic-list", ref descriptionImgElement))
                {
                    List<HtmlElement> imgEles = descriptionImgElement.GetElementsByTagName(TagConst.imgTag);
                    foreach (HtmlElement ele in imgEles)
                    {
                        HouseImage image = new HouseImage();
                        image.Image = ele.GetAttributeString("data-src", "");
                        if (string.IsNullOrEmpty(image.Image))
                        {
                            image.Image = ele.GetAttributeString("src", "");
                        }
                        data.AddPictureByHouseImage(image);
                    }
                }
                #endregion
            }
            #endregion
        }
    }
}
