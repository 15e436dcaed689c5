/*
 * Parses a listing detail page that is already loaded into a CollectContext and fills a HouseData
 * passed by reference. GetData forwards straight to the template parser. The parser reads the
 * title div, then the ctn_l_box div for price, type, area, layout, fitment, orientation, age and
 * address. It then reads the agent's name and phone, the review text and the pictures. Most values
 * are cut from text between fixed markers; the floor and the review are cut from the whole page
 * HTML instead. A field is written only when its markers are found, so a missing marker leaves
 * that field as it was.
 */
using HouseClient.WebInfoExtracter;
using System;
using HouseClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using Openlab.Utils.Html;
using System.Drawing.Drawing2D;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient
{
    public class MytophomeBrowser_House
    {
        /// <summary>
        /// 代理版 没有CollectParamenter 参数，browserContext参数放弃
        /// </summary>
        /// <param name="context"></param>
        /// <param name="browserContext"></param>
        /// <param name="houseData"></param>
        public static void GetData(WebInfoExtracter.CollectContext context, MytophomeContext browserContext, ref HouseData houseData)
        {
            // browserContext is not read. Rental or sale is decided inside the template from the
            // price unit, so rental pages take this path as well.
            MytophomeBrowser_House_Sell_Template1.GetDetailResult(context, ref houseData);
        }
    }
}

namespace HouseClient
{
    //卖字条模板1-出售
    public class MytophomeBrowser_House_Sell_Template1
    {
        /// <summary>
        /// Reads both context.HtmlDocument (element lookups) and context.Html (raw text search), so
        /// the caller must have filled both. Results are written into the fields and lists of data;
        /// data itself is not replaced.
        /// </summary>
        public static void GetDetailResult(HouseClient.WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            var isok = false;

            HtmlElement hee = null;
            // With no maintitle div, or no h1 inside it, Title keeps its earlier value.
            isok = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.下CssClass, "div", "maintitle", ref hee);
            if (isok)
            {
                // The title is the h1 text up to the first &nbsp;.
                HouseClient.WebInfoExtracter.FFHelper.TrySubString1(hee.HTML, "<h1>", "&nbsp;", out data.Title);
            }
            
            HtmlElement hee1 = null;
            // Every detail field except the floor, the agent, the review and the pictures is
            // searched only inside this div's HTML. If the div is missing, none of them is set.
            isok = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.下CssClass, "div", "ctn_l_box", ref hee1);
            if (isok)
            {
                var s1 = hee1.HTML;

                var s2 = string.Empty;
                // The unit after big_price decides the type. 元/月 means rental and is tried first,
                // unless a separate 万 comes before it; 万 means sale.
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "\"big_price\"", "元/月", out s2);
                var s2w = string.Empty;
                // Example: for a price written as 0.3万元/月, the 万 sits right before 元/月, so s2w is
                // exactly one character shorter than s2. Then s2w.Length + 1 equals s2.Length, and
                // the page stays rental. A 万 further ahead makes s2w at least two characters
                // shorter and turns isok false.
                if (isok && HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "\"big_price\"", "万", out s2w) && s2w.Length + 1 < s2.Length)
                {
                    isok = false;
                }
                if (isok)
                {
                    data.DataType = HouseDataType.出租;

                    // Keeps the text after the first '>' that follows the big_price marker, so the
                    // tag's remaining markup does not reach TryParsePrice.
                    isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s2, ">", "", out s2);
                    if (isok)
                    {
                        HouseClient.WebInfoExtracter.PerDataExtracter.TryParsePrice(s2, ref data);
                    }
                }
                else
                {
                    // Reached when 元/月 is missing or is preceded by a separate 万. If 万 is missing
                    // too, both DataType and the price stay unset.
                    isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "\"big_price\"", "万", out s2); // 出售价格
                    if (isok)
                    {
                        data.DataType = HouseDataType.出售;

                        isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s2, ">", "", out s2);
                        if (isok)
                        {
                            HouseClient.WebInfoExtracter.PerDataExtracter.TryParsePrice(s2, ref data);
                        }
                    }
                }

                var s3 = string.Empty;
                // The span from 型： to 平 also holds the layout text. SubLastFloatFromString is
                // applied to that whole span to get BuildArea.
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "型：", "平", out s3);
                if (isok)
                {
                    data.BuildArea = HouseClient.WebInfoExtracter.FFHelper.SubLastFloatFromString(s3);
                }

                var s4 = string.Empty;
                // The layout is the text after "型：" up to the first tag, cut at the first &nbsp;.
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "型：", "<", out s4);//出租 
                if (isok)
                {
                    isok = HouseClient.WebInfoExtracter.FFHelper.ContainsString(s4, "&nbsp;");
                    if (isok)
                    {
                        HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s4, "", "&nbsp;", out s4);
                    }

                    HouseClient.WebInfoExtracter.PerDataExtracter.TryParseHouseType1(s4, ref data);
                }
                var s5 = string.Empty;
                // The floor comes from the transFloorView call anywhere in the page, not from
                // ctn_l_box. Quotes are removed and commas become slashes, so '5','18' turns into
                // 5/18 before TryParseHouseFloor.
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "transFloorView('", "')", out s5);
                if (isok)
                {
                    s5 = HouseClient.WebInfoExtracter.FFHelper.ClearStrings(s5, "'");
                    s5 = s5.Replace(",", "/");
                    HouseClient.WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(s5, ref data);
                }

                var s7 = string.Empty;
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "装修：", "<", out s7);
                if (isok)
                {
                    // Any fitment text containing 新 is replaced by 精装修; other text is kept and
                    // only has its HTML cleared.
                    isok = HouseClient.WebInfoExtracter.FFHelper.ContainsString(s7, "新");
                    if (isok)
                    {
                        s7 = "精装修";
                    }
                    data.FitmentType = HouseClient.WebInfoExtracter.FFHelper.ClearHTML(s7);
                }

                var s7_1 = string.Empty;
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "朝向：", "<", out s7_1);
                if (isok)
                {
                    data.HouseOri = HouseClient.WebInfoExtracter.FFHelper.ClearHTML(s7_1);
                }

                var s8 = string.Empty;
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "楼龄：", "<", out s8);
                if (isok)
                {
                    data.HouseAge = HouseClient.WebInfoExtracter.PerDataExtracter.ParseHouseYear(s8);
                }

                var s99 = string.Empty;
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(s1, "地址：", "</p>", out s99);
                if (isok)
                {
                    // Address anchors are mapped by position: the first goes to Wymc, the second
                    // to CommName and the third to AreaName. With fewer anchors, the later fields
                    // keep their earlier values; anchors past the third are ignored.
                    var adds = HouseClient.WebInfoExtracter.FFHelper.SplitByHtmlElement(s99, "a").ToArray();


                    if (adds.Length > 0)
                    {
                        data.Wymc = adds[0];
                    }
                    if (adds.Length > 1)
                    {
                        data.CommName = adds[1];
                    }
                    if (adds.Length > 2)
                    {
                        data.AreaName = adds[2];
                    }
                }
            }

            // 获取经纪人联系方式----------------------------------
            var hee_name = context.HtmlDocument.GetElementById("iagentName");
            // Name and phone come from the value attribute of the elements with ids iagentName and
            // telephone. An absent attribute gives an empty string, while an absent element leaves
            // the field unchanged.
            if (hee_name != null)
            {
                data.CustomerData.Customer = hee_name.GetAttributeString("value", "");
            }
            var hee_phone = context.HtmlDocument.GetElementById("telephone");
            if (hee_phone != null)
            {
                data.CustomerData.CustomerTel = hee_phone.GetAttributeString("value", "");
            }

            var cContent = string.Empty;
            // The review starts after the 分析点评 heading and ends at </dd>. The second cut keeps
            // only what follows <dd>.
            isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h2>分析点评</h2>", 10, "</dd>", out cContent);
            if (isok)
            {
                isok = HouseClient.WebInfoExtracter.FFHelper.TrySubString1(cContent, "<dd>", "", out cContent);
                if (isok)
                {
                    data.Content = cContent;
                }
            }

            // 获取图片
            HtmlElement hee2 = context.HtmlDocument.GetElementById("detailbox1");
            if (hee2 != null)
            {
                // hie1 and isExist are declared outside the loop and never reset. A dd with none
                // of the three keywords therefore reuses the category of the latest matching dd,
                // while dd items before the first match are skipped.
                HouseImageEnum hie1 = HouseImageEnum.房型图;
                bool isExist = false;

                // Keywords are checked in the order 间隔, 室内, 小区, so a dd whose text holds several
                // of them is classed by the first in that order.
                foreach (var it in hee2.GetElementsByTagName("dd"))
                {
                    isok = HouseClient.WebInfoExtracter.FFHelper.ContainsString(it.Text, "间隔");
                    if (isok)
                    {
                        isExist = true;
                        hie1 = HouseImageEnum.户型图;
                    }
                    else
                    {
                        isok = HouseClient.WebInfoExtracter.FFHelper.ContainsString(it.Text, "室内");
                        if (isok)
                        {
                            isExist = true;
                            hie1 = HouseImageEnum.房型图; // 无数据
                        }
                        else
                        {
                            isok = HouseClient.WebInfoExtracter.FFHelper.ContainsString(it.Text, "小区");
                            if (isok)
                            {
                                isExist = true;
                                hie1 = HouseImageEnum.区域图;
                            }
                        }
                    }

                    isok = isExist;
                    if (isok)
                    {
                        HtmlElement hee_hie = null;
                        // Only the img returned by TryGetTopHtmlElement for this dd is taken, and
                        // its src attribute becomes the image address.
                        isok = OpenlabHtmlHelper.TryGetTopHtmlElement(it, "img", ref hee_hie);
                        if (isok)
                        {
                            HouseImage hi = new HouseImage();
                            hi.Image = hee_hie.GetAttributeString("src", "");

                            // The category picks the target list: 房型图 goes to Images, 户型图 to
                            // HouseTypeImages and 区域图 to AreaImages.
                            switch (hie1)
                            {
                                case HouseImageEnum.房型图:
                                    hi.ImageType = HouseImageEnum.房型图;
                                    data.Images.Add(hi);
                                    break;
                                case HouseImageEnum.户型图:
                                    hi.ImageType = HouseImageEnum.户型图;
                                    data.HouseTypeImages.Add(hi);
                                    break;
                                case HouseImageEnum.区域图:
                                    hi.ImageType = HouseImageEnum.区域图;
                                    data.AreaImages.Add(hi);
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
