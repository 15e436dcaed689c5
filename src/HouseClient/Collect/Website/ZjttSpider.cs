/*
 * Scrapes house rental and sale listings. ZjttSpider walks the list pages of one site, turns each
 * linked table row of a named form into a RemindHouseInfo, and follows the anchor labelled as the
 * next page. It then fills each listing through a detail parser and RemindHouseInfo.Adapter. The
 * two HouseData subclasses parse detail pages for two other sites by cutting the text between
 * fixed marker strings out of CollectContext.Html and handing the pieces to PerDataExtracter,
 * which writes into the HouseData passed in. Their browser entry points wrap the browser in a
 * UTF-8 CollectContext and parse into the object itself, and fields such as fitment, description
 * and pictures are read only when the context reports IsBrowser.
 */
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Text;
using HouseClient.WebInfoExtracter;
using System.Windows.Forms;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Overrides the Spider hooks for one site: NextpageInit picks the start URL, GetNextPageUrl
    /// finds the following page, GetInfoList reads the rows of the current page and GetInfo fills a
    /// single listing.
    /// </summary>
    public class ZjttSpider : Spider
    {
        public ZjttSpider(SpiderKey spiderKey)
            : base(spiderKey)
        {
            // List and detail pages of this site are decoded as GB2312, and GetInfo passes this
            // same encoding into the CollectContext it builds for a detail page.
            this._encode = Encoding.GetEncoding("gb2312");
        }

        protected override void NextpageInit(Listpager listpager)
        {
            // Base setup runs first, so the start URL assigned below replaces whatever it set;
            // spider types other than the two listed keep the base value.
            base.NextpageInit(listpager);

            switch (listpager.Key.SpiderType)
            {
                case SpiderType.SzFwSpider_RentList:
                    // Both start URLs leave every filter blank except zj, which carries a
                    // percent-encoded value; rent uses CZlist.asp and sell uses CSlist.asp.
                    listpager.ListPageStartUrl
                        = "http://house.zjtt.cn/CZlist.asp?Area1=&Area2=&Price1=&Price2=&Area3=&lx=&Pat1=&pi=0&ai=0&zj=%B7%C7%D6%D0%BD%E9";
                    break;
                case SpiderType.SzFwSpider_SellList:
                    listpager.ListPageStartUrl
                        = "http://house.zjtt.cn/CSlist.asp?Area1=&Area2=&Price1=&Price2=&Area3=&lx=&Pat1=&pi=0&ai=0&zj=%B7%C7%D6%D0%BD%E9";
                    break;
            }
        }

        protected override string GetNextPageUrl(Listpager listpager)
        {
            string rtn = string.Empty;
            // Scans every anchor on the current page and takes the first whose text contains the
            // next-page label; if no anchor matches, the empty string set above is returned.
            foreach (HtmlElement ele in listpager.CurrPageHtmlDoc.GetElementsByTagName("a"))
            {
                if (ele.Text.ContainsString("下一页"))
                {
                    // The href is trimmed and then appended to the site root, so it is treated as
                    // a path relative to that root rather than resolved like the row links.
                    string tempHref = "http://house.zjtt.cn/" + FFHelper.GetAttributeString(ele, "href", string.Empty).Trim();
                    // The next-page href carries the zj filter as raw Chinese text, and this swaps
                    // in the same percent-encoded bytes that the start URLs use, so later pages
                    // keep the query in the form of the first page.
                    tempHref = tempHref.Replace("非中介", "%B7%C7%D6%D0%BD%E9");
                    rtn = tempHref;
                    break;
                }
            }
            return rtn;
        }

        protected override List<RemindHouseInfo> GetInfoList(Listpager listpager)
        {
            // Only the sell and rent list types are handled; any other spider type raises
            // ArgumentException.
            switch (listpager.Key.SpiderType)
            {
                case SpiderType.SzFwSpider_RentList:
                    return GetRentResults(listpager);
                case SpiderType.SzFwSpider_SellList:
                    return GetSellResults(listpager);
                default:
                    throw new ArgumentException(string.Format("Unsupport type", listpager.Key.SpiderType));
            }
        }

        /// <summary>
        /// 取出租结果
        /// </summary>
        /// <param name="listpager"></param>
        /// <returns></returns>
        public List<RemindHouseInfo> GetRentResults(Listpager listpager)
        {
            // Rows are taken only from the form named form4; if the page has no such form, the
            // returned list is empty.
            List<RemindHouseInfo> rtnList = new List<RemindHouseInfo>(175);

            HtmlElement formEle = null;
            foreach (HtmlElement ele in listpager.CurrPageHtmlDoc.GetElementsByTagName("form"))
            {
                if (ele.GetAttributeString("name", "").EqualsString("form4"))
                {
                    formEle = ele;
                    break;
                }
            }
            if (formEle != null)
            {
                // Each tr inside the form is checked, and only rows for which TryGetTopHtmlElement
                // finds an anchor become listings, so rows without a link are skipped.
                foreach (HtmlElement ele in formEle.GetElementsByTagName("tr"))
                {
                    HtmlElement titleEle = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(ele, "a", ref titleEle))
                    {
                        List<HtmlElement> eleArr = FFHelper.GetElementsByTagName(ele, "td");
                        RemindHouseInfo house = new RemindHouseInfo(listpager.Key);
                        // The anchor's href is resolved against the list start URL, so relative
                        // detail links become absolute page URLs.
                        house.PageURL
                            = FFHelper.GetAbsoluteUrl(FFHelper.GetAttributeString(titleEle, "href", string.Empty).Trim(),
                            listpager.ListPageStartUrl);
                        house.Title = titleEle.Text.Trim();
                        // PublishTime starts at ten minutes before HouseGlobal.SrvDateTime;
                        // TryParseTime then receives the house by ref together with the row's time
                        // text.
                        house.PublishTime = HouseGlobal.SrvDateTime.AddMinutes(-10);

                        // The last td of the row is read as the time text; indexing Count - 1
                        // needs at least one td in every linked row.
                        string timeStr = eleArr[eleArr.Count - 1].Text;
                        if (PerDataExtracter.TryParseTime(timeStr, ref house))
                        {
                        }

                        rtnList.Add(house);
                    }
                }
            }

            return rtnList;
        }

        public List<RemindHouseInfo> GetSellResults(Listpager listpager)
        {
            // Sell list pages are parsed with the rent routine, so both rely on the same form4 row
            // layout and produce the same fields.
            List<RemindHouseInfo> rtnList = GetRentResults(listpager);
            return rtnList;
        }

        protected override RemindHouseInfo GetInfo(RemindHouseInfo info)
        { 
            // The detail context is built from the listing and the spider's GB2312 encoding;
            // ZjttSpiderForBrowser.GetData fills a fresh HouseData, and Adapter then maps it onto
            // info, which is passed by ref and returned.
            CollectContext context = new CollectContext(info, this._encode);

            HouseData data = new HouseData();
            ZjttSpiderForBrowser.GetData(context, data);
            RemindHouseInfo.Adapter(data, ref info);
            return info;
        }
    }

    /// <summary>
    /// Detail-page parser that can be driven from a browser or from a prepared CollectContext;
    /// every entry point ends in the static GetData, which runs GetData3.
    /// </summary>
    public class Fw0579SpiderForBrowser : HouseData
    {
        public override void GetData(IDddWebBrowser browser)
        {
            // Browser overloads parse into this instance and use UTF-8 as the context encoding.
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        /// <summary>
        /// Sell and rent pages share one layout here, so both overrides route to
        /// GetData(WebBrowser).
        /// </summary>
        public override void GetSellData(WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            GetData(browser);
        }

        public void GetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            // GetData3 itself decides between sell and rent from the price label it finds, so one
            // call serves both listing types.
            GetData3(context, data);
        }

        public static void GetData1(CollectContext context, HouseData data)
        {
            // Parses a layout where each field is the text between a label and a closing tag; a
            // field whose label is missing is left untouched, except the customer, which gets a
            // fixed placeholder.
            string temp = context.Html;

            string htmlTemp = string.Empty;
            if (FFHelper.TrySubString1(temp, "\"title\"", "</h1>", out htmlTemp))
            {
                // The title block is cut again from its first colon with an empty end marker, and
                // the result becomes the title.
                if (FFHelper.TrySubString1(htmlTemp, ":", "", out htmlTemp))
                {
                    data.Title = htmlTemp;
                }
            }

            string areaHtml = string.Empty;
            // Despite its variable name, this span holds the rent text and goes to TryParsePrice.
            if (FFHelper.TrySubString1(temp, "租金：", "</span>", out areaHtml))
            {
                PerDataExtracter.TryParsePrice(areaHtml, ref data);
            }
            string buildHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "面积：", "</span>", out buildHtml))
            {
                PerDataExtracter.TryParseBuildArea(buildHtml, ref data);
            }

            string buildHtml1 = string.Empty;
            // The house-type and floor labels are matched only by their last character and the
            // colon, so the first place in the page with that ending is the one used.
            if (FFHelper.TrySubString1(temp, "型：", "</li>", out buildHtml1))
            {
                PerDataExtracter.TryParseHouseType2(buildHtml1, ref data);
            }
            string buildHtml2 = string.Empty;
            if (FFHelper.TrySubString1(temp, "层：", "</li>", out buildHtml2))
            {
                PerDataExtracter.TryParseHouseFloor(buildHtml2, ref data);
            }

            string locationHtml = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "路段名称：", "</p>", out locationHtml))
            {
                data.AreaName = FFHelper.ClearHTML(locationHtml);
            }

            string ownnerHtml = string.Empty;
            // The broker name runs to the next tag; without that label Customer is set to a fixed
            // placeholder, while a missing mobile label leaves CustomerTel as it was.
            if (FFHelper.TrySubString1(temp, "经纪人：", "<", out ownnerHtml))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(ownnerHtml);
            }
            else
            {
                data.CustomerData.Customer = "登录后查看";
            }
            string ownnerPhoneHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "手机：", "</b>", out ownnerPhoneHtml))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(ownnerPhoneHtml);
            }

            // Content is appended to rather than replaced, so the facilities text comes before the
            // note text and any Content already present is kept.
            if (context.IsBrowser)
            {
                string fitmentHtml = string.Empty;
                if (FFHelper.TrySubString1(temp, "修：", "</li>", out fitmentHtml))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitmentHtml);
                }
                string contextHtml = string.Empty;
                if (FFHelper.TrySubString1(temp, "配套设施：", "</p>", out contextHtml))
                {
                    data.Content += FFHelper.ClearHTML(contextHtml);
                }

                string contextHtml1 = null;
                if (FFHelper.TrySubString1(temp, "注：", "</p>", out contextHtml1))
                {
                    data.Content += FFHelper.ClearHTML(contextHtml1);
                }

                HtmlElement imagesHe = null;
                // Pictures come from the img elements inside the first div with class esin_pic;
                // each becomes a HouseImage added through AddPictureByHouseImage.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "esin_pic", ref imagesHe))
                {
                    List<HtmlElement> imgEleArr = imagesHe.GetElementsByTagName("img");
                    foreach (HtmlElement imgEle in imgEleArr)
                    {
                        HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(imgEle);
                        data.AddPictureByHouseImage(image);
                    }
                }
            }
        }

        public static void GetData2(CollectContext context, HouseData data)
        {
            // Parses a table layout whose values end at a full-width opening parenthesis or at the
            // row's closing </tr>.
            string temp = context.Html;

            string htmlTemp = string.Empty;
            // The title is the text after the first > that follows the blue f14 class attribute,
            // ending at the next tag.
            if (FFHelper.TrySubString1(temp, "\"blue f14\"", "<", out htmlTemp))
            {
                if (FFHelper.TrySubString1(htmlTemp, ">", "", out htmlTemp))
                {
                    data.Title = htmlTemp;
                }
            }

            string priceHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "价格说明：", "（", out priceHtml))
            {
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
            }
            string buildHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "面积：", "（", out buildHtml))
            {
                PerDataExtracter.TryParseBuildArea(buildHtml, ref data);
            }

            string houseTypeHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "房屋套型：", "</tr>", out houseTypeHtml))
            {
                PerDataExtracter.TryParseHouseType2(houseTypeHtml, ref data);
            }
            string floorHtml = string.Empty;
            int floorInt = 0;
            // Floors are read with int.TryParse after the HTML is stripped, so "7" sets 7, while
            // text such as 7 followed by a unit word fails and leaves ProFloor or FloorNum
            // unchanged; floorHtml and floorInt are reused for both lookups.
            if (FFHelper.TrySubString1(temp, "房产楼层：", "（", out floorHtml))
            {
                floorHtml = FFHelper.ClearHTML(floorHtml);
                if (int.TryParse(floorHtml, out floorInt)) { data.HouseFloor.ProFloor = floorInt; }
            }
            if (FFHelper.TrySubString1(temp, "总楼层：", "（", out floorHtml))
            {
                floorHtml = FFHelper.ClearHTML(floorHtml);
                if (int.TryParse(floorHtml, out floorInt)) { data.HouseFloor.FloorNum = floorInt; }
            }

            string wyHtml = string.Empty;
            string areaHtml = string.Empty;
            string locationHtml = string.Empty;
            string locationHtml1 = string.Empty;
            // The region goes into Wymc and the estate or road name into AreaName, with
            // locationHtml1 reused as the output of both cuts.
            if (FFHelper.TrySubString1(context.Html, "区 域：", "</tr>", out locationHtml1))
            {
                data.Wymc = FFHelper.ClearHTML(locationHtml1);
            }
            if (FFHelper.TrySubString1(context.Html, "小区路段：", "</tr>", out locationHtml1))
            {
                data.AreaName = FFHelper.ClearHTML(locationHtml1);
            }
            string ownnerHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "联系人:", "</tr>", out ownnerHtml))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(ownnerHtml);
            }
            else
            {
                data.CustomerData.Customer = "登录后查看";
            }
            string ownnerPhoneHtml = string.Empty;
            if (FFHelper.TrySubString1(temp, "移动电话:", "</tr>", out ownnerPhoneHtml))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(ownnerPhoneHtml);
            }
            // The mobile number wins; the general phone label is read only while CustomerTel is
            // still null or empty, and when neither label exists the phone gets the same
            // placeholder as the customer.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel))
            {
                if (FFHelper.TrySubString1(temp, "联系电话:", "</tr>", out ownnerPhoneHtml))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(ownnerPhoneHtml);
                }
                else
                {
                    data.CustomerData.CustomerTel = "登录后查看";
                }
            }

            if (context.IsBrowser)
            {
                string fitmentHtml = string.Empty;
                if (FFHelper.TrySubString1(temp, "装修情况：", "</tr>", out fitmentHtml))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitmentHtml);
                }
                string contextHtml = null;
                if (FFHelper.TrySubString1(temp, "备注：", "</tr>", out contextHtml))
                {
                    // Unlike GetData1, Content is replaced here rather than appended to.
                    data.Content = FFHelper.ClearHTML(contextHtml);
                }

                HtmlElement imagesHe = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "esin_pic", ref imagesHe))
                {
                    List<HtmlElement> imgEleArr = FFHelper.GetElementsByTagName(imagesHe, "img");
                    foreach (HtmlElement imgEle in imgEleArr)
                    {
                        HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(imgEle);
                        data.AddPictureByHouseImage(image);
                    }
                }
            }
        }

        public static void GetData3(CollectContext context, HouseData data)
        {
            // Price, area, type, floor and the browser-only year, orientation and fitment are
            // looked up only inside the baseinfo block, which ends at its first </div>.
            string baseinfo = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"baseinfo\"", "</div>", out baseinfo))
            {
            }
            string temp = string.Empty;
            // The h1 may begin with a bracketed district: for "[Downtown]Sunny flat" AreaName
            // becomes Downtown and Title becomes Sunny flat, and without brackets the whole
            // cleaned text is the title.
            if (FFHelper.TrySubString1(context.Html, "\"d_a_titlebox\"", "</h1>", out temp))
            {
                if (FFHelper.TrySubString1(temp, ">", "", out temp))
                {
                    temp = FFHelper.ClearHTML(temp);
                    string dqStr = string.Empty;
                    if (FFHelper.TrySubString1(temp, "[", "]", out dqStr))
                    {
                        data.AreaName = dqStr;
                        FFHelper.TrySubString1(temp, "]", "", out dqStr);
                        data.Title = dqStr;
                    }
                    else
                    {
                        data.Title = temp;
                    }
                }
            }

            string priceHtml = string.Empty;
            // A total-price label marks the listing as Sell and is checked first; only when it is
            // absent does a rent label mark it Rent, and with neither label DataType keeps its
            // value and no price is parsed.
            if (FFHelper.TrySubString1(baseinfo, "总价：", "</dl>", out priceHtml))
            {
                data.DataType = HouseDataType.Sell;
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
            }
            else if (FFHelper.TrySubString1(baseinfo, "租金：", "</dl>", out priceHtml))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
            }

            string buildHtml = string.Empty;
            if (FFHelper.TrySubString1(baseinfo, "面积：", "</dl>", out buildHtml))
            {
                PerDataExtracter.TryParseBuildArea(buildHtml, ref data);
            }

            string houseTypeHtml = string.Empty;
            if (FFHelper.TrySubString1(baseinfo, "房型：", "</dl>", out houseTypeHtml))
            {
                // This layout uses TryParseHouseType1, not the TryParseHouseType2 used by GetData1
                // and GetData2.
                PerDataExtracter.TryParseHouseType1(houseTypeHtml, ref data);
            }
            string floorHtml = string.Empty;
            if (FFHelper.TrySubString1(baseinfo, "楼层：", "</dl>", out floorHtml))
            {
                // ClearHtmlAndStrings removes the markup and the literal "(层)" suffix before
                // TryParseHouseFloor sees the floor text.
                floorHtml = floorHtml.ClearHtmlAndStrings("(层)");
                PerDataExtracter.TryParseHouseFloor(floorHtml, ref data);
            }

            string wyHtml = string.Empty;
            string areaHtml = string.Empty;
            string locationHtml = string.Empty;
            string locationHtml1 = string.Empty;
            // Wymc is the bracketed text inside the fycs block; the inner cut overwrites the outer
            // block in the same variable.
            if (FFHelper.TrySubString1(context.Html, "\"fycs\"", "</div>", out locationHtml1))
            {
                if (FFHelper.TrySubString1(locationHtml1, "[", "]", out locationHtml1))
                {
                    data.Wymc = FFHelper.ClearHTML(locationHtml1);
                }
            }
            if (FFHelper.TrySubString1(context.Html, "\"other_info\"", "</div>", out locationHtml1))
            {
                string dqTemp = string.Empty;
                // The estate name from other_info is used only when AreaName is still empty, so a
                // district taken from the title brackets takes precedence.
                if (string.IsNullOrEmpty(data.AreaName))
                {
                    if (FFHelper.TrySubString1(locationHtml1, "小区名称：", "</a>", out dqTemp))
                    {
                        data.AreaName = FFHelper.ClearHTML(dqTemp);
                    }
                }
                if (FFHelper.TrySubString1(locationHtml1, "小区地址：", "</p>", out dqTemp))
                {
                    data.Address = FFHelper.ClearHTML(dqTemp);
                }
            }
            string ownnerHtml = string.Empty;
            // The owner name follows the name class; if the cleaned text contains a full-width
            // colon, only the part after it is kept. Writing through out here requires
            // CustomerData.Customer to be a field.
            if (FFHelper.TrySubString1(context.Html, "\"name\"", "</p>", out ownnerHtml))
            {
                if (FFHelper.TrySubString1(ownnerHtml, ">", "", out ownnerHtml))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(ownnerHtml);
                    if (FFHelper.ContainsString(data.CustomerData.Customer, "："))
                    {
                        FFHelper.TrySubString1(data.CustomerData.Customer, "：", "", out data.CustomerData.Customer);
                    }
                }
            }
            string ownnerPhoneHtml = string.Empty;
            // The phone is cut with TrySubString5 from the tel marker alone, with no end marker
            // given.
            if (FFHelper.TrySubString5(context.Html, "\"tel\"", out ownnerPhoneHtml))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(ownnerPhoneHtml);
            }

            if (context.IsBrowser)
            {
                string tempHtml = string.Empty;
                if (FFHelper.TrySubString1(baseinfo, "年份：", "</dl>", out tempHtml))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(tempHtml);
                }
                string orientationHtml = string.Empty;
                if (FFHelper.TrySubString1(baseinfo, "朝向：", "</dl>", out orientationHtml))
                {
                    data.HouseOri = FFHelper.ClearHTML(orientationHtml);
                }
                string tempHtml2 = string.Empty;
                if (FFHelper.TrySubString1(baseinfo, "装修：", "</dl>", out tempHtml2))
                {
                    data.FitmentType = FFHelper.ClearHTML(tempHtml2);
                }
                HtmlElement ele = null;
                // Each span in the fypeitao div is added as one facility to RentData.HouseHave,
                // whether the listing was marked Sell or Rent.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "fypeitao", ref ele))
                {
                    List<HtmlElement> eleArr = ele.GetElementsByTagName("span");
                    foreach (HtmlElement tempEle in eleArr)
                    {
                        data.RentData.HouseHave.Add(tempEle.Text);
                    }
                }
                HtmlElement ele1 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID, "dt", "fymiaosu", ref ele1))
                {
                    // Content takes the element's HTML with its markup kept, unlike the other
                    // description fields, which go through ClearHTML.
                    data.Content = ele1.HTML;
                }
                HtmlElement imagesHe = null;
                // Pictures come from the img elements inside the first div with class focus.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "focus", ref imagesHe))
                {
                    List<HtmlElement> imgEleArr = imagesHe.GetElementsByTagName("img");
                    foreach (HtmlElement imgEle in imgEleArr)
                    {
                        HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(imgEle);
                        data.AddPictureByHouseImage(image);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parser for another site whose values sit in inline-styled blocks; both WebBrowser overrides
    /// route to GetData(WebBrowser), which parses into this instance using UTF-8.
    /// </summary>
    public class WendutongSpiderForBrowser : HouseData
    {
        public override void GetSellData(WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            GetData(browser);
        }

        public void GetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            string temp = string.Empty;
            // The title is found by the exact inline style string of its heading, so any change to
            // that style text loses the title.
            if (FFHelper.TrySubString5(context.Html, "\"font-weight:bold;font-size:22px;margin-top:20px;\"", out temp))
            {
                data.Title = temp;
            }

            string temp1 = string.Empty;
            // temp1 holds the details block between the float:left padding style and the clearfix
            // class, and every field lookup below searches only inside it.
            FFHelper.TrySubString1(context.Html, "\"float:left;padding:0 10px;\"", "\"clearfix\"", out temp1);
            string priceHtml = string.Empty;
            // A total price means Sell; rent is tried with both a full-width and an ASCII colon
            // after its label, and here the price is parsed before DataType is set.
            if (FFHelper.TrySubString1(temp1, "总价：", "</span>", out priceHtml))
            {
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
                data.DataType = HouseDataType.Sell;
            }
            else if (FFHelper.TrySubString1(temp1, "租金：", "</span>", out priceHtml)
                || FFHelper.TrySubString1(temp1, "租金:", "</span>", out priceHtml))
            {
                PerDataExtracter.TryParsePrice(priceHtml, ref data);
                data.DataType = HouseDataType.Rent;
            }
            
            string buildHtml = string.Empty;
            if (FFHelper.TrySubString1(temp1, "面积：", "</span>", out buildHtml))
            {
                PerDataExtracter.TryParseBuildArea(buildHtml, ref data);
            }

            string houseTypeHtml = string.Empty;
            if (FFHelper.TrySubString1(temp1, "户型：", 5, "</span>", out houseTypeHtml))
            {
                PerDataExtracter.TryParseHouseType1(houseTypeHtml, ref data);
            }
            string floorHtml = string.Empty;
            if (FFHelper.TrySubString1(temp1, "楼层：", 5, "</span>", out floorHtml))
            {
                PerDataExtracter.TryParseHouseFloor(floorHtml, ref data);
            }

            string areaHtml = string.Empty;
            if (FFHelper.TrySubString1(temp1, "区域：", 5, "</span>", out areaHtml))
            {
                data.Wymc = FFHelper.ClearHTML(areaHtml);
            }
            if (FFHelper.TrySubString1(temp1, "地址：", 5, "</div>", out areaHtml))
            {
                data.Address = FFHelper.ClearHTML(areaHtml);
            }
            string ownnerHtml = string.Empty;
            // The nickname text is stored as cut, without passing through ClearHTML.
            if (FFHelper.TrySubString5(context.Html, "\"nickname\"", out ownnerHtml))
            {
                data.CustomerData.Customer = ownnerHtml;
            }
            
            HtmlElement ownnerPhoneHtml = null;
            // The phone is read from the value attribute of the input with id account; an input
            // without that attribute yields an empty string.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID, "input", "account", ref ownnerPhoneHtml))
            {
                data.CustomerData.CustomerTel = ownnerPhoneHtml.GetAttributeString("value", "");
            }

            if (context.IsBrowser)
            {
                string tempHtml = string.Empty;
                if (FFHelper.TrySubString1(temp1, "年代：", 5, "</span>", out tempHtml))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(tempHtml);
                }
                string orientationHtml = string.Empty;
                if (FFHelper.TrySubString1(temp1, "朝向：", 5, "</span>", out orientationHtml))
                {
                    data.HouseOri = FFHelper.ClearHTML(orientationHtml);
                }
                string tempHtml2 = string.Empty;
                if (FFHelper.TrySubString1(temp1, "装修程度：", 5, "</span>", out tempHtml2))
                {
                    data.FitmentType = FFHelper.ClearHTML(tempHtml2);
                }
                // For the description, the first div whose style attribute equals the main-column
                // style exactly has its paragraph texts joined, each followed by <br />, so
                // paragraphs A and B give "A<br />B<br />".
                foreach (var tempDiv in FFHelper.GetElementsByTagName(context.HtmlDocument, "div"))
                {
                    HtmlElement ele = tempDiv;
                    if (FFHelper.GetAttributeString(ele, "style", "")
                        .EqualsString("float:left;width:70%;padding-right:20px;box-sizing:border-box;"))
                    {
                        string temp2 = string.Empty;
                        foreach (var tempP in FFHelper.GetElementsByTagName(ele, "p"))
                        {
                            temp2 += tempP.Text + "<br />";
                        }
                        data.Content = temp2;
                        break;
                    }
                }
                // A second scan finds the same div again; every anchor in it becomes a HouseImage
                // whose Image is the anchor's href, and an anchor without an href gives an empty
                // string.
                foreach (var tempDiv in FFHelper.GetElementsByTagName(context.HtmlDocument, "div"))
                {
                    HtmlElement ele = tempDiv;
                    if (FFHelper.GetAttributeString(ele, "style", "")
                        .EqualsString("float:left;width:70%;padding-right:20px;box-sizing:border-box;"))
                    {
                        foreach (var tempA in FFHelper.GetElementsByTagName(ele, "a"))
                        {
                            HouseImage image = new HouseImage();
                            image.Image = FFHelper.GetAttributeString(tempA, "href", "");
                            data.AddPictureByHouseImage(image);
                        }
                        break;
                    }
                }
            }
        }
    }
}
