/*
 * Collects one housing listing, fills the inherited HouseData fields from it, and supplies the
 * image loader for its pictures. The page comes from a WebBrowser control, an IDddWebBrowser, or a
 * plain download by URL. Every path ends in SetData(url, html), which builds a CollectContext and
 * calls GetHouseData. GetHouseData has TryAdapterBrowserContext sort the page into a subtype,
 * spider type and template number by its breadcrumb links, runs the matching TC58Browser_* parser,
 * cleans the customer name and phone, and attaches DownloadImageData. Static state is shared by
 * all instances: one download helper, two flags that switch off image-download retries, and a
 * lazily built fallback downloader.
 */
namespace HouseClient.Collect.Website
{
    using HouseClient;
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    public class TC58SpiderForBrowser : HouseData
    {
        /// <summary>
        /// Page encoding for the shared helper and for GetDataByUrl. The static constructor sets it
        /// to UTF-8.
        /// </summary>
        public static Encoding Encoding;
        /// <summary>
        /// Shared download helper used by GetPhone, GetData and the wrapper-page download in
        /// SetData(WebBrowser).
        /// </summary>
        private static HousePostData _postHelper;
        /// <summary>
        /// Becomes true the first time the renewed-URL retry in DownloadImageData gets an OK
        /// response. While it is true, that retry step is not tried for any image.
        /// </summary>
        private static bool hostError;
        /// <summary>
        /// Becomes true the first time the https-to-http retry in DownloadImageData gets an OK
        /// response. While it is true, that retry step is skipped.
        /// </summary>
        private static bool httpsError;
        /// <summary>
        /// Fallback downloader for images. DownloadImageData creates it on first need and reuses it
        /// after that.
        /// </summary>
        private static HousePostData downloadProxy;

        static TC58SpiderForBrowser()
        {
            // Encoding must be set before the helper is built, because the helper takes it as its
            // encoding.
            Encoding = Encoding.UTF8;
            _postHelper = null;
            hostError = false;
            httpsError = false;
            downloadProxy = null;
            _postHelper = new HousePostData(Encoding, new HttpClient());
        }

        public void GetPhone(string src)
        {
            // The phone image URL is stored on the customer data before the shared base routine
            // reads the image.
            base.CustomerData.CustomerTelImgUrl = src;
            base.GetPhone("58Tel.cds", _postHelper, src, 0);
        }

        public override void GetCapturePostion(Image img, ref int dx, ref int dy)
        {
            // Horizontal offset used for wide images.
            int num = -150;
            // Vertical offset used for images that are not wide.
            int num2 = -40;
            // Height-to-width ratio of 9:16. An image counts as wide when its height is below
            // width times this value.
            float num3 = 0.5625f;
            // A 400x200 image has 400 > 151 and 400*0.5625 = 225 > 200, so dx becomes -150. A
            // 300x200 image gives 168.75 < 200, so it falls to the height test: 200 > 41 sets dy
            // to -40. If neither test passes, dx and dy keep the caller's values.
            if ((img.Width > (Math.Abs(num) + 1)) && ((img.Width * num3) > img.Height))
            {
                dx = num;
            }
            else if (img.Height > (Math.Abs(num2) + 1))
            {
                dy = num2;
            }
        }

        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, _postHelper.HtmEncoding);
            // For a URL containing "callback", the raw browser.Html is parsed instead of the HTML
            // held by the context.
            if (FFHelper.ContainsString(context.PageUrl, new string[] { "callback" }))
            {
                SetData(context.PageUrl, browser.Html);
            }
            else
            {
                SetData(context.PageUrl, context.Html);
            }
            // For home sell listings only: if the parsed phone is still masked with "****" and the
            // browser context has a phone, that phone replaces it. This runs after SetData, so it
            // overrides the parser's result.
            if ((base.SubType == HouseDataSubType.home) && ((base.DataType == HouseDataType.Sell) && (FFHelper.ContainsString(base.CustomerData.CustomerTel, new string[] { "****" }) && !string.IsNullOrEmpty(browser.Context.CustomerTel))))
            {
                base.CustomerData.CustomerTel = browser.Context.CustomerTel;
            }
        }

        public override void GetSellData(WebBrowser browser)
        {
            // Sell and rent take the same path. The actual type is decided later from the page
            // itself.
            SetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            SetData(browser);
        }

        public void SetData(WebBrowser browser)
        {
            CollectContext context = new CollectContext(browser, _postHelper.HtmEncoding);
            // A page carrying the evsaria marker is a wrapper. The listing is downloaded from the
            // pageurl attribute of element "dd" and parsed as a non-browser context.
            if (FFHelper.ContainsString(context.Html, new string[] { "<evsaria" }))
            {
                var elementById = context.HtmlDocument.GetElementById("dd");
                string attributeString = elementById.GetAttributeString("pageurl", "");
                string html = _postHelper.DownloadString(attributeString);
                // A fresh context replaces the browser one, so the parse below uses the downloaded
                // HTML and the pageurl address.
                context = new CollectContext();
                context.IsBrowser = false;
                context.PageUrl = attributeString;
                context.Html = html;
                context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);
                context.Encoding = Encoding.UTF8;
            }
            SetData(context.PageUrl, context.Html);
        }

        public void SetData(string url, string html)
        {
            // If the HTML holds an iframe whose src starts with the page's own URL, the page is
            // downloaded again directly, with the URL as referer. The downloaded text replaces
            // html.
            if (FFHelper.ContainsString(html, new string[] { "<iframe src=\"" + url }))
            {
                string responseHeaders = string.Empty;
                HousePostData data = new HousePostData(Encoding.UTF8, new HttpClient());
                data.DownloadString(url, url, null, ref html, ref responseHeaders);
                string str3 = string.Empty;
                if (!FFHelper.ContainsString(url, "?ie=utf_8"))
                {
                    str3 = url + "?ie=utf_8";
                    data.DownloadString(str3, url, null, ref html, ref responseHeaders);
                }
            }
            CollectContext context = new CollectContext();
            // The context is marked as a browser context even when the HTML came from a direct
            // download.
            context.IsBrowser = true;
            context.PageUrl = url;
            context.Html = html;
            context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);
            context.Encoding = Encoding.UTF8;
            // CurrentUrl is set before parsing. DownloadImageData later sends it as the referer
            // for every image request.
            base.CurrentUrl = context.PageUrl;
            // This object is both the parse target and the source of DownloadImageData.
            this.GetHouseData(context, this, null);
            // The content text is passed through TC58SpiderGlobal.ClearContent after the parse has
            // filled it.
            base.Content = TC58SpiderGlobal.ClearContent(base.Content);
            // Sell listings that are not homes, with a Price below 100, are rescaled to Price ×
            // BuildArea × 30. For example, Price 2 with BuildArea 50 becomes 3000. Home listings
            // and prices of 100 or more are kept as they are.
            if ((base.DataType == HouseDataType.Sell) && ((base.SubType != HouseDataSubType.home) && (base.Price < 100f)))
            {
                base.Price = base.Price * base.BuildArea * 30f;
            }
        }

        public override void GetDataByUrl(string url)
        {
            // A URL equal to "Supported" (as FFHelper.EqualsString compares it) makes the method
            // do nothing.
            if (!FFHelper.EqualsString(url, "Supported"))
            {
                HousePostData data = new HousePostData(Encoding, new HttpClient());
                string html = data.DownloadString(url);
                // SetData sets CurrentUrl to url right afterwards, which replaces this value.
                base.CurrentUrl = data.Url;
                this.SetData(url, html);
            }
        }

        public HouseData GetHouseData(CollectContext context, HouseData housedata, RemindHouseInfo remindHouseInfo)
        {
            TC58BrowserContext context2 = null;
            // When the page cannot be classified, no parser runs, and housedata is returned after
            // only the error log.
            if (TryAdapterBrowserContext(context.PageUrl, context.Html, out context2))
            {
                // Template 100 uses the edit-house parser and skips the customer lookup and phone
                // cleanup below. The image and video URL reset still runs.
                if (context2.DataTemplateNO == 100)
                {
                    TC58Browser_EditHouse.GetData(context, ref housedata);
                }
                else
                {
                    // A subtype outside these four runs no parser, but the customer steps below
                    // still run.
                    if (context2.SubType == HouseDataSubType.home)
                    {
                        TC58Browser_House.GetData(context, context2, ref housedata);
                    }
                    else if (context2.SubType == HouseDataSubType.shop)
                    {
                        TC58Browser_Shop.GetData(context, context2, ref housedata);
                    }
                    else if (context2.SubType == HouseDataSubType.office)
                    {
                        TC58Browser_Offic.GetData(context, context2, ref housedata);
                    }
                    else if (context2.SubType == HouseDataSubType.other)
                    {
                        TC58Browser_Other.GetData(context, context2, ref housedata);
                    }
                    string customerTel = string.Empty;
                    string customer = string.Empty;
                    string remindText = string.Empty;
                    // TryGetCustomer receives the current phone. On success the phone is always
                    // replaced, while the name is filled only when it is still empty. remindText
                    // is used even when the lookup fails.
                    if (TC58CustomerHelper.TryGetCustomer(housedata.SubType, housedata.DataType, context, housedata.CustomerData.CustomerTel, out customerTel, out customer, out remindText))
                    {
                        housedata.CustomerData.CustomerTel = customerTel;
                        if (string.IsNullOrEmpty(housedata.CustomerData.Customer))
                        {
                            housedata.CustomerData.Customer = customer;
                        }
                    }
                    // HTML is stripped from both fields whether or not the lookup succeeded.
                    housedata.CustomerData.Customer = FFHelper.ClearHTML(housedata.CustomerData.Customer);
                    housedata.CustomerData.CustomerTel = FFHelper.ClearHTML(housedata.CustomerData.CustomerTel);
                    if (remindHouseInfo != null)
                    {
                        // Only callers that pass a RemindHouseInfo get the summary. SetData passes
                        // null.
                        remindHouseInfo.Summary = remindText;
                    }
                    // A phone still masked with six asterisks is cleared rather than stored
                    // masked.
                    if (FFHelper.ContainsString(housedata.CustomerData.CustomerTel, new string[] { "******" }))
                    {
                        housedata.CustomerData.CustomerTel = string.Empty;
                    }
                }
                Threeweb_EditHouse.ReSetImageUrl(ref housedata);
                ThreewebUtility.ReSetVideoUrl(housedata);
                // Images are not fetched here. The parsed data calls DownloadImageData later
                // through this delegate.
                housedata.DownloadImageHandler = new DownloadImageDelegate(this.DownloadImageData);
            }
            else
            {
                RemindLogManager.Error(string.Format("TryAdapterBrowserContext error,url:{0},html:{1}", context.PageUrl, context.Html));
            }
            return housedata;
        }

        private static bool TryAdapterBrowserContext(string url, string html, out TC58BrowserContext browserContext)
        {
            // Set to true by the first rule that classifies the page, and returned as the result.
            bool flag = false;
            browserContext = new TC58BrowserContext();
            string text = string.Empty;
            List<string> list = new List<string>();
            // Breadcrumb containers are tried in a fixed order. Each later marker is tried only
            // while the earlier ones gave fewer than two links, so the first container with two or
            // more links wins.
            if (FFHelper.TrySubString1(html, "<header", "</header>", out text))
            {
                list = FFHelper.SplitByHtmlElement(text, "a");
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "<crumbs", "</crumbs>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"header\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"nav nav-a\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"breadCrumb f12 breadCrumb_a\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"breadCrumb f12\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"nav\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"headerMain\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"header-wrap\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"crumbar\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"curmbar\"", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            if ((list == null) || (list.Count < 2))
            {
                if (FFHelper.TrySubString1(html, "\"nav-top-bar", "</div>", out text))
                {
                    list = FFHelper.SplitByHtmlElement(text, "a");
                }
            }
            // Exactly one link is not treated as a breadcrumb. The page is taken as a home sale
            // only if a "unit" span holds "元/平". The list is then cleared, so the loop below does
            // not run.
            if (list.Count == 1)
            {
                if (FFHelper.TrySubString1(html, "\"unit\"", "</span>", out text) && FFHelper.ContainsString(text, new string[] { "元/平" }))
                {
                    browserContext.SubType = HouseDataSubType.home;
                    browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Sell;
                    browserContext.DataTemplateNO = GetHouseSellTemplateNO(html);
                    flag = true;
                }
                list.Clear();
            }
            // Links are scanned from the last, most specific, crumb backward. A crumb whose text
            // matches no rule is skipped, and the scan moves to the one before it.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                string str3 = FFHelper.ClearHTML(list[i]);
                if (!string.IsNullOrEmpty(str3))
                {
                    // The order of tests matters. "求租" and "合租房" are checked before "租房", since
                    // both contain it. For example, a crumb "北京合租房" yields Rent with
                    // RentType.Together, not Whole.
                    if (FFHelper.ContainsString(str3, new string[] { "求租" }))
                    {
                        browserContext.SubType = HouseDataSubType.home;
                        browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.WantedRent;
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "合租房" }))
                    {
                        browserContext.SubType = HouseDataSubType.home;
                        browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Rent;
                        browserContext.RentType = HouseClient.RentType.Together;
                        browserContext.DataTemplateNO = GetHouseRentTemplateNO(html);
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "租房" }))
                    {
                        browserContext.SubType = HouseDataSubType.home;
                        browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Rent;
                        browserContext.RentType = HouseClient.RentType.Whole;
                        browserContext.DataTemplateNO = GetHouseRentTemplateNO(html);
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "公寓" }) && FFHelper.ContainsString(url, new string[] { "gongyu" }))
                    {
                        browserContext.SubType = HouseDataSubType.home;
                        browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Rent;
                        browserContext.RentType = HouseClient.RentType.Whole;
                        browserContext.DataTemplateNO = GetHouseRentTemplateNO(html);
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "二手房" }))
                    {
                        browserContext.SubType = HouseDataSubType.home;
                        browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Sell;
                        browserContext.DataTemplateNO = GetHouseSellTemplateNO(html);
                        // A sale page whose "bigtitle" h1 contains "(求购)" in ASCII or full-width
                        // brackets is reclassified as WantedBuy.
                        if (FFHelper.TrySubString1(html, "\"bigtitle\"", "</h1>", out text) && FFHelper.ContainsString(text, new string[] { "(求购)", "（求购）" }))
                        {
                            browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.WantedBuy;
                        }
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "写字楼" }))
                    {
                        browserContext.SubType = HouseDataSubType.office;
                        // Rent or sell for offices and shops is decided by searching the whole
                        // HTML for "(出租)" in either bracket style, not the crumb text.
                        if (FFHelper.ContainsString(html, new string[] { "（出租）", "(出租)" }))
                        {
                            browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Rent;
                        }
                        else
                        {
                            browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Sell;
                        }
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "商铺" }))
                    {
                        browserContext.SubType = HouseDataSubType.shop;
                        if (FFHelper.ContainsString(html, new string[] { "（出租）", "(出租)" }))
                        {
                            browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Rent;
                        }
                        else
                        {
                            browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Sell;
                        }
                        flag = true;
                    }
                    else if (FFHelper.ContainsString(str3, new string[] { "厂房", "仓库", "土地", "车位" }))
                    {
                        // This rule sets no SpiderType and no template, so those keep the values
                        // from TC58BrowserContext's construction.
                        browserContext.SubType = HouseDataSubType.other;
                        flag = true;
                    }
                    // The first crumb that matches ends the scan.
                    if (flag)
                    {
                        break;
                    }
                }
            }
            // If no crumb matched, a URL containing "/ershoufang/" is taken as a home sale.
            if (!flag && FFHelper.ContainsString(url, new string[] { "/ershoufang/" }))
            {
                browserContext.SubType = HouseDataSubType.home;
                browserContext.SpiderType = HouseClient.WebInfoExtracter.SpiderType.Sell;
                browserContext.DataTemplateNO = GetHouseSellTemplateNO(html);
                flag = true;
            }
            return flag;
        }

        public static int GetHouseRentTemplateNO(string html)
        {
            // Null or empty HTML returns 1. Any other HTML that matches no marker returns 7.
            int num = 1;
            if (!string.IsNullOrEmpty(html))
            {
                // Markers are compared in lowercase, and the first marker found decides the
                // result.
                html = html.ToLower();
                if (FFHelper.ContainsString(html, new string[] { "/ui6/fang/detail_fang.css" }))
                {
                    return 2;
                }
                if (FFHelper.ContainsString(html, new string[] { "/ui7/fang/detail/detail-fang.css" }))
                {
                    return 1;
                }
                if (FFHelper.ContainsString(html, new string[] { "/ui7/fang/detail/detail-yzf.css" }))
                {
                    return 3;
                }
                // Paths ending in "/detail_v201511", "/detail_v201512" or "/detail_v2016" map to
                // 4. The leading slash keeps "apartment_detail_v2016" from matching here, so it
                // reaches its own test below.
                if (FFHelper.ContainsString(html, new string[] { "/detail_v201511", "/detail_v201512", "/detail_v2016" }))
                {
                    return 4;
                }
                if (FFHelper.ContainsString(html, new string[] { "min_v2016" }))
                {
                    return 5;
                }
                if (FFHelper.ContainsString(html, new string[] { "apartment_detail_v2016" }))
                {
                    return 6;
                }
                if (FFHelper.ContainsString(html, new string[] { "zufang-detail_v201612" }))
                {
                    return 5;
                }
                if (FFHelper.ContainsString(html, new string[] { "zufang-detail_v2018" }))
                {
                    return 7;
                }
                // "gongyujzs/detail_v2017" and "apartment_detail_v2017" both contain
                // "detail_v2017". They must be tested before the generic check below, or they
                // would return 7.
                if (FFHelper.ContainsString(html, new string[] { "gongyujzs/detail_v2017" }))
                {
                    return 8;
                }
                if (FFHelper.ContainsString(html, new string[] { "apartment_detail_v2017" }))
                {
                    return 9;
                }
                if (FFHelper.ContainsString(html, new string[] { "detail_v2017" }))
                {
                    return 7;
                }
                num = 7;
            }
            return num;
        }

        public static int GetHouseSellTemplateNO(string html)
        {
            // Returns 2 when any of the 2017–2019 detail markers is present. Otherwise it returns
            // 1, including for null or empty HTML.
            int num = 1;
            if (!string.IsNullOrEmpty(html))
            {
                html = html.ToLower();
                if (FFHelper.ContainsString(html, new string[] { "detail_v2017", "detail_v2018", "detail_v2019" }))
                {
                    return 2;
                }
                num = 1;
            }
            return num;
        }

        private Image DownloadImageData(HouseImage img)
        {
            // Attempts run in order: a direct GET, a GET on the renewed URL, a GET with https
            // changed to http, and then the fallback downloader. Each later step runs only while
            // no OK response exists. Failures are logged, and null is returned.
            Image image = null;
            HttpWebResponse response = null;
            try
            {
                try
                {
                    // Each GET sends CurrentUrl, set in SetData, as the referer.
                    response = HouseHelper.Instance.doGet(img.Image, base.CurrentUrl, null, false);
                }
                catch (Exception exception)
                {
                    LogManager.Error("58.download.1 img error:", exception);
                }
                if (((response == null) || (response.StatusCode != HttpStatusCode.OK)) && !hostError)
                {
                    try
                    {
                        // img.Image is rewritten in place. Later steps and the caller see the
                        // renewed URL.
                        img.Image = TC58Image.Renew(img.Image);
                        response = HouseHelper.Instance.doGet(img.Image, base.CurrentUrl, null, false);
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            hostError = true;
                        }
                    }
                    catch (Exception exception2)
                    {
                        LogManager.Error("58.download.2 img error:", exception2);
                    }
                }
                if (((response == null) || (response.StatusCode != HttpStatusCode.OK)) && !httpsError)
                {
                    try
                    {
                        // Only https URLs are retried. The http form is also stored back into
                        // img.Image.
                        if (img.Image.ToLower().StartsWith("https:"))
                        {
                            img.Image = img.Image.Replace("https:", "http:");
                            response = HouseHelper.Instance.doGet(img.Image, base.CurrentUrl, null, false);
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                httpsError = true;
                            }
                        }
                    }
                    catch (Exception exception3)
                    {
                        LogManager.Error("58.download.3 img error:", exception3);
                    }
                }
                if ((response == null) || (response.StatusCode != HttpStatusCode.OK))
                {
                    // Created without an encoding and reused across calls and instances.
                    if (downloadProxy == null)
                    {
                        downloadProxy = new HousePostData(new HttpClient());
                        downloadProxy.IsSleep = false;
                    }
                    try
                    {
                        // GetImage is tried first. When it gives no image, the raw bytes are
                        // fetched, posted to the current user's server's ImageFilter.ashx, and the
                        // reply is decoded as the image.
                        image = downloadProxy.GetImage(img.Image, base.CurrentUrl, null);
                        if (image == null)
                        {
                            LogManager.Error("58.downloadProxy.GetResponseBody:" + img.Image);
                            byte[] responseBody = downloadProxy.GetResponseBody(img.Image, base.CurrentUrl, null);
                            if (responseBody != null)
                            {
                                HttpClient client = downloadProxy.BrowseModel.Clone();
                                // ServerId is 1-based, so ServerId 1 picks the first entry of
                                // ServerIps.
                                string str = HouseGlobal.ServerIps[HouseGlobal.CurrentUser.ServerId - 1];
                                byte[] buffer2 = client.UploadData(str + "/handler/ImageFilter.ashx", responseBody);
                                // The stream stays open because the image reads from it for as long as it lives.
                                MemoryStream stream = new MemoryStream(buffer2);
                                image = Image.FromStream(stream);
                            }
                            else
                            {
                                LogManager.Error("58.downloadProxy buffer is null:" + img.Image);
                            }
                        }
                    }
                    catch (Exception exception4)
                    {
                        LogManager.Error("58.downloadProxy img error:", exception4);
                    }
                }
                else
                {
                    // The body is copied into memory so the image does not depend on the response
                    // stream, which the finally block closes.
                    MemoryStream copy = new MemoryStream();
                    response.GetResponseStream().CopyTo(copy);
                    // CopyTo leaves the position at the end. Without rewinding, FromStream would
                    // read nothing and fail.
                    copy.Position = 0;
                    image = Image.FromStream(copy);
                }
            }
            catch (Exception exception5)
            {
                LogManager.Error("58.download img error:", exception5);
            }
            finally
            {
                // Only the response held last is closed here.
                if (response != null)
                {
                    response.Close();
                }
            }
            return image;
        }
        /// <summary>
        /// 下载VR全景页（url），解析出全景图放到 data.DownloadVrList。
        /// </summary>
        public static void DownPano(string url, HouseData data, Func<string, string> download)
        {
            string html = download(url);
            // A null or empty page leaves DownloadVrList unchanged. The caller's download delegate
            // decides how the page is fetched.
            if (!string.IsNullOrEmpty(html))
            {
                data.DownloadVrList = Threeweb_EditHouse_Template5.CreatePano(html);
            }
        }

        /// <summary>
        /// 房源页上有VR全景页（iframe 或链接的地址含 pano 或 vr）时，下载并解析它。
        /// </summary>
        public static void CreatePano(HouseData data, Openlab.Utils.Html.HtmlDocument doc, Func<string, string> download)
        {
            foreach (Openlab.Utils.Html.HtmlElement el in doc.AllElements)
            {
                // Only an iframe's src or an anchor's href is considered. Any other element yields
                // an empty string, which fails the http test.
                string src = el.Name == "iframe" ? el.GetAttributeString("src", "") : (el.Name == "a" ? el.GetAttributeString("href", "") : "");
                // The match ignores case. It needs "pano", or "vr" preceded by a slash, so "/vr"
                // in a path matches but a bare "vr" does not.
                if (src.StartsWith("http") && FFHelper.ContainsString(src.ToLower(), "pano", "/vr"))
                {
                    DownPano(src, data, download);
                    // Only the first matching element, in the order of doc.AllElements, is
                    // downloaded. Later VR links are ignored.
                    return;
                }
            }
        }
    }
}
