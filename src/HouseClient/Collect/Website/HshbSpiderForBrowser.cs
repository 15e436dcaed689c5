/*
 * Parses one listing page from the Haiyan property site into a HouseData object, reading either a
 * WinForms browser or an IDddWebBrowser through a UTF-8 CollectContext. The static GetData first
 * decides sell versus rent from the page URL. It then reads the title, price, breadcrumb location
 * and labelled detail fields from the context's HtmlDocument. For browser contexts it also
 * collects the description and sorts the slideshow photos into layout, scene and normal lists.
 * This parser expects context.HtmlDocument to be populated already.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Web;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Text;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 和房宝网（海盐二手房，出租新房）
    /// </summary>
    public class HshbSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Sell and rent share one parser. The listing type comes from the URL, not from which
        /// override was called.
        /// </summary>
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext collectContext = new CollectContext(browser, Encoding.UTF8);
            GetData(collectContext, this);
        }

        public void GetData(System.Windows.Forms.WebBrowser browser)
        {
            CollectContext collectContext = new CollectContext(browser, Encoding.UTF8);//检测页面编码
            GetData(collectContext, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            #region 获取出售or出租
            // Any URL containing "ershoufang" counts as a sale. Every other URL, including
            // unrelated pages, is treated as a rental.
            if (context.PageUrl.Contains("ershoufang"))
            {
                data.DataType = HouseDataType.Sell;
            }
            else
            {
                data.DataType = HouseDataType.Rent;
            }
            #endregion

            HtmlElement mainAreaTmp = null;
            #region 标题
            // The title is the page's top h1 element.
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, TagConst.h1Tag, ref mainAreaTmp))
            {
                data.Title = mainAreaTmp.Text.Trim();
            }
            #endregion
            #region 基本价格
            // span class="spPric len-80"  or
            // span class="spPric"
            HtmlElement price = null;
            // The more specific class is tried first. The plain "spPric" lookup runs only when it
            // fails, and price stays null if neither matches.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.spanTag, "spPric len-80", ref price))
            { }
            else if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.spanTag, "spPric", ref price))
            { }
            if (price != null)
            {
                // The currency sign and thousands commas are stripped before parsing; for example,
                // "¥1,200" becomes "1200".
                PerDataExtracter.TryParsePrice(FFHelper.ClearStrings(price.Text, "¥", ","), ref data);
            }
            #endregion
            #region 定位
            HtmlElement locationDiv = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "Location", ref locationDiv))
            {
                //区域 > 建筑名称 > 社区名称 > 具体区域 > 建筑地址  > 小区地址 
                var aList = locationDiv.GetElementsByTagName(TagConst.aTag);
                // The breadcrumb links are read by position: index 2, 3 and 4 go to Wymc, CommName
                // and AreaName. Each is guarded by a count check, so a short breadcrumb sets only
                // the leading fields. Link separators and the words for second-hand and rental are
                // removed from each.
                if (aList.Count > 2)
                {
                    data.Wymc = FFHelper.ClearStrings(aList[2].Text, ">", "二手房", "租房");
                }
                if (aList.Count > 3)
                {
                    data.CommName = FFHelper.ClearStrings(aList[3].Text, ">", "二手房", "租房");
                }
                if (aList.Count > 4)
                {
                    data.AreaName = FFHelper.ClearStrings(aList[4].Text, ">", "二手房", "租房");
                }
            }
            #endregion
            #region 基本参数
            HtmlElement topAreaTmp = null;
            // The short-circuit OR searches for the second class only when the first is missing.
            // Both layouts are then parsed with the same labels.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "m-detail-lst", ref topAreaTmp)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "wek-detailLst", ref topAreaTmp))
            {
                var currentHtml = topAreaTmp.HTML;
                string retHuoseLinZe = string.Empty;
                //房型
                if (FFHelper.TrySubString1(currentHtml, "户型：", "</li>", out retHuoseLinZe))
                {
                    PerDataExtracter.TryParseHouseType1(retHuoseLinZe, ref data);
                }

                string repairKey = string.Empty;
                if (FFHelper.TrySubString1(currentHtml, "装修程度：", "</li>", out repairKey))
                {
                    data.FitmentType = FFHelper.ClearHTML(repairKey);
                }
                //建筑面积
                if (FFHelper.TrySubString1(currentHtml, "积：", "</li>", out retHuoseLinZe))
                {
                    PerDataExtracter.TryParseBuildArea(retHuoseLinZe, ref data);
                }
                string floorNum = string.Empty;
                if (FFHelper.TrySubString1(currentHtml, "层：", "</li>", out floorNum))
                {
                    PerDataExtracter.TryParseHouseFloor(floorNum, ref data);
                }
                string yeakKey = string.Empty;
                if (FFHelper.TrySubString1(currentHtml, "年代：", "</li>", out yeakKey))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(yeakKey);
                }
                string oriKey = string.Empty;
                if (FFHelper.TrySubString1(currentHtml, "朝向：", "</li>", out oriKey))
                {
                    data.HouseOri = FFHelper.ClearHTML(oriKey);
                }
            }
            #endregion

            #region 描述
            // The description and photo sections run only for browser contexts.
            if (context.IsBrowser)
            {
                HtmlElement headAreaTmp = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "m-detail", ref headAreaTmp))
                {
                    // Reuses headAreaTmp as the output, narrowing the search to the "wek-infoWrap"
                    // div inside "m-detail". If the inner div is missing, Content is left
                    // unchanged.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(headAreaTmp, TryGetHEByTagEnum.Class, TagConst.divTag, "wek-infoWrap", ref headAreaTmp))
                    {
                        data.Content = headAreaTmp.HTML;
                    }
                }
                #endregion
                #region 图片
                HtmlElement headAreaImg = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.ulTag, "pgwSlideshow", ref headAreaImg))
                {
                    var images = headAreaImg.GetElementsByTagName(TagConst.imgTag);
                    foreach (var retHti in images)
                    {
                        HouseImage img = new HouseImage();
                        // The large-image URL comes from "data-large-src" and is stored as
                        // written, without being resolved against the page URL.
                        img.Image = retHti.GetAttributeString("data-large-src", string.Empty);
                        // The whole img tag is HTML-decoded so its attribute text can be tested. A
                        // tag containing "户" is filed as a layout image, one containing "实景" as a
                        // scene image, and anything else as a normal photo.
                        var str = System.Web.HttpUtility.HtmlDecode(retHti.XHTML);

                        if (FFHelper.ContainsString(str, "户"))
                        {
                            img.ImageType = HouseImageEnum.Housetype;
                            data.HouseTypeImages.Add(img);
                        }
                        else if (FFHelper.ContainsString(str, "实景"))
                        {
                            img.ImageType = HouseImageEnum.AreaImg;
                            data.AreaImages.Add(img);
                        }
                        else
                        {
                            img.ImageType = HouseImageEnum.Normal;
                            data.Images.Add(img);
                        }
                    }
                }
                // When no layout image was recognised and there are more than two normal photos,
                // the last one is moved to the layout list. For example, five normal photos become
                // four normal photos plus one layout image.
                if (data.HouseTypeImages.Count == 0)
                {
                    if (data.Images.Count > 2)
                    {
                        HouseImage img = data.Images[data.Images.Count - 1];
                        data.Images.RemoveAt(data.Images.Count - 1);
                        img.ImageType = HouseImageEnum.Housetype;
                        data.HouseTypeImages.Add(img);
                    }
                }
            }
            #endregion
        }
    }
}
