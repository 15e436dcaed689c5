/*
 * Fills a rental HouseData from an apartment detail page. Most values are cut from context.Html
 * between quoted class markers with FFHelper, and the pieces go to PerDataExtracter parsers.
 * Title, price, payment, area, layout, apartment and community names, area name and address come
 * from the raw HTML. Orientation, tags, description and images are read only when
 * context.IsBrowser is set, and those use the parsed context.HtmlDocument. A marker that is not
 * found leaves its field unchanged.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using System.Drawing;
using HouseClient.Collect.Website;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_House_Rent_Gongyu_Template1
    {
        /// <summary>
        /// 公寓
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            data.DataType = HouseDataType.Rent;
            string housedetail = string.Empty;
            if (!FFHelper.TrySubString1(context.Html, @"""housedetail", @"""house-describe""", out housedetail))
            { }

            string title = string.Empty;
            if (FFHelper.TrySubString5(context.Html, @"""head-title""", out title))
            {
                data.Title = title;
            }

            // The "bt" text, with the "房型:" label removed, is appended after a space. If
            // head-title was not found, it is appended to whatever Title already held.
            if (FFHelper.TrySubString5(context.Html, @"""bt""", out title))
            {
                title = FFHelper.ClearHtmlAndStrings(title, "房型:");
                data.Title += " " + title;
            }

            #region 价格
            string price = string.Empty;
            if (FFHelper.TrySubString5(context.Html, @"""price""", out price))
            {
                data.Price = Convert.ToInt32(FFHelper.SubLastIntFromString(price));
            }

            // Payment terms are parsed from the deposit block, not from the price block.
            if (FFHelper.TrySubString5(context.Html, @"""deposit""", out price))
            {
                data.RentData.Payment = HousePayment.Parse(price);
            }
            #endregion

            #region 面积
            string mianji = string.Empty;
            // Cuts the area span up to its closing tag, then keeps the text after the full-width
            // label "面积：".
            if (FFHelper.TrySubString1(context.Html, @"""detail detailArea""", "</span>", out mianji))
            {
                if (FFHelper.TrySubString1(mianji, "面积：", "", out mianji))
                {
                    PerDataExtracter.TryParseBuildArea(mianji, ref data);
                }
            }
            #endregion

            #region 户型
            string huxing = string.Empty;
            if (FFHelper.TrySubString1(context.Html, @"""detail detailHX""", "</span>", out huxing))
            {
                // The layout text after "户型：" goes to the same parser that GetHouseType in
                // TC58Browser_House uses.
                if (FFHelper.TrySubString1(huxing, "户型：", "", out huxing))
                {
                    PerDataExtracter.TryParseHouseType1(huxing, ref data);
                }
            }
            #endregion

            #region 公寓名称
            string wymc = string.Empty;
            // The breadcrumb block has "公寓" removed and is split on anchor elements. Entry 0 is
            // skipped, entry 1 becomes Wymc and entry 2 becomes CommName, each only if present.
            if (FFHelper.TrySubString1(context.Html, @"""curmbar""", "</div>", out wymc))
            {
                wymc = FFHelper.ClearStrings(wymc, "公寓");
                List<string> listInfo = FFHelper.SplitByHtmlElement(wymc, "a");
                if (listInfo.Count > 1)
                {
                    data.Wymc = listInfo[1];
                }

                if (listInfo.Count > 2)
                {
                    data.CommName = listInfo[2];
                }
            }
            #endregion

            #region 

            // The head-title text is reused as AreaName, so it serves both as the start of the
            // title and as the area name.
            if (FFHelper.TrySubString5(context.Html, @"""head-title""", out wymc))
            {
                data.AreaName = wymc;
            }

            // The address block is stripped of markup before it is stored.
            if (FFHelper.TrySubString5(context.Html, @"""detail detailAddress""", out huxing))
            {
                data.Address = FFHelper.ClearHTML(huxing);
            }
            #endregion

            #region
            if (context.IsBrowser)
            {
                //朝向
                string chaoxiang = string.Empty;
                if (FFHelper.TrySubString1(context.Html, @"""detail detailCX""", "</span>", out chaoxiang))
                {
                    if (FFHelper.TrySubString1(chaoxiang, "朝向：", "", out chaoxiang))
                    {
                        data.HouseOri = FFHelper.ClearHTML(chaoxiang);
                    }
                }

                //标签
                HtmlElement tags = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndClassId, "ul", "tags-list", ref tags))
                {
                    List<HtmlElement> lis = tags.GetElementsByTagName("li");
                    foreach (HtmlElement tag in lis)
                    {
                        // Each li text is prefixed with a comma, and the leading comma is then
                        // dropped. Starting from empty, tags A and B give ",A,B" and then "A,B".
                        data.Traffic += "," + tag.Text;
                    }

                    if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                    {
                        data.Traffic = data.Traffic.Substring(1);
                    }
                }

                //描述
                HtmlElement content = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndClassId, "p", "desc", ref content))
                {
                    // Stores the paragraph's inner markup, not its plain text.
                    data.Content = content.HTML;
                }

                //房源图片
                HtmlElement _images = null;
                // The image list is found by an id that starts with "leftImg", and each li's
                // data-value holds the URL.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByIdStarts, "ul", "leftImg", ref _images))
                {
                    List<HtmlElement> images = _images.GetElementsByTagName("li");
                    foreach (HtmlElement img in images)
                    {
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = FFHelper.ClearHTML(img.GetAttributeString("data-value", ""));
                        if (FFHelper.ContainsString(houseImage.Image, @"http:"))
                        { 
                        }
                        else
                        {
                            houseImage.Image = @"http:" + houseImage.Image.Replace(@"h=320", @"h=480");
                        }

                        data.AddPictureByHouseImage(houseImage);
                    }
                }
            }
            #endregion
        }
    }
}
