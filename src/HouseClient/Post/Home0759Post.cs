/*
 * Automates one user's account on a classified-housing site: logging in, filling and submitting a
 * listing form with one photo, and deleting or refreshing a posted item. LoginProc follows script
 * redirects to the login page, fills the login form, and either prompts for an image code or
 * submits at once. The image code returns through InputImageCodeCallback into SubmitLogin.
 * PostHouseData fills the listing form by matching row labels, then calls UploadImages and
 * SubmitPost. The shared curPage field carries each form from the step that builds it to the step
 * that submits it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Openlab.Utils.Html;
using HouseCommon;
using System.Drawing;

namespace HouseClient
{
    /// <summary>
    /// Results leave through base-class callbacks such as LoginCallback, PostNext and ItemPostStop
    /// rather than through return values.
    /// </summary>
    public class Home0759Post : HousePostBase
    {
        /// <summary>
        /// Prefix for log messages written by this poster.
        /// </summary>
        private string Tag = "Home0759Post.";

        /// <summary>
        /// Starts at the listing index page and is overwritten by LoginProc at each redirect hop.
        /// Later relative URLs and referers then resolve against the final login page.
        /// </summary>
        private string loginUrl = "http://www.0759home.com/esf/index.asp";

        /// <summary>
        /// Page holding the add-listing form. CheckLogin and UploadImages also use it as a base.
        /// </summary>
        private string sellUrl = "http://e.0759home.com/addh.asp";

        /// <summary>
        /// Form currently being filled. LoginProc, PostHouseData and RefreshHouseData replace it,
        /// and SubmitLogin and SubmitPost read whatever was set last.
        /// </summary>
        private HousePostWebPage curPage = null;

        /// <summary>
        /// Site pages are read and written as UTF-8.
        /// </summary>
        public Home0759Post()
            : base(Encoding.UTF8)
        {

        }

        protected override void LoginProc()
        {
            // The first response may be a stub page whose script sets self.location. The code
            // follows at most two such hops, resolving each target against the current loginUrl.
            string str = PostHelper.DownloadString(loginUrl);

            string str2 = string.Empty;
            if (CrawlHelper.TrySubString(str, "self.location=\"", "\"", ref str2))
            {
                loginUrl = GetContextUrl(loginUrl, str2);
                str = PostHelper.DownloadString(loginUrl);

                if (CrawlHelper.TrySubString(str, "self.location=\"", "\"", ref str2))
                {
                    loginUrl = GetContextUrl(loginUrl, str2);
                    str = PostHelper.DownloadString(loginUrl);
                }
            }

            // The login form is taken as the third form on the page (index 2). An empty result is
            // treated as the site being unreachable.
            string formHtml = HousePostWebPage.GetFormHtmlByIndex(str, 2);
            if (!string.IsNullOrEmpty(formHtml))
            {
                curPage = HousePostWebPage.Create(formHtml);
                curPage.SetValue("username", CurrentSiteUser.UserName);
                curPage.SetValue("password", CurrentSiteUser.Password);
                // An image code is needed only when the form has a codestr field. The image is
                // fetched now and shown through UserInputImageCode, and login then resumes in
                // InputImageCodeCallback.
                if (curPage.GetFieldByName("codestr") != null)
                {
                    UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                }
                else
                {
                    SubmitLogin(string.Empty);
                }
            }
            else
            {
                LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// An empty imgCode leaves codestr untouched, which is the no-image-code path from
        /// LoginProc.
        /// </summary>
        private void SubmitLogin(string imgCode)
        {
            if (!string.IsNullOrEmpty(imgCode))
                curPage.SetValue("codestr", imgCode);

            string url = curPage.Form.GetAttributeString("action", string.Empty);
            // The action attribute may be relative, so it is resolved against loginUrl.
            url = GetContextUrl(loginUrl, url);
            string body = null;
            // Keep-alive is turned on and redirects off only for the login post. Both are restored
            // right after it, so later requests use the normal settings.
            PostHelper.BrowseModel.KeepAlive = true;
            PostHelper.BrowseModel.Redirect = false;
            PostHelper.PostForm(url, loginUrl, curPage, null, ref body);
            PostHelper.BrowseModel.KeepAlive = false;
            PostHelper.BrowseModel.Redirect = true;
            // If the post ended on the index page or the login-check URL, the body is not the
            // logged-in page yet. The index page is downloaded again with the login page as
            // referer.
            if (PostHelper.Url == "http://www.0759home.com/esf/index.asp" ||
                PostHelper.Url == "http://www.0759home.com/bbs/mylogin.asp?action=chk")
            {
                body = PostHelper.DownloadString("http://www.0759home.com/esf/index.asp", loginUrl);
            }

            if (!string.IsNullOrEmpty(body))
            {
                // The "安全退出" (log out) link appears on the page after login, so its presence is
                // the success marker.
                if (body.Contains("安全退出"))
                {
                    // Closes a pending image-code prompt once and clears the handler so it cannot
                    // fire again. The user's list page is then loaded before success is reported.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    PostHelper.DownloadString("http://e.0759home.com/myh.asp");
                    LoginCallback(true, string.Empty);
                }
                else
                {
                     
                    string loginErrorMessage = null;
                    // The error text may sit on a separate showerr page, which is downloaded so
                    // the message can be read from it.
                    if (PostHelper.Url.Contains("showerr.asp"))
                    {
                        body = PostHelper.DownloadString(GetContextUrl(url,PostHelper.Url), loginUrl);
                    }
                     
                    // The message lies between "<li><li>" and "</li>". If that pattern is missing,
                    // the generic form error is used.
                    if (!CrawlHelper.TrySubString(body, "<li><li>", "</li>", ref loginErrorMessage))
                    {
                        loginErrorMessage = StringResource.FormError;
                    }

                    // The prompt is closed with true here as well, so the dialog goes away while
                    // LoginCallback reports the failure.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    LoginCallback(false, loginErrorMessage);
                }
            }
            else
            {

                // With an empty body, login is judged from a named site cookie whose value
                // contains "userid=". If that cookie is absent, control passes to DoNext.
                System.Net.Cookie cookie = PostHelper.FindCookie(loginUrl.ToString(), "DvForum+8%2E2+utf8%5Fwww%2E0759home%2Ecom");
                if (cookie != null && cookie.Value.Contains("userid="))
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    PostHelper.DownloadString("http://e.0759home.com/myh.asp");
                    LoginCallback(true, string.Empty);
                    return;
                }

                DoNext();
            }
        }

        /// <summary>
        /// Stores the callback so SubmitLogin can close the prompt. The code is submitted only
        /// while _isLogin is false.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            if (!_isLogin)
                SubmitLogin(imageCode);
        }

        public override Image ReGetImageCode()
        {
            Random rd = new Random();
            // The random query value makes each call request a new image rather than a cached one.
            return PostHelper.GetImage("http://www.0759home.com/bbs/Dv_GetCode.asp?t=" + rd.Next(), CurUrl, null);
        }

        public override void ReGetImageCode(Action<Image> callback)
        {
            // The callback overload fetches the image synchronously and passes it on.
            callback(ReGetImageCode());
        }

        public override bool CheckLogin()
        {
            // The base check is given the add-listing page and the subject label "信息主题：" to look
            // for.
            return base.CheckLogin(sellUrl, "信息主题：");
        }

        protected override void PostHouseData()
        {
            // SubmitPost appends the form action to CurUrl, so CurUrl must be set here before the
            // post.
            CurUrl = sellUrl;

            string body = PostHelper.DownloadString(CurUrl);
            if (!string.IsNullOrEmpty(body))
            {
                // The subject label is the sign that the form loaded. Otherwise the body is logged
                // and the item fails with the generic form error.
                if (body.Contains("信息主题："))
                {
                    // The listing form is also taken as the third form on the page.
                    string formHtml = HousePostWebPage.GetFormHtmlByIndex(body, 2);
                    curPage = HousePostWebPage.Create(formHtml);

                    // Each table row is identified by its label text. Spaces, non-breaking spaces
                    // and ideographic spaces are removed first, so a spaced-out label still
                    // matches. Only the first matching branch runs, so order matters: a row
                    // containing both "发布类型：" and "出售" is handled here before the later "中介"
                    // branch.
                    foreach (HtmlElement node in curPage.Form.GetElementsByTagName("tr"))
                    {
                        string text = node.Text.Replace(" ", "").Replace("\xA0", "").Replace("\x3000", "");
                        List<HtmlElement> nodelist;
                        if (text.Contains("信息主题："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            // The title is passed through CrawlHelper.SubString with a limit of
                            // 60.
                            curPage.SetFieldValue(nodelist[0], CrawlHelper.SubString(CurrentHouseData.Title, 60));
                        }
                        else if (text.Contains("发布类型：") && text.Contains("出售"))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            string value = "";
                            // A sale listing selects radio value "0", and any other data type
                            // selects "1".
                            if (CurrentHouseData.DataType == HouseDataType.Sell)
                                value = "0";
                            else
                                value = "1";
                            curPage.SelectedRadioByValue(nodelist[0], value);
                        }
                        else if (text.Contains("物业类型："))
                        {
                            nodelist = node.GetElementsByTagName("select");
                            curPage.SetSelectByText(nodelist[0], CurrentHouseData.SubTypeName, 0);
                        }
                        else if (text.Contains("物业名称："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], CrawlHelper.SubString(CurrentHouseData.AreaName, 20));
                        }
                        else if (text.Contains("所在区域："))
                        {
                            nodelist = node.GetElementsByTagName("select");
                            curPage.SetSelectByText(nodelist[0], CurrentHouseData.Wymc, 0);
                        }
                        else if (text.Contains("物业地址："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], CrawlHelper.SubString(CurrentHouseData.Address, 50));
                        }
                        else if (text.Contains("物业产权："))
                        {
                            nodelist = node.GetElementsByTagName("select");
                            curPage.SelectedRadioByValue(nodelist[0], CurrentHouseData.Privilege);
                        }
                        else if (text.Contains("装修程度："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            string fitment = CurrentHouseData.ShortGanjiFitmentType;
                            // Short fitment names are mapped to this form's wording: "毛" becomes
                            // "尚", and "精" or "豪" become "高". Any other value passes through
                            // unchanged and is matched against the text after each radio button.
                            switch (fitment)
                            {
                                case "毛":
                                    fitment = "尚";
                                    break;
                                case "精":
                                case "豪":
                                    fitment = "高";
                                    break;
                            }
                            curPage.SelectRadioByNextText(nodelist[0], fitment, 1);
                        }
                        else if (text.Contains("物业楼层："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            // The first input takes the listing's floor and the second the
                            // building's total floor count.
                            curPage.SetFieldValue(nodelist[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                            curPage.SetFieldValue(nodelist[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            nodelist = node.GetElementsByTagName("select");
                            if (nodelist.Count > 0)
                            {
                                // When the building has more than 7 floors and the row has a
                                // select, "二电梯" is chosen. For example, FloorNum 8 selects it,
                                // while 7 leaves the default.
                                if (CurrentHouseData.HouseFloor.FloorNum > 7)
                                    curPage.SetSelectByText(nodelist[0], "二电梯", 1);
                            }
                        }
                        else if (text.Contains("建筑年份："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], CurrentHouseData.HouseAge.ToString());
                        }
                        else if (text.Contains("物业结构："))
                        {
                            nodelist = node.GetElementsByTagName("select");
                            HouseType houseType = CurrentHouseData.HouseType;
                            // The three selects take room, hall and toilet counts in that order.
                            // For example, a 3-2-1 layout selects the values "3", "2" and "1".
                            curPage.SetSelectByValue(nodelist[0], houseType.RoomCount.ToString(), 1);
                            curPage.SetSelectByValue(nodelist[1], houseType.OfficeCount.ToString(), 1);
                            curPage.SetSelectByValue(nodelist[2], houseType.ToiletCount.ToString(), 1);
                        }
                        else if (text.Contains("物业朝向："))
                        {
                            nodelist = node.GetElementsByTagName("select");
                            curPage.SetSelectByValue(nodelist[0], CurrentHouseData.ShortGanjiFitmentType, 1);
                        }
                        else if (text.Contains("物业面积："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], CurrentHouseData.BuildArea.ToString());
                            // Both inputs receive the same BuildArea value.
                            curPage.SetFieldValue(nodelist[1], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (text.Contains("配套设施"))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            // "水" and "电" are added to the listing's own HouseHave list, so they
                            // stay in CurrentHouseData. They are ticked along with the listing's
                            // other facilities, and each run of this branch adds them again.
                            CurrentHouseData.RentData.HouseHave.Add("水");
                            CurrentHouseData.RentData.HouseHave.Add("电");
                            curPage.SelectedCheckboxByNextText(nodelist[0], CurrentHouseData.RentData.HouseHave);
                        }
                        else if (text.Contains("月租") || text.Contains("售价"))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], CurrentHouseData.Price.ToString());
                            if (nodelist.Count > 1)
                            {
                                // This radio uses "1" for sale and "0" otherwise, the reverse of
                                // the encoding on the publish-type row above.
                                curPage.SelectedRadioByValue(nodelist[1], CurrentHouseData.DataType == HouseDataType.Sell ? "1" : "0");
                            }
                            nodelist = node.GetElementsByTagName("select");
                            if (nodelist.Count > 0)
                            {
                                string text1 = "";
                                // The price-unit select is set to "整套" for a sale and to "月" for a
                                // rent.
                                if (CurrentHouseData.DataType == HouseDataType.Sell)
                                    text1 = "整套";
                                else
                                    text1 = "月";
                                curPage.SetSelectByText(nodelist[0], text1, 0);
                            }
                        }
                        else if (text.Contains("发布人姓名"))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], DisplayName);
                        }
                        else if (text.Contains("联系电话："))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            curPage.SetFieldValue(nodelist[0], MobileNo);
                        }
                        else if (text.Contains("发布类型：") && text.Contains("中介"))
                        {
                            nodelist = node.GetElementsByTagName("input");
                            // On the agent publish-type row, the first input is set by value "1".
                            curPage.SetSelectByValue(nodelist[0], "1", 1);
                        }
                        else if (text.Contains("房源备注") || text.Contains("详细介绍"))
                        {
                            nodelist = node.GetElementsByTagName("textarea");
                            curPage.SetFieldValue(nodelist[0], CurrentHouseData.ContentText);
                        }
                    }

                    // The image upload writes the pic field into curPage, so it has to run before
                    // SubmitPost.
                    UploadImages();

                    SubmitPost();
                }
                else
                {
                    LogManager.Error(Tag + "PostHouseData:" + body);
                    PostNext(StringResource.FormError);
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        private void SubmitPost()
        {
            string url = curPage.Form.GetAttributeString("action", string.Empty);
            // The action is appended straight to CurUrl without resolving, so this relies on
            // PostHouseData having set CurUrl.
            url = CurUrl + url;
            string body = string.Empty;
            PostHelper.PostForm(url, curPage, ref body);
            if (!string.IsNullOrEmpty(body))
            {
                // On the "成功发布" marker, the user's list page is fetched. The first link whose href
                // contains "id=" supplies the reference id, after "#" and "@" are stripped from
                // the page so it parses.
                if (body.Contains("成功发布"))
                {
                    string resultUrl = "http://e.0759home.com/myh.asp";
                    body = PostHelper.DownloadString(resultUrl);
                    string itemUrl = null;
                    string refId = null;

                    string title = CrawlHelper.SubString(CurrentHouseData.Title, 60);
                    title = title.Split(' ')[0];
                    HtmlDocument doc = HtmlDocument.Create(body.Replace("#", string.Empty).Replace("@", string.Empty));
                    foreach (HtmlElement node in doc.GetElementsByTagName("a"))
                    {
                        string href = node.GetAttributeString("href", string.Empty);
                        if (href.Contains("id="))
                        {
                            itemUrl = GetContextUrl(resultUrl, href);
                            refId = HouseHelper.Instance.GetUrlParamByName(itemUrl, "id");
                            break;
                        }
                    }
                    // The item URL is built from the id. If no link matched, refId stays null and
                    // the URL is the base followed by ".html".
                    itemUrl = "http://e.0759home.com/" + refId + ".html";
                    ItemPostStop(HousePostStatus.Create(true, itemUrl, refId));
                    return;
                }
                else
                {
                    string message = GetErrorMessage(body, "SubmitPost:");

                    // When the site reports a banned word ("违规字眼"), the word between "：" and "！"
                    // is removed from the title and msg fields and the post is resubmitted. This
                    // repeats until the post is accepted or no word can be extracted.
                    if(message.Contains("违规字眼"))
                    {
                        string keyWord = string.Empty;

                        if(CrawlHelper.TrySubString(body,"：","！",ref keyWord))
                        {
                            TextField textField = curPage.GetFieldByName("title");
                            textField.FieldValue = textField.FieldValue.Replace(keyWord, "");

                            TextField textField2 = curPage.GetFieldByName("msg");

                            textField2.FieldValue = textField2.FieldValue.Replace(keyWord, "");

                            SubmitPost();
                            return;
                        }
                    }


                    // Closes any pending image-code prompt before the failure is reported.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    PostNext(message);
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Logs the whole body, then tries alert('…'), alert("…") and alert ("…") in that order;
        /// the first non-empty match wins.
        /// </summary>
        string GetErrorMessage(string body, string flag)
        {
            string message = null;
            LogManager.Error(string.Concat(Tag, flag, ":", body));
            CrawlHelper.TrySubString(body, "alert('", "'", ref message);
            if (string.IsNullOrEmpty(message))
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref message);
            if (string.IsNullOrEmpty(message))
                CrawlHelper.TrySubString(body, "alert (\"", "\"", ref message);
            if (string.IsNullOrEmpty(message))
            {
                // A body shorter than 50 characters is used as the message as it stands.
                if (body.Length < 50)
                {
                    message = body;
                }
                else
                {
                    HtmlDocument doc = HtmlDocument.Create(body);
                    List<HtmlElement> nodelist = doc.GetElementsByTagName("li");
                    foreach (HtmlElement node in nodelist)
                    {
                        if (node.Text.Contains("！"))
                        {
                            // Every li element containing "！" is appended, each prefixed by " ，".
                            // For example, two items "A！" and "B！" give " ，A！ ，B！", since
                            // concatenating onto the initial null yields an empty start.
                            message = message + " ，" + node.Text.Trim();
                        }
                    }
                    if (string.IsNullOrEmpty(message))
                    {
                        message = StringResource.FormError;
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// When url1 has a query and url2 starts with "?", the query is replaced: "a.asp?x=1" with
        /// "?y=2" gives "a.asp?y=2". When url1 has no query, the two strings are simply joined.
        /// </summary>
        private string RepairUrl(string url1, string url2)
        {
            if (url1.IndexOf('?') > -1)
            {
                if (url2.StartsWith("?"))
                {
                    return url1.Substring(0, url1.IndexOf('?')) + url2;
                }
                return GetContextUrl(url1, url2);
            }
            else
            {
                return url1 + url2;
            }
        }

        private void UploadImages()
        {
            // The picture page is downloaded first. Only the first image is uploaded: longer lists
            // are cut to one, and an empty list returns without changing the form.
            string body = PostHelper.DownloadString(GetContextUrl(sellUrl, "esfup_pic.asp"));
            List<HouseImage> images = CurrentHouseData.AllImages;
            if (images.Count > 1)
            {
                images = images.GetRange(0, 1);
            }
            else if (images.Count == 0)
            {
                return;
            }

            HousePostWebPage imgPage = HousePostWebPage.Create(body);

            // The upload endpoint is requested once before the multipart post.
            string url = "http://m.0759home.com/esf/esfimg_up.php";
            PostHelper.DownloadString(url);

            // The extra multipart fields describe the file the way a browser upload widget does.
            // The size and name come from the local file.
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["id"] = "WU_FILE_0";
            headers["type"] = "image/jpeg";
            headers["lastModifiedDate"] = "Wed Feb 15 2017 19:08:47 GMT+0800 (北京时间)";
            HouseImage image = images[0];
            FileInfo fi = new FileInfo(image.LocalImage);
            headers["size"] = fi.Length.ToString();
            headers["name"] = Path.GetFileName(image.LocalImage);
            string result = UploadImage(image, headers, null, url, url, "file", "image/jpeg");
            // The response carries the stored file name after "\"filename\":\"". Backslashes are
            // removed from it before it is written into the pic field.
            if (!string.IsNullOrEmpty(result) && result.Contains("\"filename\":\""))
            {
                string imageUrl = string.Empty;
                CrawlHelper.TrySubString(result, "\"filename\":\"", "\"", ref imageUrl);
                imageUrl = imageUrl.Replace("\\", "");
                curPage.SetValue("pic", imageUrl);
            }
        }

        protected override bool RemoteDeleteHouseData()
        {
            // Without a stored reference id, no request is made and false is returned.
            if (string.IsNullOrEmpty(CurDataRefId))
                return false;
            string url = "http://e.0759home.com/myh.asp?go=del&id=" + CurDataRefId;
            string body = string.Empty;
            HousePostWebPage formPage = new HousePostWebPage();

            // An empty form is posted to the delete URL. Any response body that lacks "失败"
            // (failure) counts as success.
            PostHelper.PostForm(url, url, formPage, null, ref body);

            if (!body.Contains("失败"))
            {
                return true;
            }
            else
            {
                LogManager.Error(string.Concat(Tag, "RemoteDeleteHouseData:", body));
                return false;
            }
        }

        protected override void DeleteHouseData()
        {
            // Success ends the item with "删除成功". Failure moves on through PostNext.
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, "删除成功", string.Empty));
            }
            else
            {
                PostNext("删除失败");
            }
        }

        protected override void RefreshHouseData()
        {
            Random rd = new Random();
            string url = "http://e.0759home.com/myh.asp?go=up&id=" + CurDataRefId;
            string body = string.Empty;
            // An empty form is posted to the refresh URL, and curPage is replaced with it.
            curPage = new HousePostWebPage();
            PostHelper.PostForm(url, url, curPage, null, ref body);

            // The same failure-text check as delete is used. On failure, the alert text is
            // reported, or "刷新失败" if no alert is found.
            if (!body.Contains("失败"))
            {
                ItemPostStop(HousePostStatus.Create(true, "刷新成功", string.Empty));
            }
            else
            {
                string errMessage = string.Empty;
                CrawlHelper.TrySubString(body, "alert('", "'", ref errMessage);
                if (errMessage == "")
                    errMessage = "刷新失败";
                PostNext(errMessage);
            }
        }
    }
}
