/*
 * Automates signing in to a house classifieds web site and publishing or deleting one listing,
 * through the hooks of HousePostBase. Login downloads the login page into curPage and fills in the
 * credentials. It then either asks the user for an image code, whose answer comes back through
 * InputImageCodeCallback, or submits at once, and SubmitLogin reports the outcome through
 * LoginCallback. PostHouseData loads the add-listing form, resolves the estate with GetAreaInfo,
 * fills table rows by their header text, uploads images that append photo fields to curPage, posts
 * the form, and ends with ItemPostStop or PostNext. GetCookie copies cookies from the latest
 * response into the helper's jar after key requests, and curPage and curHtml must be loaded before
 * SubmitLogin or UploadImages read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Drawing;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// 江阴510同城网脚本
    /// </summary>
    public class Jy510Post : HousePostBase
    {
        /// <summary>
        /// Prefix for the error log lines written by GetErrorMessage.
        /// </summary>
        private string Tag = "Jy510Post.";

        /// <summary>
        /// Login page address, also used as the base for resolving the login form's action in
        /// SubmitLogin.
        /// </summary>
        private string loginUrl = "http://www.jy510.com/login.html?loginMethod=1&typeid=2";

        /// <summary>
        /// Parsed form currently being filled. LoginProc sets it to the login form, PostHouseData
        /// replaces it with the listing form, and SubmitLogin and UploadImages write into whichever
        /// one is current.
        /// </summary>
        private HousePostWebPage curPage = null;

        /// <summary>
        /// Add-listing form address. It also serves as the lookup URL for existing cookies in
        /// GetCookie, the referer for the estate search, and the base for resolving the listing
        /// form's action.
        /// </summary>
        private string sellUrl = "http://www.jy510.com/index.php?m=member&c=house&a=add&menuid=38";
        /// <summary>
        /// The estate fields are filled from the first search hit in GetAreaInfo, or from the house
        /// data when there is no hit, then copied into the form fields ssxq, xqid, szqy, fwzl,
        /// schoolp and schoolm.
        /// </summary>
        private string areaName = string.Empty;
        private string areaId = string.Empty;
        private string wymcName = string.Empty;
        private string school1 = string.Empty;
        private string school2 = string.Empty;
        private string address = string.Empty;

        /// <summary>
        /// Raw HTML of the listing form, kept so UploadImages can scrape the upload tokens embedded
        /// in it.
        /// </summary>
        private string curHtml = string.Empty;

        /// <summary>
        /// Passes GB2312 to the base so pages and posted forms use that code page.
        /// </summary>
        public Jy510Post() : base(Encoding.GetEncoding("gb2312"))
        {

        }

        protected override void LoginProc()
        {
            // Downloads the login page first, because GetCookie reads the response of this very
            // request.
            string result = this.PostHelper.DownloadString(loginUrl);

            // Puts the cookies set by the login page into the jar before the image code is fetched
            // and the form is posted.
            this.GetCookie();

            curPage = HousePostWebPage.Create(result);

            // Credentials go straight into the parsed login form. typeid starts at 2, and
            // SubmitLogin switches it to 1 after the first ordinary failure.
            curPage.SetValue("username", this.CurrentSiteUser.UserName);
            curPage.SetValue("password", this.CurrentSiteUser.Password);

            curPage.SetValue("loginMethod", "1");
            curPage.SetValue("typeid", "2");

            // When the form has a code field, the user is shown a fresh image and submission
            // resumes in InputImageCodeCallback; otherwise the form is posted at once with no
            // code.
            TextField code = curPage.GetFieldByName("code");

            if (code != null)
            {
                this.UserInputImageCode(new InputImageCodeArgs(this, this.ReGetImageCode(), "请输入登录验证码"));
            }
            else
            {
                this.SubmitLogin(string.Empty);
            }
        }

        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            // Stores the callback before submitting so SubmitLogin can report this code attempt's
            // result to it and then clear it.
            this.InputImageCodeCallbackHandler = callback;
            this.SubmitLogin(imageCode);
        }

        protected override bool RemoteDeleteHouseData()
        {
            // Builds the delete request from CurDataRefId and ignores the response, so the method
            // returns true whatever the site answers.
            string removeUrl = @"http://www.jy510.com/index.php?m=member&c=house&a=del&menuid=67&fyid=" + this.CurDataRefId + "&dopost=delArc";
            this.PostHelper.DownloadString(removeUrl);

            return true;
        }

        protected override void DeleteHouseData()
        {
            this.RemoteDeleteHouseData();

            // Reports the item as finished with success and empty URL and id once the delete
            // request has been sent.
            this.ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }

        public override Image ReGetImageCode()
        {
            string imageUrl = "http://www.jy510.com/incphp/vdimgck.php";

            return this.PostHelper.GetImage(imageUrl, imageUrl);
        }

        /// <summary>
        /// 获得cookie
        /// </summary>
        /// <exception cref="System.NullReferenceException"></exception>
        private void GetCookie()
        {
            // Parses the last response's Set-Cookie header with the response host as default
            // domain. A name already in the jar for sellUrl has its value updated in place; a new
            // name is added with path "/" and a leading-dot domain so it is also sent to
            // subdomains. With no header the collection is empty and the jar is unchanged.
            CookieCollection cookies = this.GetCookies(this.PostHelper.BrowseModel.Response.Headers["Set-Cookie"], this.PostHelper.BrowseModel.Response.ResponseUri.Host);

            foreach (Cookie cookie in cookies)
            {
                Cookie findCookie = this.PostHelper.FindCookie(sellUrl, cookie.Name);

                if (findCookie == null)
                {
                    this.PostHelper.SetCookie(new Cookie(cookie.Name, cookie.Value, "/", ".jy510.com"));
                }
                else
                {
                    findCookie.Value = cookie.Value;
                }
            }
        }

        public CookieCollection GetCookies(string setCookieHeadStr, string defaultDomain)
        {
            // Splits a combined Set-Cookie header by hand, because expiry dates contain commas.
            // Splitting on " GMT" breaks the header at the end of each expiry, so "a=1;
            // expires=<date> GMT, b=2" yields "a=1; expires=<date>" and ", b=2", and the leading
            // comma is stripped below.
            CookieCollection cookieCollection = new CookieCollection();

            if (!string.IsNullOrEmpty(setCookieHeadStr))
            {
                // Removes HttpOnly markers, first the comma-joined form and then any lowercase
                // one.
                setCookieHeadStr = setCookieHeadStr.Replace("HttpOnly,", string.Empty).Replace("httponly", string.Empty);

                // Widens any single-segment path such as "Path=/member/" to "Path=/" so the cookie
                // is sent for every page on the site.
                Regex regex = new Regex(@"Path=/\w+/", RegexOptions.IgnorePatternWhitespace);
                setCookieHeadStr = regex.Replace(setCookieHeadStr, @"Path=/");

                string[] cooks = setCookieHeadStr.Split(new string[] { " GMT" }, StringSplitOptions.None);

                for (int i = 0; i < cooks.Length; i++)
                {
                    string cookieStr = cooks[i];

                    cookieStr = cookieStr.Trim();

                    // When a chunk holds this domain attribute followed by "; ,", the next cookie
                    // starts right after it, so everything up to that point is discarded; a match
                    // at index 0 is left alone.
                    string domainStr = "domain=.jy510.com; ,";
                    int domainIndex = cookieStr.IndexOf(domainStr);

                    if (domainIndex > 0)
                    {
                        cookieStr = cookieStr.Substring(domainIndex + domainStr.Length);
                    }

                    // Drops the comma left at the front of a chunk by the " GMT" split.
                    if (cookieStr.IndexOf(',') == 0)
                    {
                        cookieStr = cookieStr.Substring(1);
                    }

                    // Each chunk is parsed on its own; a chunk the helper cannot parse is logged
                    // and skipped, so the cookies from the other chunks are still returned.
                    try
                    {
                        foreach (Cookie cookie in this.PostHelper.GetCookiesFromReponseHead(cookieStr, "."))
                        {
                            cookieCollection.Add(cookie);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Error("GetCookiesFromReponseHead", ex);
                    }
                }
            }

            return cookieCollection;
        }

        /// <summary>
        /// 提交登录
        /// </summary>
        /// <param name="imgCode"></param>
        private void SubmitLogin(string imgCode)
        {
            // The code field is set only for a non-empty code, so a login without an image code
            // posts the form unchanged.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("code", imgCode);
            }

            // The form action may be relative, so it is resolved against the login page address.
            string actionUrl = curPage.Form.GetAttributeString("action", string.Empty);
            actionUrl = GetContextUrl(loginUrl, actionUrl);
            string body = string.Empty;

            this.PostHelper.PostForm(actionUrl, curPage, ref body);

            // Success is detected by text in the returned page. GetCookie runs again to capture
            // cookies set by the login response itself.
            if (body.Contains("登录成功"))
            {
                GetCookie();

                // Completes a pending image-code prompt with success and clears it so a later
                // result is not delivered to it twice.
                if (this.InputImageCodeCallbackHandler != null)
                {
                    this.InputImageCodeCallbackHandler(true, string.Empty);
                    this.InputImageCodeCallbackHandler = null;
                }

                // For a free user the site account name must equal MobileNo; otherwise login is
                // reported as failed with an explanatory message even though the site accepted it.
                if (this.IsFreeUser)
                {
                    if (this.CurrentSiteUser.UserName != this.MobileNo)
                    {
                        string msg = "您的单多多手机号是：" + this.MobileNo + "，您的三网58手机号是：" + this.CurrentSiteUser.UserName + "，试用期内电话必须一致，续费成VIP则无此限制";
                        this.LoginCallback(false, msg);
                        return;
                    }
                }

                this.LoginCallback(true, string.Empty);
            }
            else
            {
                string errMsg = string.Empty;
                // The site's error text sits in the element with class "lh2 f14"; when that
                // element is absent errMsg stays empty.
                CrawlHelper.TrySubString(body, "class=\"lh2 f14\">", "<", ref errMsg);

                // Image-code error: a pending callback gets false and the message; with no prompt
                // yet open (the first attempt had no code field), the user is asked for a code
                // now.
                if (errMsg.Contains("验证码"))
                {
                    if (this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(false, errMsg);
                        this.InputImageCodeCallbackHandler = null;
                    }
                    else
                    {
                        this.UserInputImageCode(new InputImageCodeArgs(this, this.ReGetImageCode(), "请输入登录验证码"));
                    }
                }
                else if (curPage.GetFieldByName("typeid").FieldValue == "2")
                {
                    curPage.SetValue("typeid", "1");
                    if (this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(false, "");
                        this.InputImageCodeCallbackHandler = null;
                    }
                    else
                    {
                        this.UserInputImageCode(new InputImageCodeArgs(this, this.ReGetImageCode(), "请输入登录验证码"));
                    }
                }
                else
                {
                    // Final failure: the open prompt is completed with true and cleared before
                    // LoginCallback reports the error text.
                    if (this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(true, string.Empty);
                        this.InputImageCodeCallbackHandler = null;
                    }

                    this.LoginCallback(false, errMsg);
                }
            }
        }

        /// <summary>
        /// 获得小区信息
        /// </summary>
        /// <exception cref="System.NullReferenceException"></exception>
        private void GetAreaInfo()
        {
            // Clears the previous listing's estate values so a search without hits cannot reuse
            // them.
            this.areaName = string.Empty;
            this.areaId = string.Empty;
            this.wymcName = string.Empty;
            this.school1 = string.Empty;
            this.school2 = string.Empty;
            this.address = string.Empty;

            // Searches the site's estate list by the listing's AreaName, with the listing form as
            // referer.
            string findUrl = "http://www.jy510.com/index.php?m=esf&c=info&a=village&type=1&col=all&keyword=" + this.CurrentHouseData.AreaName;

            string body = this.PostHelper.DownloadString(findUrl, sellUrl);

            string ulStr = string.Empty;
            HtmlDocument doc = null;
            // Parses only the result list when it is present, otherwise the whole page, so stray
            // li elements elsewhere may be read as hits.
            if (CrawlHelper.TrySubString(body, "<ul class=\"ulbox\">", "</ul>", ref ulStr))
            {
                doc = HtmlDocument.Create(ulStr);
            }
            else
            {
                doc = HtmlDocument.Create(body);
            }

            List<HtmlElement> liItemList = doc.GetElementsByTagName("li");

            // Only the first li is used. Its link's onclick holds quoted script arguments, split
            // on single quotes, and six of them are taken by position: name, id, the szqy value,
            // the two schools and the address.
            foreach (HtmlElement liItem in liItemList)
            {
                HtmlElement aEle = liItem.GetElementsByTagName("a")[0];

                string onclick = aEle.GetAttributeString("onclick", string.Empty);

                string[] parms = HouseHelper.Instance.ParseJsParam(onclick, '\'');

                this.areaName = parms[0];
                this.areaId = parms[1];
                this.wymcName = parms[2];
                this.school1 = parms[3];
                this.school2 = parms[4];
                this.address = parms[5];

                break;
            }

            // With no hit, id "0" and a default area name are used; PostHouseData treats "0" as
            // the signal to fill the other estate values from the house data.
            if (string.IsNullOrEmpty(areaId))
            {
                areaId = "0";
                areaName = "江阴市区";
            }
        }

        protected override void PostHouseData()
        {
            // CurUrl is set to the form page, and later requests use it as their referer.
            this.CurUrl = sellUrl;

            string body = this.PostHelper.DownloadString(this.CurUrl, this.CurUrl);

            // The form's release-type label appears only when the listing form is actually served;
            // any other page goes to the "Post 2:" error path.
            if (body.Contains("发布类型："))
            {
                this.GetAreaInfo();

                // Saves the HTML for the upload tokens and parses the form after GetAreaInfo,
                // whose own download does not touch curPage.
                this.curHtml = body;

                this.curPage = HousePostWebPage.Create(body);

                // Without a matched estate, the szqy option whose text matches CommName is
                // selected and its value kept; address and schools come from the house data.
                if (areaId == "0")
                {
                    TextField wymc = curPage.GetFieldByName("szqy");

                    curPage.SetSelectByText(wymc.Ele, this.CurrentHouseData.CommName, 1);

                    this.wymcName = wymc.FieldValue;

                    this.address = CurrentHouseData.Address;

                    this.school1 = CurrentHouseData.School;
                    this.school2 = CurrentHouseData.MiddleSchool;
                }

                // Estate values are written after either path, so matched and fallback estates
                // post the same six fields.
                this.curPage.SetValue("ssxq", this.areaName);
                this.curPage.SetValue("xqid", this.areaId);
                this.curPage.SetValue("szqy", this.wymcName);
                this.curPage.SetValue("fwzl", this.address);
                this.curPage.SetValue("schoolp", this.school1);
                this.curPage.SetValue("schoolm", this.school2);

                // Any fylx field from the page is removed first, then set to 出售 for sale data and
                // to 出租 otherwise.
                curPage.Remove("fylx");
                this.curPage.SetValue("fylx", this.CurrentHouseData.DataType == HouseDataType.Sell ? "出售" : "出租");


                foreach (HtmlElement ele in curPage.Form.GetElementsByTagName("tr"))
                {
                    string th = string.Empty;

                    List<HtmlElement> thList = ele.GetElementsByTagName("th");
                    if (thList.Count > 0)
                    {
                        th = thList[0].Text;
                    }

                    if (string.IsNullOrEmpty(th))
                    {
                        th = ele.Text.Trim();
                    }

                    th = th.Replace("　", "");

                    if (th.Contains("中介推广："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        // Agent promotion is set to the radio value "0".
                        curPage.SelectedRadioByValue(inputs[0], "0");
                    }
                    else if (th.Contains("发布类型："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        curPage.SelectedRadioByValue(inputs[0], this.CurrentHouseData.DataType == HouseDataType.Sell ? "出售" : "出租");
                    }
                    else if (th.Contains("户型："))
                    {
                        List<HtmlElement> selects = ele.GetElementsByTagName("select");

                        // The three selects hold rooms, OfficeCount and toilets, in that order.
                        curPage.SetFieldValue(selects[0], this.CurrentHouseData.HouseType.RoomCount.ToString());
                        curPage.SetFieldValue(selects[1], this.CurrentHouseData.HouseType.OfficeCount.ToString());
                        curPage.SetFieldValue(selects[2], this.CurrentHouseData.HouseType.ToiletCount.ToString());
                    }
                    else if (th.Contains("楼层："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        // The first input takes ProFloor and the second takes FloorNum.
                        curPage.SetFieldValue(inputs[0], this.CurrentHouseData.HouseFloor.ProFloor.ToString());
                        curPage.SetFieldValue(inputs[1], this.CurrentHouseData.HouseFloor.FloorNum.ToString());
                    }
                    else if (th.Contains("面积："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        curPage.SetFieldValue(inputs[0], this.CurrentHouseData.BuildArea.ToString());
                    }
                    else if (th.Contains("价格："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        curPage.SetFieldValue(inputs[0], this.CurrentHouseData.Price.ToString());
                    }
                    else if (th.Contains("房屋性质："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        // Only flats count as 住宅; every other subtype is posted as 非住宅.
                        string fwxz = this.CurrentHouseData.SubType == HouseDataSubType.Flat ? "住宅" : "非住宅";

                        curPage.SelectedRadioByValue(inputs[0], fwxz, 0);
                    }
                    else if (th.Contains("适宜用途："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        string fwxz = this.CurrentHouseData.SubTypeName;

                        List<string> textList = new List<string>();
                        textList.Add(fwxz);

                        // Ticks the usage checkbox whose parent text matches SubTypeName.
                        curPage.SelectedCheckboxByParentText(inputs[0], textList, true);
                    }
                    else if (th.Contains("物业形态："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        string fwxz = this.CurrentHouseData.SubTypeName;

                        // Flats are classed by total floors: below 8 is 多层, 8 to 12 is 小高层, 13 or
                        // more is 高层; for example FloorNum 11 gives 小高层. Non-flat subtypes whose
                        // enum value is above 1 become 其它, and the rest keep SubTypeName.
                        if (this.CurrentHouseData.SubType == HouseDataSubType.Flat)
                        {
                            if (this.CurrentHouseData.HouseFloor.FloorNum < 8)
                            {
                                fwxz = "多层";
                            }
                            else if (this.CurrentHouseData.HouseFloor.FloorNum < 13)
                            {
                                fwxz = "小高层";
                            }
                            else
                            {
                                fwxz = "高层";
                            }
                        }
                        else if ((int)this.CurrentHouseData.SubType > 1)
                        {
                            fwxz = "其它";
                        }

                        curPage.SelectedRadioByValue(inputs[0], fwxz, 0);
                    }
                    else if (th.Contains("装修状况："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        // ShortGanjiFitmentType is used directly as the decoration radio value.
                        string zxqk = this.CurrentHouseData.ShortGanjiFitmentType;

                        curPage.SelectedRadioByValue(inputs[0], zxqk, 0);
                    }
                    else if (th.Contains("房屋配置："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        // Ticks every facility checkbox whose parent text appears in
                        // RentData.HouseHave.
                        curPage.SelectedCheckboxByParentText(inputs[0], this.CurrentHouseData.RentData.HouseHave, false);
                    }
                    else if (th.Contains("房源描述："))
                    {
                        List<HtmlElement> textareaList = ele.GetElementsByTagName("textarea");

                        // The description textarea receives ContentText from the base.
                        curPage.SetFieldValue(textareaList[0], this.ContentText);
                    }
                    else if (th.Contains("建成年份："))
                    {
                        List<HtmlElement> inputs = ele.GetElementsByTagName("input");

                        curPage.SetFieldValue(inputs[0], this.CurrentHouseData.HouseAge.ToString());
                    }
                }

                // Any sfzfy field from the page is removed first and then set to "1".
                curPage.Remove("sfzfy");
                curPage.SetValue("sfzfy", "1");

                // Contact name and phone come from the base's DisplayName and MobileNo.
                curPage.SetValue("lxr", this.DisplayName);
                curPage.SetValue("lxdh", this.MobileNo);

                // Images must be uploaded before the post because UploadImages adds the photo
                // fields to curPage.
                this.UploadImages();

                // Removes the mobile_verify field from the form before it is posted.
                curPage.Remove("mobile_verify");

                // The action is resolved against the form page, and body is reused for the post's
                // response.
                string pageUrl = curPage.Form.GetAttributeString("action", string.Empty);
                pageUrl = GetContextUrl(sellUrl, pageUrl);
                this.PostHelper.PostForm(pageUrl, curPage, ref body);

                // Success is recognised by the link to the new listing. Its fyid parameter becomes
                // the reference id and builds the view address; if no such link is found, success
                // is still reported with an empty address and id.
                if (body.Contains("查看刚发布的房源"))
                {
                    string backUrl = string.Empty;
                    string refId = string.Empty;

                    string innerMsg = string.Empty;
                    CrawlHelper.TrySubString(body, "<body>", "</body", ref innerMsg);

                    HtmlDocument firstDoc = HtmlDocument.Create(body);
                    foreach (HtmlElement ele in firstDoc.GetElementsByTagName("a"))
                    {
                        if (ele.Text.Contains("查看刚发布的房源"))
                        {
                            string href = ele.GetAttributeString("href", string.Empty);

                            refId = HouseHelper.Instance.GetUrlParamByName(href, "fyid");

                            backUrl = "http://www.jy510.com/einfo-view-" + refId +".html";

                            break;
                        }
                    }

                    this.ItemPostStop(HousePostStatus.Create(true, backUrl, refId));
                }
                else
                {
                    // Failure extracts a message and moves on to the next item through PostNext.
                    string message = this.GetErrorMessage(body, "Post:");
                    this.PostNext(message);
                }
            }
            else
            {
                string message = this.GetErrorMessage(body, "Post 2:");
                this.PostNext(message);
            }
        }

        private string GetErrorMessage(string body, string flag)
        {
            // Tries sources in order until one is non-empty: a single-quoted alert, the whole body
            // when shorter than 50 characters (for example a bare "0"), a double-quoted alert, the
            // "lh2 f14" div up to "<br", and the first table's text. If all are empty, it returns
            // the generic FormError and logs the body under Tag plus the caller's flag.
            string message = null;

            CrawlHelper.TrySubString(body, "alert('", "'", ref message);

            if (string.IsNullOrEmpty(message) && body.Length < 50)
            {
                message = body;
            }

            if (string.IsNullOrEmpty(message))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref message);
            }

            if (string.IsNullOrEmpty(message))
            {
                CrawlHelper.TrySubString(body, "<div class=\"lh2 f14\">", "<br", ref message);
            }

            if (string.IsNullOrEmpty(message))
            {
                HtmlDocument doc = HtmlDocument.Create(body);
                List<HtmlElement> tableEles = doc.GetElementsByTagName("table");
                if (tableEles.Count > 0)
                {
                    message = tableEles[0].Text.Trim();
                }

                if (string.IsNullOrEmpty(message))
                {
                    message = StringResource.FormError;
                    LogManager.Error(this.Tag + flag + ":" + body);
                }
            }

            return message;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        private void UploadImages()
        {
            string uploadImageUrl = "http://www.jy510.com/index.php";

            Dictionary<string, string> postData = new Dictionary<string, string>();

            // Scrapes six upload tokens written as "key":"value" in the saved form HTML; a token
            // that is not found stays empty and is posted empty.
            string userid_flash = string.Empty;
            CrawlHelper.TrySubString(this.curHtml, "\"userid_flash\":\"", "\"", ref userid_flash);

            string PHPSESSID = string.Empty;
            CrawlHelper.TrySubString(this.curHtml, "\"PHPSESSID\":\"", "\"", ref PHPSESSID);

            string swfauthkey = string.Empty;
            CrawlHelper.TrySubString(this.curHtml, "\"swfauthkey\":\"", "\"", ref swfauthkey);

            string userid = string.Empty;
            CrawlHelper.TrySubString(this.curHtml, "\"userid\":\"", "\"", ref userid);

            string SWFUPLOADSESSID = string.Empty;
            CrawlHelper.TrySubString(this.curHtml, "\"SWFUPLOADSESSID\":\"", "\"", ref SWFUPLOADSESSID);

            string groupid = string.Empty;
            CrawlHelper.TrySubString(this.curHtml, "\"groupid\":\"", "\"", ref groupid);

            // Fixed upload fields; sizeLimit 2097152 is 2 × 1024 × 1024 bytes, that is 2 MiB.
            postData["m"] = "member";
            postData["userid_flash"] = userid_flash;
            postData["c"] = "uploads";
            postData["SWFUPLOADSESSID"] = SWFUPLOADSESSID;
            postData["folder"] = "/uploadfile";
            postData["filetype_post"] = "jpg|jpeg|gif|png";
            postData["sizeLimit"] = "2097152";
            postData["userid"] = userid;
            postData["siteid"] = "1";
            postData["PHPSESSID"] = PHPSESSID;
            postData["isfiles"] = "Filedata";
            postData["caling"] = "1";
            postData["a"] = "swfupload";
            postData["w"] = "800";
            postData["h"] = "600";
            postData["groupid"] = groupid;
            postData["water"] = "0";
            postData["swfauthkey"] = swfauthkey;
            postData["fileext"] = "*.jpg;*.jpeg;*.gif;*.png";
            postData["Upload"] = "Submit Query";

            foreach (HouseImage houseImage in this.CurrentHouseData.AllImages)
            {
                // Filename is overwritten for each image, while the rest of the dictionary is
                // shared across uploads.
                postData["Filename"] = Path.GetFileName(houseImage.LocalImage);

                // The upload reply is split on commas: index 1 is the stored path and index 2 the
                // attachment id, so "x,/uploadfile/a.jpg,15" gives path "/uploadfile/a.jpg" and
                // aid "15".
                string imageName = this.UploadImage(houseImage, postData, null, uploadImageUrl, this.CurUrl, "Filedata", "application/octet-stream");


                // Refreshes the jar after each upload request so the follow-up request carries any
                // new cookies.
                this.GetCookie();
                string imgPath = string.Empty;
                string aid = string.Empty;

                string[] parms = imageName.Split(',');
                imgPath = parms[1];
                aid = parms[2];

                // The second request registers the uploaded file, prefixing the attachment id with
                // "f_" and sending the ajax header set.
                string pushUrl = "http://www.jy510.com/index.php?m=member&c=uploads&a=uploadify_json&aid=f_" + aid + "&src=" + imgPath + "&filename=photos";

                string responseBody = string.Empty;
                this.PostHelper.DownloadString(pushUrl, this.CurUrl, this.innerAjaxHeader, ref imageName, ref responseBody);

                this.GetCookie();

                // Three fields are appended per image in the same order, so the path, title and
                // number arrays line up index by index in the posted form.
                curPage.AddField(new TextField("photosfile[]", imgPath));
                curPage.AddField(new TextField("photostxt[]", houseImage.Title));
                curPage.AddField(new TextField("photosnum[]", string.Empty));
            }
        }
    }
}
