/*
 * Automates logging in to a house-listing site and publishing a sale or rental listing there, as a
 * HousePostBase implementation. LoginProc prepares an ajax-invoke form in curPage and asks the
 * user for a captcha. InputImageCodeCallback then sends the typed code to SubmitLogin before
 * login, or to SubmitPost afterwards. PostHouseData downloads the sell or rent form, fills curPage
 * from CurrentHouseData row by row, uploads up to six images, and then either submits at once or
 * asks for a posting captcha. Because curPage carries state between these steps, each submit needs
 * the step that built its page to have run first. Results go out through LoginCallback, PostNext
 * or ItemPostStop, and a pending captcha handler is called at most once and then cleared.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace HouseClient
{
    /// <summary>
    /// Site-specific poster that passes UTF-8 to the base class; the base class drives the call
    /// order of LoginProc, PostHouseData and the captcha callbacks.
    /// </summary>
    public class CCGouFangPost : HousePostBase
    {
        /// <summary>
        /// Page under construction. It holds the login invoke form while logging in and the parsed
        /// listing form while posting. SubmitLogin and SubmitPost read it without checks, so
        /// LoginProc or PostHouseData must have filled it first.
        /// </summary>
        HousePostWebPage curPage = null;

        string loginUrl = "http://www.ccgoufang.com/zcms/member/login?SiteID=3";
        /// <summary>
        /// Default listing-management page. After a successful login it is replaced by the link
        /// found on the member info page, and SubmitPost reads it to find the new listing's detail
        /// link and id.
        /// </summary>
        string manageUrl = "http://esf.ccgoufang.com/InfoList.aspx";

        /// <summary>
        /// Prefix for log messages, so errors can be traced to this poster and method.
        /// </summary>
        string Tag = "CCGouFangPost.";

        /// <summary>
        /// Form pages for sale and rental listings. PostHouseData picks one by DataType, and
        /// CheckLogin probes the sale page.
        /// </summary>
        string sellUrl = "http://www.ccgoufang.com/zcms/esf/sendinfo?SiteID=3&InfoType=cs";
        string rentUrl = "http://www.ccgoufang.com/zcms/esf/sendinfo?SiteID=3&InfoType=cz";

        public CCGouFangPost()
            : base(Encoding.UTF8)
        {

        }

        /// <summary>
        /// Starts login. It fetches the login page only to confirm the site answers, and the page
        /// content is never parsed. An empty response fails the login right away.
        /// </summary>
        protected override void LoginProc()
        {
            var pageSource = this.PostHelper.DownloadString(loginUrl);
            // CurUrl records where the session currently is; later GetContextUrl calls resolve
            // relative paths against it.
            this.CurUrl = loginUrl;

            if (!string.IsNullOrEmpty(pageSource))
            {
                // Login goes through the site's ajax invoke endpoint rather than a plain form
                // post. These fields name the server method, the response format and the
                // originating path, and SubmitLogin adds the JSON payload once the captcha is
                // known.
                curPage = new HousePostWebPage();
                curPage.SetValue("_ZVING_METHOD", "TB_Member_Ex.doLogin");
                curPage.SetValue("_ZVING_DATA_FORMAT", "json");
                curPage.SetValue("_ZVING_URL", "/zcms/member/login");
                // Login is not finished here. It completes when the user types the captcha and
                // InputImageCodeCallback passes the code to SubmitLogin.
                this.UserInputImageCode(new InputImageCodeArgs(this, this.ReGetImageCode(), "请输入登录验证码"));
            }
            else
            {
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }


        /// <summary>
        /// Downloads a fresh captcha and redraws it onto a white bitmap of the same size, so any
        /// transparent pixels show as white instead of as the viewer's background.
        /// </summary>
        public override Image ReGetImageCode()
        {
            // The same URL is passed as both target and referer to GetImage.
            string url = "http://www.ccgoufang.com/zcms/authCode.zhtml?Height=21&Width=50&1417611051713";
            var bmp = PostHelper.GetImage(url, url, null);

            // A new bitmap is created because the downloaded image is only read here; the white
            // rectangle is filled first so the captcha draws over a solid background.
            var rsflimg = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(rsflimg))
            {
                g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, rsflimg.Width, rsflimg.Height));
                g.DrawImage(bmp, 0, 0);
            }

            return rsflimg;
        }

        /// <summary>
        /// Single entry point for typed captchas. The handler is stored so the chosen submit can
        /// report success or a retryable captcha error, and _isLogin decides whether the code
        /// belongs to the login or to the listing post.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;

            if (!_isLogin)
            {
                SubmitLogin(imageCode);
            }
            else
            {
                SubmitPost(imageCode);
            } 
        }

        /// <summary>
        /// Submits the credentials and captcha to the invoke endpoint and reads the JSON-ish reply
        /// by substring tests. A reply containing a quoted UserName key counts as success.
        /// Otherwise an error message is extracted, and a captcha error keeps the prompt open for
        /// another try, while any other error closes the prompt and fails the login.
        /// </summary>
        private void SubmitLogin(string imgCode)
        {
            string submitResult = null;

            //submit
            var param = new Hashtable();
            param.Add("Referer", "http://www.ccgoufang.com/");
            param.Add("UserName", this.CurrentSiteUser.UserName);
            param.Add("Password", this.CurrentSiteUser.Password);
            param.Add("LoginStatusStand", "Y");
            param.Add("SiteID", "3");
            param.Add("AuthCode", imgCode);
            // The whole credential set travels as one JSON-encoded field. The other _ZVING fields
            // were set in LoginProc, so calling this without LoginProc would dereference a null
            // curPage.
            curPage.SetValue("_ZVING_DATA", JSON.JsonEncode(param));
            curPage.SetValue("_ZVING_URL", "/zcms/member/login");

            var url = "http://www.ccgoufang.com/zcms/ajax/invoke";

            // The response text comes back through the ref parameter. The brace block after this
            // call is only a scope and runs every time.
            this.PostHelper.PostForm(url, curPage, ref submitResult);
            {
                if (!string.IsNullOrEmpty(submitResult))
                {
                    if (submitResult.Contains("\"UserName\""))
                    {
                        if (this.InputImageCodeCallbackHandler != null)
                        {
                            // The captcha prompt is closed with success before the slower
                            // follow-up download, and the handler is cleared so it cannot fire
                            // twice.
                            this.InputImageCodeCallbackHandler(true, string.Empty);
                            this.InputImageCodeCallbackHandler = null;
                        }

                        // Looks on the member info page for the link whose text is the
                        // manage-listings label and keeps its absolute URL. If no such link
                        // exists, manageUrl keeps its default.
                        submitResult = this.PostHelper.DownloadString("http://www.ccgoufang.com/zcms/member/info?SiteID=3&Current=PersonalInfo");

                        HtmlDocument doc = HtmlDocument.Create(submitResult);
                        foreach (var tag in doc.GetElementsByTagName("a"))
                        {
                            if (tag.Text.Trim() == "管理二手房信息")
                            {
                                manageUrl = GetContextUrl(this.PostHelper.Url, tag.GetAttributeString("href", string.Empty));
                                break;
                            }
                        }
                        this.LoginCallback(true, string.Empty);
                    }
                    else
                    {
                        string submitError = null;
                        // Tries to pull the server message out of the reply. When nothing is
                        // found, the generic form error is used and the raw reply is logged for
                        // diagnosis.
                        CrawlHelper.TrySubString(submitResult, "_ZVING_MESSAGE\":\"\\", "\"", ref submitError);

                        if (string.IsNullOrEmpty(submitError))
                        {
                            submitError = StringResource.FormError;
                            LogManager.Error(Tag + "LoginProc:" + submitResult);
                        }

                        // A message mentioning the captcha is reported only to the captcha handler
                        // with false, so the user can type a new code without the login being
                        // failed.
                        if (submitError.Contains("验证码") && this.InputImageCodeCallbackHandler != null)
                        {
                            this.InputImageCodeCallbackHandler(false, submitError);
                            this.InputImageCodeCallbackHandler = null;
                        }
                        else
                        {

                            // For any other error, the captcha prompt is closed first and then the
                            // login is failed with the message.
                            if (this.InputImageCodeCallbackHandler != null)
                            {
                                this.InputImageCodeCallbackHandler(true, string.Empty);
                                this.InputImageCodeCallbackHandler = null;
                            }
                            
                            this.LoginCallback(false, submitError);
                        }
                    }
                }
                else
                {
                    // An empty reply is treated as a network or service problem, and the prompt is
                    // closed so it does not stay open.
                    if (this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(true, string.Empty);
                        this.InputImageCodeCallbackHandler = null;
                    }
                    this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
        }

        /// <summary>
        /// Callback form of ReGetImageCode. It runs synchronously and invokes the callback before
        /// returning.
        /// </summary>
        public override void ReGetImageCode(Action<System.Drawing.Image> callback)
        {
            callback(this.ReGetImageCode());
        }

        public override bool CheckLogin()
        {
            // Login is judged by whether the sale form page shows the community-field label. The
            // base check receives that URL and label.
            return base.CheckLogin(sellUrl, "所在小区：");
        }

        /// <summary>
        /// Fills and submits one listing. The form is parsed into curPage, each table row is
        /// matched by its label text, the right values from CurrentHouseData are written, images
        /// are uploaded, and control passes to SubmitPost either directly or through the captcha
        /// prompt.
        /// </summary>
        protected override void PostHouseData()
        {
            CurUrl = CurrentHouseData.DataType == HouseDataType.Sell ? sellUrl : rentUrl;

            // The form URL is sent as its own referer.
            var pageSource = this.PostHelper.DownloadString(CurUrl, CurUrl);

            if (!string.IsNullOrEmpty(pageSource))
            {
                // The community label marks that the real form came back. Any other non-empty page
                // is logged and reported with the daily-posting-limit message, and the poster
                // moves to the next item.
                if (pageSource.Contains("所在小区："))
                {
                    curPage = HousePostWebPage.Create(pageSource);

                    // Rows are matched by label rather than by position. The else-if chain means
                    // only the first matching label in a row is handled.
                    foreach (var trTag in curPage.Form.GetElementsByTagName("tr"))
                    {
                        // Ordinary, non-breaking (U+00A0) and ideographic (U+3000) spaces are
                        // removed, so a label padded with any of them still matches.
                        var trHtml = trTag.Text.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");

                        List<HtmlElement> eles;
                        if (trHtml.Contains("标题："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            // The title is cut to 20 characters by CrawlHelper.SubString before
                            // being stored.
                            curPage.SetValue(
                                "H_Title",
                                CrawlHelper.SubString(CurrentHouseData.Title, 20)
                                );
                        }
                        else if (trHtml.Contains("所在小区："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            curPage.SetValue(
                                "H_SmallArea",
                                CrawlHelper.SubString(CurrentHouseData.AreaName, 10)
                                );
                        }
                        else if (trHtml.Contains("出租方式："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            // Picks the rent-type radio button whose following text matches
                            // RentTypeString, starting from this row's first input and falling
                            // back to index 0.
                            curPage.SelectRadioByNextText(
                                eles[0],
                                CurrentHouseData.RentData.RentTypeString,
                                0
                                );
                        }
                        else if (trHtml.Contains("地址："))
                        {
                            eles = trTag.GetElementsByTagName("select");

                            // Maps district names to the site's district codes for H_Area.
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            dict["不限"] = "BX";
                            dict["南关"] = "NG";
                            dict["朝阳"] = "CY";
                            dict["二道"] = "ED";

                            dict["绿园"] = "LY";
                            dict["高新"] = "GX";

                            dict["净月"] = "JY";
                            dict["经开"] = "JK";
                            dict["宽城"] = "KC";
                            dict["汽开"] = "QK";
                            dict["高新北"] = "GXB";
                            dict["其他"] = "QT";
                            dict["双阳"] = "SY";

                            // The first entry enumerated supplies the default code. It is then
                            // replaced by the first district whose name is found in Wymc, so a
                            // Wymc containing 二道 gives ED, while one matching no name keeps the
                            // default.
                            var selectValue = string.Empty;
                            foreach (var kvp in dict)
                            {
                                if (string.IsNullOrEmpty(selectValue))
                                {
                                    selectValue = kvp.Value;
                                }

                                if (CrawlHelper.ContainsString(CurrentHouseData.Wymc, kvp.Key))
                                {
                                    selectValue = kvp.Value;
                                    break;
                                }
                            }

                            curPage.SetValue("H_Area", selectValue);

                            eles = trTag.GetElementsByTagName("input");

                            curPage.SetValue(
                                "H_Address",
                                CurrentHouseData.Address
                                );
                        }
                        else if (trHtml.Contains("户型："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            // Rooms, halls and toilets go into three separate text boxes as plain
                            // integers.
                            var houseType = CurrentHouseData.HouseType;
                            curPage.SetValue(
                                "tb_shi",
                                houseType.RoomCount.ToString()
                                );

                            curPage.SetValue(
                                "tb_ting",
                                houseType.OfficeCount.ToString()
                                );

                            curPage.SetValue(
                                "tb_wei",
                                houseType.ToiletCount.ToString()
                                );

                            eles = trTag.GetElementsByTagName("select");

                            var selectValue = string.Empty;
                            // Maps the one-character fitment code to the site's option value. An
                            // unknown or missing code leaves H_Zx empty.
                            switch (CurrentHouseData.ShortGanjiFitmentType)
                            {
                                case "毛":
                                    selectValue = "mp";
                                    break;
                                case "简":
                                    selectValue = "jdzx";
                                    break;
                                case "中":
                                    selectValue = "zdzx";
                                    break;
                                case "精":
                                    selectValue = "jzx";
                                    break;
                                case "豪":
                                    selectValue = "hhzx";
                                    break;
                            }
                            curPage.SetValue(
                                "H_Zx",
                                selectValue
                                );
                        }
                        else if (trHtml.Contains("楼层："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            // Floor number and total floors share the floor row, and the building
                            // age field is filled from HouseAge in this same row.
                            curPage.SetValue(
                                "tb_floor1",
                                CurrentHouseData.HouseFloor.ProFloor.ToString()
                                );
                            curPage.SetValue(
                                "tb_floor2",
                                CurrentHouseData.HouseFloor.FloorNum.ToString()
                                );

                            curPage.SetValue(
                                "H_CreateYear",
                                CurrentHouseData.HouseAge.ToString()
                                );

                        }
                        else if (trHtml.Contains("价格：") || trHtml.Contains("租金："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            // Price covers both sale and rent rows. The payment-mode select exists
                            // only on the rent form, so it is filled only for rentals, using the
                            // To58String form of Payment.
                            curPage.SetValue(
                                "H_Price",
                                CurrentHouseData.Price.ToString()
                                );
                            if (CurrentHouseData.DataType == HouseDataType.Rent)
                            {
                                eles = trTag.GetElementsByTagName("select");
                                curPage.SetValue("H_PayMode", CurrentHouseData.RentData.Payment.To58String());
                            }
                        }
                        else if (trHtml.Contains("房屋状况："))
                        {
                            eles = trTag.GetElementsByTagName("select");

                            // The first select takes SubTypeName and falls back to option index 2.
                            // The second takes ShortHouseOri and falls back to its last option,
                            // since -1 means last in SelectText.
                            SelectText(eles[0], eles[0].Id, CurrentHouseData.SubTypeName, 2);//工抵房
                            SelectText(eles[1], eles[1].Id, CurrentHouseData.ShortHouseOri, -1);//南北

                            eles = trTag.GetElementsByTagName("input");
                            // The field is addressed by the element's id rather than a fixed name;
                            // it is assumed to match the form field name.
                            curPage.SetValue(
                                eles[0].Id,
                                CurrentHouseData.BuildArea.ToString()
                                );
                        }
                        else if (trHtml.Contains("补充说明："))
                        {
                            eles = trTag.GetElementsByTagName("textarea");

                            // The description is cut to 200 characters.
                            curPage.SetValue(
                                eles[0].Id,
                                CrawlHelper.SubString(CurrentHouseData.ContentText, 200)
                                );
                        }
                        else if (trHtml.Contains("房屋配置："))
                        {
                            eles = trTag.GetElementsByTagName("input");

                            // Ticks each amenity checkbox whose following text matches an entry in
                            // HouseHave.
                            curPage.SelectedCheckboxByNextText(
                                eles[0],
                                CurrentHouseData.RentData.HouseHave
                                );
                        }
                        else if (trHtml.Contains("电话："))
                        {
                            eles = trTag.GetElementsByTagName("input");
                            // The account's mobile number fills the phone input, and the
                            // contact-time select is set to the phone-appointment option, falling
                            // back to the last option.
                            curPage.SetValue(
                                eles[0].Id,
                                this.MobileNo
                                );

                            eles = trTag.GetElementsByTagName("select");

                            SelectText(eles[0], eles[0].Id, "电话预约", -1);
                        }
                        else if (trHtml.Contains("联系人："))
                        {
                            eles = trTag.GetElementsByTagName("input");
                            // The contact name is the display name of the current application
                            // user.
                            curPage.SetValue(
                                eles[0].Id,
                                HouseGlobal.CurrentUser.DisplayName
                                );
                        }
                        else if (trHtml.Contains("有效期："))
                        {
                            eles = trTag.GetElementsByTagName("select");

                            // Validity is set to the 15-day option, falling back to option index 2
                            // when no option text matches.
                            SelectText(eles[0], eles[0].Id, "15天", 2);
                        }
                    }

                    // At most the first six images are uploaded. For example, nine images leave
                    // only indexes 0 through 5.
                    var imageList = CurrentHouseData.AllImages;
                    if (imageList.Count > 6)
                    {
                        imageList = imageList.GetRange(0, 6);
                    }

                    var sessionDict = new Dictionary<string, string>();
                    var headers = new Dictionary<string, string>();

                    // The upload session id is taken from the form page when present, otherwise
                    // from the upload page's script variable. If both searches fail, no _SessionID
                    // is sent.
                    string sessionID = null;
                    var guidPage = this.PostHelper.DownloadString("http://www.ccgoufang.com/zcms/esf/esfUpload.zhtml?SiteID=3&id=1");
                    if (CrawlHelper.TrySubString(pageSource, "ASPSESSID\" : \"", "\"", ref sessionID))
                    {
                        sessionDict["_SessionID"] = sessionID;
                    }
                    else
                    {
                        if (CrawlHelper.TrySubString(guidPage, "var _ZUploaderSessionID='", "'", ref sessionID))
                        {
                            sessionDict["_SessionID"] = sessionID;
                        }
                    }

                    // Multipart fields sent with every upload, imitating the site's Flash
                    // uploader. Only Filename changes per image.
                    sessionDict["_Method"] = "TB_esf_House.uploadFile";
                    sessionDict["_ZUploader_Total"] = "1";
                    sessionDict["Upload"] = "Submit Query";
                    sessionDict["_ZUploder_TaskID"] = "1431063591557AD46A2DF353C295AA9E767C0395BC81F";
                    sessionDict["SiteID"] = "3";

                    sessionDict["_ZUploder_TaskID"] = "Submit Query";
                    
                    // The user agent names a Flash client, matching the uploader the form expects.
                    headers["User-Agent"] = "Shockwave Flash";
                    // Uploads go to the ZUploader path resolved against the current form URL, with
                    // the form URL as referer.
                    var contextUrl = GetContextUrl(this.CurUrl, "/zcms/ZUploader.zhtml");

                    // imageIndex advances only on a non-empty reply, so pic fields stay
                    // consecutive. If the second of three uploads returns nothing, the third image
                    // fills pic1.
                    int imageIndex = 0;
                    foreach (var item in imageList)
                    {
                        sessionDict["Filename"] = Path.GetFileName(item.LocalImage);
                        var result = UploadImage(item, sessionDict, headers, contextUrl, this.CurUrl, "Filedata", "application/octet-stream");

                        if (!string.IsNullOrEmpty(result))
                        {
                            string imageUrl = string.Empty;
                            // Two reply formats are accepted: a URL inside a CDATA section, or an
                            // '@'-separated record whose text before the first '@' is stored. A
                            // reply matching neither still advances imageIndex but sets no pic
                            // field.
                            if (CrawlHelper.TrySubString(result, "CDATA[", "]", ref imageUrl))
                            {
                                curPage.SetValue(
                                "pic" + imageIndex,
                                imageUrl
                                );
                            }
                            else
                            {
                                //'4e1443c2-e993-4a86-916b-74adffed7e96@todg1.smallphoto.jpg@todg1@1'
                                //'4e1443c2-e993-4a86-916b-74adffed7e96@todg1.jpg@todg1@0'
                                var firstIndex = result.IndexOf('@');
                                if (firstIndex >= 0)
                                {
                                    imageUrl = result.Substring(0, firstIndex);

                                    curPage.SetValue(
                                    "pic" + imageIndex,
                                    imageUrl
                                    );
                                }
                            }

                            imageIndex++;
                        }
                    }

                    // If the form has an AuthCode field, the user is asked for a posting captcha.
                    // Since login is done by then, the typed code reaches SubmitPost; otherwise
                    // SubmitPost runs now with no code.
                    var codeField = curPage.GetFieldByName("AuthCode");
                    if (codeField == null)
                    {
                        this.SubmitPost(string.Empty);
                    }
                    else
                    {
                        UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码"));
                    }
                }
                else
                {
                    LogManager.Error(Tag + "PostHouseData:" + pageSource);
                    PostNext("本日发布量达到上限");
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Sends every field of curPage as one JSON payload to the invoke endpoint's add method. It
        /// then checks for the success text, and on success it looks up the new listing's detail
        /// link and id on the management page.
        /// </summary>
        private void SubmitPost(string imageCode)
        {
            // An empty code means the form had no captcha, so AuthCode is left as parsed.
            if (!string.IsNullOrEmpty(imageCode))
            {
                curPage.SetValue("AuthCode", imageCode);
            }

            var page = new HousePostWebPage();
            page.SetValue("_ZVING_METHOD", "TB_esf_House.add");

            var param = new Hashtable();
            Dictionary<string, string> formValuesDict = new Dictionary<string, string>();
            // Fields sharing a name are joined with commas, as checkbox groups need. For example,
            // two fields named X with values a and b become X = "a,b".
            foreach (var item in curPage.Fields)
            {
                string itemValue = string.Empty;
                if (formValuesDict.TryGetValue(item.FieldName, out itemValue))
                {
                    itemValue = itemValue + "," + item.FieldValue;
                    formValuesDict[item.FieldName] = itemValue;
                }
                else
                {
                    formValuesDict[item.FieldName] = item.FieldValue;
                }
            }

            foreach (var item in formValuesDict)
            {
                param.Add(item.Key, item.Value);
            }

            page.SetValue("_ZVING_DATA", JSON.JsonEncode(param));
            page.SetValue("_ZVING_URL", "/zcms/esf/sendinfo");

            string submitResult = string.Empty;
            var action = curPage.Form.GetAttributeString("action", string.Empty);
            // The post always goes to the invoke endpoint resolved against CurUrl.
            action = GetContextUrl(this.CurUrl, "/zcms/ajax/invoke");
            this.PostHelper.PostForm(action, page, ref submitResult);

            if (!string.IsNullOrEmpty(submitResult))
            {
                if (submitResult.Contains("成功"))
                {
                    if (this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(true, string.Empty);
                        this.InputImageCodeCallbackHandler = null;
                    }

                    string postId = null;
                    string detailUrl = null;
                    // The first link with the view text on the management page is taken as the new
                    // listing. If the page is empty or has no such link, detailUrl and postId stay
                    // null but the post still counts as successful.
                    submitResult = this.PostHelper.DownloadString(manageUrl);
                    if (!string.IsNullOrEmpty(submitResult))
                    {
                        HtmlDocument doc = HtmlDocument.Create(submitResult);
                        foreach (var aTag in doc.GetElementsByTagName("a"))
                        {
                            if (CrawlHelper.ContainsString(aTag.Text, "查看"))
                            {
                                var href = aTag.GetAttributeString("href", string.Empty);

                                detailUrl = GetContextUrl(manageUrl, href);

                                // One trailing slash is dropped before taking the last path
                                // segment, so "/info/123/" and "/info/123" both give the id "123".
                                if (href.EndsWith("/")) {
                                    href = href.Substring(0, href.Length - 1);
                                }
                                var lastIndex = href.LastIndexOf('/');
                                postId = href.Substring(lastIndex + 1);
                                break;
                            }
                        }
                    }
                    
                    this.ItemPostStop(HousePostStatus.Create(true, detailUrl, postId));
                }
                else
                {
                    string submitError = null;
                    // Errors are looked for first in a script alert, then in the JSON message
                    // field. If neither is found, the generic form error is used and the reply is
                    // logged.
                    if (!CrawlHelper.TrySubString(submitResult, "alert('", "'", ref submitError))
                    {
                        CrawlHelper.TrySubString(submitResult, "\"_ZVING_MESSAGE\":\"", "\"", ref submitError);
                    }

                    if (string.IsNullOrEmpty(submitError))
                    {
                        submitError = StringResource.FormError;
                        LogManager.Error(Tag + "PostHouseData 2:" + submitResult);
                    }

                    // As in SubmitLogin, a captcha error keeps the prompt open for another try,
                    // while any other error closes it and moves on to the next item.
                    if (submitError.Contains("验证码") && this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(false, submitError);
                        this.InputImageCodeCallbackHandler = null;
                    }
                    else
                    {
                        if (this.InputImageCodeCallbackHandler != null)
                        {
                            this.InputImageCodeCallbackHandler(true, string.Empty);
                            this.InputImageCodeCallbackHandler = null;
                        }
                        
                        PostNext(submitError);
                    }
                }
            }
            else
            {
                this.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }
        /// <summary>
        /// Sets a select field to the option matching text. Options are searched from last to
        /// first, first for an exact match and then for one containing the text. If neither
        /// matches, the option at defaultIndex is used, where -1 means the last option. The
        /// option's value attribute is preferred, with its text as the fallback.
        /// </summary>
        private void SelectText(HtmlElement ele, string fieldName, string text, int defaultIndex)
        {
            bool selected = false;

            // The field is blanked first, so when nothing matches and defaultIndex is out of range
            // the field is submitted empty.
            curPage.SetValue(fieldName, "");
            var field = curPage.GetFieldByName(fieldName);
            var options = ele.GetElementsByTagName("option");

            // Scanning backwards means that among several matching options the last one wins.
            for (int i = options.Count - 1; i > -1; i--)
            {
                var option = options[i];
                if (CrawlHelper.EqualsString(option.Text, text))
                {
                    field.FieldValue = option.GetAttributeString("value", string.Empty);
                    if (string.IsNullOrEmpty(field.FieldValue))
                    {
                        field.FieldValue = option.Text;
                    }
                    selected = true;
                    break;
                }
            }

            if (!selected)
            {
                for (int i = options.Count - 1; i > -1; i--)
                {
                    var option = options[i];
                    if (CrawlHelper.ContainsString(option.Text, text))
                    {
                        field.FieldValue = option.GetAttributeString("value", string.Empty);
                        if (string.IsNullOrEmpty(field.FieldValue))
                        {
                            field.FieldValue = option.Text;
                        }
                        selected = true;
                        break;
                    }
                }
            }

            // The default applies only when an option at that index exists. With three options,
            // defaultIndex 2 picks the third, while defaultIndex 5 leaves the field blank; -1
            // passes whenever there is at least one option.
            if (!selected && options.Count > defaultIndex && options.Count > 0)
            {
                if (defaultIndex == -1)
                {
                    defaultIndex = options.Count - 1;
                }
                field.FieldValue = options[defaultIndex].GetAttributeString("value", string.Empty);
                if (string.IsNullOrEmpty(field.FieldValue))
                {
                    field.FieldValue = options[defaultIndex].Text;
                }
            }
        }
    }
}
