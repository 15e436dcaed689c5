/*
 * Automates signing in to one property listing site and publishing, refreshing or deleting a
 * listing by driving its ASP.NET forms. LoginProc fills the login page and either asks the user
 * for an image code or submits at once. SubmitLogin follows the site's script redirects to find
 * the posting page, which it keeps in sellUrl. PostHouseData loads that page, posts back once for
 * the chosen property, fills rows by their label text, uploads images and hands off to SubmitForm.
 * curPage carries the form between these steps, and InputImageCodeCallback sends a typed code to
 * login or to posting depending on _isLogin.
 */
using HouseCommon;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;


namespace HouseClient
{
    /// <summary>
    /// 福建泉州泉州丰泽房网
    /// </summary>
    public class Qz0595Post : HousePostBase
    {
        /// <summary>
        /// Prefix for log messages written by this class.
        /// </summary>
        string Tag = "Qz0595Post.";
        /// <summary>
        /// Overwritten by each workflow (login, posting, refresh and delete), so only one of them
        /// can use it at a time.
        /// </summary>
        HousePostWebPage curPage = null;//保存当前页面

        string loginUrl = "http://www.litiannet.com/rzlogin.aspx?backurl=www.0595qz.com/info/agency/LoginSuccess.aspx?hylx=fang";
        /// <summary>
        /// Starts as the default posting page; SubmitLogin may replace it with the URL reached
        /// after login, and CheckLogin and PostHouseData read the replaced value.
        /// </summary>
        string sellUrl = "http://www.0595qz.com/info/addinfo.aspx";
        /// <summary>
        /// Agency list page set by RefreshHouseData and RemoteDeleteHouseData;
        /// RefreshOrDeleteHouseList reads it as the base and referer for its postbacks, so it must
        /// be set before that method runs.
        /// </summary>
        string url = string.Empty;
        /// <summary>
        /// Pages are read as gb2312 by default; SubmitLogin later switches the helper's encoding.
        /// </summary>
        public Qz0595Post()
            : base(Encoding.GetEncoding("gb2312"))
        {
            this.YzmFileName = "0595.cds";
        }
        /// <summary>
        /// Checks against the current sellUrl and the category label, so after a login that changed
        /// sellUrl the check uses the page actually used for posting.
        /// </summary>
        public override bool CheckLogin()
        {
            return base.CheckLogin(sellUrl, "信息类别：");
        }
        #region 登陆
        protected override void LoginProc()
        {
            string body = this.PostHelper.DownloadString(loginUrl); //读取登陆页面
            // Later relative form actions and the image-code referer are resolved against the
            // login page.
            this.CurUrl = loginUrl;
            if (string.IsNullOrEmpty(body))
            {
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开"); return;
            }
            this.curPage = HousePostWebPage.Create(body);
            this.curPage.SetValue("txtusername", base.CurrentSiteUser.UserName);
            this.curPage.SetValue("txtpwd", base.CurrentSiteUser.Password);
            // The code box decides the route: if present, the user is shown a fresh image and the
            // typed code comes back through InputImageCodeCallback, which calls SubmitLogin
            // because _isLogin is still false.
            TextField t = this.curPage.GetFieldByName("txtyzm");
            if (t != null)
            {
                this.UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
            }
            else
            {
                this.SubmitLogin(string.Empty);
            }
        }
        /// <summary>
        /// Posts the filled login form and follows up to two script redirects; the outcome goes to
        /// LoginCallback and, where a code was asked for, to the stored code callback.
        /// </summary>
        private void SubmitLogin(string imgCode)
        {
            this.curPage.SetValue("txtyzm", imgCode);
            string body = string.Empty;
            string url = this.curPage.Form.GetAttributeString("action", string.Empty);
            // A relative form action is resolved against the login page URL kept in CurUrl.
            url = GetContextUrl(this.CurUrl, url);
            // ASP.NET reads a posted button name as the button that was clicked, so the names of
            // the other buttons and header controls are dropped and the form posts only the login
            // fields.
            this.curPage.Remove("Button_reg");
            this.curPage.Remove("top1$Seach");
            this.curPage.Remove("TopForm$login");
            this.curPage.Remove("Submit2");
            this.curPage.Remove("gSms");
            this.curPage.Remove("Button2");
            this.PostHelper.BrowseModel.KeepAlive = true;
            // Only the login post is sent as UTF-8; afterwards the helper is left on GBK, not the
            // gb2312 passed to the constructor, and the list URLs built later are encoded with it.
            this.PostHelper.HtmEncoding = Encoding.UTF8;
            this.PostHelper.PostForm(url, loginUrl, this.curPage, null, out body);
            this.PostHelper.HtmEncoding = Encoding.GetEncoding("gbk");
            // With no response, any pending code callback is closed with true and cleared, so the
            // failure is reported once, through LoginCallback.
            if (string.IsNullOrEmpty(body))
            {
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开"); return;
            }
            // First hop: a script assignment to the success page, resolved against loginUrl.
            if (body.Contains("/LoginSuccess.aspx"))
            {
                CrawlHelper.TrySubString(body, ".location='", "'", out url);
                url = GetContextUrl(this.loginUrl, url);
                body = this.PostHelper.DownloadString(url, url);
            }
            // Second hop: a location.href to the posting page, resolved against whatever URL the
            // helper ended on.
            if (body.Contains("addinfo.aspx"))
            {
                CrawlHelper.TrySubString(body, "location.href='", "'", out url);
                url = GetContextUrl(this.PostHelper.Url, url);
                body = this.PostHelper.DownloadString(url, url);
            }
            // Login counts as successful if the page shows the admin-entry text or the helper has
            // already landed on the posting page.
            if (body.Contains("进入管理后台") || this.PostHelper.Url.Contains("info/addinfo.aspx"))
            {
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                // Landing on the posting page keeps its full URL, query included, for later posts.
                if (this.PostHelper.Url.Contains("info/addinfo.aspx"))
                {
                    sellUrl = this.PostHelper.Url;
                }
                else
                {
                    // Otherwise the first anchor whose text holds the admin-entry label gives the
                    // posting URL.
                    HtmlDocument doc = HtmlDocument.Create(body);
                    foreach (HtmlElement e in doc.GetElementsByTagName("a"))
                    {
                        if (CrawlHelper.ContainsString(e.Text, "进入管理后台"))
                        {
                            sellUrl = GetContextUrl(sellUrl, e.GetAttributeString("href", string.Empty));

                            // A peopleadd link is rewritten to the posting page with the same id,
                            // e.g. ".../peopleadd.aspx?id=12" becomes ".../addinfo.aspx?id=12".
                            if (sellUrl.StartsWith("http://www.0595qz.com/info/peopleadd.aspx"))
                            {
                                sellUrl = "http://www.0595qz.com/info/addinfo.aspx?id=" + HouseHelper.Instance.GetUrlParamByName(sellUrl, "id");
                            }
                            break;
                        }
                    }
                }
                // An empty "chestr" cookie is set for the whole domain before success is reported.
                this.PostHelper.SetCookie(new System.Net.Cookie("chestr", "", "/", ".0595qz.com"));
                this.LoginCallback(true, string.Empty);

            }
            else
            {
                // The failure text is the first alert('...') message; without one the body is
                // logged and a generic user error is used.
                string msg = null;
                if (!CrawlHelper.TrySubString(body, "alert('", "'", out msg))
                {
                    LogManager.Error(Tag + "LoginProc:" + body);
                    msg = StringResource.LoginErrorUser;
                }
                // A code-related message goes only to the pending code callback with false so the
                // user can retry; LoginCallback is not called in that case.
                if (msg.Contains("验证码") && InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(false, msg);
                    InputImageCodeCallbackHandler = null; 
                }
                else
                {
                    // Any other failure closes the code callback with true and ends the login
                    // through LoginCallback.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null; 
                    }
                    this.LoginCallback(false, msg);
                }
            }
        }
        #endregion

        #region 发布房源
        /// <summary>
        /// Fills and submits the posting form for CurrentHouseData; requires a prior successful
        /// login so that sellUrl points at the working posting page.
        /// </summary>
        protected override void PostHouseData()
        {
            string body = this.PostHelper.DownloadString(sellUrl);
            // The posting page becomes the referer and the base for relative URLs in SubmitForm
            // and the image uploads.
            this.CurUrl = sellUrl;
            string sessionID = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                this.curPage = HousePostWebPage.Create(body);
                // A first postback with Drop_fw as event target selects the property by Wymc.
                // Button_add is removed so the server treats the post as a dropdown change and not
                // as a submit, and the returned page, re-rendered for that selection, replaces
                // curPage.
                this.curPage.SetValue("__EVENTTARGET", "Drop_fw");
                TextField drop_fw = this.curPage.GetFieldByName("Drop_fw");
                this.curPage.SetSelectByText(drop_fw.Ele, this.CurrentHouseData.Wymc);
                this.curPage.Remove("Button_add");
                this.curPage.Remove("top1$Seach");
                this.curPage.SetValue("top1$TextBox1", string.Empty);
                this.PostHelper.PostForm(sellUrl, this.curPage, out body);
                this.curPage = HousePostWebPage.Create(body);
                // The upload session value is read from the page script; when absent, a fixed
                // fallback value is used.
                if (!CrawlHelper.TrySubString(body, "\"ASPSESSID\": \"", "\"", out sessionID))
                {
                    sessionID = "czbgylaonhj2lx55a2dso1a5";
                }
                this.curPage.SetValue("top1$TextBox1", string.Empty);
                // Rows are matched by label text and only the first matching branch runs, so order
                // matters: "在层次：" is a substring of "所在层次：", and a row holding both the category
                // and floor labels is deliberately left untouched.
                foreach (HtmlElement tr in this.curPage.Form.GetElementsByTagName("tr"))
                {
                    string text = tr.Text;
                    if (text.Contains("信息类别：") && text.Contains("所在层次："))
                    {

                    }
                    else if (text.Contains("信息类别："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("select");
                        // The category is "出售" for sales and the rent type text otherwise; with
                        // more than two selects, the second takes Wymc and the third the community
                        // name.
                        this.curPage.SetSelectByText(inputList[0], this.CurrentHouseData.DataType == HouseDataType.Sell ? "出售" : this.CurrentHouseData.RentData.RentTypeString, 1);
                        if (inputList.Count > 2)
                        {
                            this.curPage.SetSelectByText(inputList[1], this.CurrentHouseData.Wymc);
                            this.curPage.SetFieldValue(inputList[2], this.CurrentHouseData.CommName);
                        }

                    }
                    else if (text.Contains("位："))
                    {
                        // In the location row the first select takes Wymc; the community name goes
                        // to a second select if there is one, otherwise the area name goes to the
                        // first text input.
                        List<HtmlElement> inputList = tr.GetElementsByTagName("select");
                        this.curPage.SetSelectByText(inputList[0], this.CurrentHouseData.Wymc);
                        if (inputList.Count > 1)
                        {
                            this.curPage.SetFieldValue(inputList[1], this.CurrentHouseData.CommName);
                        }
                        else
                        {
                            inputList = tr.GetElementsByTagName("input");
                            if (inputList.Count > 0)
                            {
                                this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.AreaName);
                            }
                        }
                    }
                    else if (text.Contains("积："))
                    {
                        // Area and price go to the first two inputs, and the unit select is "万元"
                        // for sales, "元/月" otherwise.
                        List<HtmlElement> inputList = inputList = tr.GetElementsByTagName("input");
                        this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.BuildArea + string.Empty);
                        this.curPage.SetFieldValue(inputList[1], this.CurrentHouseData.Price.ToString());

                        inputList = tr.GetElementsByTagName("select");
                        this.curPage.SetSelectByText(inputList[0], this.CurrentHouseData.DataType == HouseDataType.Sell ? "万元" : "元/月", 3);

                    }
                    else if (text.Contains("于："))
                    {
                        List<HtmlElement> inputList = inputList = tr.GetElementsByTagName("input");
                        // The first input of this row takes the house age.
                        this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.HouseAge + string.Empty);
                    }
                    else if (text.Contains("小区或地段："))
                    {
                        // The area name goes to the first input; the layout select, if present,
                        // takes the text from GetHouseType.
                        List<HtmlElement> inputList = inputList = tr.GetElementsByTagName("input");
                        this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.AreaName);
                        inputList = tr.GetElementsByTagName("select");
                        if (inputList.Count > 0)
                        {
                            this.curPage.SetSelectByText(inputList[0], GetHouseType(this.CurrentHouseData.HouseType));
                        }
                    }
                    else if (text.Contains("房源配置："))
                    {

                        List<HtmlElement> inputList = inputList = tr.GetElementsByTagName("input");
                        // Checkboxes from the fourth input on are ticked by matching their
                        // following text against RentData.HouseHave.
                        this.curPage.SelectedCheckboxByNextText(inputList[3], this.CurrentHouseData.RentData.HouseHave, false);
                    }
                    else if (text.Contains("在层次："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("select");
                        HouseFloor floor = this.CurrentHouseData.HouseFloor;
                        // Both floor selects are matched by option value, not text: the floor
                        // number and the building's floor count, as decimal strings.
                        this.curPage.SetSelectByValue(inputList[0], floor.FloorNum.ToString());
                        this.curPage.SetSelectByValue(inputList[1], floor.ProFloor.ToString());
                    }
                    else if (text.Contains("房产类型："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("select");
                        HouseFloor floor = this.CurrentHouseData.HouseFloor;
                        // The type select takes GetHouseType's text and the first input the built
                        // area.
                        this.curPage.SetSelectByText(inputList[0], GetHouseType(this.CurrentHouseData.HouseType));

                        inputList = tr.GetElementsByTagName("input");
                        this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.BuildArea.ToString());
                    }
                    else if (text.Contains("装潢标准："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("select");
                        HouseFloor floor = this.CurrentHouseData.HouseFloor;
                        string fitTypeName = null;

                        // Maps the short fitment code to the site's wording: "中" becomes "普", "精"
                        // and "豪" become "高", and any other value is used as is.
                        switch (this.CurrentHouseData.ShortGanjiFitmentType)
                        {
                            case "中":
                                fitTypeName = "普";
                                break;
                            case "精":
                            case "豪":
                                fitTypeName = "高";
                                break;
                            default:
                                fitTypeName = this.CurrentHouseData.ShortGanjiFitmentType;
                                break;
                        }
                        this.curPage.SetSelectByText(inputList[0], fitTypeName);
                    }
                    else if (text.Contains("价格："))
                    {
                        List<HtmlElement> inputList = inputList = tr.GetElementsByTagName("input");
                        this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.HouseAge + string.Empty);
                        this.curPage.SetFieldValue(inputList[1], ((int)this.CurrentHouseData.Price)+string.Empty);

                        inputList = tr.GetElementsByTagName("select");
                        this.curPage.SetSelectByText(inputList[0], this.CurrentHouseData.DataType == HouseDataType.Sell ? "万元" : "元/月", 3);//万元
                    }
                    else if (text.Contains("合作："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("select");
                        // The cooperation select is set to the option matching "欢迎".
                        this.curPage.SetSelectByText(inputList[0], "欢迎", 1);
                    }
                    else if (text.Contains("电话："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("input");
                        // Contact name and mobile number fill the first two inputs.
                        this.curPage.SetFieldValue(inputList[0], this.DisplayName);
                        this.curPage.SetFieldValue(inputList[1], this.MobileNo);
                    }
                    else if (text.Contains("标题："))
                    {
                        {
                            List<HtmlElement> inputList = tr.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.Title);
                        }
                    }
                    else if (text.Contains("介绍："))
                    {
                        {
                            List<HtmlElement> inputList = tr.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputList[0], this.CurrentHouseData.Content);
                        }
                    }
                    else if (text.Contains("注："))
                    {
                        List<HtmlElement> inputList = tr.GetElementsByTagName("textarea");
                        // The remark textarea gets ContentText shortened by CrawlHelper.SubString
                        // with a limit of 90.
                        this.curPage.SetFieldValue(inputList[0], CrawlHelper.SubString(this.CurrentHouseData.ContentText, 90));
                    }
                }

                // Every image is uploaded before the form is submitted, each as a multipart
                // "Filedata" part with the file name, the session value found above and a fixed
                // Upload field, using the posting page as referer.
                List<HouseImage> images = this.CurrentHouseData.AllImages;
                string uploadUrl = "http://www.0595qz.com/info/agency/upload.aspx";
                foreach (HouseImage imageInfo in images)
                {
                    Dictionary<string, string> fieldNearItems = new Dictionary<string, string>();
                    fieldNearItems["Filename"] = Path.GetFileName(imageInfo.LocalImage);
                    fieldNearItems["ASPSESSID"] = sessionID;
                    fieldNearItems["Upload"] = "Submit Query";
                    string txt = this.UploadImage(imageInfo, fieldNearItems, null, uploadUrl, this.CurUrl, "Filedata", "application/octet-stream");
                }

                // If the form has a posting code box, AutoYzmInfo is given SubmitForm as the step
                // that receives the code; otherwise the form is submitted at once with no code.
                if (this.curPage.GetFieldByName("TextBox_yzm") != null)
                {
                    this.AutoYzmInfo("请输入发布验证码", new Action<string>(SubmitForm));
                }
                else
                {
                    this.SubmitForm(string.Empty);
                }
            }
            else
            {
                // An empty posting page ends this item with the network message.
                this.PostNext("请确认网络连接是否正确，并且检查服务是否打开"); return;
            }




        }
        /// <summary>
        /// Keeps the callback for the submit step to complete, then resumes posting if already
        /// logged in, otherwise the login.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            if (this._isLogin)
            {
                this.SubmitForm(imageCode);
            }
            else
            {
                this.SubmitLogin(imageCode);
            }
        }
        /// <summary>
        /// Submits the filled posting form, retries once with a plain-text description, then looks
        /// up the new listing's URL and id on the agency list page.
        /// </summary>
        private void SubmitForm(string code)
        {
            // An empty code leaves the code box as the page had it.
            if (!string.IsNullOrEmpty(code))
            {
                this.curPage.SetValue("TextBox_yzm", code);
            }

            // Header login and search fields are dropped, and the Drop_fw event target from the
            // earlier postback is cleared so this post is a plain submit.
            this.curPage.Remove("top1$username");
            this.curPage.SetValue("__EVENTTARGET", "");
            this.curPage.SetValue("top1$TextBox1", "");
            this.curPage.Remove("top1$password");
            this.curPage.Remove("top1$login");
            this.curPage.Remove("top1$Seach");
            string url = this.curPage.Form.GetAttributeString("action", string.Empty);
            url = GetContextUrl(this.CurUrl, url);
            string body = null;
            this.PostHelper.BrowseModel.KeepAlive = true;
            this.PostHelper.PostForm(url, this.CurUrl, this.curPage, null, out body);
            // An empty reply moves on with DoNext without touching the code callback.
            if (string.IsNullOrEmpty(body))
            {
                this.DoNext();
                return;
            }

            // Without the success text, the form is posted once more with TextBox_meno set to
            // plain text, e.g. "<p>A</p><p>B</p>" becomes "\r\nA\r\nB" and, after inner text and
            // Trim, "A\r\nB".
            if (!body.Contains("发布成功"))
            {
                Regex reg = new Regex("<br>|<p>", RegexOptions.IgnoreCase);
                string houseContent = reg.Replace(this.CurrentHouseData.Content, "\r\n");
                Regex reg2 = new Regex("</p>", RegexOptions.IgnoreCase);
                houseContent = reg2.Replace(houseContent, string.Empty);
                houseContent = HouseHelper.Instance.GetInnerText(houseContent).Trim();
                this.curPage.SetValue("TextBox_meno", houseContent);
                this.PostHelper.PostForm("http://www.0595qz.com/info/addinfo.aspx", this.CurUrl, this.curPage, null, out body);
            }

            // On success the list page for the listing type is fetched, with the type word
            // URL-encoded in the helper's current encoding, to find the new listing's link.
            if (body.Contains("发布成功"))
            {
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                string responseText0 = null;
                this.PostHelper.DownloadString(
                    "http://www.0595qz.com/info/agency/zjadmin.aspx?Type=" + System.Web.HttpUtility.UrlEncode(this.CurrentHouseData.DataType == HouseDataType.Sell ? "出售" : "出租", this.PostHelper.HtmEncoding),
                    this.CurUrl, null, out body, out responseText0);
                HtmlDocument htmlDoc = HtmlDocument.Create(body);
                string houseUrl = null;
                string houseID = null;
                // The first anchor whose href contains "/detial.aspx?ID=" (any case) gives the
                // listing URL and its id parameter; if none matches, both stay null.
                foreach (HtmlElement ele in htmlDoc.GetElementsByTagName("a"))
                {
                    string mlink = ele.GetAttributeString("href", string.Empty);
                    if (mlink.IndexOf("/detial.aspx?ID=", StringComparison.InvariantCultureIgnoreCase) > -1)
                    {
                        houseUrl = GetContextUrl("http://www.0595qz.com/info/agency/zjadmin.aspx", mlink);
                        houseID = HouseHelper.Instance.GetUrlParamByName(houseUrl, "id");
                        break;
                    }
                }
                // The URL is decoded and then the two type words are put back as fixed
                // percent-encoded sequences; a null URL passes through both steps as null.
                houseUrl = System.Web.HttpUtility.UrlDecode(houseUrl);
                if (houseUrl != null) houseUrl = houseUrl.Replace("出售","%B3%F6%CA%DB").Replace("出租","%B3%F6%D7%E2");
                this.ItemPostStop(HousePostStatus.Create(true, houseUrl, houseID));
            }
            else
            {
                // The failure text comes from the first alert; without one the body is logged and
                // the generic form error is used.
                string msg = null;
                if (!CrawlHelper.TrySubString(body, "alert('", "'", out msg))
                {
                    LogManager.Error(Tag + "LoginProc:" + body);
                    msg = StringResource.FormError;
                }

                // A code-related failure goes to the pending callback with false; with no callback
                // pending, a new code is requested through AutoYzmInfo with SubmitForm again as
                // the next step.
                if (msg.Contains("验证码"))
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(false, msg);
                        InputImageCodeCallbackHandler = null;
                    }
                    else
                    {
                        this.AutoYzmInfo("请输入发布验证码", new Action<string>(SubmitForm));
                    }
                }
                else
                {
                    // Any other failure closes the callback with true and moves to the next item
                    // with the message.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    this.PostNext(msg);
                }
            }

        }
        #endregion
        #region GetImage
        /// <summary>
        /// The image URL is built on the login page's host with a fixed query value, and the
        /// current page is sent as referer.
        /// </summary>
        public override System.Drawing.Image ReGetImageCode()
        {
            string url = GetContextUrl(loginUrl, "/RandomImage.aspx?r=580");
            return this.PostHelper.GetImage(url, this.CurUrl);
        }
        /// <summary>
        /// Calls the callback at once with the synchronously fetched image.
        /// </summary>
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(this.ReGetImageCode());
        }
        #endregion

        /// <summary>
        /// Second-hand homes: one room gives "一室一厅" if it has a living room, else "一室一卫" if it has
        /// a toilet, else "单人间". Three to five rooms give the upper-case numeral plus "室二厅", "室一厅"
        /// or "室户" by living-room count, e.g. 3 rooms and 2 living rooms give CovertIntToToUpper(3)
        /// + "室二厅". Any other room count, two included, gives "公寓楼".
        /// </summary>
        private string GetHouseType(HouseType type)
        {
            if (this.CurrentHouseData.SubType == HouseDataSubType.SecondHouse)
            {
                if (type.RoomCount == 1)
                {
                    if (type.OfficeCount > 0)
                    {
                        return "一室一厅";
                    }
                    else if (type.ToiletCount > 0)
                    {
                        return "一室一卫";
                    }
                    else
                    {
                        return "单人间";
                    }
                }
                else if (type.RoomCount > 2 && type.RoomCount < 6)
                {
                    string room = CrawlHelper.CovertIntToToUpper(type.RoomCount);
                    if (type.OfficeCount > 1)
                    {
                        return room + "室二厅";
                    }
                    else if (type.OfficeCount > 0)
                    {
                        return room + "室一厅";
                    }
                    else
                    {
                        return room + "室户";
                    }
                }
                else
                    return "公寓楼";
            }
            else if (this.CurrentHouseData.SubType == HouseDataSubType.Land)
            {
                return "空地";
            }
            else if (this.CurrentHouseData.SubType == HouseDataSubType.CommerceHouse)
            {
                return "店面";
            }

            return this.CurrentHouseData.SubTypeName;
        }
        /// <summary>
        /// Below 1 gives "地下室", 1 to 20 give e.g. "5层", and 21 or more give "不限".
        /// </summary>
        private string GetFloorInfo(int floor)
        {
            if (floor < 1)
            {
                return "地下室";
            }
            else if (floor < 21)
            {
                return floor + "层";
            }
            return "不限";
        }

        #region 刷新

        /// <summary>
        /// Selects the list page for sale or rent listings, stores it in the url field and starts
        /// the page-by-page search for the listing to refresh.
        /// </summary>
        protected override void RefreshHouseData()
        {
            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
                url = "http://www.0595qz.com/info/agency/zjadmin.aspx?Type=出售";
            else
                url = "http://www.0595qz.com/info/agency/zjadmin.aspx?Type=出租";

            // The list page is its own referer.
            string body = this.PostHelper.DownloadString(url,url);
            RefreshOrDeleteHouseList(body, "refresh");


        }
        #endregion
        #region 删除
        /// <summary>
        /// Reports success or moves to the next item depending on RemoteDeleteHouseData.
        /// </summary>
        protected override void DeleteHouseData()
        {
            if (this.RemoteDeleteHouseData())
            {
                this.ItemPostStop(HousePostStatus.Create(true, "删除成功"));
            }
            else
            {
                this.PostNext("删除失败"); return;
            }
        }
        /// <summary>
        /// 搜索发布记录，如果存在则删除
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            string body = string.Empty;
            // Without a stored listing id there is nothing to look for, so the method returns
            // false at once.
            if (string.IsNullOrEmpty(this.CurDataRefId)) return false;
            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
                url = "http://www.0595qz.com/info/agency/zjadmin.aspx?Type=出售";
            else
                url = "http://www.0595qz.com/info/agency/zjadmin.aspx?Type=出租";

            string body1 = this.PostHelper.DownloadString(url, url);

            // The list form's action, resolved against the list URL, is where the postback goes;
            // if the form has no action, the list URL is used.
            string url0 = HousePostWebPage.Create(body1).Form.GetAttributeString("action", "");

            if (!string.IsNullOrEmpty(url0)) url0 = GetContextUrl(url, url0);
            else url0 = url;
            // The text from the listing id up to the next "出售<br />" is cut out, and the id
            // attribute that follows the confirmation text in that slice names the control to post
            // back.
            CrawlHelper.TrySubString(body1, this.CurDataRefId, "出售<br />", out body);


            string deleteId = string.Empty;
            CrawlHelper.TrySubString(body, "要刷新吗？');\" id=\"", "\"", out deleteId);


            // The postback reuses the whole list page form with that control as event target;
            // success means the reply contains "成功".
            curPage = HousePostWebPage.Create(body1);
            curPage.SetValue("__EVENTTARGET", deleteId);
            curPage.SetValue("__EVENTARGUMENT", "");
            base.PostHelper.PostForm(url0, url, curPage, null, out body1);
            if (string.IsNullOrEmpty(body1) || !body1.Contains("成功"))
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        #endregion

        /// <summary>
        /// Looks for CurDataRefId on the given list page and posts back that listing's control; if
        /// the id is not on this page, it moves to the next page and calls itself with the new
        /// page. stype is passed along unchanged to each call.
        /// </summary>
        private void RefreshOrDeleteHouseList(string body,string stype)
        {
            // The url field set by the caller is the referer and the paging target.
            string url0 = url;
            string body0= string.Empty;
            if (body.Contains(this.CurDataRefId))
            {
                string url2 = HousePostWebPage.Create(body).Form.GetAttributeString("action", "");
                if (!string.IsNullOrEmpty(url2)) url2 = GetContextUrl(url0, url2);
                else url2 = url0;

                CrawlHelper.TrySubString(body, this.CurDataRefId, "出售<br />",out body0);


                string deleteOrflashId = string.Empty;
                // Chooses which marker finds the control id for the action named by stype.
                if(stype=="refresh")
                CrawlHelper.TrySubString(body0, "要刷新吗？');\" id=\"", "\"", out deleteOrflashId);// 刷新
                else
               CrawlHelper.TrySubString(body0, "要刷新吗？');\" id=\"", "\"", out deleteOrflashId);// 删除


                curPage = HousePostWebPage.Create(body);
                curPage.SetValue("__EVENTTARGET", deleteOrflashId);
                curPage.SetValue("__EVENTARGUMENT", "");
                base.PostHelper.PostForm(url2, url0, curPage, null, out body);
                // Success is judged only by "成功" in the reply.
                if (!string.IsNullOrEmpty(body) && body.Contains("成功"))
                {
                    this.ItemPostStop(HousePostStatus.Create(true, "刷新成功"));
                }
                else
                {
                    this.PostNext("刷新失败");
                }
            }
            else
            {
                    int idx = 1;
                    // The pager reads as "current/total", e.g. "2/5" gives idx 3, which is at most
                    // 5, so page 3 is requested with AspNetPager1 as event target; once idx
                    // exceeds the total, the listing is reported as not found, so recursion depth
                    // is bounded by the page count.
                    CrawlHelper.TrySubString(body, "页次：<b>", "</b>", out body0);

                    string[] parr = body0.Split('/');
                    int pn = int.Parse(parr[1]);
                    idx = int.Parse(parr[0]);
                    idx++;
                    if (idx <= pn)
                    {
                        curPage = HousePostWebPage.Create(body);
                        curPage.SetValue("__EVENTTARGET", "AspNetPager1");
                        curPage.SetValue("__EVENTARGUMENT",  idx.ToString());
                        base.PostHelper.PostForm(url0, url0, curPage, null, out body);
                        RefreshOrDeleteHouseList(body, stype);
                    }
                    else
                    {
                        this.PostNext("没有找到发布的房源");
                    }
            }
        }
    }
}
