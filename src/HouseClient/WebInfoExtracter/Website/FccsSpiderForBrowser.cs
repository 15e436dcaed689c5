/*
 * Collects a listing from a gb2312-encoded page, reached either through a browser wrapper or by
 * downloading a URL, and writes it into this HouseData object itself. Every entry path builds a
 * CollectContext and hands it to the static GetData. GetData picks the newer-layout parser when
 * the page references public/v1/css/css.css, and the older one otherwise. Both parsers cut text
 * between fixed labels or quoted class markers and set a field only when its markers are found.
 * Both leave several detail fields and all pictures to the branch that runs only when the context
 * reports IsBrowser.
 */
using HouseClient.WebInfoExtracter;
using System;
using System.Collections.Generic;
using HouseClient;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Openlab.Utils.Html;
using System.Drawing.Drawing2D;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.WebInfoExtracter.Website
{
    public class FccsSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Sale and rental requests take the same path; the parsers determine the type from the URL
        /// or from the price labels.
        /// </summary>
        public override void GetSellData(WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetData(IDddWebBrowser browser)
        {
            // Results land on this object because it is the HouseData passed to the static parser.
            CollectContext dddWB = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetData(dddWB, this);
        }

        public override void GetDataByUrl(string url)
        {
            // A url equal to Supported returns at once, before any download, leaving the object
            // untouched.
            if (FFHelper.EqualsString(url, "Supported"))
            {
                return;
            }

            HousePostData postData = new HousePostData(Encoding.GetEncoding("gb2312"), 
                new HttpClient()); // 抓取方法不一样 跟this没有关系
            var html = postData.DownloadString(url);

            this.CurrentUrl = url;
            // The context is filled by hand with the downloaded HTML, a parsed HtmlDocument and
            // the URL. IsBrowser is set true so the browser-only fields and the pictures are
            // extracted here too. PageUrl is needed because the type, the subtype and the absolute
            // phone-image links are derived from it.
            var dddWB = new CollectContext();
            dddWB.IsBrowser = true;
            dddWB.Html = html;
            dddWB.HtmlDocument = HtmlDocument.Create(html);
            dddWB.PageUrl = url;

            GetData(dddWB, this);
        }

        public void GetData(WebBrowser browser)
        {
            CollectContext dddWB = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetData(dddWB, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            // The stylesheet path is the only test between the two layouts.
            if (context.Html.ContainsString("public/v1/css/css.css")) // 新模板
            {
                GetData2(context, data);
            }
            else // 老模板
            {
                GetData1(context, data);
            }
        }
        public static void GetData1(CollectContext context, HouseData data) // 老模板
        {
            // The old layout states rental or sale only through the URL: a PageUrl containing the
            // lowercase text rent is rental, and any other URL is sale.
            var isrent = context.PageUrl.Contains("rent");
            if (isrent)
            {
                data.DataType = HouseDataType.出租;
            }
            else
            {
                data.DataType = HouseDataType.出售;
            }

            var s_b = string.Empty; // 房源基本信息和描述信息
            // The basic fields below are searched only inside the text between the quoted main and
            // contact markers.
            var isok = context.Html.TrySubString1("\"main\"", "\"contact\"", out s_b);

            var s1 = string.Empty;
            // Both price labels are tried on the same data; when a page carries both, the sale
            // price is parsed last.
            isok = s_b.TrySubString1("租金：", "</span>", out s1); // 月租
            if (isok)
            {
                PerDataExtracter.TryParsePrice(s1, ref data);
            }

            isok = s_b.TrySubString1("售价：", "</span>", out s1); // 总价
            if (isok)
            {
                PerDataExtracter.TryParsePrice(s1, ref data);
            }

            var s2 = string.Empty;
            isok = s_b.TrySubString1("面积：", "</div>", out s2);
            if (isok)
            {
                PerDataExtracter.TryParseBuildArea(s2, ref data);
            }

            var s3 = string.Empty;
            // Rental pages label the layout 房型 and sale pages label it 户型; 户型 is tried only when
            // 房型 is missing.
            isok = s_b.TrySubString1("房型：", "</div>", out s3); // 租房房型
            if (isok)
            {
                PerDataExtracter.TryParseHouseType1(s3, ref data);
            }
            else
            {
                isok = s_b.TrySubString1("户型：", "</div>", out s3); // 出售房型
                if (isok)
                {
                    PerDataExtracter.TryParseHouseType1(s3, ref data);
                }
            }

            var s4 = string.Empty;
            isok = s_b.TrySubString1("楼层：", "</div>", out s4);
            if (isok)
            {
                // Example: 5层(共18层) loses 层, 共 and ) to become 5(18. The bracket then turns into a
                // slash, giving 5/18 for TryParseHouseFloor.
                s4 = s4.ClearHtmlAndStrings("层", "共", ")");
                s4 = s4.Replace("(", "/");
                PerDataExtracter.TryParseHouseFloor(s4, ref data);
            }

            var s0 = string.Empty;
            var s00 = string.Empty;
            var s5 = string.Empty;
            var s6 = string.Empty;
            isok = s_b.TrySubString1("区域：", "</div>", out s6);
            if (isok)
            {
                // The region is split on single spaces: the first part goes to Wymc, the second to
                // CommName, and any later parts are ignored.
                var tArea = s6.Split(' ');
                if (tArea.Length > 0)
                {
                    data.Wymc = tArea[0];
                }
                if (tArea.Length > 1)
                {
                    data.CommName = tArea[1];
                }
            }
            isok = s_b.TrySubString1("地址：", "<", out s6);
            if (isok)
            {
                data.Address = s6.ClearHTML();
            }
            isok = s_b.TrySubString1("小区：", "</div>", out s6);
            if (isok)
            {
                data.AreaName = s6.ClearHTML();
            }

            var s_cd = string.Empty; // 客户端数据
            // The phone sits between the phone and tips markers, from the first '>' up to </p>.
            // When that text holds an image, its src is made absolute against PageUrl and stored
            // as CustomerTelImgUrl. Otherwise the cleared text becomes CustomerTel.
            isok = context.Html.TrySubString1("\"phone\"", "\"tips\"", out s_cd);
            if (isok)
            {
                isok = s_cd.TrySubString1(">", "</p>", out s_cd);
                if (isok)
                {
                    if (s_cd.Contains("src"))
                    {
                        isok = s_cd.TrySubString1("src=\"", "\"", out s_cd);
                        if (isok)
                        {
                            data.CustomerData.CustomerTelImgUrl = FFHelper.GetAbsoluteUrl(s_cd, context.PageUrl);
                        }
                    }
                    else
                    {
                        data.CustomerData.CustomerTel = s_cd.ClearHTML();
                    }
                }
            }

            var s_customer = string.Empty;
            // The 联系人 line inside the brokerInfo pb8 block is tried first; the text of the
            // brokerName label is the fallback.
            context.Html.TrySubString1("brokerInfo pb8", "</ul>", out s_customer);
            isok = s_customer.TrySubString1("联系人：", "</li>", out s_cd); // 房速通
            if (isok)
            {
                data.CustomerData.Customer = s_cd.ClearHTML();
            }
            else
            {
                isok = context.Html.TrySubString1("\"brokerName\"", "</label>", out s_customer);
                if (isok)
                {
                    isok = s_customer.TrySubString2(">", "", out s_cd);
                    if (isok)
                    {
                        data.CustomerData.Customer = s_cd.ClearHTML();
                    }
                }
            }

            // Fields below are read only when IsBrowser is true, which GetDataByUrl always sets.
            if (context.IsBrowser)
            {
                var tnode = context.HtmlDocument.GetElementById("appraise");
                if (tnode != null)
                {
                    data.Title = tnode.Text;
                }

                var s9 = string.Empty;
                isok = s_b.TrySubString1("建造年代：", "</div>", out s9); // 避免【年代】
                if (isok)
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(s9);
                }
                var s10 = string.Empty;
                isok = s_b.TrySubString1("朝向：", "</div>", out s10); // 避免【国土管理】
                if (isok)
                {
                    data.HouseOri = s10.ClearHTML();
                }

                var s7 = string.Empty;
                isok = s_b.TrySubString1("装修情况：", "</div>", out s7); // 避免【装修情况描述】
                if (isok)
                {
                    data.FitmentType = s7.ClearHTML();
                }

                var s8 = string.Empty;
                isok = s_b.TrySubString1("配套设施：", "</li>", out s8);
                if (isok)
                {
                    s8 = s8.ClearHTML();
                    // Facilities are split on '/' and appended to RentData.HouseHave rather than
                    // replacing earlier entries.
                    data.RentData.HouseHave.AddRange(s8.Split('/'));
                }

                var tnode2 = context.HtmlDocument.GetElementById("copyHtml");
                if (tnode2 != null)
                {
                    data.Content = tnode2.HTML;
                }

                HtmlElement node = null;
                // Pictures come from the first ul under the houseBaseInfo div whose class contains
                // h_b_i_Photos. Each li's data attribute is an image address, and the loop stops
                // after that ul.
                isok = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.下CssClass, "div", "houseBaseInfo", ref node);
                if (isok)
                {
                    foreach (var hee in node.GetElementsByTagName("ul"))
                    {
                        isok = hee.CssClass.ContainsString("h_b_i_Photos");
                        if (isok)
                        {
                            foreach (var heeImg in hee.GetElementsByTagName("li"))
                            {
                                HouseImage hi = new HouseImage();
                                hi.Image = heeImg.GetAttributeString("data", "");
                                data.AddPictureByHouseImage(hi);
                            }
                            break;
                        }
                    }
                }
            }
        }
        public static void GetData2(CollectContext context, HouseData data) // 新模板
        {
            // The subtype comes from the URL: shop is checked before office, and any other URL is
            // 住宅. The breadcrumb mapping below depends on this value.
            var isok = context.PageUrl.ContainsString("shop");
            if (isok)
            {
                data.SubType = HouseDataSubType.商铺;
            }
            else
            {
                isok = context.PageUrl.ContainsString("office");
                if (isok)
                {
                    data.SubType = HouseDataSubType.写字楼;
                }
                else
                {
                    data.SubType = HouseDataSubType.住宅;
                }
            }

            var s_b = string.Empty;
            // The detail block ends at the wrap_nav marker, or at the explain marker when wrap_nav
            // is absent. Every s_b search below depends on this block.
            isok = context.Html.TrySubString1("\"detail\"", "\"wrap_nav\"", out s_b);
            if (!isok)
            {
                isok = context.Html.TrySubString1("\"detail\"", "\"explain\"", out s_b);
            }

            var s1 = string.Empty;
            // The title is the text after </span> in the ml5 label, searched over the whole page.
            isok = context.Html.TrySubString1("\"ml5\"", "</label>", out s1);
            if (isok)
            {
                isok = s1.TrySubString1("</span>", "", out s1); // 标题
                if (isok)
                {
                    data.Title = s1.ClearHTML();
                }
            }
            // The first h2 tag's text is used only when Title is still null or empty at this
            // point.
            if (string.IsNullOrEmpty(data.Title))
            {
                isok = context.Html.TrySubString1("<h2 ", "<", out s1);
                if (isok)
                {
                    isok = s1.TrySubString1(">", "", out s1); // 标题
                    if (isok)
                    {
                        data.Title = s1.ClearHTML();
                    }
                }
            }

            var s2 = string.Empty;
            // Whichever price label is found sets the type. When both labels are present, 总价 is
            // parsed last and the type ends as 出售.
            isok = s_b.TrySubString1("月租金：", "元", out s2); // 月租
            if (isok)
            {
                data.DataType = HouseDataType.出租;
                PerDataExtracter.TryParsePrice(s2, ref data);
            }
            isok = s_b.TrySubString1("总价：", "万", out s2); // 总价
            if (isok)
            {
                data.DataType = HouseDataType.出售; // 保持对出售出租的敏感
                PerDataExtracter.TryParsePrice(s2, ref data);
            }

            var s3 = string.Empty;
            isok = s_b.TrySubString1("面积：", "</dd>", out s3);
            if (isok)
            {
                var s4 = string.Empty;
                // Rental pages give the area in ㎡ and sale pages in m&sup2;. Only the number
                // before the unit is parsed.
                isok = s3.TrySubString1("", "㎡", out s4);
                if (isok)
                {
                    PerDataExtracter.TryParseBuildArea(s4, ref data);
                }
                else
                {
                    isok = s3.TrySubString1("", "m&sup2;", out s4); // 出售
                    if (isok)
                    {
                        PerDataExtracter.TryParseBuildArea(s4, ref data);
                    }
                }
            }

            var s5 = string.Empty;
            isok = s_b.TrySubString1("房型：", "</dd>", out s5);
            if (isok)
            {
                PerDataExtracter.TryParseHouseType1(s5, ref data);
            }

            var s6 = string.Empty;
            isok = s_b.TrySubString1("所在楼层：", "</dd>", out s6);
            if (isok)
            {
                PerDataExtracter.TryParseHouseFloor(s6, ref data);
            }

            // 小区/楼盘（完整的）
            var s0 = string.Empty;
            var s00 = string.Empty;
            var s7 = string.Empty;
            var s8 = string.Empty;

            // Breadcrumb anchors set the names by position. For 住宅, the third anchor becomes Wymc
            // when there are at least three, and the fourth becomes CommName only when there are
            // exactly five. For other subtypes, exactly three anchors are needed and the second
            // becomes Wymc. 二手房 and 租房 are stripped from each name.
            isok = context.Html.TrySubString1("\"fl curmbs\"", "</div>", out s8);
            if (isok)
            {
                var list = FFHelper.SplitByHtmlElement(s8, "a");
                if (data.SubType == HouseDataSubType.住宅)
                {
                    if (list.Count > 2)
                    {
                        data.Wymc = list[2].ClearStrings("二手房", "租房");
                    }
                    if (list.Count == 5)
                    {
                        data.CommName = list[3].ClearStrings("二手房", "租房");
                    }
                }
                else
                {
                    if (list.Count == 3)
                    {
                        data.Wymc = list[1].ClearStrings("二手房", "租房");
                    }
                }
            }

            isok = s_b.TrySubString1("小区地址：", "</div>", out s8);
            if (isok)
            {
                s8 = s8.ClearHTML();
                // After the HTML is cleared, the text from 地图 onward is dropped.
                if (s8.ContainsString("地图"))
                {
                    s8.TrySubString1("", "地图", out s8);
                }
                data.Address = s8;
            }
            isok = s_b.TrySubString1("小区名称：", "<br />", out s8);
            if (isok)
            {
                s8 = s8.ClearHTML();
                // The community name keeps only the text before the first '('.
                if (s8.ContainsString("("))
                {
                    s8.TrySubString1("", "(", out s8);
                }
                data.AreaName = s8;
            }

            // 经纪人信息
            var sjj1 = string.Empty;
            // The name element is matched with either order of the fb and wryh classes. The text
            // after its first '>' is cleared and stored. The 联系人 line of the w_c_8 plr10 block is
            // the fallback when Customer is still empty.
            isok = context.Html.TrySubString1("\"name fr fb wryh\"", "<", out sjj1) || context.Html.TrySubString1("\"name fr wryh fb\"", "<", out sjj1);
            if (isok)
            {
                isok = sjj1.TrySubString1(">", "", out sjj1);
                if (isok)
                {
                    data.CustomerData.Customer = sjj1.ClearHTML();
                }
            }
            if (string.IsNullOrEmpty(data.CustomerData.Customer))
            {
                isok = context.Html.TrySubString1("\"w_c_8 plr10\"", "</p>", out sjj1);
                if (isok)
                {
                    isok = sjj1.TrySubString1("联系人：", "", out sjj1);
                    if (isok)
                    {
                        data.CustomerData.Customer = sjj1.ClearHTML();
                    }
                }
            }
            isok = context.Html.TrySubString1("\"tel fr fb wryh\"", "<", out sjj1) || context.Html.TrySubString1("\"tel fr wryh fb\"", "<", out sjj1);
            if (isok)
            {
                isok = sjj1.TrySubString1(">", "", out sjj1);
                if (isok)
                {
                    data.CustomerData.CustomerTel = sjj1.ClearHTML();
                }
            }
            // Without a text phone, the number is taken as an image: the first src in the tel_y
            // block, made absolute against PageUrl.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel))
            {
                isok = context.Html.TrySubString1("\"tel_y f24 fb arial mb10\"", "</div>", out sjj1);
                if (isok)
                {
                    isok = sjj1.TrySubString1("src=\"", "\"", out sjj1);
                    if (isok)
                    {
                        data.CustomerData.CustomerTelImgUrl = FFHelper.GetAbsoluteUrl(sjj1, context.PageUrl);
                    }
                }
            }

            if (context.IsBrowser)
            {
                var s9 = string.Empty;
                // The year text ends at 年, so only what precedes 年 reaches ParseHouseYear.
                isok = s_b.TrySubString1("建造年代：", "年", out s9);
                if (isok)
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(s9);
                }

                var s9ori = string.Empty;
                isok = s_b.TrySubString1("房屋朝向：", "</dd>", out s9ori);
                if (isok)
                {
                    data.HouseOri = s9ori.ClearHTML();
                }

                var s11 = string.Empty;
                isok = s_b.TrySubString1("装修程度：", "</dd>", out s11);
                if (isok)
                {
                    data.FitmentType = s11.ClearHTML();
                }

                var s10 = string.Empty;
                isok = s_b.TrySubString1("配套设施：", "<br />", out s10);
                if (isok)
                {
                    s10 = s10.ClearHTML();
                    // Facilities in this layout are split on '-', unlike the '/' used by the old
                    // layout.
                    data.RentData.HouseHave.AddRange(s10.Split('-'));
                }

                // 详细信息
                HtmlElement node = null;
                isok = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.下CssClass, "div", "Col f14", ref node);
                if (isok)
                {
                    data.Content = node.HTML;
                }

                // 户型图
                HtmlElement node2 = null;
                // Images come from the img tags of the smallLists ul, and each image address is
                // read from the rel attribute.
                isok = OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.下CssClass, "ul", "smallLists", ref node2);
                if (isok)
                {
                    foreach (var hee in node2.GetElementsByTagName("img"))
                    {
                        var hi = new HouseImage();
                        hi.Image = hee.GetAttributeString("rel", "");
                        hi.Image = hi.Image.ClearHTML();
                        // A rel containing _t is rebuilt from three parts: the text before the
                        // first _t, a '.', and the extension that TrySubString3 takes after '.'.
                        isok = hi.Image.ContainsString("_t");
                        if (isok)
                        {
                            var s12 = string.Empty;
                            var s12_ext = string.Empty;
                            hi.Image.TrySubString1("", "_t", out s12);
                            hi.Image.TrySubString3(".", "", out s12_ext);
                            hi.Image = s12 + "." + s12_ext;
                        }

                        // An alt containing 户型图 sends the picture to HouseTypeImages; every other
                        // picture goes to Images.
                        isok = hee.GetAttributeString("alt", "").ContainsString("户型图");
                        if (isok)
                        {
                            hi.ImageType = HouseImageEnum.户型图;
                            data.HouseTypeImages.Add(hi);
                        }
                        else
                        {
                            // 全是房源大图
                            hi.ImageType = HouseImageEnum.房型图;
                            data.Images.Add(hi);
                        }
                    }
                }
            }
        }
    }
}
