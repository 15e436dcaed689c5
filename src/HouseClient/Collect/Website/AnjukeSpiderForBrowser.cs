/*
 * Fetches an Anjuke detail page, works out what kind of listing it is and which page template it
 * uses, and fills this HouseData instance from it. The entry points GetData, GetSellData,
 * GetRentData and GetDataByUrl download through PageDownload and end in SetData, which wraps the
 * HTML in a CollectContext and calls GetHouseData. GetHouseData asks TryAdapterBrowserContext for
 * a sub-type, a rent-or-sell type and a template number, then dispatches to the house, shop,
 * office or edit-house parser. Afterwards it handles panoramas, rewrites image and video URLs and
 * attaches the image download handler. The template-number helpers search the HTML for fixed
 * marker strings.
 */
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DravoBex;

namespace HouseClient.Collect.Website
{
    public class AnjukeSpiderForBrowser : HouseData
    {
        public static Encoding Encoding = Encoding.UTF8;
        public static System.Net.CookieCollection CookieCollection = null;


        /// <summary>
        /// Moves x or y by a fixed offset that depends on the image shape. A landscape image wider
        /// than 320 gets x = -142 (e.g. 640x480). Otherwise an image taller than 240 gets y = -88
        /// (e.g. 300x400). A 300x200 image leaves both unchanged.
        /// </summary>
        public override void GetCapturePostion(System.Drawing.Image img, ref int x, ref int y)
        {
            if (img.Width > img.Height && img.Width > 320)
            {
                x = -142;
            }
            else
            {
                if (img.Height > 240)
                {
                    y = -88;
                }
            }
        }

        public override void GetData(IDddWebBrowser browser)
        {
            string currUrl = string.Empty;
            // Uses the current URL as its own referer; currUrl receives the URL the shared client
            // ended on.
            var html = PageDownload.Download(CurrentUrl, CurrentUrl, out currUrl);

            //输出验证码
            if (currUrl.ContainsString("captcha-verify"))
            {
                // When the request ended on a URL containing captcha-verify, the browser's own
                // HTML is parsed in place of the downloaded text, while currUrl still records that
                // URL.
                html = browser.Html;
            }
            SetData(currUrl,html);
        }

        public override void GetRentData(WebBrowser browser)
        {
             // Rent pages take the same path as sale pages; whether a page is rent or sale is
             // decided later from the page itself in TryAdapterBrowserContext.
             GetSellData(browser);

        }

        public override void GetSellData(WebBrowser browser)
        {
            string currUrl = string.Empty;
            var html = PageDownload.Download(CurrentUrl, CurrentUrl,out currUrl);
          
            try
            {
                //输出验证码
                if (currUrl.ContainsString("captcha-verify"))
                {
                    // Same captcha rule as GetData, taking the HTML from WebBrowser.DocumentText.
                    SetData(currUrl,browser.DocumentText);
                }
                else
                {
                    SetData(currUrl,html);
                }
            }
            catch (Exception ex)
            {
                // Failures in the captcha check or in reading DocumentText are logged with the
                // downloaded HTML rather than thrown.
                RemindLogManager.Error(html);
            }
        }
      
        /// <summary>
        /// Downloads with the URL as its own referer.
        /// </summary>
        public static string Download(string url)
        {
            string str = PageDownload.Download(url);
            return str;
        }

        /// <summary>
        /// Builds the parsing context for url and html and fills this object from it. The page is
        /// parsed once into an HtmlDocument that all template parsers share. CurrentUrl is
        /// overwritten with url, so after a redirect later downloads start from the final address.
        /// Any exception is logged with the HTML and swallowed, keeping whatever fields were set
        /// before the failure.
        /// </summary>
        public void SetData(string url,string html)
        {
            try
            {
                CollectContext context = new CollectContext();
                context.IsBrowser = true;
                context.PageUrl = url;
                context.Html = html;
                context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);
                context.Encoding = Encoding.UTF8;

                this.CurrentUrl = context.PageUrl;
                // Passes this as the HouseData to fill, so the results land on the spider instance
                // itself.
                this.GetHouseData(context, this);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(html);
            }
        }
        public override void GetDataByUrl(string url)
        {
            // The literal url Supported returns at once, without downloading or parsing.
            if (url.EqualsString("Supported"))
            {
                return;
            }
            string html = PageDownload.Download(url);
            this.SetData(url, html);
        }

        /// <summary>
        /// Classifies the page, runs the matching parser on housedata, then post-processes it.
        /// Returns housedata, which the parsers fill through ref. When classification fails, only
        /// an error is logged and housedata comes back as it was.
        /// </summary>
        public HouseClient.HouseData GetHouseData(HouseClient.WebInfoExtracter.CollectContext context, HouseClient.HouseData housedata)
        {
            AnjukeBrowserContext browserContext = null;
            if (TryAdapterBrowserContext(context, out browserContext))
            {
                if (browserContext.DataTemplateNO == 100)
                {
                    // Template 100 is set only for vip.anjuke URLs and skips the sub-type
                    // dispatch; the panorama, URL and handler steps below still run for it.
                    AnjukeBrowser_EditHouse.GetData(context, browserContext, ref housedata);
                }
                else
                {
                    #region 页面类型

                    //2015 老模版
                    if (browserContext.SubType == HouseDataSubType.Generic)
                    {
                        AnjukeBrowser_House.GetData(context, browserContext, ref housedata);
                    }
                    //商铺
                    else if (browserContext.SubType == HouseDataSubType.Shop)
                    {
                        AnjukeBrowser_Shop.GetData(context, browserContext, ref housedata);
                    }
                    else if (browserContext.SubType == HouseDataSubType.Office)
                    {
                        AnjukeBrowser_Offic.GetData(context, browserContext, ref housedata);
                    }

                    #endregion
                }
                //VR 全景图
                if (!string.IsNullOrEmpty(housedata.UserDefineCode) && housedata.UserDefineCode.StartsWith("http"))
                {
                    // A UserDefineCode starting with http is taken as a panorama address and
                    // downloaded; otherwise CreatePano builds one from the parsed document. Both
                    // receive PageDownload.Download, so their fetches go through the shared
                    // cookie-carrying client.
                    TC58SpiderForBrowser.DownPano(housedata.UserDefineCode, housedata,PageDownload.Download);
                }
                else
                {
                    TC58SpiderForBrowser.CreatePano(housedata, context.HtmlDocument,PageDownload.Download);
                }
                // Cleared after the panorama step, so the returned data never carries the address
                // the parser stored there.
                housedata.UserDefineCode = string.Empty;

                AnjukeUtility.ReSetImageUrl(housedata);
                ThreewebUtility.ReSetVideoUrl(housedata);

                // Images are not fetched here; the handler defers each image download to
                // DownloadImageData on this instance.
                housedata.DownloadImageHandler = this.DownloadImageData;
            }
            else
            {
                // Only reached when no URL marker, breadcrumb keyword or <title> tag was found.
                RemindLogManager.Error(string.Format("TryAdapterBrowserContext error,url:{0}",context.PageUrl));
            }
            return housedata;
        }

        #region 数据解释器解释

        /// <summary>
        /// Fills browserContext with a sub-type, a rent-or-sell type and a template number, and
        /// returns whether any rule matched. URL markers are tried first in a fixed order:
        /// vip.anjuke, loupan, xinfang, sp-, xzl-. So a URL containing both loupan and xinfang
        /// takes template 7. Without a URL marker, the page's breadcrumb links decide, and the
        /// &lt;title&gt; is the last resort.
        /// </summary>
        private static bool TryAdapterBrowserContext(HouseClient.WebInfoExtracter.CollectContext context, out AnjukeBrowserContext browserContext)
        {
            String html = context.Html;
            bool adaterTemple = false;
            browserContext = new AnjukeBrowserContext();
            // The vip branch leaves SpiderType as constructed.
            if (context.PageUrl.ContainsString("vip.anjuke"))
            {
                browserContext.SubType = HouseDataSubType.Generic;
                browserContext.DataTemplateNO = 100;
                adaterTemple = true;
            }
            else if (context.PageUrl.ContainsString("loupan"))
            {
                browserContext.SubType = HouseDataSubType.Generic;
                browserContext.SpiderType = SpiderType.Sell;
                browserContext.DataTemplateNO = 7;
                adaterTemple = true;
            }
            else if (context.PageUrl.ContainsString("xinfang"))
            {
                browserContext.SubType = HouseDataSubType.Generic;
                browserContext.SpiderType = SpiderType.Sell;
                browserContext.DataTemplateNO = 90;
                adaterTemple = true;
            }
            else if (context.PageUrl.ContainsString("sp-"))
            {
                // sp-shou gives Sell, sp-zu gives Rent, and any other sp- URL defaults to Sell;
                // the xzl- branch below does the same for offices.
                if (context.PageUrl.ContainsString("sp-shou"))
                {
                    browserContext.SpiderType = SpiderType.Sell;
                }
                else if (context.PageUrl.ContainsString("sp-zu"))
                {
                    browserContext.SpiderType = SpiderType.Rent;
                }
                else
                {
                    browserContext.SpiderType = SpiderType.Sell;
                }

                browserContext.SubType = HouseDataSubType.Shop;
                browserContext.DataTemplateNO = GetShopTemplateNO(html);
                adaterTemple = true;
            }
            else if (context.PageUrl.ContainsString("xzl-"))
            {
                if (context.PageUrl.ContainsString("xzl-shou"))
                {
                    browserContext.SpiderType = SpiderType.Sell;
                }
                else if (context.PageUrl.ContainsString("xzl-zu"))
                {
                    browserContext.SpiderType = SpiderType.Rent;
                }
                else
                {
                    browserContext.SpiderType = SpiderType.Sell;
                }
                browserContext.SubType = HouseDataSubType.Office;
                browserContext.DataTemplateNO = GetOfficeTemplateNO(html);
                adaterTemple = true;
            }
            else
            {
                // t2 starts empty, so a failed extraction leaves Count below 2 and the next marker
                // is tried.
                var t1 = string.Empty;
                List<string> t2 = new List<string>();

                // Five breadcrumb containers are tried in turn, each cut from its class marker to
                // the next </div>. The first one with at least two <a> elements is kept. If none
                // reaches two, the most recent successful split is used as is.
                if (FFHelper.TrySubString1(html, "\"crumb crumb2\"", "</div>", out t1))
                {
                    t2 = FFHelper.SplitByHtmlElement(t1, "a");
                }
                if (t2.Count < 2)
                {
                    if (FFHelper.TrySubString1(html, "\"propNav\"", "</div>", out t1))
                    {
                        t2 = FFHelper.SplitByHtmlElement(t1, "a");
                    }
                }
                if (t2.Count < 2)
                {
                    if (FFHelper.TrySubString1(html, "\"viewprop_top_crumbs\"", "</div>", out t1))
                    {
                        t2 = FFHelper.SplitByHtmlElement(t1, "a");
                    }
                }
                if (t2.Count < 2)
                {
                    if (FFHelper.TrySubString1(html, "\"crumb\"", "</div>", out t1))
                    {
                        t2 = FFHelper.SplitByHtmlElement(t1, "a");
                    }
                }
                if (t2.Count < 2)
                {
                    if (FFHelper.TrySubString1(html, "\"p_1180 p_crumbs\"", "</div>", out t1))
                    {
                        t2 = FFHelper.SplitByHtmlElement(t1, "a");
                    }
                }

                // Links are read in order, and the first whose text holds a known keyword decides.
                // Within one link, 租房 is checked before 二手房, 商铺 and 写字楼.
                for (int i = 0; i < t2.Count; i++)
                {
                    string newstr1 = FFHelper.ClearHTML(t2[i]);
                    if (!string.IsNullOrEmpty(newstr1))
                    {
                        if (newstr1.ContainsString("租房"))
                        {
                            browserContext.SubType = HouseDataSubType.Generic;
                            browserContext.SpiderType = SpiderType.Rent;
                            browserContext.RentType = RentType.Generic;

                            browserContext.DataTemplateNO = GetHouseRentTemplateNO(html);
                            adaterTemple = true;
                        }
                        else if (newstr1.ContainsString("二手房"))
                        {
                            browserContext.SubType = HouseDataSubType.Generic;
                            browserContext.SpiderType = SpiderType.Sell;
                            browserContext.DataTemplateNO = GetHouseSellTemplateNO(context);
                            adaterTemple = true;
                        }
                        else if (newstr1.ContainsString("商铺"))
                        {
                            browserContext.SubType = HouseDataSubType.Shop;
                            // A shop or office link containing 出租 is classed as Rent and any other
                            // as Sell; e.g. 商铺出租 gives Shop and Rent.
                            if (newstr1.ContainsString("出租"))
                            {
                                browserContext.SpiderType = SpiderType.Rent;
                            }
                            else
                            {
                                browserContext.SpiderType = SpiderType.Sell;
                            }
                            browserContext.DataTemplateNO = GetShopTemplateNO(html);
                            adaterTemple = true;
                        }
                        else if (newstr1.ContainsString("写字楼"))
                        {
                            browserContext.SubType = HouseDataSubType.Office;
                            if (newstr1.ContainsString("出租"))
                            {
                                browserContext.SpiderType = SpiderType.Rent;
                            }
                            else
                            {
                                browserContext.SpiderType = SpiderType.Sell;
                            }
                            browserContext.DataTemplateNO = GetOfficeTemplateNO(html);
                            adaterTemple = true;
                        }
                        if (adaterTemple)
                        {
                            // Stops at the first classifying link, so later breadcrumb links
                            // cannot overwrite it.
                            break;
                        }
                    }
                }
            }
            // Last resort: any page with a <title> is treated as Generic, Sell when the title
            // contains 二手房 and Rent otherwise. DataTemplateNO keeps the value AnjukeBrowserContext
            // was constructed with, and AnjukeBrowser_House picks its parser from that value.
            if (!adaterTemple)
            {
                string title = string.Empty;
                if (CrawlHelper.TrySubString(html, "<title>", "</title>", ref title))
                {
                    browserContext.SubType = HouseDataSubType.Generic;
                    if (title.Contains("二手房"))
                    {
                        browserContext.SpiderType = SpiderType.Sell;
                    }
                    else
                    {
                        browserContext.SpiderType = SpiderType.Rent;
                    }
                    adaterTemple = true;
                }
            }
            return adaterTemple;
        }

        #region 得到模版类型

        /// <summary>
        /// Returns 1 for null or empty HTML. For other HTML only the first marker selects 2; every
        /// remaining branch returns 3.
        /// </summary>
        public static int GetHouseRentTemplateNO(String html)
        {
            int result = 1;
            if (!string.IsNullOrEmpty(html))
            {
                html = html.ToLower();
                if (html.ContainsString("Zufang_Web_Detail_Broker.css"))
                {
                    result = 2;
                }
                else if (html.ContainsString("Zufang_Web_View_Broker.css"))
                {
                    result = 3;
                }
                else if (html.ContainsString("zufang_web_view_wuba.css"))
                {
                    result = 3;
                }
                else
                {
                    result = 3;
                }
            }

            return result;
        }

        /// <summary>
        /// gongsi- URLs take template 6 without inspecting the HTML, and null or empty HTML gives
        /// 1. Otherwise the number between /res/ and a property-view stylesheet name is tried
        /// first, then a chain of fixed stylesheet markers. HTML matching none of them gets 4.
        /// </summary>
        public static int GetHouseSellTemplateNO(HouseClient.WebInfoExtracter.CollectContext context)
        {
            String html = context.Html;
            int result = 1;
            if (context.PageUrl.ContainsString("gongsi-"))
            {
                result = 6;
            }
            else
            {
                if (!string.IsNullOrEmpty(html))
                {
                    html = html.ToLower();

                    var t2 = string.Empty;

                    // Example: /res/20150101/b/ershou_web_property_view.css yields 20150101, which
                    // is above 20142514, so 2 is returned at once. When the text between the
                    // markers is not a whole number, or not above that threshold, the chain below
                    // decides.
                    if (FFHelper.TrySubString1(html, "/res/", "/b/ershou_web_property_view.css", out t2) ||
                        FFHelper.TrySubString1(html, "/res/", "/b/Ershou_Web_Property_View_View.css", out t2))
                    {
                        var dt111 = 0;
                        if (int.TryParse(t2, out dt111))
                        {
                            if (dt111 > 20142514)
                            {
                                result = 2;
                                return result;
                            }
                        }
                    }


                    // Markers are checked in order and the first hit wins. On non-empty HTML only
                    // the 20142513 stylesheet gives 1, and anjuke-user/res/2017 gives 5.
                    if (html.ContainsString("20142513/b/View_Property_ViewPropSale.css"))
                    {
                        result = 1;
                    }
                    else if (html.ContainsString("20142514/b/Ershou_Web_Property_View.css"))
                    {
                        result = 2;
                    }
                    else if (html.ContainsString("20142604/b/Ershou_Web_Property_View.css"))
                    {
                        result = 2;
                    }
                    else if (html.ContainsString("/20142701/b/ershou_web_property_view.css"))
                    {
                        result = 2;
                    }
                    else if (html.ContainsString("Ershou_Web_Property_View_EntrustView.css"))
                    {
                        result = 3;
                    }
                    else if (html.ContainsString("Ershou_Web_Property_View_View2.css"))
                    {
                        result = 4;
                    }
                    else if (html.ContainsString("Ershou_Web_Property_View_View3.css"))
                    {
                        result = 4;
                    }
                    else if (html.ContainsString("Ershou_Web_Property_View_EntrustPropView.css"))
                    {
                        result = 4;
                    }
                    else if (html.ContainsString("anjuke-user/res/2017"))
                    {
                        result = 5;
                    }
                    else
                    {
                        result = 4;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Null or empty HTML gives 1. A /res/2019 page gives 1, or 2 if slick.css also appears. A
        /// -detail_v2019 page gives 2. Anything else gives 3, whether or not detail/index_v2019 is
        /// present.
        /// </summary>
        public static int GetShopTemplateNO(String html)
        {
            int result = 1;
            if (!string.IsNullOrEmpty(html))
            {
                if (html.ContainsString("/res/2019"))
                {
                    result = 1;

                    if (html.ContainsString("slick.css"))
                    {
                        result = 2;
                    }

                }
                else if (html.ContainsString("-detail_v2019"))
                {
                    result = 2;
                }
                else if (html.ContainsString("detail/index_v2019"))
                {
                    result = 3;
                }
                else
                {
                    result = 3;
                }
            }

            return result;
        }
        /// <summary>
        /// Same rules as GetShopTemplateNO, except that the third marker is index_v2019; here too
        /// every page matching neither of the first two markers gets 3.
        /// </summary>
        public static int GetOfficeTemplateNO(String html)
        {
            int result = 1;
            if (!string.IsNullOrEmpty(html))
            {
                if (html.ContainsString("/res/2019"))
                {
                    result = 1;

                    if (html.ContainsString("slick.css"))
                    {
                        result = 2;
                    }
                }
                else if (html.ContainsString("-detail_v2019"))
                {
                    result = 2;
                }
                else if (html.ContainsString("index_v2019"))
                {
                    result = 3;
                }
                else
                {
                    result = 3;
                }
            }
            return result;
        }

        #endregion

        #endregion

        /// <summary>
        /// Image download handler attached in GetHouseData; it passes this spider and the image to
        /// DravoBexDownloadImage.DownloadImageData58.
        /// </summary>
        Image DownloadImageData(HouseImage img)
        {
            var img2 = DravoBexDownloadImage.DownloadImageData58(this, img);
            return img2;
        }

        /// <summary>
        /// Built once from the tc58 resource bitmap when the class is initialized; an exception
        /// while building it surfaces as a TypeInitializationException on first use of the class.
        /// </summary>
        private static List<Point> _ps = LogoToByteArray(new Bitmap(HouseCommon.HouseResource.tc58));

        /// <summary>
        /// Returns pixel coordinates, not bytes. Rows are scanned top to bottom and each row left
        /// to right, and every pixel whose red channel is below 100 is added as (column, row). The
        /// capacity of 3000 only presizes the list; more points can still be added.
        /// </summary>
        public static List<Point> LogoToByteArray(Bitmap logo)
        {
            List<Point> ps = new List<Point>(3000);

            var w = logo.Width;
            var h = logo.Height;
            for (int i = 0; i < h; i++)
            {
                for (int j = 0; j < w; j++)
                {
                    var p = logo.GetPixel(j, i);

                    if (p.R < 100)
                    {
                        ps.Add(new Point(j, i));
                    }
                }
            }

            return ps;
        }
    }
}
