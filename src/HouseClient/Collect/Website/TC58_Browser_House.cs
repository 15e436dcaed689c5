/*
 * Turns two kinds of listing detail pages into HouseData by slicing context.Html between fixed
 * text markers. TC58Browser_House_ToHire reads a wanted-to-rent page: district, price, room count
 * and contact, with a phone image URL as fallback.
 * TC58Browser_House_Rent_Template4.GetDetailResult reads a rental page. It stops if the main
 * content block is missing; otherwise it fills title, price, payment, layout, area, floor,
 * orientation, community, address and contact. In browser mode it also adds the villa subtype,
 * furnishings, description and images. TryGetPhoneImageUrl separately builds a request URL from
 * script values in the page, downloads the reply and pulls the phone image link out of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 58求租信息解释类
    /// </summary>
    public class TC58Browser_House_ToHire
    {
        /// <summary>
        /// Works on the raw HTML string only, never on context.HtmlDocument. District, price and
        /// room count are read from the slice between class="info" and the next &lt;/ul&gt;. The
        /// result of that slice isn't checked before use.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;

            #region 1 简明解释

            string brief = string.Empty;
            FFHelper.TrySubString1(html, "class=\"info\"", "</ul>", out brief);
            string result = string.Empty;
            // Closing link tags become dashes before tags are stripped, so "X</a>Y</a>" becomes
            // "X-Y-". The split keeps empty entries, so an empty piece can still be written to
            // Wymc or CommName.
            if (FFHelper.TrySubString1(brief, "域：", "</li>", out result))
            {
                result = result.Replace("</a>", "-");
                result = FFHelper.ClearHTML(result);

                string[] listadd = result.Split(new char[] { '-' });
                if (listadd.Length > 0)
                {
                    data.Wymc = listadd[0];
                }
                if (listadd.Length > 1)
                {
                    data.CommName = listadd[1];
                }
            }

            string strPrice = string.Empty;
            // For a price range such as "1000-1500", only the text before the dash is kept, so
            // 1000 is parsed as the price.
            if (FFHelper.TrySubString1(brief, "金：", "元", out strPrice))
            {
                if (FFHelper.ContainsString(strPrice, "-"))
                {
                    FFHelper.TrySubString1(strPrice, "", "-", out strPrice);
                }
                PerDataExtracter.TryParsePrice(strPrice, ref data);
            }

            string strType = string.Empty;
            if (FFHelper.TrySubString1(brief, "室：", "</li>", out strType))
            {
                // A count such as "2居" becomes "2室" by keeping only the single character before 居.
                // When 居 is first or absent (i <= 0), the text goes to ParseSouFun unchanged.
                int i = strType.IndexOf("居");
                if (i > 0)
                {
                    strType = strType.Substring(i - 1, 1) + "室";
                }
                data.HouseType.ParseSouFun(strType);
            }

            #endregion

            #region 2 联系人

            string strName = string.Empty;
            // Contact name and phone come from script literals of the form username:'...' and
            // phone:'...'.
            if (FFHelper.TrySubString1(html, "username:'", "'", out strName))
            {
                data.CustomerData.Customer = strName.Trim();
            }

            string strTel = string.Empty;
            if (FFHelper.TrySubString1(html, "phone:'", "'", out strTel))
            {
                data.CustomerData.CustomerTel = strTel;
            }
            else
            {
                // Without a text phone, the src of the image after the t_phone marker is stored as
                // CustomerTelImgUrl, and CustomerTel is left untouched.
                if (FFHelper.TrySubString1(html, "\"t_phone\"", "span", out strTel))
                {
                    if (FFHelper.TrySubString1(strTel, "src='", "'", out strTel))
                    {
                        data.CustomerData.CustomerTelImgUrl = strTel;
                    }
                }
            }

            #endregion

        }

    }


    /// <summary>
    /// 58出租房详细信息iframe 控制器
    /// </summary>
    public class TC58Browser_House_Rent_Template4
    {

        /// <summary>
        /// 返回手机号码图片
        /// </summary>
        /// <param name="context"></param>
        /// <param name="phoneUrl"></param>
        /// <returns></returns>
        public static bool TryGetPhoneImageUrl(CollectContext context, out string phoneUrl)
        {

            // phoneUrl is reassigned only after a download, so every path that skips the download
            // returns false.
            phoneUrl = string.Empty;

            string PhoneUrlTemP = string.Empty;
            string infoid = string.Empty;
            string cityId = string.Empty;

            //1,从html页面代码中获取动态ajax动态加载电话图片的url模板
            if (FFHelper.TrySubString1(context.Html, "function get_phone()", ",", out PhoneUrlTemP))
            {
                if (FFHelper.TrySubString1(PhoneUrlTemP, "url:'", "'", out PhoneUrlTemP))
                {
                    // The AJAX url literal inside get_phone gets a query appended, with slots {0}
                    // for the info id, {1} for the city id and {2} for the "_" parameter.
                    PhoneUrlTemP = PhoneUrlTemP + "?callback=jQuery&infoid={0}&cityId={1}&_={2}";
                }
            }

            //2,从html页面代码中提取出来关键参数值
            FFHelper.TrySubString1(context.Html, "Counter58.infoid =", ";", out infoid);
            // The city id is the dispid value inside the locallist script entry.
            if (FFHelper.TrySubString1(context.Html, "locallist:", ",", out cityId))
            {
                FFHelper.TrySubString1(cityId, "dispid:'", "'", out cityId);
            }

            //3,获取完整的url
            if (!string.IsNullOrEmpty(PhoneUrlTemP) && !string.IsNullOrEmpty(infoid) && !string.IsNullOrEmpty(cityId))
            {
                // Slot {2} gets a random number from 100000 up to but not including 999999.
                PhoneUrlTemP = string.Format(PhoneUrlTemP, infoid, cityId, new Random().Next(100000, 999999));

                string html = string.Empty; //用来从ajax代码提取数据
                string message = string.Empty;

                //4,通过链接获取HTML代码
                HousePostData hpd = new HousePostData(Encoding.UTF8, new HttpClient());
                // The built URL is passed as both of the first two arguments, with UTF-8 decoding.
                // html receives the reply, and message isn't read afterwards.
                hpd.DownloadString(PhoneUrlTemP, PhoneUrlTemP, null, ref html, ref message);

                //5,从代码中提取电话图片链接地址
                FFHelper.TrySubString1(html, "src='", "'", out phoneUrl);
            }

            if (!string.IsNullOrEmpty(phoneUrl))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 抓取数据入库
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;
            #region 1 简明解释

            string sim = string.Empty;
            // If the block from house-primary-content to house-description-wrap is missing, data
            // is left untouched. Most fields come from this slice, while title, contact,
            // furnishings and images read the whole page.
            if (!FFHelper.TrySubString1(html, "\"house-primary-content\"", "\"house-description-wrap", out sim))
            {
                return;
            }

            //1.2,简解第1行（标题）
            string strTitle = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "<h1", "</h1>", out strTitle))
            {
                // Keeps the text after the first '>', which skips the rest of the opening h1 tag.
                if (FFHelper.TrySubString1(strTitle, ">", "", out strTitle))
                {
                    strTitle = FFHelper.ClearHTML(strTitle);
                    // A trailing parenthesized part is cut off only when its '(' sits past index
                    // 5. So "Sunny flat by the park(agent)" loses "(agent)", while a title whose
                    // last '(' is within the first six characters stays whole.
                    int pos = strTitle.LastIndexOf("(");
                    if (pos > 5)
                    {
                        data.Title = strTitle.Substring(0, pos);
                    }
                    else
                    {
                        data.Title = strTitle;
                    }
                }
            }

            //1.3,简解第2行
            //价格
            string strPrice = string.Empty;
            if (FFHelper.TrySubString1(sim, "租金：", "元", out strPrice))
            {
                // The yuan sign is removed so the price parser sees only the number: "¥3500"
                // becomes "3500".
                strPrice = FFHelper.ClearStrings(strPrice, "¥");
                PerDataExtracter.TryParsePrice(strPrice, ref data);
            }

            //方式
            string rentStime = string.Empty;
            if (FFHelper.TrySubString1(sim, "\"pay-method", "<", out rentStime))
            {
                if (FFHelper.TrySubString1(rentStime, ">", "", out rentStime))
                {
                    // The payment method is the text after the first '>' of the pay-method
                    // element, up to the next '<'.
                    data.RentData.Payment = HousePayment.Parse(rentStime);
                }
            }

            //1.4,简解第3行,户型，面积，朝向，楼层等信息
            string infomance = string.Empty;
            if (FFHelper.TrySubString1(sim, "房屋：", "</li>", out infomance))
            {
                // Non-breaking spaces, full-width spaces and <br> all become ';' before tags are
                // stripped, and the line is then split on ';' or '-'. Each piece goes to the first
                // keyword that matches, in the order room (室), area (㎡ or m²), decoration (装修),
                // orientation (朝向) and floor (层). So "2室1厅" reaches the layout parser, and a piece
                // holding both 室 and 层 never reaches the floor parser.
                infomance = infomance.Replace("&nbsp;", ";");
                infomance = infomance.Replace("　", ";");
                infomance = infomance.Replace("<br>", ";");
                infomance = FFHelper.ClearHTML(infomance);
                string[] list = infomance.Split(new char[] { ';', '-' }, StringSplitOptions.RemoveEmptyEntries);//58有可能用-分开
                foreach (string item in list)
                {
                    string infoitem = item;
                    if (FFHelper.ContainsString(infoitem, "室"))
                    {
                        PerDataExtracter.TryParseHouseType1(infoitem, ref data);
                    }
                    else if (FFHelper.ContainsString(infoitem, "㎡", "m²"))
                    {
                        // Only "m²" is stripped here; pieces marked with ㎡ go to the area parser
                        // unchanged.
                        string areaString = FFHelper.ClearStrings(infoitem, "m²");
                        PerDataExtracter.TryParseBuildArea(areaString, ref data);
                    }
                    else if (FFHelper.ContainsString(infoitem, "装修"))
                    {
                        data.FitmentType = infoitem;
                    }
                    else if (FFHelper.ContainsString(infoitem, "朝向"))
                    {
                        data.HouseOri = infoitem;
                    }
                    else if (FFHelper.ContainsString(infoitem, "层"))
                    {
                        PerDataExtracter.TryParseHouseFloor(infoitem, ref data);
                    }
                }
            }
            else
            {
                // Fallback when there is no 房屋 line: the 整体 (whole) line and then the 出租 (rent)
                // line are parsed the same way. Both split on ';' only and leave <br> and m² in
                // place. Both can run, so values from the 出租 line are written after those from the
                // 整体 line.
                if (FFHelper.TrySubString1(sim, "整体", "</li>", out infomance))
                {
                    infomance = infomance.Replace("&nbsp;", ";");
                    infomance = infomance.Replace("　", ";");
                    infomance = FFHelper.ClearHTML(infomance);
                    string[] list = infomance.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in list)
                    {
                        string infoitem = item;
                        if (FFHelper.ContainsString(infoitem, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(infoitem, ref data);
                        }
                        else if (FFHelper.ContainsString(infoitem, "㎡"))
                        {
                            PerDataExtracter.TryParseBuildArea(infoitem, ref data);
                        }
                        else if (FFHelper.ContainsString(infoitem, "装修"))
                        {
                            data.FitmentType = infoitem;
                        }
                        else if (FFHelper.ContainsString(infoitem, "朝向"))
                        {
                            data.HouseOri = infoitem;
                        }
                        else if (FFHelper.ContainsString(infoitem, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(infoitem, ref data);
                        }

                    }
                }
                if (FFHelper.TrySubString1(sim, "出租", "</li>", out infomance))
                {
                    infomance = infomance.Replace("&nbsp;", ";");
                    infomance = infomance.Replace("　", ";");
                    infomance = FFHelper.ClearHTML(infomance);
                    string[] list = infomance.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in list)
                    {
                        string infoitem = item;
                        if (FFHelper.ContainsString(infoitem, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(infoitem, ref data);
                        }
                        else if (FFHelper.ContainsString(infoitem, "㎡"))
                        {
                            PerDataExtracter.TryParseBuildArea(infoitem, ref data);
                        }
                        else if (FFHelper.ContainsString(infoitem, "装修"))
                        {
                            data.FitmentType = infoitem;
                        }
                        else if (FFHelper.ContainsString(infoitem, "朝向"))
                        {
                            data.HouseOri = infoitem;
                        }
                        else if (FFHelper.ContainsString(infoitem, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(infoitem, ref data);
                        }

                    }
                }
            }
            // Strips the orientation keyword once, for whichever branch set HouseOri; it runs even
            // when no branch set it.
            data.HouseOri = FFHelper.ClearStrings(data.HouseOri, "朝向");

            //小区名称,地址信息
            string neighborhood = string.Empty;
            //小区名称
            if (FFHelper.TrySubString1(sim, "小区：", "</div>", out neighborhood))
            {
                // Removes tags and the "-->" remnant. Anything from the first half-width or
                // full-width parenthesis, or from the "find nearby jobs" text, is cut off before
                // splitting on '-'.
                neighborhood = FFHelper.ClearHtmlAndStrings(neighborhood, "-->");

                if (neighborhood.Contains("("))
                {
                    FFHelper.TrySubString1(neighborhood, "", "(", out neighborhood);
                }
                if (FFHelper.ContainsString(neighborhood, "（"))
                {
                    FFHelper.TrySubString1(neighborhood, "", "（", out neighborhood);
                }
                if (FFHelper.ContainsString(neighborhood, "找附近工作"))
                {
                    FFHelper.TrySubString1(neighborhood, "", "找附近工作", out neighborhood);
                }

                string[] listadd = neighborhood.Split(new char[] { '-' });

                // Pieces shorter than 10 characters are treated as names, and longer ones are
                // appended to Address. Exactly two pieces map to Wymc and AreaName; otherwise up
                // to three map to Wymc, CommName and AreaName. So "X-Y" puts Y in AreaName, but
                // "X-Y-Z" puts Y in CommName.
                if (listadd.Length == 2)
                {
                    if (listadd[0].Length < 10)
                    {
                        data.Wymc = listadd[0];
                    }
                    else
                    {
                        data.Address += listadd[0];
                    }
                    if (listadd[1].Length < 10)
                    {
                        data.AreaName = listadd[1];
                    }
                    else
                    {
                        data.Address += listadd[1];
                    }
                }
                else
                {
                    if (listadd.Length > 0)
                    {
                        if (listadd[0].Length < 10)
                        {
                            data.Wymc = listadd[0];
                        }
                        else
                        {
                            data.Address += listadd[0];
                        }
                    }
                    if (listadd.Length > 1)
                    {
                        if (listadd[1].Length < 10)
                        {
                            data.CommName = listadd[1];
                        }
                        else
                        {
                            data.Address += listadd[1];
                        }
                    }
                    if (listadd.Length > 2)
                    {
                        if (listadd[2].Length < 10)
                        {
                            data.AreaName = listadd[2];
                        }
                        else
                        {
                            data.Address += listadd[2];
                        }
                    }
                }
            }

            //地址
            if (FFHelper.TrySubString1(sim, "地址：", "</div>", out neighborhood))
            {
                // The address text is appended after any long pieces already added from the
                // community line. The map/street-view and one-click-move captions are removed, and
                // everything from "check nearby" onward is cut off.
                neighborhood = FFHelper.ClearHtmlAndStrings(neighborhood, "（地图▪街景）", "看中了，一键搬家", "&nbsp");
                if (FFHelper.ContainsString(neighborhood, "查看附近"))
                {
                    FFHelper.TrySubString1(neighborhood, "", "查看附近", out neighborhood);
                }
                data.Address += neighborhood;
            }


            #endregion

            #region 2 联系人
            string strName = string.Empty;
            string strTel = string.Empty;
            // Name and phone are the text after '>' in the elements with these class strings, up
            // to the next '<'.
            if (FFHelper.TrySubString1(html, "\"f18 pl20\"", "<", out strName))
            {
                if (FFHelper.TrySubString1(strName, ">", "", out strName))
                {
                    data.CustomerData.Customer = strName.Trim();
                }
            }
            if (FFHelper.TrySubString1(html, "\"tel-num pl30 f30\"", "<", out strTel))
            {
                if (FFHelper.TrySubString1(strTel, ">", "", out strTel))
                {
                    data.CustomerData.CustomerTel = strTel;
                }
            }

            // When neither a phone text nor a phone image URL is set, the contact name is
            // replaced, even if one was found, by a notice that a site login is needed to view it.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel) && string.IsNullOrEmpty(data.CustomerData.CustomerTelImgUrl))
            {
                data.CustomerData.Customer = "需登录58查看";
            }

            #endregion

            #region 3 描述（browser模式下）

            if (context.IsBrowser)
            {
                //3.1,类型，别墅类型
                string roomType = string.Empty;
                // Only a 别墅 (villa) mention in the 概况 line changes SubType; otherwise the earlier
                // value stays.
                if (FFHelper.TrySubString1(sim, "概况", "</li>", out roomType))
                {
                    roomType = FFHelper.ClearHTML(roomType);
                    if (roomType.Contains("别墅"))
                    {
                        data.SubType = HouseDataSubType.Villa;
                    }
                }


                //3.2,户型简介
                string cognation = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "配置：", "</div>", out cognation))
                {
                    // Each </span> becomes a dash, so "<span>bed</span><span>TV</span>" gives
                    // "bed-TV-". That splits into "bed" and "TV", which are appended to HouseHave.
                    cognation = cognation.Replace("</span>", "-");
                    cognation = FFHelper.ClearHTML(cognation);
                    data.RentData.HouseHave.AddRange(cognation.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries));
                }

                //3.3,房屋描述
                HtmlElement hedescription = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "div", "description-content", ref hedescription))
                {
                    // Content keeps the description block's raw HTML, with no cleanup step, unlike
                    // the office parser.
                    data.Content = hedescription.HTML;
                }

                //3.4,图片
                HtmlElement eleImages = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.byClassName, "ul", "house-images-list", ref eleImages))
                {
                    var imgs = eleImages.GetElementsByTagName("img");
                    foreach (var img in imgs)
                    {
                        // Other image attributes come from ParseHouseImageByImageHtmlElement.
                        // Image is then overwritten with lazy_src, which becomes empty when that
                        // attribute is missing.
                        HouseImage houseimg = PerDataExtracter.ParseHouseImageByImageHtmlElement(img);
                        houseimg.Image = img.GetAttributeString("lazy_src", string.Empty);
                        data.AddPictureByHouseImage(houseimg);
                    }
                }
            }


            #endregion

        }




    }
}
