/*
 * Fills a HouseData from a rental detail page's raw HTML, mostly by cutting text between fixed
 * markers with FFHelper.TrySubString1. Nearly every field is searched only inside the suUl list
 * block. The title, contact details and the tag, content and image sections are searched in the
 * whole page or in context.HtmlDocument, which must already be parsed before GetDetailResult is
 * called. Image, tag and content extraction runs only when context.IsBrowser is set.
 * TryGetPhoneImageUrl is independent of the rest of the class. It builds a phone request from
 * values in the page's script, downloads the response and pulls an image URL out of it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using System.Text.RegularExpressions;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_House_Rent_Template3
    {
        #region 手机方式抓取电话
        /// <summary>
        /// Needs three values from the page: a request URL taken from the get_phone script, the
        /// info id and the dispid. Only when all three are present does it make one HTTP request
        /// through HousePostData. It then reads the src='…' value from the response. It returns
        /// true exactly when that value is non-empty, and phoneUrl is otherwise left empty.
        /// </summary>
        public static bool TryGetPhoneImageUrl(CollectContext context, out string phoneUrl)
        {
            phoneUrl = string.Empty;
            string phoneUrlTemplate = string.Empty;
            string infoId = string.Empty;
            string dispid = string.Empty;
            // The first cut keeps the get_phone function text up to its first comma, and the
            // second cut takes the quoted url:'…' value from that text.
            if (FFHelper.TrySubString1(context.Html, "function get_phone()", ",", out phoneUrlTemplate))
            {
                if (FFHelper.TrySubString1(phoneUrlTemplate, "url:'", "'", out phoneUrlTemplate))
                {
                    // The appended query string has three placeholders: {0} for the info id, {1}
                    // for the city id (filled with dispid) and {2} for a cache-busting number.
                    phoneUrlTemplate = phoneUrlTemplate + "?callback=jQuery&infoid={0}&cityId={1}&_={2}";
                }
            }
            // The info id is read from the script's infoid assignment, up to the following
            // semicolon.
            FFHelper.TrySubString1(context.Html, "Counter58.infoid =", ";", out infoId);
            string dispidTemp = string.Empty;
            // The dispid is looked for only inside the locallist segment, which ends at the first
            // comma after it.
            if (FFHelper.TrySubString1(context.Html, "locallist:", ",", out dispidTemp))
            {
                FFHelper.TrySubString1(dispidTemp, "dispid:'", "'", out dispid);
            }
            // If any of the three parts is missing, no request is made and the method returns
            // false.
            if (!string.IsNullOrEmpty(phoneUrlTemplate)
                && !string.IsNullOrEmpty(infoId)
                && !string.IsNullOrEmpty(dispid))
            {
                //产生代码
                phoneUrlTemplate = string.Format(phoneUrlTemplate, infoId, dispid, new Random().Next(100000, 999999));

                #region 抓取HTML
                string imageUrl = string.Empty;
                string resHtml = string.Empty;
                // The request uses UTF-8 and a fresh HttpClient with Timeout set to 3000.
                HousePostData postData = new HousePostData(Encoding.UTF8, new HttpClient());
                postData.Timeout = 3000;
                // DownloadString fills imageUrl and resHtml by reference, and only imageUrl is
                // searched afterwards for the src attribute.
                postData.DownloadString(phoneUrlTemplate, phoneUrlTemplate, null, ref imageUrl, ref resHtml);
                #endregion

                FFHelper.TrySubString1(imageUrl, "src='", "'", out phoneUrl);
            }

            // The result depends only on whether an image URL was cut out of the response.
            return !string.IsNullOrEmpty(phoneUrl);
        }
        #endregion

        /// <summary>
        /// 通过浏览器的HTML抓取数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            #region 提取Desc
            // Price, payment, house info, floor, area and address are all searched only inside
            // this suUl block, not the whole page.
            string reshtml = context.Html;
            string desc = string.Empty;
            if (!FFHelper.TrySubString1(reshtml, "class=\"suUl\"", "</ul>", out desc))
            {
            }
            #endregion

            #region 提取标题
            // The title markers are tried in order, and the first one found is the only one used.
            // If its inner '>' cut then fails, no later marker is tried and data.Title is left
            // unchanged.
            string title = string.Empty;
            //Title
            if (FFHelper.TrySubString1(context.Html, "\"bigtitle\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    // Tags are stripped, the text is shortened with CutLength(12), and any '…' in
                    // the result is replaced by two dots. The other three title branches do the
                    // same.
                    data.Title = FFHelper.ClearHTML(title).CutLength(12).Replace("…", "..");
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"brandtag\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title).CutLength(12).Replace("…", "..");
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"col_sub mainTitle\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title).CutLength(12).Replace("…", "..");
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"bigtitle fl\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title).CutLength(12).Replace("…", "..");
                }
            }
            #endregion

            #region 价格
            string price = string.Empty;
            // The price is the text after the >价格 label up to the closing span. PerDataExtracter
            // interprets it and writes its result into data.
            if (FFHelper.TrySubString1(desc, ">价格", "</span>", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            #endregion 价格

            #region 付款方式
            string payment = string.Empty;
            // The payment terms sit in a span with classes f12 c_999. The text after that span's
            // opening tag is parsed by HousePayment.Parse.
            if (FFHelper.TrySubString1(desc, "\"f12 c_999\"", "</span>", out payment))
            {
                if (FFHelper.TrySubString1(payment, ">", "", out payment))
                {
                    data.RentData.Payment = HousePayment.Parse(payment);
                }
            }
            #endregion

            #region 户型、面积、装修等
            // Separators are unified before splitting: &nbsp;, full-width spaces and, after HTML
            // removal, plain spaces all become ';', and runs of them collapse to one. Example:
            // "2室1厅 80㎡ 精装修" becomes "2室1厅;80㎡;精装修".
            string houseInfoUlContent = string.Empty;
            // The 概况 row is preferred. Only when it is absent are the 整体 and 出租 rows parsed
            // instead.
            if (FFHelper.TrySubString1(desc, "概况", "</li>", out houseInfoUlContent))
            {
                houseInfoUlContent = houseInfoUlContent.Replace("&nbsp;", ";");
                houseInfoUlContent = houseInfoUlContent.Replace("　", ";");
                houseInfoUlContent = FFHelper.ClearHTML(houseInfoUlContent);
                //修改格式为空格，概况会包含多余字段
                houseInfoUlContent = Regex.Replace(houseInfoUlContent.Replace(" ",";"), @"([;])+", ";");
                // Runs of ';' were collapsed, so only a leading or trailing separator can leave an
                // empty item. An empty item matches none of the keywords below and is skipped.
                var houseInfo = houseInfoUlContent.Split(';');
                foreach (string info in houseInfo)
                {
                    string item = info;
                    // Each item goes to the first keyword it contains. "3室2厅" sets the house type,
                    // "共6层" sets the floor, and an item containing both 室 and 层 is read only as a
                    // house type.
                    if (FFHelper.ContainsString(item, "室"))
                    {
                        PerDataExtracter.TryParseHouseType1(item, ref data);
                    }
                    else if (FFHelper.ContainsString(item, "㎡"))
                    {
                        // BuildArea is assigned for each item containing ㎡, so when several such
                        // items exist the last one wins.
                        data.BuildArea = FFHelper.SubMaxFloatFromString(item);
                    }
                    else if (FFHelper.ContainsString(item, "装修"))
                    {
                        data.FitmentType = item;
                    }
                    else if (FFHelper.ContainsString(item, "朝向"))
                    {
                        data.HouseOri = item;
                    }
                    else if (FFHelper.ContainsString(item, "层"))
                    {
                        PerDataExtracter.TryParseHouseFloor(item, ref data);
                    }
                }
            }
            else
            {
                // In this branch plain spaces are not turned into separators, so only &nbsp; and
                // full-width spaces split the row into items.
                if (FFHelper.TrySubString1(desc, "整体", "</li>", out houseInfoUlContent))
                {
                    houseInfoUlContent = houseInfoUlContent.Replace("&nbsp;", ";");
                    houseInfoUlContent = houseInfoUlContent.Replace("　", ";");
                    houseInfoUlContent = FFHelper.ClearHTML(houseInfoUlContent);
                    // RemoveEmptyEntries drops the empty items produced by adjacent separators,
                    // such as "&nbsp;&nbsp;".
                    var houseInfo = houseInfoUlContent.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string info in houseInfo)
                    {
                        string item = info;
                        if (FFHelper.ContainsString(item, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(item, ref data);
                        }
                        else if (FFHelper.ContainsString(item, "㎡"))
                        {
                            data.BuildArea = FFHelper.SubMaxFloatFromString(item);
                        }
                        else if (FFHelper.ContainsString(item, "装修"))
                        {
                            data.FitmentType = item;
                        }
                        else if (FFHelper.ContainsString(item, "朝向"))
                        {
                            data.HouseOri = item;
                        }
                        else if (FFHelper.ContainsString(item, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(item, ref data);
                        }
                    }
                }
                // The 出租 row is parsed after the 整体 row. Where both carry the same kind of item,
                // the directly assigned fields (area, fitment, orientation) end up with the 出租
                // value.
                if (FFHelper.TrySubString1(desc, "出租", "</li>", out houseInfoUlContent))
                {
                    houseInfoUlContent = houseInfoUlContent.Replace("&nbsp;", ";");
                    houseInfoUlContent = houseInfoUlContent.Replace("　", ";");
                    houseInfoUlContent = FFHelper.ClearHTML(houseInfoUlContent);
                    var houseInfo = houseInfoUlContent.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string info in houseInfo)
                    {
                        string item = info;
                        if (FFHelper.ContainsString(item, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(item, ref data);
                        }
                        else if (FFHelper.ContainsString(item, "㎡"))
                        {
                            data.BuildArea = FFHelper.SubMaxFloatFromString(item);
                        }
                        else if (FFHelper.ContainsString(item, "装修"))
                        {
                            data.FitmentType = item;
                        }
                        else if (FFHelper.ContainsString(item, "朝向"))
                        {
                            data.HouseOri = item;
                        }
                        else if (FFHelper.ContainsString(item, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(item, ref data);
                        }
                    }
                }
            }

            // The 朝向 label is removed from the orientation whichever branch set it, so "朝向南"
            // becomes "南".
            data.HouseOri = FFHelper.ClearStrings(data.HouseOri, new string[] { "朝向" });
            #endregion

            #region 楼层
            string lc = string.Empty;
            // This floor row is parsed after the general-info items, so its result is applied to
            // data last.
            if (FFHelper.TrySubString1(desc, ">楼层", "</li>", out lc))
            {
                PerDataExtracter.TryParseHouseFloor(lc, ref data);
            }
            #endregion

            #region 地址
            string areaName = string.Empty;
            // The 区域 row is trimmed first at a half-width "(", then at a full-width "（", then at
            // the 找附近工作 link text. It is then split on '-'.
            if (FFHelper.TrySubString1(desc, "区域", "</li>", out areaName))
            {
                areaName = FFHelper.ClearHtmlAndStrings(areaName, new string[] { "-->" });
                if (areaName.Contains("("))
                {
                    FFHelper.TrySubString1(areaName, "", "(", out areaName);
                }
                if (FFHelper.ContainsString(areaName, "（"))
                {
                    FFHelper.TrySubString1(areaName, "", "（", out areaName);
                }
                if (FFHelper.ContainsString(areaName, "找附近工作"))
                {
                    FFHelper.TrySubString1(areaName, "", "找附近工作", out areaName);
                }
                // The split keeps empty entries, so "A--B" counts as three parts with an empty
                // middle one.
                var wymcAndAreaName = areaName.Split('-');
                // With exactly two parts, the first goes to Wymc and the second to AreaName.
                if (wymcAndAreaName.Length == 2)
                {
                    // A part shorter than 10 characters is stored as a name. A longer part is
                    // appended to Address instead, so "A-B" sets Wymc "A" and AreaName "B".
                    if (wymcAndAreaName[0].Length < 10)
                    {
                        data.Wymc = wymcAndAreaName[0];
                    }
                    else
                    {
                        data.Address += wymcAndAreaName[0];
                    }
                    if (wymcAndAreaName[1].Length < 10)
                    {
                        data.AreaName = wymcAndAreaName[1];
                    }
                    else
                    {
                        data.Address += wymcAndAreaName[1];
                    }
                }
                else
                {
                    // With any other count, the parts map by position to Wymc, CommName and
                    // AreaName, and each one uses the same under-10-characters rule.
                    if (wymcAndAreaName.Length > 0)
                    {
                        if (wymcAndAreaName[0].Length < 10)
                        {
                            data.Wymc = wymcAndAreaName[0];
                        }
                        else
                        {
                            data.Address += wymcAndAreaName[0];
                        }
                    }
                    if (wymcAndAreaName.Length > 1)
                    {
                        if (wymcAndAreaName[1].Length < 10)
                        {
                            data.CommName = wymcAndAreaName[1];
                        }
                        else
                        {
                            data.Address += wymcAndAreaName[1];
                        }
                    }
                    // A fourth or later part is ignored.
                    if (wymcAndAreaName.Length > 2)
                    {
                        if (wymcAndAreaName[2].Length < 10)
                        {
                            data.AreaName = wymcAndAreaName[2];
                        }
                        else
                        {
                            data.Address += wymcAndAreaName[2];
                        }
                    }
                }
            }
            // The 地址 row has its map and one-click-move link texts and &nbsp removed. It is then
            // appended to any long area parts already added to Address.
            if (FFHelper.TrySubString1(desc, "地址", "</li>", out areaName))
            {
                areaName = FFHelper.ClearHtmlAndStrings(areaName, new string[] { "（地图▪街景）", "看中了，一键搬家", "&nbsp" });
                data.Address += areaName;
            }
            #endregion

            #region 联系人姓名,联系方式
            string hideCusttTel = string.Empty;//用户姓名
            string hideFalg = string.Empty;//电话号码

            //用户姓名==========================
            if (FFHelper.TrySubString1(context.Html, "username:'", "'", out hideCusttTel))
            {
                // The contact name comes from the username:'…' value in the page script and is
                // trimmed.
                data.CustomerData.Customer = hideCusttTel.Trim();
            }

            //电话==========================
            if (FFHelper.TrySubString1(context.Html, "phone:'", "'", out hideFalg))
            {
                // A plain phone:'…' value in the script takes priority. The tel_phone span text is
                // tried only without it, and the t_phone block only without both.
                data.CustomerData.CustomerTel = hideFalg;
            }
            else if (FFHelper.TrySubString1(context.Html, "\"yzf_tel_phone_rz\"", "</span>", out hideFalg))
            {
                // In this span the number is the text after the inner <span> tag, up to the outer
                // closing span.
                if (FFHelper.TrySubString1(hideFalg, "<span>", "", out hideFalg))
                {
                    data.CustomerData.CustomerTel = hideFalg;
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"t_phone\"", "</span>", out hideFalg))
            {
                //提取Src路径
                string imageUrlTemplate = string.Empty;
                // If the t_phone block holds an image, only its src URL is stored. The number text
                // is read only when there is no src.
                if (FFHelper.TrySubString1(hideFalg, "src='", "'", out imageUrlTemplate))
                {
                    data.CustomerData.CustomerTelImgUrl = imageUrlTemplate;
                }
                else
                {
                    if (FFHelper.TrySubString1(hideFalg, ">", "", out hideFalg))
                    {
                        //去除标签
                        data.CustomerData.CustomerTel = FFHelper.ClearHtmlAndStrings(hideFalg, new string[] { "+", "'", "txt" });
                    }
                }
            }

            // When neither a number nor a phone image was found, Customer is overwritten with a
            // notice that logging in is needed to view the contact, replacing any name read above.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel)
                && string.IsNullOrEmpty(data.CustomerData.CustomerTelImgUrl))
            {
                data.CustomerData.Customer = "需登录58查看";
            }
            #endregion

            #region 图片、户型、标签和内容
            //这三个会高数据库IO，当处于抓取或移动时不抓取
            if (context.IsBrowser)
            {
                #region 户型是否为别墅
                // Only the 概况 row is checked for 别墅. A villa listing described only in 整体 or 出租
                // rows keeps its sub-type.
                string title2 = string.Empty;
                if (FFHelper.TrySubString1(desc, "概况", "</li>", out title2))
                {
                    title2 = FFHelper.ClearHTML(title2);
                    if (title2.Contains("别墅"))
                    {
                        data.SubType = HouseDataSubType.BieShu;
                    }
                }
                #endregion

                #region 基本属性
                //获取标签属性=======================
                string tagName = string.Empty;//先获取var tmp数组
                // The tags come from the script's var tmp statement up to its first ';'. The first
                // single-quoted string there is split on commas, empty entries are dropped, and
                // the rest are added to HouseHave.
                if (FFHelper.TrySubString1(context.Html, "var tmp", ";", out tagName))
                {
                    if (FFHelper.TrySubString1(tagName, "'", "'", out tagName))
                    {
                        data.RentData.HouseHave.AddRange(tagName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                #endregion

                #region 内容
                //提取内容==================
                HtmlElement descriptionImgElement = null;//图片描述节点
                // The top-level article element is preferred for the description content, and the
                // description_con div is used only when no article exists.
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "article", ref descriptionImgElement))
                {
                    data.Content = descriptionImgElement.HTML;
                }
                else
                {
                    // The class name is tried first with a trailing space and then without, so
                    // either spelling in the page matches.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "description_con ", ref descriptionImgElement)
                        || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "description_con", ref descriptionImgElement))//完美二手房
                    {
                        data.Content = descriptionImgElement.HTML;
                    }
                }
                #endregion

                #region 图片
                //提取图片==================
                HtmlElement descriptionElement = null;//图片描述节点

                // Each img in the descriptionImg div becomes a picture. Its URL is cut at the
                // first '?', so "a.jpg?w=600" is stored as "a.jpg".
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "div", "descriptionImg", ref descriptionElement))
                {
                    List<HtmlElement> imgEles = descriptionElement.GetElementsByTagName("img");
                    foreach (HtmlElement ele in imgEles)
                    {
                        HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(ele);
                        if (FFHelper.ContainsString(image.Image, "?"))
                        {
                            var pos = image.Image.IndexOf("?");
                            image.Image = image.Image.Substring(0, pos);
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
