/*
 * Fills a HouseData record for a second-hand sale listing by cutting labelled fragments out of the
 * raw page HTML. The basic-info list and the detail table are taken first, and most later fields
 * are read from them. The title and the contact name each try several marker patterns in turn.
 * FitmentType can be set by more than one section, and Address is appended to rather than
 * replaced. Subtype, building age, tags, body text, pictures and video are read only when
 * context.IsBrowser is true.
 */
using HouseClient;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 提供58二手房的解析方法。
    /// </summary>
    public class TC58Browser_House_Sell_Template1
    {
        /// <summary>
        /// A field whose marker is not found keeps its previous value. data is passed by ref and
        /// handed on to the PerDataExtracter helpers.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string Html = context.Html;
            // HouseBasicInfo and HouseDetailInfo stay empty when their markers are missing.
            string HouseBasicInfo = string.Empty;//房屋基本信息。
            if (!FFHelper.TrySubString1(Html, "class=\"suUl\"", "</ul>", out HouseBasicInfo))//范围小
            {
            }
            string HouseDetailInfo = string.Empty;//房屋详情。
            if (FFHelper.TrySubString1(context.Html, "\"des_table\"", "</div>", out HouseDetailInfo))
            {
            }
            string Title = string.Empty;
            // Takes the first heading marker that matches. The part after the heading tag's first
            // '>' is then cleaned of markup to form the title.
            if (FFHelper.TrySubString1(context.Html, "\"bigtitle\"", "</h1>", out Title) ||
                FFHelper.TrySubString1(context.Html, "\"bigtitle bigtitle_a\"", "</h1>", out Title))
            {
                if (FFHelper.TrySubString1(Title, ">", "", out Title))
                {
                    data.Title = FFHelper.ClearHTML(Title);
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"bigtitle bigtitle_a\"", "</h1>", out Title))
            {
                if (FFHelper.TrySubString1(Title, ">", "", out Title))
                {
                    data.Title = FFHelper.ClearHTML(Title);
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"mainTitle\"", "</h1>", out Title))
            {
                if (FFHelper.TrySubString1(Title, ">", "", out Title))
                {
                    data.Title = FFHelper.ClearHTML(Title);
                }
            }
            // Both the half-width "(出售)" and the full-width "（出售）" forms are passed, so either
            // bracket style is removed.
            data.Title = FFHelper.ClearStrings(data.Title, "(出售)", "（出售）");
            string Price = string.Empty;//价格。
            // The marked price text ends at 万, so the number given to TryParsePrice is counted in
            // 万.
            if (FFHelper.TrySubString1(HouseBasicInfo, "售价：", "万", out Price))
            {
                PerDataExtracter.TryParsePrice(Price, ref data);
            }
            //房屋结构。
            string HouseType = string.Empty;
            // The layout and the area start at the same 型： label. The layout runs to the end of
            // the list item, while the area stops at ㎡.
            if (FFHelper.TrySubString1(HouseBasicInfo, "型：", "</li>", out HouseType))
            {
                PerDataExtracter.TryParseHouseType1(HouseType, ref data);
            }
            //面积。
            string BuildArea = string.Empty;
            if (FFHelper.TrySubString1(HouseBasicInfo, "型：", "㎡", out BuildArea))
            {
                BuildArea = FFHelper.ClearHTML(BuildArea);
                // Keeps the last number in the cleaned text: text ending "... 120.5" gives a
                // BuildArea of 120.5.
                data.BuildArea = FFHelper.SubLastFloatFromString(BuildArea);
            }
            //类型：普通住宅；7/20层
            string Floor = string.Empty;

            // Searched in the whole page, not in the basic-info block. The marked part is split on
            // spaces, and each piece containing 层 is parsed as a floor.
            if (FFHelper.TrySubString1(Html, "类型：", "</li>", out Floor))
            {
                if (FFHelper.TrySubString3(Floor, "", "；", out Floor))
                {
                    string[] Floors = Floor.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in Floors)
                    {
                        string FloorItem = item;
                        if (FFHelper.ContainsString(FloorItem, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(FloorItem, ref data);
                        }
                    }
                }
            }
            string HouseOri = string.Empty;//朝向。
            // When the detail table has an orientation entry, it sets HouseOri and this fitment
            // read is skipped. Otherwise the fitment comes from the basic list inside a try that
            // discards any failure.
            if (FFHelper.TrySubString1(HouseDetailInfo, "朝向：", 3, "</li>", out HouseOri))
            {
                data.HouseOri = FFHelper.ClearHTML(HouseOri);
            }
            else
            {
                try
                {
                    string Decoration = string.Empty;
                    if (FFHelper.TrySubString1(HouseBasicInfo, "装修：", "</li>", out Decoration))//不同位置
                    {
                        // Pieces separated by &nbsp; become ';'-separated, so the split below
                        // yields one entry per piece.
                        Decoration = Decoration.Replace("&nbsp;", ";");
                        Decoration = FFHelper.ClearHTML(Decoration);
                        string[] Decorations = Decoration.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        // The first piece that mentions 装修 is chosen; otherwise Decoration keeps
                        // the whole cleaned text.
                        foreach (string item in Decorations)
                        {
                            string DecorationItem = item;
                            if (FFHelper.ContainsString(DecorationItem, "装修"))
                            {
                                Decoration = DecorationItem;
                                break;
                            }
                        }
                        if (string.IsNullOrEmpty(Decoration))
                        {
                            if (Decorations.Length > 0)
                            {
                                Decoration = Decorations[0];
                            }
                        }
                    }
                    data.FitmentType = Decoration;
                }
                catch { }
            }
            //58心情、58偶员工填写的装修情况。
            string DecorationState = string.Empty;
            // A 装修程度 entry anywhere on the page overrides any fitment set above, with the 找装修 link
            // text removed.
            if (FFHelper.TrySubString1(context.Html, "装修程度：</li>", "</li>", out DecorationState))
            {
                data.FitmentType = FFHelper.ClearHtmlAndStrings(DecorationState, "找装修");
            }
            string Region = string.Empty;//所在地区（商圈）。
            // The location text is cut before the first half-width or full-width bracket and
            // before 找附近工作, then split on '-'. A piece of 10 or more characters is appended to
            // Address instead of filling a short field.
            if (FFHelper.TrySubString1(HouseBasicInfo, "位置：", "</li>", out Region))
            {
                Region = FFHelper.ClearHTML(Region);
                if (Region.Contains("("))
                {
                    FFHelper.TrySubString1(Region, "", "(", out Region);
                }
                if (FFHelper.ContainsString(Region, "（"))
                {
                    FFHelper.TrySubString1(Region, "", "（", out Region);
                }
                if (FFHelper.ContainsString(Region, "找附近工作"))
                {
                    FFHelper.TrySubString1(Region, "", "找附近工作", out Region);
                }
                string[] Regions = Region.Split(new char[] { '-' });//区域-商圈-没有小区信息。
                // Two pieces map to Wymc and AreaName. Three map to Wymc, CommName and AreaName,
                // so "A-B-C" gives Wymc A, CommName B and AreaName C. One piece sets only Wymc,
                // and pieces after the third are ignored.
                if (Regions.Length == 2)
                {
                    if (Regions[0].Length < 10)
                    {
                        data.Wymc = Regions[0];
                    }
                    else
                    {
                        data.Address += Regions[0];
                    }
                    if (Regions[1].Length < 10)
                    {
                        data.AreaName = Regions[1];
                    }
                    else
                    {
                        data.Address += Regions[1];
                    }
                }
                else
                {
                    if (Regions.Length > 0)
                    {
                        if (Regions[0].Length < 10)
                        {
                            data.Wymc = Regions[0];
                        }
                        else
                        {
                            data.Address += Regions[0];
                        }
                    }
                    if (Regions.Length > 1)
                    {
                        if (Regions[1].Length < 10)
                        {
                            data.CommName = Regions[1];
                        }
                        else
                        {
                            data.Address += Regions[1];
                        }
                    }
                    if (Regions.Length > 2)
                    {
                        if (Regions[2].Length < 10)
                        {
                            data.AreaName = Regions[2];
                        }
                        else
                        {
                            data.Address += Regions[2];
                        }
                    }
                }
            }
            // The 地址 entry is appended after any long location pieces, with no separator between
            // them.
            if (FFHelper.TrySubString1(HouseBasicInfo, "地址：", "</li>", out Region))
            {
                Region = FFHelper.ClearHTML(Region);
                data.Address += Region;
            }
            //联系人与电话。
            string Contact = string.Empty;
            // Uses a script value username:'...' if one exists, otherwise the li_jjrname list
            // item.
            if (FFHelper.TrySubString1(Html, "username:'", "'", out Contact))
            {
                data.CustomerData.Customer = Contact.Trim();
            }
            else//个人或普通经济人
            {
                if (FFHelper.TrySubString1(Html, "\"li_jjrname\"", "</li>", out Contact))
                {
                    if (FFHelper.TrySubString1(Contact, ">", "", out Contact))
                    {
                        data.CustomerData.Customer = FFHelper.ClearHTML(Contact);
                    }
                }
            }
            // Tries a script phone:'...' value first. Next comes a t_phone element: its first
            // quoted value is stored as an image URL, or failing that its text is used. A looser
            // t_phone match for an image URL comes last.
            string Tel = string.Empty;
            if (FFHelper.TrySubString1(Html, "phone:'", "'", out Tel))
            {
                data.CustomerData.CustomerTel = Tel;
            }
            else
            {
                if (FFHelper.TrySubString1(Html, "\"t_phone\"", "span", out Tel))
                {
                    if (FFHelper.TrySubString1(Tel, "'", "'", out Tel))
                    {
                        data.CustomerData.CustomerTelImgUrl = Tel.Trim();
                    }
                    else
                    {
                        if (FFHelper.TrySubString1(Html, "\"t_phone\"", "span", out Tel))
                        {
                            if (FFHelper.TrySubString1(Tel, ">", "<", out Tel))
                            {
                                data.CustomerData.CustomerTel = Tel;
                            }
                        }
                    }
                }
                else if (FFHelper.TrySubString1(Html, "t_phone", "span", out Tel))
                {
                    if (FFHelper.TrySubString1(Tel, "'", "'", out Tel))
                    {
                        data.CustomerData.CustomerTelImgUrl = Tel.Trim();
                    }
                }
            }
            // Runs only when neither a number nor an image URL was found above.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel) &&
                string.IsNullOrEmpty(data.CustomerData.CustomerTelImgUrl))
            {
                if (FFHelper.TrySubString1(Html, "\"t_phone arial c_e22\"", "</span>", out Tel))
                {
                    if (FFHelper.TrySubString1(Tel, ">", "", out Tel))
                    {
                        data.CustomerData.CustomerTel = Tel;
                    }
                }
            }
            if (context.IsBrowser)
            {
                string HouseSubType = string.Empty;
                // Only a 别墅 type changes SubType, setting it to 另墅.
                if (FFHelper.TrySubString1(HouseBasicInfo, "类型：", "</li>", out HouseSubType))
                {
                    HouseSubType = FFHelper.ClearHTML(HouseSubType);
                    if (HouseSubType.Contains("别墅"))
                        data.SubType = HouseDataSubType.另墅;
                }
                string HouseAge = string.Empty;//房屋年代。
                if (FFHelper.TrySubString1(HouseDetailInfo, "建造年代：", 10, "</li>", out HouseAge))
                {
                    // The age is the last integer in the 建造年代 entry.
                    data.HouseAge = FFHelper.SubLastIntFromString(HouseAge);
                }
                HtmlElement HeBPT = null;
                // Each span in the g_tag div is appended to Traffic with a leading comma, and the
                // first character is then dropped. Spans A and B on an empty Traffic give ",A,B"
                // and then "A,B".
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndClass, "div", "g_tag", ref HeBPT))
                {
                    List<HtmlElement> spans = HeBPT.GetElementsByTagName("span");
                    foreach (HtmlElement item in spans)
                    {
                        data.Traffic += "," + item.Text;
                    }
                    if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                    {
                        data.Traffic = data.Traffic.Substring(1);
                    }
                }
                string MainDetail = null;
                // Content keeps the article's markup after the opening tag's first '>', with no
                // cleaning.
                if (FFHelper.TrySubString1(context.Html, "<article", "</article>", out MainDetail))
                {
                    if (FFHelper.TrySubString1(MainDetail, ">", "", out MainDetail))
                    {
                        data.Content = MainDetail;
                    }
                }
                HtmlElement UL = null;
                // Pictures come from img data-src values. A value starting with '?' is skipped,
                // and one without "http" is resolved against context.PageUrl. Any query string is
                // then cut, so "/p/1.jpg?w=100" becomes an absolute URL ending in "/p/1.jpg".
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndClass, "ul", "general-pic-list", ref UL))
                {
                    List<HtmlElement> HEImgs = UL.GetElementsByTagName("img");
                    foreach (HtmlElement HEImg in HEImgs)
                    {
                        HouseImage Image = new HouseImage();
                        Image.Image = HEImg.GetAttributeString("data-src", "");
                        if (Image.Image.StartsWith("?"))
                            continue;
                        if (FFHelper.ContainsString(Image.Image, "http"))
                        {

                        }
                        else
                        {
                            Image.Image = FFHelper.GetAbsoluteUrl(Image.Image, context.PageUrl);
                        }
                        if (FFHelper.ContainsString(Image.Image, "?"))
                        {
                            FFHelper.TrySubString1(Image.Image, "", "?", out Image.Image);
                        }
                        data.AddPictureByHouseImage(Image);
                    }
                }
                HtmlElement HEVideo = null;
                // The video URL is the data-src of the div whose class contains jp_container_1.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndClassContains, "div", "jp_container_1", ref HEVideo))
                {
                    data.VideoUrl = HEVideo.GetAttributeString("data-src", "");
                }
            }
        }
    }
}
