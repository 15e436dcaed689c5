/*
 * Fills a HouseData from the HTML of one rental listing page. The constructor marks the record as
 * 写字楼 / 出售出租 and parses the HTML once into a document. SetData must then be called to copy values
 * across. SetData takes the title from the first h1, then walks every div in document order and
 * dispatches on its class attribute: breadcrumbs, title, info lists (handed to GetRentData),
 * equipment list, description and photos. Contact details come afterwards from string searches
 * over the raw HTML, and GetPayment cuts the payment terms out of the rent text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient
{
    public class AnjukeBrowser_House_Rent_Template1
    {
        /// <summary>
        /// The caller's HouseData; every value SetData extracts is written into this object rather
        /// than returned.
        /// </summary>
        HouseData _houseData;
        HtmlDocument _htmlDocument;

        public AnjukeBrowser_House_Rent_Template1(HouseData houseData, string html)
        {
            _houseData = houseData;
            _houseData.SubType = HouseDataSubType.写字楼;
            _houseData.DataType = HouseDataType.出售出租;
            // The HTML is parsed once here, so SetData and GetRentData both read this document
            // rather than the raw string.
            _htmlDocument = HtmlDocument.Create(html);
        }

        public void SetData()
        {
            List<HtmlElement> divList = _htmlDocument.GetElementsByTagName("div");
            List<HtmlElement> titleEls = _htmlDocument.GetElementsByTagName("h1");
            // Only the first h1 is used. A later div with class landlord_title overwrites this
            // title, because the div loop runs afterwards.
            if (titleEls.Count > 0)
            {
                _houseData.Title = titleEls[0].Text.Trim();
            }

            foreach (HtmlElement divEl in divList)
            {
                // A div without a class attribute yields an empty string and is skipped. Some
                // branches compare the whole class string and others test for a substring, so a
                // div carrying extra classes matches only the substring tests.
                String divclass = divEl.GetAttributeString("class", string.Empty);

                if (String.IsNullOrEmpty(divclass))
                {
                    continue;
                }

                if (divclass == "clear_box" || divclass.Contains("crumbs_nav") || divclass.Contains("landlord_navigate"))
                {
                    List<HtmlElement> alist = divEl.GetElementsByTagName("a");
                    // At least five links are required, and only the last three are read, as Wymc,
                    // CommName and AreaName. With exactly five links, indexes 2, 3 and 4 are used.
                    // '租房' is stripped from each.
                    if (alist.Count > 4)
                    {
                        _houseData.Wymc = alist[alist.Count - 3].Text.Trim().Replace("租房", "");
                        _houseData.CommName = alist[alist.Count - 2].Text.Trim().Replace("租房", "");
                        _houseData.AreaName = alist[alist.Count - 1].Text.Trim().Replace("租房", "");
                    }
                }
                else if (divclass.Contains("landlord_title")) //先确定标题，以跟后面“合租房俏佳人”的内容相区分
                {
                    _houseData.Title = divEl.Text.Trim();
                }
                else if (divclass.Contains("prop_top_info") || divclass.Contains("rent_info") || divclass.Contains("propinfo"))
                {
                    // Every li inside these info blocks is matched against the known labels by
                    // GetRentData.
                    List<HtmlElement> lilist = divEl.GetElementsByTagName("li");
                    GetRentData(lilist);
                }
                else if (divclass == "prop_intro_config")
                {
                    // Items are appended to HouseHave. A '配置' line in an info block replaces that
                    // list, so whichever of the two divs comes later in the page decides what
                    // remains.
                    List<HtmlElement> haveList = divEl.GetElementsByTagName("li");
                    if (haveList.Count > 1)
                    {
                        //第一个li内容是 房屋配置 四个字，考虑从第二项开始
                        for (int i = 1; i < haveList.Count; i++)
                        {
                            _houseData.RentData.HouseHave.Add(haveList[i].Text.Trim());
                        }
                    }
                }
                else if (divclass == "content prop_inrto_text" || divclass == "descript")
                {
                    // Content keeps the element's HTML markup, not plain text.
                    _houseData.Content = divEl.HTML;
                }
                else if (divclass == "images" || divclass == "prop_intro_pho txt_c")
                {
                    foreach (HtmlElement imgEl in divEl.GetElementsByTagName("img"))
                    {
                        HouseImage img = PerDataExtracter.ParseHouseImageByImageHtmlElement(imgEl);

                        // An image whose XHTML mentions '房型' is filed as a floor-plan image; every
                        // other image goes to the photo list.
                        if (FFHelper.ContainsString(imgEl.XHTML, "房型"))
                        {
                            img.ImageType = HouseImageEnum.房型图;
                            _houseData.HouseTypeImages.Add(img);
                        }
                        else
                        {
                            img.ImageType = HouseImageEnum.实景图;
                            _houseData.Images.Add(img);
                        }
                    }
                }
            }

            //查看电话
            if (FFHelper.ContainsString(_htmlDocument.HTML, "房东未公开手机号"))
            {
                string telPart = string.Empty;
                // When the page says the landlord's mobile number is hidden, the number is looked
                // for inside the parentheses of the messageContent block.
                if (FFHelper.TrySubString1(_htmlDocument.HTML, "\"messageContent\"", "</", out telPart))
                {
                    if (FFHelper.TrySubString1(telPart, "(", ")", out telPart))
                    {
                        // The last run of digits is kept as text, so leading zeros are preserved.
                        string telNum = System.Text.RegularExpressions.Regex.Match(telPart, @"[0-9]+", System.Text.RegularExpressions.RegexOptions.RightToLeft).Value;

                        // For an inner text 'x12y345', the last digit run '345' becomes
                        // CustomerTel. Text with no digits gives an empty string.
                        _houseData.CustomerData.CustomerTel = telNum;

                        // The text before the number is kept as the customer name; it is cut by
                        // using the number itself as the end marker.
                        FFHelper.TrySubString1(telPart, "", _houseData.CustomerData.CustomerTel, out telPart);

                        _houseData.CustomerData.Customer = telPart;
                    }
                }
                else
                {
                    // Placeholders are stored only when the messageContent block is missing. When
                    // the block exists but has no parentheses, neither field is set.
                    _houseData.CustomerData.Customer = "房东未公开";
                    _houseData.CustomerData.CustomerTel = "房东未公开";
                }
            }
            else
            {
                string customerString = string.Empty;

                // Otherwise the block marked tel_jingji is searched: the phone comes from the text
                // inside its strong element, and the name from what follows a '>'.
                if (FFHelper.TrySubString1(_htmlDocument.HTML, "\"tel_jingji\"", "</span>", out customerString))
                {
                    string name = string.Empty;
                    string tel = string.Empty;
                    if (FFHelper.TrySubString1(customerString, "<strong", "", out tel))
                    {
                        if (FFHelper.TrySubString1(tel, ">", "<", out tel))
                        {
                            _houseData.CustomerData.CustomerTel = tel;
                        }
                    }

                    if (FFHelper.TrySubString4(customerString, ">", "", out name))
                    {
                        _houseData.CustomerData.Customer = name;
                    }
                }
            }
        }

        /// <summary>
        /// Maps each li of an info block to a HouseData field, keyed by the label GetTitle returns
        /// for its text; the value part comes from GetInfo. Labels not listed are ignored, and a
        /// repeated label overwrites the earlier value.
        /// </summary>
        void GetRentData(List<HtmlElement> liList)
        {
            //期望租金:2100元(押一付一)
            //房型:2室1厅1卫
            //装修:中
            //楼层:6/6层
            //面积:98平米
            //朝向:南
            //类型:住宅
            //配置:热水器 床 洗衣机 衣柜 网络 电视 冰箱 阳台  

            foreach (HtmlElement liEl in liList)
            {
                switch (HouseData.GetTitle(liEl.Text))
                {
                    // Digits are read from the text before '元', or from the whole line when it has
                    // no '元'.
                    case "租金":
                        {
                            //2100元(押一付一)
                            string rentDesc = HouseData.GetInfo(liEl.Text);

                            // 访问anjuke经常遇到租金带千位分隔符的，故调整获取数字的算法
                            int rentDescIndex = rentDesc.IndexOf('元');
                            // Commas of either width are allowed, so a grouped amount stays one
                            // match. For '2,100元(押一付一)', the text before '元' is '2,100', and that
                            // whole string is the match.
                            string patternPrice = @"[0-9,，]+"; // 带千位分隔符的数字

                            System.Text.RegularExpressions.Match matchObj =
                                System.Text.RegularExpressions.Regex.Match(rentDesc.Substring(0, rentDescIndex < 0 ? rentDesc.Length : rentDescIndex), patternPrice);
                            string price = matchObj.Value;
                            // 统一半角逗号
                            price = price.Replace('，', ',');

                            // float.TryParse's default styles allow group separators, so '2,100'
                            // gives 2100 when the current culture groups with ','. A failed parse
                            // leaves Price at 0.
                            float.TryParse(price, out _houseData.Price);
                            // The full rent text is passed on, so the bracketed payment terms, for
                            // example '押一付一', reach HousePayment.Parse.
                            string payment = GetPayment(rentDesc);
                            _houseData.RentData.Payment = HousePayment.Parse(payment);
                        }

                        break;
                    case "房型":
                        _houseData.HouseType = new HouseType(HouseData.GetInfo(liEl.Text));

                        // The rent type is set only when the raw li text contains '整租'; otherwise
                        // the existing value stays.
                        if (liEl.Text.IndexOf("整租") > -1)
                        {
                            _houseData.RentData.RentType = RentType.整租;
                        }

                        break;
                    case "地址":
                        _houseData.Address = HouseData.GetInfo(liEl.Text);
                        break;
                    case "装修":
                        _houseData.FitmentType = HouseData.GetInfo(liEl.Text);

                        break;
                    case "楼层":
                        // ParseFloor writes the current floor and the floor count straight into
                        // HouseFloor through the ref arguments, for a value such as '6/6层'.
                        _houseData.ParseFloor(HouseData.GetInfo(liEl.Text), ref _houseData.HouseFloor.ProFloor, ref _houseData.HouseFloor.FloorNum);

                        break;
                    case "面积":
                        // '98平米' yields '98' and so 98. '98.5㎡' has no '平米', so the regex takes
                        // '98.5'. A failed parse sets BuildArea to 0.
                        string space = HouseData.GetInfo(liEl.Text);
                        // The number before "平米" is read; without "平米" the first number is taken.
                        int pingmi = space.IndexOf("平米");
                        float.TryParse(pingmi < 0 ? System.Text.RegularExpressions.Regex.Match(space, @"[0-9.]+").Value : space.Substring(0, pingmi), out _houseData.BuildArea);

                        break;
                    case "朝向":
                        _houseData.HouseOri = HouseData.GetInfo(liEl.Text);

                        break;
                    case "类型":
                        _houseData.BuildType = HouseData.GetInfo(liEl.Text);

                        break;
                    case "配置":
                        // The list is replaced, not appended to. Split keeps empty entries, so
                        // doubled or trailing spaces produce empty items.
                        _houseData.RentData.HouseHave = new List<string>(HouseData.GetInfo(liEl.Text).Split(new char[] { ' ', '、' }));
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the text between the first '(' and the next ')'. Without a ')', an empty string
        /// is returned. For "2100元(押一付一)" the result is "押一付一".
        /// </summary>
        String GetPayment(String text)
        {
            int left = text.IndexOf('(');
            // Without a '(' IndexOf gives -1, so left becomes 0 and the text up to the first ')'
            // is returned.
            left++;
            int right = text.IndexOf(')', left);
            if (right < 0)
            {
                return string.Empty;
            }

            // The length right - left leaves out both brackets.
            string payment = text.Substring(left, right - left);

            return payment;
        }

    }
}
