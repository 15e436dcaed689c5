/*
 * Collects one property listing from a web page into a HouseData object. The browser overrides and
 * the URL overload all lead to GetData(string, string, HouseData). That method downloads the page
 * when no HTML is passed, downloads it again as gb2312 when the page declares gb2312 or gbk, and
 * builds a CollectContext. GetData(CollectContext, HouseData) then picks one of seven page-layout
 * extractors by looking for marker strings in the HTML, and the first match wins. Each extractor
 * cuts fields out of the raw markup between text markers and passes numbers to PerDataExtracter.
 * Images, description and facilities are read only when context.IsBrowser is set, and some layouts
 * fetch an iframe page for the description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using HouseClient;
using Openlab.Utils.Html;
using System.Web;

namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// 单个网页数据采集器
    /// </summary>
    public class SinalejufreeSpiderForBrowser : HouseData
    {
        /// <summary>
        /// 网页前台的房源数据采集 模板七
        /// </summary>
        private static void GetDataOfHouseTemplate7(CollectContext context, HouseData data)
        {
            // Used both for pages carrying the version marker checked first in the dispatcher and
            // for any page no other marker claims. The local html is filled by the sale or rent
            // header lookup further down and reused by every later field lookup, including the 类型
            // check after both branches, so that lookup must stay ahead of them.
            string html = string.Empty;

            // The villa search-box text on the page marks the listing as a villa. SubType can
            // still be replaced later by the shop or office check on the 类型 field.
            if (FFHelper.ContainsString(context.Html, "输入区域或小区名找别墅"))
            {
                data.SubType = HouseDataSubType.Villa;
            }

            #region 标题

            html = string.Empty;
            // The title is the text after the first <p> inside the element whose class attribute
            // is "tit pr". It is only used if that element's markup reaches a closing </p>.
            if (FFHelper.TrySubString1(context.Html, "\"tit pr\"", "</p>", out html))
            {
                if (FFHelper.TrySubString1(html, "<p>", "", out html))
                {
                    data.Title = FFHelper.ClearHTML(html);
                }
            }

            // This fallback runs only when the first lookup left Title null or empty, so a title
            // already found in "tit pr" is never replaced by the page's first h1 text.
            if (string.IsNullOrEmpty(data.Title))
            {
                if (FFHelper.TrySubString1(context.Html, "<h1", "</h1>", out html))
                {
                    if (FFHelper.TrySubString1(html, ">", "", out html))
                    {
                        data.Title = FFHelper.ClearHTML(html);
                    }
                }
            }

            #endregion

            #region 租售、价格

            html = string.Empty;
            // The header class decides the deal type. "h-text g-lastu" means sale and is tried
            // first, and "h-text fl" means rent. In both cases html keeps the block up to
            // "i-sub-info". When neither class is present, DataType keeps the value it had on
            // entry, and any value other than Rent sends the code into the sale branch below.
            if (FFHelper.TrySubString1(context.Html, "\"h-text g-lastu\"", "\"i-sub-info\"", out html))
            {
                data.DataType = HouseDataType.Sell;
            }
            else if (FFHelper.TrySubString1(context.Html, "\"h-text fl\"", "\"i-sub-info\"", out html))
            {
                data.DataType = HouseDataType.Rent;
            }

            if (data.DataType == HouseDataType.Rent)
            {
                string html2 = string.Empty;
                // The rent price sits in a span with class "rantal-price", spelled as on the page.
                // The text after that tag's '>' goes to TryParsePrice.
                if (FFHelper.TrySubString1(html, "\"rantal-price\"", "</span>", out html2))
                {
                    if (FFHelper.TrySubString1(html2, ">", "", out html2))
                    {
                        PerDataExtracter.TryParsePrice(html2, ref data);
                    }
                }

                // Parses the whole page again into a separate HtmlDocument instead of using
                // context.HtmlDocument, and walks only the div elements under the "houseInfo
                // clearfix" container.
                HtmlDocument hd = HtmlDocument.Create(context.Html);
                HtmlElement main = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(hd, TryGetHEByTagEnum.Class, "div", "houseInfo clearfix", ref main))
                {
                    foreach (HtmlElement item in main.GetElementsByTagName("div"))
                    {
                        // Only mainInfo and subInfo divs are read. 整租 is tested on its own, so one
                        // line can set the rent type and also fill a field. The rest is an else-if
                        // chain in fixed priority: 室 goes to layout, then ㎡ or 平米 to area, 装 to
                        // fitment, orientation words to HouseOri, and 层 to floor. A line like
                        // "3室2厅 中层" therefore reaches only TryParseHouseType1, and reordering the
                        // branches changes which field a mixed line fills.
                        if (FFHelper.EqualsString(item.CssClass, "mainInfo") == true
                            || FFHelper.EqualsString(item.CssClass, "subInfo") == true)
                        {
                            string text = FFHelper.ClearHTML(item.Text);
                            //
                            if (text.Contains("整租") == true)
                            {
                                data.RentData.RentType = RentType.WholeRent;
                            }
                            if (FFHelper.ContainsString(text, "室") == true)
                            {
                                PerDataExtracter.TryParseHouseType1(text, ref data);
                            }
                            else if (FFHelper.ContainsString(text, "㎡") == true)
                            {
                                data.BuildArea = FFHelper.SubLastIntFromString(text, "㎡");
                            }
                            else if (FFHelper.ContainsString(text, "平米") == true)
                            {
                                data.BuildArea = FFHelper.SubLastIntFromString(text, "平米");
                            }
                            else if (FFHelper.ContainsString(text, "装") == true)
                            {
                                data.FitmentType = text;
                            }
                            else if (FFHelper.ContainsString(text, "朝向", "东", "南", "西", "北") == true)
                            {
                                // Reached only by text with no 室, area unit or 装. 朝 and 向 are
                                // removed, so "朝南" is stored as "南".
                                data.HouseOri = FFHelper.ClearStrings(text, "朝", "向");
                            }
                            else if (FFHelper.ContainsString(text, "层") == true)
                            {
                                PerDataExtracter.TryParseHouseFloor(text, ref data);
                            }
                        }
                    }
                }

                string temp = string.Empty;
                // The community line lists links in a fixed order: the first a element gives
                // AreaName, the second Wymc and the third CommName. With fewer links the later
                // fields keep whatever they held before.
                if (FFHelper.TrySubString1(html, "小区名称：", "</div>", out temp))
                {
                    List<string> list = FFHelper.SplitByHtmlElement(temp, "a");


                    if (list.Count > 0)
                    {
                        data.AreaName = FFHelper.ClearHTML(list[0]);
                    }
                    if (list.Count > 1)
                    {
                        data.Wymc = FFHelper.ClearHTML(list[1]);
                    }
                    if (list.Count > 2)
                    {
                        data.CommName = FFHelper.ClearHTML(list[2]);
                    }

                    // 房龄：1980年建
                    if (FFHelper.ContainsString(temp, "年") == true)
                    {
                        // The ContainsString check above guarantees LastIndexOf returns 0 or more.
                        // Substring keeps everything before the last 年, so for text ending in
                        // "1980年建" the string passed on ends in "1980", and its trailing number
                        // becomes HouseAge.
                        int lastIndex = temp.LastIndexOf("年");
                        string houseAgeStr = temp.Substring(0, lastIndex);
                        //
                        data.HouseAge = FFHelper.SubLastIntFromString(houseAgeStr);
                    }
                }

                // In the rent block the address ends at </div>. The sale branch uses </p> instead.
                if (FFHelper.TrySubString1(html, "地址：", "</div>", out temp))
                {
                    data.Address = FFHelper.ClearHTML(temp);
                }
            }
            else
            {
                string price = string.Empty;
                // The price sits between 价： and 万, so the unit is dropped. 约 is removed so "约350"
                // parses as 350. DataType is set to Sell again because this branch is also reached
                // when no header class matched.
                if (FFHelper.TrySubString1(html, "价：", "万", out price))
                {
                    price = FFHelper.ClearStrings(price, "约");
                    data.DataType = HouseDataType.Sell;
                    PerDataExtracter.TryParsePrice(price, ref data);
                }

                string area = string.Empty;
                // The || short-circuits, so the 建面： label is tried only when the 积： label (which
                // also matches 面积：) is absent.
                if (FFHelper.TrySubString1(html, "积：", "平米", out area)
                    ||FFHelper.TrySubString1(html,"建面：","平米",out area))
                {
                    PerDataExtracter.TryParseBuildArea(area, ref data);
                }

                string type = string.Empty;
                if (FFHelper.TrySubString1(html, "户型：", "</td>", out type))
                {
                    PerDataExtracter.TryParseHouseType1(type, ref data);
                }

                string floor = string.Empty;
                // 地上： is read only when no 层： label exists. Both go through the same floor parser.
                if (FFHelper.TrySubString1(html, "层：", "</td>", out floor))
                {
                    PerDataExtracter.TryParseHouseFloor(floor, ref data);
                }
                else if (FFHelper.TrySubString1(html, "地上：", "</td>", out floor))//至于为什么有啊这个地上，不是太理解
                {
                    PerDataExtracter.TryParseHouseFloor(floor, ref data);
                }

                string fitment = string.Empty;
                if (FFHelper.TrySubString1(html, "修：", "</td>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }

                string ori = string.Empty;
                if (FFHelper.TrySubString1(html, "向：", "</td>", out ori))
                {
                    data.HouseOri = FFHelper.ClearHTML(ori);
                }

                string have = string.Empty;
                // Facilities are a comma-separated list added to the existing HouseHave entries.
                // Empty pieces are dropped, so "A,,B" adds A and B. The browser section below may
                // add more entries to the same list.
                if (FFHelper.TrySubString1(html, "设施：", "</td>", out have))
                {
                    have = FFHelper.ClearHTML(have);
                    data.RentData.HouseHave.AddRange(have.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }                

                string comm = string.Empty;
                if (FFHelper.TrySubString1(html, "小区：", "</td>", out comm))
                {
                    // Three links map to AreaName, Wymc and CommName. Two links mean the first
                    // level is missing: AreaName is then taken from the <font element through
                    // TrySubString5 without ClearHTML, and the two links shift down to Wymc and
                    // CommName. Any other count leaves all three fields untouched, but the house
                    // age below is still read.
                    List<string> list = FFHelper.SplitByHtmlElement(comm, "a");
                    //
                    if (list.Count == 3)
                    {
                        if (list.Count > 0) data.AreaName = FFHelper.ClearHTML(list[0]);
                        if (list.Count > 1) data.Wymc = FFHelper.ClearHTML(list[1]);
                        if (list.Count > 2) data.CommName = FFHelper.ClearHTML(list[2]);
                    }

                    if (list.Count == 2)
                    {
                        //少了板块
                        string areaTemp = string.Empty;
                        if(FFHelper.TrySubString5(comm,"<font",out areaTemp))
                        {
                            data.AreaName = areaTemp;
                        }
                        if (list.Count > 0) data.Wymc = FFHelper.ClearHTML(list[0]);
                        if (list.Count > 1) data.CommName = FFHelper.ClearHTML(list[1]);
                    }

                    // 房龄：1980年建
                    if (FFHelper.ContainsString(comm, "年") == true)
                    {
                        // Same house-age rule as in the rent branch, applied to the 小区： cell: the
                        // last integer before the last 年 becomes HouseAge.
                        int lastIndex = comm.LastIndexOf("年");
                        string houseAgeStr = comm.Substring(0, lastIndex);
                        //
                        data.HouseAge = FFHelper.SubLastIntFromString(houseAgeStr);
                    }
                }

                // comm is reused as the output here. The sale address runs from 地址： to the next
                // </p> in the header block.
                if (FFHelper.TrySubString1(html, "地址：", "</p>", out comm))
                {
                    data.Address = FFHelper.ClearHTML(comm);
                }
            }

            string type2 = string.Empty;
            // This runs after both branches, so html is still the header block chosen at the top.
            // If the field mentions both 商铺 and 写字楼, Office wins because it is assigned last. With
            // no match, SubType keeps its earlier value, including the villa flag.
            if (FFHelper.TrySubString1(html, "类型：", "</td>", out type2))
            {
                if (FFHelper.ContainsString(type2, "商铺"))
                {
                    data.SubType = HouseDataSubType.Shop;
                }
                if (FFHelper.ContainsString(type2, "写字楼"))
                {
                    data.SubType = HouseDataSubType.Office;
                }
            }
            #endregion

            #region 客户姓名、电话

            string customer = string.Empty;
            // Both contact lookups start from the first element with class "fr" in the page. The
            // name is the text after that tag's '>' up to the next '<'. The phone is the text
            // inside the following <strong> element.
            if (FFHelper.TrySubString1(context.Html, "\"fr\"", "<", out customer))
            {
                if (FFHelper.TrySubString1(customer, ">", "", out customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                }
            }

            string customerTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"fr\"", "</strong>", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, "<strong", "", out customerTel))
                {
                    if (FFHelper.TrySubString1(customerTel, ">", "", out customerTel))
                    {
                        data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                    }
                }
            }

            #endregion

            // Everything below reads context.HtmlDocument, so a caller that sets IsBrowser must
            // also fill HtmlDocument. GetData(string, string, HouseData) does both before
            // dispatching.
            if (context.IsBrowser)
            {
                #region 配置

                HtmlElement li = null;
                // Each dl in the tag block whose markup contains the class "on" adds the text of
                // its first dd to HouseHave. Tags without that class are skipped.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "h-pro-tag clearfix h-type-tag12", ref li))
                {
                    foreach (HtmlElement item in li.GetElementsByTagName("dl"))
                    {
                        if (FFHelper.ContainsString(item.HTML, "\"on\"") == true)
                        {
                            HtmlElement di = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "dd", ref di))
                            {
                                data.RentData.HouseHave.Add(di.Text);
                            }
                        }
                    }
                }

                HtmlElement div = null;
                // Content is the raw HTML of the h-intro div with its heading markup and the word
                // 房源描述 removed. The tag block from above (when found) and the first figure are
                // also removed, so the facility lookup has to run before this one for li to be
                // available.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "h-intro", ref div))
                {
                    data.Content = FFHelper.ClearStrings(div.HTML, "<div class=\"h-pro-tit\"><h2>房源描述</h2></div>", "房源描述");
                    if(li!=null)
                    {
                        data.Content = FFHelper.ClearStrings(data.Content, li.HTML);
                    }

                    HtmlElement figure = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(div, "figure", ref figure))
                    {
                        data.Content = FFHelper.ClearStrings(data.Content, figure.HTML);
                    }
                }

                HtmlElement imgDiv = null;
                // Image addresses come from data-original, and images without it are skipped.
                // Replace turns every "https" in the address into "http". An alt text containing
                // 户型图 files the image as a floor plan, 小区图 as a community image, and anything else
                // goes to Images.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "h-img", ref imgDiv))
                {
                    foreach (HtmlElement item in imgDiv.GetElementsByTagName("img"))
                    {
                        HouseImage image = new HouseImage();
                        image.Image = item.GetAttributeString("data-original", "");
                        //
                        if (string.IsNullOrEmpty(image.Image))
                        {
                            continue;
                        }

                        image.Image = image.Image.Replace("https", "http");

                        if (FFHelper.ContainsString(item.GetAttributeString("alt", ""), "户型图") == true)
                        {
                            image.ImageType = HouseImageEnum.HouseTypeImage;
                            data.HouseTypeImages.Add(image);
                        }
                        else if (FFHelper.ContainsString(item.GetAttributeString("alt", ""), "小区图") == true)
                        {
                            image.ImageType = HouseImageEnum.AreaImage;
                            data.AreaImages.Add(image);
                        }
                        else
                        {
                            image.ImageType = HouseImageEnum.HouseImage;
                            data.Images.Add(image);
                        }
                    }
                }

                HtmlElement videoDiv = null;
                // The video address is the data-videoUrl attribute of the element with id
                // live-lookhouse-box. It is an empty string when the attribute is missing.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "live-lookhouse-box", ref videoDiv))
                {
                    data.VideoUrl = videoDiv.GetAttributeString("data-videoUrl", "");
                }

                #endregion
            }
        }
        /// <summary>
        /// Only the browser's current URL is used. Passing an empty html string makes the static
        /// overload download the page again instead of reading the browser's content.
        /// </summary>
        public override void GetData(IDddWebBrowser browser)
        {
            GetData(browser.Url.ToString(), string.Empty, this);
        }

        /// <summary>
        /// The sale and rent entry points share one path. The deal type comes from the page content
        /// or its URL, not from which method was called.
        /// </summary>
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            this.GetData(browser);
        }

        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            this.GetData(browser);
        }

        public void GetData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser.Url.ToString(), string.Empty, this);
        }

        public static void GetData(string url, string html, HouseData data)
        {
            url = url.Replace("https", "http");
            //
            string err = string.Empty;
            Encoding encoding = Encoding.UTF8;
            HousePostData postData = new HousePostData(encoding, new HttpClient());
            // A first download as UTF-8 happens only when the caller passed no HTML.
            if (string.IsNullOrEmpty(html))
            {
                postData.DownloadString(url, url, null, ref html, ref err);
            }
            // A page that declares gb2312 or gbk is downloaded again with gb2312 decoding, and the
            // result replaces html even when the caller supplied it. The encoding chosen here is
            // stored in the context and used later for iframe downloads in some layouts.
            if (FFHelper.ContainsString(html, "charset=gb2312") || FFHelper.ContainsString(html, "charset=gbk"))
            {
                encoding = Encoding.GetEncoding("gb2312");
                postData = new HousePostData(encoding, new HttpClient());
                postData.DownloadString(url, url, null, ref html, ref err);
            }
            // If html is still empty, a GET through HttpsProxyHelper is the last attempt. Its
            // bytes are decoded with the response's own encoding, while the encoding variable is
            // left unchanged.
            if (string.IsNullOrEmpty(html))
            {
                HttpResStruct httpRes = HttpsProxyHelper.GetHttpResult(postData, url, "GET", null, "utf-8", null);
                html = httpRes.RespEncoding.GetString(httpRes.Buffer);
            }

            // The context always gets IsBrowser set, so every call through this overload runs the
            // browser-only sections. The page is parsed into an HtmlDocument once, and the
            // extractors share it.
            CollectContext context = new CollectContext();
            context.Encoding = encoding;
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument = HtmlDocument.Create(context.Html);
            GetData(context, data);
        }

        /// <summary>
        /// 网页前台的房源数据采集
        /// </summary>
        public static void GetData(CollectContext context, HouseData data)
        {
            // Dispatch goes by marker, in order, and the first match returns. A page carrying
            // several markers goes to the earliest check. Two different checks lead to Template6,
            // and a page matching none falls through to Template7.
            if (context.Html.Contains("v=v20151016_01"))
            {
                GetDataOfHouseTemplate7(context, data);
                return;
            }
            //
            if (IsTemplate6(context.Html))
            {
                GetDataOfHouseTemplate6(context, data);
                return;
            }
            if (context.Html.Contains("\"hsource-intro-infos pt10 pl20 fl\""))
            {
                GetDataOfHouseTemplate2(context, data);
                return;
            }
            if (context.Html.Contains(".css?v56415641"))
            {
                GetDataOfHouseTemplate6(context, data);
                return;
            }
            if (context.Html.Contains("ad-gallery.css"))
            {
                GetDataOfHouseTemplate4(context, data);
                return;
            }
            if (context.Html.Contains("ad-gallery_2.css"))
            {
                GetDataOfHouseTemplate3(context, data);
                return;
            }
            if (context.Html.Contains("rz-logo"))
            {
                GetDataOfHouseTemplate1(context, data);
                return;
            }
            if (context.Html.Contains("detail_0820.css"))
            {
                GetDataOfHouseTemplate5(context, data);
                return;
            }
            GetDataOfHouseTemplate7(context, data);
        }

        /// <summary>
        /// Returns true when GetBody yields a non-null, non-empty region between
        /// "new-rz-info-table" and "new-rz-tab-more".
        /// </summary>
        public static bool IsTemplate6(string html)
        {
            string bodyHtml = GetBody(html);
            return string.IsNullOrEmpty(bodyHtml) ? false : true;
        }

        private static string GetBody(string html)
        {
            #region 办公楼信息

            // The if has no body. The method returns whatever the out argument holds, and callers
            // treat an empty string as "region absent".
            string bodyHtml = string.Empty;
            if (FFHelper.TrySubString1(html, "\"new-rz-info-table\"", "\"new-rz-tab-more\"", out bodyHtml))
            {

            }

            #endregion
            return bodyHtml;
        }

        private static void GetDataOfHouseTemplate6(CollectContext context, HouseData data)
        {
            // Most lookups in this layout search only this body region. The title, address, 所在板块
            // and contact lookups search the whole page.
            string body = GetBody(context.Html);

            #region 标题

            string title = string.Empty;

            if (FFHelper.TrySubString1(context.Html, "\"new-hsource\"", "</h3>", out title))
            {
                if (FFHelper.TrySubString1(title, "<h3", "", out title))
                {
                    if (FFHelper.TrySubString1(title, ">", "", out title))
                    {
                        data.Title = FFHelper.ClearHTML(title);
                    }
                }
            }

            #endregion

            #region 价格

            string price = string.Empty;
            // A price between 价： and 万 marks a sale. Otherwise a price between 金： and 元 marks a
            // rent. If neither is found, DataType is left as it was.
            if (FFHelper.TrySubString1(body, "价：", "万", out price))
            {
                data.DataType = HouseDataType.Sell;
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            else if (FFHelper.TrySubString1(body, "金：", "元", out price))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            #endregion

            #region 建面

            string area = string.Empty;
            // The area must be followed by ㎡ in this layout. A value written with 平米 is not picked
            // up.
            if (FFHelper.TrySubString1(body, "积：", "㎡", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }

            #endregion


            #region 房型

            string sellType = string.Empty;
            if (FFHelper.TrySubString1(body, "型：", 5, "</td>", out sellType))
            {
                PerDataExtracter.TryParseHouseType1(sellType, ref data);
            }

            #endregion

            #region 楼层

            string floor = string.Empty;
            if (FFHelper.TrySubString1(body, "层：", 5, "</td>", out floor))
            {
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }

            #endregion

            #region 小区、板块

            string comm = string.Empty;
            if (FFHelper.TrySubString1(body, "区：", 5, "</td>", out comm))
            {
                // The community cell ends at </td>. Its HTML and the "[地图]" link text are stripped
                // before it is stored as AreaName.
                data.AreaName = FFHelper.ClearHtmlAndStrings(comm, "[地图]");
            }

            // The address is the text after 地址： inside the first element with class "mr50", up to
            // </span>.
            if (FFHelper.TrySubString1(context.Html, "\"mr50\"", "</span>", out comm))
            {
                if (FFHelper.TrySubString1(comm, "地址：", "", out comm))
                {
                    data.Address = FFHelper.ClearHTML(comm);
                }
            }

            if (FFHelper.TrySubString1(context.Html, "所在板块：", 5, "</td>", out comm))
            {
                // Split always returns at least one element, so Wymc is set whenever the label
                // exists. "A-B" gives Wymc A and CommName B. Text without '-' leaves CommName
                // unchanged, and parts after the second are ignored.
                string[] commArray = FFHelper.ClearHTML(comm).Split(new char[] { '-' });
                if (commArray.Length > 0)
                {
                    data.Wymc = commArray[0];
                }
                if (commArray.Length > 1)
                {
                    data.CommName = commArray[1];
                }
            }
            #endregion

            #region 客户姓名、电话

            string customer = string.Empty;
            // The name and phone markers are the same as in Template2: the text after the '>' of
            // the "f18 yahei" and "ml20 f18 arial" elements, up to the next '<'.
            if (FFHelper.TrySubString1(context.Html, "\"f18 yahei\"", "<", out customer))
            {
                if (FFHelper.TrySubString1(customer, ">", "", out customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                }
            }

            string customerTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"ml20 f18 arial\"", "<", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, ">", "", out customerTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                }
            }

            #endregion

            if (context.IsBrowser)
            {
                #region 装修

                string fitment = string.Empty;
                if (FFHelper.TrySubString1(body, "修：", 5, "</td>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }

                #endregion

                #region 朝向

                string ori = string.Empty;
                if (FFHelper.TrySubString1(body, "向：", 5, "</td>", out ori))
                {
                    data.HouseOri = FFHelper.ClearHTML(ori);
                }

                #endregion

                #region 配置

                string have = string.Empty;
                // The facility cell is stripped of HTML and split on commas, and empty pieces are
                // dropped before they are added to HouseHave.
                if (FFHelper.TrySubString1(body, "置：", 5, "</td>", out have))
                {
                    have = FFHelper.ClearHTML(have);
                    data.RentData.HouseHave.AddRange(have.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }

                #endregion

                #region 描述

                HtmlElement div1 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "new-hsource-tab-cont p15", ref div1))
                {
                    // The description keeps the div's full HTML, markup included.
                    data.Content = div1.HTML;
                }

                #endregion

                #region 图片

                // Every img in the page whose markup contains "onload" counts as a listing photo.
                // Its src is used as written, without resolving it against PageUrl. An alt text
                // with 户型图 makes it a floor plan, and anything else is a normal image.
                foreach (var item in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    if (FFHelper.ContainsString(item.HTML, "onload") == true)
                    {
                        HouseImage image = new HouseImage();
                        image.Image = item.GetAttributeString("src", "");
                        //
                        if (FFHelper.ContainsString(item.GetAttributeString("alt", ""), "户型图") == true)
                        {
                            image.ImageType = HouseImageEnum.HouseTypeImage;
                            data.HouseTypeImages.Add(image);
                        }
                        else
                        {
                            image.ImageType = HouseImageEnum.HouseImage;
                            data.Images.Add(image);
                        }
                    }
                }

                #endregion
            }
        }

        private static void GetDataOfHouseTemplate5(CollectContext context, HouseData data)
        {
            // This layout and Templates 4, 3 and 1 decide the deal type only from the URL:
            // "zufang" anywhere in PageUrl means rent, and anything else means sale.
            if (context.PageUrl.Contains("zufang"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            #region 基本信息

            string body = string.Empty;
            // The if has no body. The field lookups below search the region between
            // "summary-property" and "desc-box".
            if (FFHelper.TrySubString1(context.Html, "\"summary-property\"", "\"desc-box\"", out body))
            {

            }

            #endregion

            #region 标题
            string title = string.Empty;
            if (FFHelper.TrySubString1(body, "<h3>", "</h3>", out title))
            {
                data.Title = FFHelper.ClearHTML(title);
            }
            #endregion

            #region 价格

            string price = string.Empty;
            // Only the 租金： label is read, so on a sale page of this layout Price is not set here.
            if (FFHelper.TrySubString1(body, "租金：", "元", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            #endregion

            #region 建面

            string area = string.Empty;
            if (FFHelper.TrySubString1(body, "面积：", "</li>", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }

            #endregion

            #region 房型

            string type = string.Empty;
            if (FFHelper.TrySubString1(body, "房型：", "</li>", out type))
            {
                PerDataExtracter.TryParseHouseType1(type, ref data);
            }

            #endregion

            #region 楼层

            string floor = string.Empty;
            if (FFHelper.TrySubString1(body, "楼层：", "</li>", out floor))
            {
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }

            #endregion

            #region 小区、地址

            string comm = string.Empty;
            if (FFHelper.TrySubString1(body, "小区：", "</li>", out comm))
            {
                data.AreaName = FFHelper.ClearHTML(comm);
            }

            if (FFHelper.TrySubString1(body, "地址：", "</li>", out comm))
            {
                data.Address = FFHelper.ClearHTML(comm);
            }

            // In the localLinks breadcrumb the third and fourth links give Wymc and CommName and
            // are stored without ClearHTML. The first two links are ignored.
            if (FFHelper.TrySubString1(context.Html, "\"localLinks\"", "</div>", out comm))
            {
                List<string> list = FFHelper.SplitByHtmlElement(comm, "a");
                //
                if (list.Count > 2)
                {
                    data.Wymc = list[2];
                }
                if (list.Count > 3)
                {
                    data.CommName = list[3];
                }
            }

            #endregion

            #region 客户姓名、电话

            string customer = string.Empty;
            // The agent name and the phone are each the text after the '>' of the first
            // "agent-name" and "number" elements, up to the next '<'.
            if (FFHelper.TrySubString1(context.Html, "\"agent-name\"", "<", out customer))
            {
                if (FFHelper.TrySubString1(customer, ">", "", out customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                }
            }

            string customerTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"number\"", "<", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, ">", "", out customerTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                }
            }

            #endregion

            if (context.IsBrowser)
            {
                #region 装修

                string fitment = string.Empty;
                if (FFHelper.TrySubString1(body, "装修：", "</li>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }

                #endregion

                #region 朝向

                string ori = string.Empty;
                if (FFHelper.TrySubString1(body, "朝向：", "</li>", out ori))
                {
                    data.HouseOri = FFHelper.ClearHTML(ori);
                }

                #endregion

                #region 配置

                string have = string.Empty;
                if (FFHelper.TrySubString1(body, "配置：", "</li>", out have))
                {
                    have = FFHelper.ClearHTML(have);
                    data.RentData.HouseHave.AddRange(have.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }

                #endregion

                #region 描述

                HtmlElement div1 = null;
                // The description is in the iframe with id frame_content. Its src is resolved
                // against PageUrl and downloaded with the page's own encoding, which costs one
                // extra request per listing. The text after the opening body tag's '>' becomes
                // Content.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "iframe", "frame_content", ref div1))
                {
                    string url = div1.GetAttributeString("src", "");
                    url = FFHelper.GetAbsoluteUrl(url, context.PageUrl);
                    //
                    HousePostData postData = new HousePostData(context.Encoding, new HttpClient());
                    string html = postData.DownloadString(url);
                    if (FFHelper.TrySubString3(html, "<body", "</body>", out html))
                    {
                        if (FFHelper.TrySubString1(html, ">", "", out html))
                        {
                            data.Content = html;
                        }
                    }
                }

                #endregion

                #region 图片

                HtmlElement div2 = null;
                // Images come from the lgsrc attribute of each img under "small_center", resolved
                // against PageUrl. They are handed to AddPictureByHouseImage without an image
                // type.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "small_center", ref div2))
                {
                    foreach (var item in div2.GetElementsByTagName("img"))
                    {
                        HouseImage image = new HouseImage();
                        image.Image = FFHelper.GetAbsoluteUrl(item.GetAttributeString("lgsrc", ""), context.PageUrl);
                        data.AddPictureByHouseImage(image);
                    }
                }

                #endregion
            }
        }

        private static void GetDataOfHouseTemplate4(CollectContext context, HouseData data)
        {
            if (context.PageUrl.Contains("zufang"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            #region 基本信息

            string body = string.Empty;
            // The if has no body. The region between "approvecot" and "areas" is searched for
            // price, area, layout and community.
            if (FFHelper.TrySubString1(context.Html, "\"approvecot\"", "\"areas\"", out body))
            {

            }

            #endregion

            #region 标题

            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"approvecot_titbg\"", "</span>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }

            #endregion

            #region 价格

            string price = string.Empty;
            // The price is the text inside the <strong> that follows the first class "Red" in the
            // region.
            if (FFHelper.TrySubString1(body, "\"Red\"", "</strong>", out price))
            {
                if (FFHelper.TrySubString1(price, ">", "", out price))
                {
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
            }

            #endregion

            #region 建面

            string area = string.Empty;
            // The area is the last number before the first ㎡ in the region. For example, text
            // ending in "89.5㎡" gives 89.5. A result of exactly 0 triggers a second, page-wide
            // lookup under the 面积： label.
            FFHelper.TrySubString2(body, "", "㎡", out area);

            data.BuildArea = FFHelper.SubLastFloatFromString(area);
            if (data.BuildArea == 0.0f)
            {
                if (FFHelper.TrySubString1(context.Html, "面积：", "㎡", out area))
                {
                    PerDataExtracter.TryParseBuildArea(area, ref data);
                }
            }

            #endregion

            #region 房型、楼层

            string type = string.Empty;
            if (FFHelper.TrySubString1(body, "\"approve_price\"", "</div>", out type))
            {
                // The 房型 line is "layout/orientation/fitment/floor" after the first &nbsp;. For
                // example, "3室2厅/南/精装/第5层（共18层）" gives the floor string "5/18" once 第, 层, 共 and ）
                // are removed and （ is turned into a slash.
                if (FFHelper.TrySubString3(type, "&nbsp;", "", out type))
                {
                    type = FFHelper.ClearHTML(type);
                    // Parts are taken by position, so a line with only three parts sets layout,
                    // orientation and fitment but no floor.
                    string[] typeArr = type.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    if (typeArr.Length > 0)
                    {
                        PerDataExtracter.TryParseHouseType1(typeArr[0], ref data);
                    }
                    if (typeArr.Length > 1)
                    {
                        data.HouseOri = FFHelper.ClearHTML(typeArr[1]);
                    }
                    if (typeArr.Length > 2)
                    {
                        data.FitmentType = FFHelper.ClearHTML(typeArr[2]);
                    }
                    if (typeArr.Length > 3)
                    {
                        string floor = FFHelper.ClearStrings(typeArr[3], "第", "层", "共", "）");
                        floor = floor.Replace("（", "/");
                        PerDataExtracter.TryParseHouseFloor(floor, ref data);
                    }
                }
            }

            #endregion

            #region 小区、板块

            string comm = string.Empty;
            if (FFHelper.TrySubString1(body, "小区名称：", "<br", out comm))
            {
                comm = FFHelper.ClearHTML(comm);
                // With a full-width bracket, "X（A-B）" gives AreaName X, Wymc A and CommName B.
                // Empty parts around '-' are dropped. Without the bracket, the whole cleaned text
                // is AreaName.
                if (comm.Contains("（"))
                {
                    FFHelper.TrySubString1(comm, "", "（", out data.AreaName);
                    if (FFHelper.TrySubString1(comm, "（", "）", out comm))
                    {
                        string[] commArr = comm.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        if (commArr.Length > 0)
                        {
                            data.Wymc = commArr[0];
                        }
                        if (commArr.Length > 1)
                        {
                            data.CommName = commArr[1];
                        }
                    }
                }
                else
                {
                    data.AreaName = comm;
                }
            }

            // The address is searched across the whole page: inside the list after the 查看小区信息 link
            // text, from 地址： to </li>.
            if (FFHelper.TrySubString1(context.Html, "查看小区信息", "</ul>", out comm))
            {
                if (FFHelper.TrySubString1(comm, "地址：", "</li>", out comm))
                {
                    data.Address = FFHelper.ClearHTML(comm);
                }
            }
            #endregion

            #region 客户姓名、电话

            string customerTel = string.Empty;
            // The marker includes the '>' of the opening tag, so the inner search for '>' finds
            // the end of the next tag. The phone is the text from there to </span>.
            if (FFHelper.TrySubString1(context.Html, "\"HouseInfo_M HouseInfo_M01\">", "</div>", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, ">", "</span>", out customerTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                }
            }

            string customer = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"HouseInfo_M HouseInfo_M01\">", "</div>", out customer))
            {
                if (FFHelper.TrySubString1(customer, "<a", "</a>", out customer))
                {
                    if (FFHelper.TrySubString1(customer, ">", "", out customer))
                    {
                        data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                    }
                }
            }

            // When the first link gave no name, the text of the Tel_n span in the same block is
            // used instead.
            if (string.IsNullOrEmpty(data.CustomerData.Customer))
            {
                if (FFHelper.TrySubString1(context.Html, "\"HouseInfo_M HouseInfo_M01\">", "</div>", out customer))
                {
                    if (FFHelper.TrySubString1(customer, "Tel_n", "</span>", out customer))
                    {
                        if (FFHelper.TrySubString1(customer, ">", "", out customer))
                        {
                            data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                        }
                    }
                }
            }

            #endregion

            if (context.IsBrowser)
            {
                #region 描述、图片

                HtmlElement div3 = context.HtmlDocument.GetElementById("detail_iframe");
                // The detail_iframe element decides the page type. Without it, the description is
                // the first <p> of the flag-th "searlab_box" div: flag is 1 for rent and 2 for
                // sale, so a sale page skips the first box and uses the second. With fewer boxes
                // than flag, Content stays unset.
                if (div3 == null)//小区页
                {
                    int num = 0;
                    int flag = data.DataType == HouseDataType.Rent ? 1 : 2;
                    //
                    foreach (var item in context.HtmlDocument.GetElementsByTagName("div"))
                    {
                        if (FFHelper.EqualsString(item.CssClass, "searlab_box"))
                        {
                            num++;
                            if (num >= flag)
                            {
                                HtmlElement p4 = null;
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "p", ref p4))
                                {
                                    data.Content = p4.HTML;
                                }
                                break;
                            }
                        }
                    }
                }
                else //门店页
                {
                    // A page with the iframe has it downloaded with the page's encoding. Content
                    // is the text between "<body>" and the first "<script". The finally block
                    // disposes the client even if the download throws, and the exception still
                    // propagates to the caller.
                    string url = div3.GetAttributeString("src", "");
                    url = FFHelper.GetAbsoluteUrl(url, context.PageUrl);
                    //
                    HttpClient webClient = new HttpClient(null, context.Encoding);

                    try
                    {
                        string html = webClient.DownloadString(url);
                        FFHelper.TrySubString1(html, "<body>", "<script", out data.Content);
                    }
                    finally
                    {
                        if (webClient != null) webClient.Dispose();
                    }
                }

                HtmlElement div5 = null;
                // Each link under "ad-thumbs" adds an image from its href, unresolved and without
                // an image type.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "ad-thumbs", ref div5))
                {
                    List<HtmlElement> links = div5.GetElementsByTagName("a");
                    //
                    foreach (HtmlElement link in links)
                    {
                        HouseImage image = new HouseImage();
                        image.Image = link.GetAttributeString("href", "");
                        data.AddPictureByHouseImage(image);
                    }
                }

                #endregion
            }
        }

        private static void GetDataOfHouseTemplate3(CollectContext context, HouseData data)
        {
            if (context.PageUrl.Contains("zufang"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            #region 标题

            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"titlebg\"", "</span>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }

            #endregion

            #region 基本信息

            string body = string.Empty;
            // The if has no body. The region between the two 详细信息 comment markers is searched for
            // most fields.
            if (FFHelper.TrySubString1(context.Html, "<!--详细信息 开始-->", "<!--详细信息 结束-->", out body))
            {

            }

            #endregion

            // RentType is set on every page of this layout, sale pages included: WholeRent when 整租
            // appears in the region, otherwise RoomRent.
            if (body.Contains("整租"))
            {
                data.RentData.RentType = RentType.WholeRent;
            }
            else
            {
                data.RentData.RentType = RentType.RoomRent;
            }

            #region 价格

            string price = string.Empty;
            // The rent label has a closing span between 金 and the colon, and it is tried first.
            // The 价： label is the fallback.
            if (FFHelper.TrySubString1(body, "金</span>：", "</span>", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            else if (FFHelper.TrySubString1(body, "价：", 3, "</span>", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            #endregion

            #region 建面

            string area = string.Empty;
            // The 面积：…平米 lookup always runs, and the 面积：…</span> lookup runs after it. When that
            // second lookup matches, it parses again and its result is what stays. 积：…</li> is
            // tried only when the </span> form is absent.
            if (FFHelper.TrySubString1(body, "面积：", "平米", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }
            if (FFHelper.TrySubString1(body, "面积：", "</span>", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }
            else if (FFHelper.TrySubString1(body, "积：", "</li>", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }

            #endregion

            #region 房型

            string type = string.Empty;
            if (FFHelper.TrySubString1(body, "型</span>：", "</span>", out type))
            {
                PerDataExtracter.TryParseHouseType1(type, ref data);
            }

            #endregion

            #region 楼层

            string floor = string.Empty;
            if (FFHelper.TrySubString1(body, "层</span>：", "</span>", out floor))
            {
                // 第, 层 and 共 are removed before parsing, so "第5层/共18层" reaches the floor parser as
                // "5/18".
                floor = FFHelper.ClearHtmlAndStrings(floor, "第", "层", "共");
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }

            #endregion

            #region 小区、板块

            string comm = string.Empty;
            if (FFHelper.TrySubString1(body, "小区名称：", "</li>", out comm))
            {
                // A half-width '(' splits off the community name: the text before it is AreaName.
                // Without it, both forms of the 查看小区信息 link text are removed instead.
                if (comm.Contains("("))
                {
                    if (FFHelper.TrySubString1(comm, "", "(", out comm))
                    {
                        data.AreaName = FFHelper.ClearHTML(comm);
                    }
                }
                else
                {
                    data.AreaName = FFHelper.ClearHtmlAndStrings(comm, "查看小区信息>>", "（查看小区信息）");
                }
            }

            if (FFHelper.TrySubString1(context.Html, "您现在的位置：", "</div>", out comm))
            {
                // In the breadcrumb the second and third links give Wymc and CommName. The fourth
                // fills AreaName only when the 小区名称 lookup left it empty. The first link is
                // skipped.
                List<string> list = FFHelper.SplitByHtmlElement(comm, "a");
                //
                if (list.Count > 1)
                {
                    data.Wymc = list[1];
                }
                if (list.Count > 2)
                {
                    data.CommName = list[2];
                }
                if (string.IsNullOrEmpty(data.AreaName))
                {
                    if (list.Count > 3)
                    {
                        data.AreaName = list[3];
                    }
                }
            }
            #endregion

            #region 地址

            if (FFHelper.TrySubString1(context.Html, "地址</b>：", "</p>", out comm))
            {
                data.Address = FFHelper.ClearHTML(comm);
            }

            #endregion

            #region 客户姓名、电话

            string customer = string.Empty;
            // The name is read from the "Tel_n" element and the phone from "Tel_t f12br", each as
            // the text after that tag's '>'.
            if (FFHelper.TrySubString1(context.Html, "\"Tel_n\"", 3, "<", out customer))
            {
                if (FFHelper.TrySubString1(customer, ">", "", out customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                }
            }

            string customerTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"Tel_t f12br\"", "</span>", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, ">", "", out customerTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                }
            }

            #endregion

            if (context.IsBrowser)
            {
                #region 装修

                string fitment = string.Empty;
                if (FFHelper.TrySubString1(body, "装修情况：", "</span>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }

                #endregion

                #region 房龄

                string houseAge = string.Empty;
                // 建筑年代： is read up to 年 when the unit is present, otherwise up to </span>. Both go
                // through ParseHouseYear.
                if (FFHelper.TrySubString1(body, "建筑年代：", "年", out houseAge))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(houseAge);
                }
                else if (FFHelper.TrySubString1(body, "建筑年代：", "</span>", out houseAge))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(houseAge);
                }

                #endregion

                #region 朝向

                string ori = string.Empty;
                if (FFHelper.TrySubString1(body, "向</span>：", "</span>", out ori))
                {
                    data.HouseOri = FFHelper.ClearHTML(ori);
                }

                #endregion

                #region 配置

                string have = string.Empty;
                if (FFHelper.TrySubString1(body, "房屋配置：", "</span>", out have))
                {
                    have = FFHelper.ClearHTML(have);
                    data.RentData.HouseHave.AddRange(have.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }

                #endregion

                #region 描述

                HtmlElement div = null;
                // The description comes from the first "searlab_box" div. An iframe inside it with
                // id detail_iframe is downloaded always as gb2312, whatever the page encoding. Its
                // text after the body tag's '>' up to the first "<script" becomes Content. Without
                // the iframe, the div's own HTML is used.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "searlab_box", ref div))
                {
                    HtmlElement div2 = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(div, TryGetHEByTagEnum.Id, "iframe", "detail_iframe", ref div2))
                    {
                        string url = div2.GetAttributeString("src", "");
                        url = FFHelper.GetAbsoluteUrl(url, context.PageUrl);
                        //
                        HttpClient webClient = new HttpClient(null, Encoding.GetEncoding("gb2312"));
                        try
                        {
                            string html = webClient.DownloadString(url);
                            if (FFHelper.TrySubString3(html, "<body", "<script", out html))
                            {
                                if (FFHelper.TrySubString1(html, ">", "", out html))
                                {
                                    data.Content = html;
                                }
                            }
                        }
                        finally
                        {
                            if (webClient != null) webClient.Dispose();
                        }
                    }
                    else
                    {
                        data.Content = div.HTML;
                    }
                }

                #endregion

                #region 图片

                // Each img inside any <p class="showpic"> is turned into a HouseImage by
                // PerDataExtracter and added through AddPictureByHouseImage.
                foreach (HtmlElement item in context.HtmlDocument.GetElementsByTagName("p"))
                {
                    if (FFHelper.EqualsString(item.CssClass, "showpic") == true)
                    {
                        foreach (HtmlElement img in item.GetElementsByTagName("img"))
                        {
                            HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(img);
                            data.AddPictureByHouseImage(image);
                        }
                    }
                }

                #endregion
            }
        }

        private static void GetDataOfHouseTemplate2(CollectContext context, HouseData data)
        {
            if (context.PageUrl.Contains("zufang"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            #region 标题

            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"new-hsource-hd\"", "</h3>", out title))
            {
                if (FFHelper.TrySubString1(title, "<h3", "", out title))
                {
                    if (FFHelper.TrySubString1(title, ">", "", out title))
                    {
                        data.Title = FFHelper.ClearHTML(title);
                    }
                }
            }

            #endregion

            #region 基本信息

            string body = string.Empty;
            // The if has no body. The region starts at the intro class and ends at the first
            // occurrence of the word "description" after it.
            if (FFHelper.TrySubString1(context.Html, "\"hsource-intro-infos pt10 pl20 fl\"", "description", out body))
            {

            }

            #endregion

            #region 价格

            string price = string.Empty;
            // 金： (rent) is tried before 价： (sale). Both prices end at </em>.
            if (FFHelper.TrySubString1(body, "金：", "</em>", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            else if (FFHelper.TrySubString1(body, "价：", "</em>", out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }

            #endregion

            #region 建面

            string area = string.Empty;
            // The 平 end marker also stops at 平米. ㎡ is tried only when no 平 follows the 积： label.
            if (FFHelper.TrySubString1(body, "积：", "平", out area) || FFHelper.TrySubString1(body, "积：", "㎡", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }

            #endregion

            #region 房型

            string sellType = string.Empty;
            if (FFHelper.TrySubString1(body, "型：", "<span", out sellType))
            {
                PerDataExtracter.TryParseHouseType1(sellType, ref data);
            }

            #endregion

            #region 楼层

            string floor = string.Empty;
            if (FFHelper.TrySubString1(body, "层：", "</li>", out floor))
            {
                // "预约看房" is removed and 、 becomes a slash, so "5、18预约看房" reaches the floor parser
                // as "5/18".
                floor = FFHelper.ClearStrings(floor, "预约看房");
                floor = floor.Replace("、", "/");
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }

            #endregion

            #region 小区、地址

            string comm = string.Empty;
            // When the community table exists, 所在板块 is split on '-' into Wymc and CommName, and
            // the table also supplies AreaName and the address. Without the table, only AreaName
            // is read, from the body region.
            if (FFHelper.TrySubString1(context.Html, "\"new-community-info-table\"", "</table>", out comm))
            {
                string commTemp = string.Empty;
                if (FFHelper.TrySubString1(comm, "所在板块：", 5, "</td>", out commTemp))
                {
                    string[] commArr = FFHelper.ClearHTML(commTemp).Split(new char[] { '-' });
                    if (commArr.Length > 0)
                    {
                        data.Wymc = commArr[0];
                    }
                    if (commArr.Length > 1)
                    {
                        data.CommName = commArr[1];
                    }
                }
                if (FFHelper.TrySubString1(comm, "小区名称：", 5, "</td>", out commTemp))
                {
                    data.AreaName = FFHelper.ClearHTML(commTemp);
                }
                if (FFHelper.TrySubString1(comm, "址：", 5, "</td>", out commTemp))
                {
                    data.Address = FFHelper.ClearHTML(commTemp);
                }
            }
            else
            {
                string area2 = string.Empty;
                if (FFHelper.TrySubString1(body, "小区名称：", "</li>", out area2))
                {
                    data.AreaName = FFHelper.ClearHTML(area2);
                }
            }

            #endregion

            #region 装修、年代、朝向

            string other = string.Empty;
            // Fitment, build year and orientation come from the "hsource-tab-info f12 lh24" block.
            // Each label is optional, and fitment is reused as the output for all three.
            if (FFHelper.TrySubString1(context.Html, "\"hsource-tab-info f12 lh24\"", "</div>", out other))
            {
                string fitment = string.Empty;
                if (FFHelper.TrySubString1(other, "装修情况：", "</span>", out fitment))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment);
                }
                if (FFHelper.TrySubString1(other, "建造年代：", "</span>", out fitment))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(fitment);
                }
                if (FFHelper.TrySubString1(other, "朝向：", "</span>", out fitment))
                {
                    data.HouseOri = FFHelper.ClearHTML(fitment);
                }
            }

            #endregion

            #region 客户姓名、电话

            string customer = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"f18 yahei\"", "<", out customer))
            {
                if (FFHelper.TrySubString1(customer, ">", "", out customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                }
            }

            string customerTel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"ml20 f18 arial\"", "<", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, ">", "", out customerTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                }
            }

            #endregion

            if (context.IsBrowser)
            {
                #region 描述

                HtmlElement div1 = null;
                // The description and images follow the same rules as in Template6: the div's
                // HTML, and every img whose markup contains "onload", sorted by an alt text
                // containing 户型图.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "new-hsource-tab-cont p15", ref div1))
                {
                    data.Content = div1.HTML;
                }

                #endregion

                #region 图片

                foreach (var item in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    if (FFHelper.ContainsString(item.HTML, "onload") == true)
                    {
                        HouseImage image = new HouseImage();
                        image.Image = item.GetAttributeString("src", "");
                        //
                        if (FFHelper.ContainsString(item.GetAttributeString("alt", ""), "户型图") == true)
                        {
                            image.ImageType = HouseImageEnum.HouseTypeImage;
                            data.HouseTypeImages.Add(image);
                        }
                        else
                        {
                            image.ImageType = HouseImageEnum.HouseImage;
                            data.Images.Add(image);
                        }
                    }
                }

                #endregion
            }
        }

        private static void GetDataOfHouseTemplate1(CollectContext context, HouseData data)
        {
            if (context.PageUrl.Contains("zufang"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            #region 标题

            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"f24 yahei\"", "<", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }

            #endregion

            #region 价格、建面、房型、楼层

            string util = string.Empty;
            // The summary line runs from the '>' after "f14 mt8" to </p> and is split on '|'.
            // Every segment is tested against all the checks below independently, so one segment
            // can set several fields, and a later segment overwrites an earlier one.
            if (FFHelper.TrySubString1(context.Html, "\"f14 mt8\"", "\"tr pt15\"", out util))
            {
                if (FFHelper.TrySubString1(util, ">", "</p>", out util))
                {
                    string[] utils = util.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in utils)
                    {
                        string text = FFHelper.ClearHTML(str);
                        //
                        if (FFHelper.ContainsString(text, "万") == true)
                        {
                            // A 万 segment and a 元/月 segment both write Price, so whichever comes
                            // later in the line wins.
                            data.Price = FFHelper.SubLastIntFromString(text, "万");
                        }
                        if (FFHelper.ContainsString(text, "元/月") == true)
                        {
                            data.Price = FFHelper.SubLastIntFromString(text, "元/月");
                        }
                        if (FFHelper.ContainsString(text, "㎡") == true)
                        {
                            string area = string.Empty;
                            // The area is the text between the full-width ） and ㎡ in that segment.
                            FFHelper.TrySubString1(text, "）", "㎡", out area);
                            PerDataExtracter.TryParseBuildArea(area, ref data);
                        }
                        if (FFHelper.ContainsString(text, "室", "厅", "卫") == true)
                        {
                            PerDataExtracter.TryParseHouseType1(text, ref data);
                        }
                        if (FFHelper.ContainsString(text, "层") == true)
                        {
                            // As in Template2, "预约看房" is removed and 、 becomes a slash before
                            // floor parsing.
                            string floor = FFHelper.ClearStrings(text, "预约看房");
                            floor = floor.Replace("、", "/");
                            PerDataExtracter.TryParseHouseFloor(floor, ref data);
                        }
                    }
                }
            }

            #endregion

            #region 小区、板块

            string comm = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "您现在的位置：", "</div>", out comm))
            {
                // In the breadcrumb the second, third and fourth links give Wymc, CommName and
                // AreaName. Unlike Template3, AreaName is always taken from the breadcrumb when it
                // has a fourth link.
                List<string> list = FFHelper.SplitByHtmlElement(comm, "a");
                //
                if (list.Count > 1)
                {
                    data.Wymc = list[1];
                }
                if (list.Count > 2)
                {
                    data.CommName = list[2];
                }
                if (list.Count > 3)
                {
                    data.AreaName = list[3];
                }
            }

            #endregion

            #region 地址、装修、年代、朝向

            string other2 = string.Empty;
            // The address, fitment, build year (up to 年) and orientation come from the
            // "hsource-tab-info lh24" block, and each label is optional.
            if (FFHelper.TrySubString1(context.Html, "\"hsource-tab-info lh24\"", "</div>", out other2))
            {
                string fitment2 = string.Empty;
                if (FFHelper.TrySubString1(other2, "地址：", "</span>", out fitment2))
                {
                    data.Address = FFHelper.ClearHTML(fitment2);
                }
                if (FFHelper.TrySubString1(other2, "装修情况：", "</span>", out fitment2))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitment2);
                }
                if (FFHelper.TrySubString1(other2, "建造年代：", "年", out fitment2))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(fitment2);
                }
                if (FFHelper.TrySubString1(other2, "朝向：", "</span>", out fitment2))
                {
                    data.HouseOri = FFHelper.ClearHTML(fitment2);
                }
            }

            #endregion

            #region 客户姓名、电话

            string customerTel = string.Empty;
            // The phone is the text after the first '>' following 联系电话：, up to </p>.
            if (FFHelper.TrySubString1(context.Html, "联系电话：", "</p>", out customerTel))
            {
                if (FFHelper.TrySubString1(customerTel, ">", "", out customerTel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(customerTel);
                }
            }

            string customer = string.Empty;
            // The name is the text after the '>' following "mt5 bold c_000 tc", up to the first
            // </a>.
            if (FFHelper.TrySubString1(context.Html, "\"mt5 bold c_000 tc\"", "</div>", out customer))
            {
                if (FFHelper.TrySubString1(customer, ">", "</a>", out customer))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(customer);
                }
            }

            #endregion

            if (context.IsBrowser)
            {
                #region 描述

                HtmlElement div1 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "hsource-tab-cont p15", ref div1))
                {
                    data.Content = div1.HTML;
                }

                #endregion

                #region 图片

                HtmlElement div2 = null;
                // Each <p> in the "hsource-mod01 mt20" div is scanned. Its images are resolved
                // against PageUrl. When the paragraph's markup mentions 户型, every image in it is
                // filed as a floor plan, and the others go through AddPictureByHouseImage.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "hsource-mod01 mt20", ref div2))
                {
                    foreach (HtmlElement item in div2.GetElementsByTagName("p"))
                    {
                        List<HtmlElement> imgs = item.GetElementsByTagName("img");
                        //
                        foreach (HtmlElement img in imgs)
                        {
                            HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(img);
                            image.Image = FFHelper.GetAbsoluteUrl(image.Image, context.PageUrl);
                            //
                            if (FFHelper.ContainsString(item.HTML, "户型") == true)
                            {
                                image.ImageType = HouseImageEnum.HouseTypeImage;
                                data.HouseTypeImages.Add(image);
                            }
                            else
                            {
                                data.AddPictureByHouseImage(image);
                            }
                        }
                    }
                }

                #endregion
            }
        }
    }
}
