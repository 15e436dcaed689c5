/*
 * Logs in to a property listing site, posts a sale or rental listing with images, reads back the
 * new listing's id, and deletes listings by id. Login downloads the login form into curPage and
 * submits it, directly or after the user types an image code. The user's code comes back through
 * InputImageCodeCallback, which calls SubmitLogin again. PostHouseData later replaces curPage with
 * the add-listing form, fills it row by row from CurrentHouseData, and lets UploadImages append
 * image paths to it before the final post. Results are reported through LoginCallback,
 * ItemPostStop or PostNext.
 */
using Openlab.Utils.Html;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Web;
using System.IO;

namespace HouseClient
{
    /// <summary>
    /// Site-specific poster: the base class drives the sequence and this class supplies the form
    /// handling for one site. Every request goes through PostHelper, which is created for UTF-8
    /// pages.
    /// </summary>
    public class DzFangPost : HousePostBase
    {
        /// <summary>
        /// The login page is downloaded from this address, which is also used to resolve the form's
        /// action and as the referer when posting it.
        /// </summary>
        string loginUrl = "http://www.dzfang.com/user.php?m=user&c=index&a=login";
        /// <summary>
        /// Form shared between steps: it holds the login form from LoginProc until SubmitLogin
        /// posts it, and the add-listing form from PostHouseData until it is posted. UploadImages
        /// and SelectedCheckboxByValues work on whichever form it holds at the time.
        /// </summary>
        HousePostWebPage curPage = null;

        /// <summary>
        /// Prefix for log entries written by GetErrorMsg, followed by the caller's own tag.
        /// </summary>
        string Tag = "dzfangPost.";

        #region Site url
        /// <summary>
        /// Add-listing pages for sales and rentals; CheckLogin also loads the sale page to test
        /// whether the session is still logged in.
        /// </summary>
        string sellUrl = "http://www.dzfang.com/user.php?m=user&c=broker&a=saleadd";
        string rentUrl = "http://www.dzfang.com/user.php?m=user&c=broker&a=rentadd";
        /// <summary>
        /// Listing-management pages, read after a successful post to find the new listing's id, and
        /// by DoAction.
        /// </summary>
        string managerSellUrl = "http://www.dzfang.com/user.php?m=user&c=broker&a=salelist&ac=1";
        string managerRentUrl = "http://www.dzfang.com/user.php?m=user&c=broker&a=rentlist&ac=1";
        #endregion

        public DzFangPost()
            : base(System.Text.Encoding.UTF8)
        {  }

        #region Login
        /// <summary>
        /// Starts login by loading the form, filling in the credentials, and then either asking for
        /// an image code or submitting at once.
        /// </summary>
        protected override void LoginProc()
        {
            // An empty or null body means the page could not be fetched, so login fails at once
            // with a network message.
            string loginResponeBody = PostHelper.DownloadString(this.loginUrl);
            if (!string.IsNullOrEmpty(loginResponeBody))
            {
                curPage = HousePostWebPage.Create(loginResponeBody);
                curPage.SetValue("username", CurrentSiteUser.UserName);
                curPage.SetValue("password", CurrentSiteUser.Password);
                curPage.SetValue("ifremember", "0");
                curPage.SetValue("login", "登 录");
                // The form decides the path: if it has a vcode field, the user must enter an image
                // code first, and SubmitLogin is only reached later through
                // InputImageCodeCallback.
                TextField imgField = curPage.GetFieldByName("vcode");
                if (imgField != null)
                {
                    // A fresh image is fetched for the prompt. The user's answer arrives in
                    // InputImageCodeCallback, not here.
                    UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                }
                else
                {
                    // With no code field, submission goes ahead with an empty code, which leaves
                    // vcode untouched.
                    SubmitLogin(string.Empty);
                }
            }
            else
            {
                LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        ///  Login
        /// </summary>
        private void SubmitLogin(string imageCode)
        {
            // An empty code is skipped, so a form with no vcode field is posted as it was filled
            // in LoginProc.
            if (!string.IsNullOrEmpty(imageCode))
            {
                curPage.SetValue("vcode", imageCode);
            }

            string response = string.Empty;
            // The form's action may be relative, so it is resolved against the login page address;
            // an empty action resolves to the login page itself.
            string url = curPage.Form.GetAttributeString("action", string.Empty);
            url = GetContextUrl(loginUrl, url);
            PostHelper.PostForm(url, loginUrl, curPage,null, ref response);
            // Success is judged only by whether the response mentions the member-centre path;
            // every other response is treated as a failure.
            if (response.Contains(@"/user.php?m=user&c=index"))
            {
                // The image-code handler is called once and then cleared, so a later login attempt
                // never fires a stale callback. Passing true ends the code prompt.
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(true, string.Empty);
            }
            else
            {
                // The generic page message is taken first. The three JSON status values each
                // replace it with a fixed message: wrong credentials, account under review, or
                // account expired.
                string error = GetErrorMsg(response, "SubmitLogin:");
                if (response.Contains(@"""status"":""2"""))
                {
                    error = "对不起，用户名或者密码错误";
                }
                else if (response.Contains(@"""status"":""3"""))
                {
                    error = "您的账户正在审核中，请耐心等待！我们会在24小时内帮您处理";
                }
                else if (response.Contains(@"""status"":""4"""))
                {
                    error = "您的账户已过期，请联系管理员！";
                }

                // If the message mentions the verification code and a prompt is open, only the
                // prompt is told (false) so the user can try a new code. LoginCallback is not
                // called then, so the login stays pending.
                if (error.Contains("验证码") && InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(false, error);
                    InputImageCodeCallbackHandler = null;
                }
                else
                {
                    // For any other failure, the prompt is closed with true and the whole login is
                    // reported as failed.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    LoginCallback(false, error);
                }
            }
        }

        /// <summary>
        /// Fetches a new 4-character image code from the site's code endpoint. The same address is
        /// passed as both arguments of PostHelper.GetImage.
        /// </summary>
        public override Image ReGetImageCode()
        {
            string url = "http://www.dzfang.com/api.php?c=Checkcode&code_len=4&font_size=12&width=80&height=30&font_color=&background=&refresh=1";
            return PostHelper.GetImage(url, url, null);
        }

        /// <summary>
        /// Runs synchronously: the callback gets the image before this method returns.
        /// </summary>
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(this.ReGetImageCode());
        }

        /// <summary>
        /// Entry point for the user's typed code. The callback is stored before SubmitLogin runs,
        /// so SubmitLogin can report whether the code was accepted.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            SubmitLogin(imageCode);
        }

        /// <summary>
        /// cookie
        /// </summary>
        private void GetCookie()
        {
            // Reads Set-Cookie from PostHelper's last response. Each cookie updates a cookie of
            // the same name already held for the site root, or is added with path "/" and a
            // dot-prefixed domain so it also applies to subdomains.
            System.Net.CookieCollection cc = PostHelper.GetCookiesFromReponseHead(PostHelper.BrowseModel.Response.Headers["Set-Cookie"], PostHelper.BrowseModel.Response.ResponseUri.Host);
            foreach (System.Net.Cookie c in cc)
            {
                System.Net.Cookie cookie = PostHelper.FindCookie("http://www.dzfang.com/", c.Name);
                if (cookie == null)
                {
                    PostHelper.SetCookie(new System.Net.Cookie(c.Name, c.Value, "/", ".dzfang.com"));
                }
                else
                {
                    cookie.Value = c.Value;
                }
            }
        }

        /// <summary>
        /// Builds a readable error from a failed response after logging the whole body. Each source
        /// is tried in turn until one yields text, ending with StringResource.FormError.
        /// </summary>
        private string GetErrorMsg(string body, string tag)
        {
            string msg = null;
            LogManager.Error(Tag + tag + body);
            HtmlDocument doc = HtmlDocument.Create(body);
            // First source: the first div whose class equals "Info". Only that div is examined; if
            // it has no p element, msg stays empty and the later sources are tried. Line breaks
            // and ASCII spaces are removed from the text.
            foreach (HtmlElement element in doc.GetElementsByTagName("div"))
            {
                if (CrawlHelper.EqualsString(element.CssClass, "Info"))
                {
                    List<HtmlElement> pElements = element.GetElementsByTagName("p");
                    if (pElements.Count > 0)
                        msg = pElements[0].Text.Replace("\r\n", "").Replace(" ", "");
                    break;
                }
            }


            // Second source: the first p element anywhere in the page, trimmed and with spaces
            // removed.
            if(string.IsNullOrEmpty(msg))
            {
                foreach (HtmlElement element in doc.GetElementsByTagName("p"))
                {
                    
                    msg = element.Text.Trim().Replace("\r\n", "").Replace(" ", "");
                    break;
                }
            }

            // Third and fourth sources: the text of a JavaScript alert('...'), then the text after
            // a p tag's class attribute opening up to the next '<'.
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "alert('", "'", ref msg);
            }
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "<p class=\"", "<", ref msg);
            }
            // A very short body, such as a bare 20-character status string, is used as the message
            // as it stands; a body of 50 characters or more never is.
            if (string.IsNullOrEmpty(msg) && body.Length < 50)
            {
                msg = body;
            }
            if (string.IsNullOrEmpty(msg))
            {
                msg = StringResource.FormError;
            }

            return msg;
        }
        #endregion

        /// <summary>
        /// The session counts as logged in when the sale add page contains the listing-title label,
        /// which only appears on the form itself.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "房源标题");
        }

        #region Top
        /// <summary>
        /// Loads the management list for the current listing type, drops two button fields from its
        /// form so they are not posted, sets one named field, and posts the form back to the list
        /// address.
        /// </summary>
        private void DoAction(string name, string val)
        {
            string url = (this.CurrentHouseData.DataType == HouseDataType.SALE) ? managerSellUrl : managerRentUrl;
            string resonse = PostHelper.DownloadString(url, url);
            HousePostWebPage page = HousePostWebPage.Create(resonse);
            List<string> removeBtns = new List<string>(new string[] {"ctl00$PageRight$BDel", "ctl00$PageRight$BUpdate" });
            foreach (string item in removeBtns)
            {
                page.Remove(item);
            }
            page.SetValue(name, val);

            this.curPage.SetValue("Checkbox", CurDataRefId);

            PostHelper.PostForm(url, page, ref resonse);
        }

        #region  Delete
        protected override bool RemoteDeleteHouseData()
        {
            // Deletion is a plain GET on the delete action for the listing type, with CurDataRefId
            // as the id. The method returns true whatever the response contains.
            string action=  this.CurrentHouseData.DataType == HouseDataType.SALE?"saledel":"rentdel";
            string url = "http://www.dzfang.com/user.php?m=user&c=broker&a="+action+"&id="+CurDataRefId;
            string resonse = PostHelper.DownloadString(url);
            return true;
        }
        /// <summary>
        /// Always reports success with an empty URL and an empty id once the delete request has
        /// been made.
        /// </summary>
        protected override void DeleteHouseData()
        {
            RemoteDeleteHouseData();
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }
        #endregion
        #endregion //操作

        #region Post
        /// <summary>
        /// Posts one listing. A missing page, a page without the title label, or a response without
        /// the success text each end in PostNext with a message; success ends in ItemPostStop with
        /// the listing's URL and id.
        /// </summary>
        protected override void PostHouseData()
        {
            #region data
            string url = (this.CurrentHouseData.DataType == HouseDataType.SALE) ? managerSellUrl : managerRentUrl;
            #endregion //初始

            string response;
            // CurUrl is kept for later steps: UploadImages resolves its upload address against it,
            // and the final post resolves the form action against it and sends it as the referer.
            if (this.CurrentHouseData.DataType == HouseDataType.SALE)
            {
                CurUrl = sellUrl;
            }
            else
            {
                CurUrl = rentUrl;
            }
            response = PostHelper.DownloadString(CurUrl, CurUrl);
            if (!string.IsNullOrEmpty(response))
            {
                // The title label shows that the add form was served, not a login or error page;
                // otherwise the page text is turned into the error message.
                if (response.Contains("房源标题"))
                { 
                    //POST
                    string formHtml = HousePostWebPage.GetFormHtmlByIndex(response, 1);
                    // Only the form at index 1 of the page is used and filled.
                    curPage = HousePostWebPage.Create(formHtml);
                    // Each table row is matched by its label text. The first matching branch wins,
                    // so a label such as "户型" is handled by the layout branch even though its row
                    // also carries the area input.
                    foreach (HtmlElement element in curPage.Form.GetElementsByTagName("tr"))
                    {
                        string name = null;
                        List<HtmlElement> tdElements = element.GetElementsByTagName("td");
                        // The label is the first cell's text, or the whole row's text when the row
                        // has no td cells.
                        if (tdElements.Count > 0)
                        {
                            name = tdElements[0].Text;
                        }
                        else
                        {
                            name = element.Text;
                        }
                        // Ordinary spaces, non-breaking spaces (U+00A0) and ideographic spaces
                        // (U+3000) are removed, so labels with padding inside them still match.
                        name = name.Replace(@" ", "").Replace("\u00A0", "").Replace("\u3000", "");
                        if (name.Contains(@"房源标题"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.Title);
                        }
                        else if (name.Contains(@"户型"))
                        {
                            // The layout row has four selects, filled in order with the room,
                            // living-room, toilet and balcony counts matched by text. Its first
                            // input gets the build area.
                            HouseType houseType = CurrentHouseData.HouseType;
                            List<HtmlElement> selectElements = element.GetElementsByTagName("select");
                            curPage.SetSelectByText(selectElements[0], houseType.RoomCount.ToString());
                            curPage.SetSelectByText(selectElements[1], houseType.OfficeCount.ToString());
                            curPage.SetSelectByText(selectElements[2], houseType.ToiletCount.ToString());
                            curPage.SetSelectByText(selectElements[3], houseType.BalconyCount.ToString());

                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (name.Contains(@"小区名称"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.AreaName);
                        }
                        else if (name.Contains(@"位置"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.Address);
                            List<HtmlElement> selectElements = element.GetElementsByTagName("select");
                            // Address text goes in the input; the select is matched by text
                            // against CommName, with 2 as the extra argument to SetSelectByText.
                            curPage.SetSelectByText(selectElements[0], CurrentHouseData.CommName,2);
                        }
                        else if (name.Contains(@"价格"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.Price.ToString());
                        }
                        else if (name.Contains(@"租金"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.Price.ToString());
                            
                            List<HtmlElement> selectElements = element.GetElementsByTagName("select");
                            string payTypeValue = string.Empty;
                            // The payment count is bucketed into the first select's value: 12 or
                            // more gives "4", 6–11 gives "3", 3–5 gives "2", anything lower gives
                            // "1". For example, PayNum 6 gives "3" and PayNum 2 gives "1". The
                            // second select is always set to "1".
                            if(CurrentHouseData.RentData.Payment.PayNum>=12)
                            {
                                payTypeValue = "4";
                            }
                            else if (CurrentHouseData.RentData.Payment.PayNum >= 6)
                            {
                                payTypeValue = "3";
                            }
                            else if (CurrentHouseData.RentData.Payment.PayNum >= 3)
                            {
                                payTypeValue = "2";
                            }
                            else
                            {
                                payTypeValue = "1";
                            }
                            
                            curPage.SetFieldValue(selectElements[0], payTypeValue);
                            curPage.SetFieldValue(selectElements[1], "1");
                        }
                        else if (name.Contains(@"面积"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.BuildArea.ToString());
                        }else if (name.Contains(@"楼层"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                            // ProFloor always goes into the first input. FloorNum is written only
                            // when the row has a second input, so a single-input row takes one
                            // number.
                            if(inputElements.Count>1)
                            {
                                curPage.SetFieldValue(inputElements[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            }
                        }
                        else if (name.Contains(@"租赁方式"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            // The radio button chosen is the one whose following text matches the
                            // rent type string.
                            curPage.SelectRadioByNextText(inputElements[0], CurrentHouseData.RentData.RentTypeString,1);
                        }
                        else if (name.Contains(@"装修程度"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SelectRadioByNextText(inputElements[0], CurrentHouseData.ShortGanjiFitmentType,2);
                        }
                        else if (name.Contains(@"有效期限"))
                        {
                            // The validity-period select is always set to "3", whatever the
                            // listing data says.
                            List<HtmlElement> selectElements = element.GetElementsByTagName("select");
                            curPage.SetFieldValue(selectElements[0], "3");
                        }
                        else if (name.Contains(@"房型"))
                        {
                            List<HtmlElement> selectElements = element.GetElementsByTagName("select");
                            curPage.SetSelectByText(selectElements[0], CurrentHouseData.SubTypeName,0);
                            curPage.SetSelectByText(selectElements[1], CurrentHouseData.ShortGanjiFitmentType, 1);
                        }
                        else if (name.Contains(@"配套设施"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            // Ticks the facility checkboxes whose following text matches an entry
                            // of HouseHave. Passing false means that no box is ticked by default
                            // when nothing matches.
                            curPage.SelectedCheckboxByNextText(inputElements[0],CurrentHouseData.RentData.HouseHave,false);
                        }
                        else if (name.Contains(@"房源特色"))
                        {
                            // Traffic is a comma-separated list; each part is matched against
                            // checkbox labels. An empty Traffic leaves the row unchanged.
                            if(!string.IsNullOrEmpty(CurrentHouseData.Traffic))
                            {
                                List<string> values = new List<string>(CurrentHouseData.Traffic.Split(','));
                                List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                                curPage.SelectedCheckboxByNextText(inputElements[0], values,false);
                            }
                        }else if (name.Contains(@"房源描述"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.Content);
                        }
                        else if(name.Contains(@"房屋朝向"))
                        {
                            List<HtmlElement> selectElements = element.GetElementsByTagName("select");
                            curPage.SetSelectByText(selectElements[0], CurrentHouseData.ShortHouseOri,1 );
                        }
                        else if (name.Contains(@"建筑年代"))
                        {
                            List<HtmlElement> inputElements = element.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElements[0], CurrentHouseData.HouseAge.ToString());
                        }
                    }
                    // Contact fields are set by name after the row loop, because they do not
                    // depend on row labels.
                    curPage.SetValue("linker",DisplayName);
                    curPage.SetValue("mobile",MobileNo);
                    // Images must be uploaded before the post, because each upload appends its
                    // returned path to the himgs field of curPage.
                    UploadImages();
                    // Submit2 is removed so its value is not sent with the form.
                    curPage.Remove("Submit2");
                    string postUrl = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
                    PostHelper.PostForm(postUrl, CurUrl, curPage, null, ref response);

                    // Success is detected only by the "添加成功" (added successfully) text. The new
                    // listing's id is then read from the management list, not from this response.
                    if (response.Contains("添加成功"))
                    {
                        string localId = null;
                        string cururl = null;
                        // The id is taken from the first "删除" (delete) link in the list's first
                        // table. This assumes the newest listing is listed first.
                        response = PostHelper.DownloadString(CurrentHouseData.DataType == HouseDataType.SALE ? managerSellUrl : managerRentUrl);
                        string subHtml = string.Empty;
                        // If no table is found, the whole page is searched. Otherwise everything
                        // up to and including the first '>' is dropped; for text taken right after
                        // "<table", that is the rest of the opening tag's attributes.
                        bool tryResult = CrawlHelper.TrySubString(response, "<table", "</table>", ref subHtml);
                        if (!tryResult)
                        {
                            subHtml = response;
                        }
                        else
                        {
                            int index = subHtml.IndexOf(">");
                            index++;
                            subHtml = subHtml.Substring(index);
                        }
                        HtmlDocument doc = HtmlDocument.Create(subHtml);
                        List<HtmlElement> formElements = doc.GetElementsByTagName("a");
                        foreach (HtmlElement element2 in formElements)
                        {
                            if (element2.Text == "删除")
                            {
                                localId = HouseHelper.Instance.GetUrlParamByName(element2.GetAttributeString("href", string.Empty), "id");
                                break;
                            }
                        }

                        // The public page address is built from the id with a different path for
                        // sales and rentals. If no delete link was found, localId is null and the
                        // address ends without an id.
                        cururl = CurrentHouseData.DataType == HouseDataType.SALE ?
                            "http://www.dzfang.com/OldHouse/TradeHouse_" + localId + ".html" : 
                            "http://www.dzfang.com/OldHouse/LeaseHouse_" + localId + ".html";
                        ItemPostStop(HousePostStatus.Create(true, cururl, localId));
                    }
                    else
                    {
                        // Both failure paths report the extracted message through PostNext, with a
                        // separate log tag for each.
                        string msg = GetErrorMsg(response, "PostHouseData 2:");
                        PostNext(msg);
                    }
                }
                else 
                {
                    string msg = null;
                    msg = GetErrorMsg(response, "PostHouseData：");
                    PostNext(msg);
                }
            }
            else
            {
                // An empty add-page response is treated as a network or service problem.
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Subtype values 0 and 1 use the layout's string form; any higher subtype uses its name.
        /// For example, subtype 3 returns SubTypeName.
        /// </summary>
        private string GetHouseType()
        {
            if ((int)CurrentHouseData.SubType < 2)
            {
                return CurrentHouseData.HouseType.ToString();
            }
            else
            {
                return CurrentHouseData.SubTypeName;
            }
        }

        /// <summary>
        /// Ticks every checkbox in the group named by firstEle whose value contains any of the
        /// given strings, using CrawlHelper.ContainsString. If nothing matched and isSelectFirst is
        /// true, the field for firstEle is ticked instead. Nothing happens when firstEle does not
        /// map to a form field.
        /// </summary>
        private void SelectedCheckboxByValues(HtmlElement firstEle, List<string> values, bool isSelectFirst)
        {
            TextField field = curPage.GetFieldByHtmlElement(firstEle);
            if (field != null)
            {
                bool hasValue = false;
                // All fields sharing the first box's name form the group. The inner break stops at
                // the first matching string, so each box is ticked at most once.
                List<TextField> fields = curPage.GetFieldsByName(field.FieldName);
                foreach (TextField checkboxField in fields)
                {
                    foreach (string item in values)
                    {
                        if (CrawlHelper.ContainsString(checkboxField.FieldValue, item))
                        {
                            hasValue = true;
                            checkboxField.Checked = true;
                            break;
                        }
                    }
                }

                if (!hasValue && isSelectFirst)
                {
                    field.Checked = true;
                }
            }
        }

        /// <summary>
        /// Uploads at most the first ten images of the listing one by one and collects each
        /// returned path into the himgs field, joined by '|'.
        /// </summary>
        private void UploadImages()
        {
            List<HouseImage> images = CurrentHouseData.AllImages;
           
            // Only the first ten images are kept; with 13 images, images 11 to 13 are skipped.
            if (images.Count > 10)
            {
                images = images.GetRange(0, 10);
            }

            foreach (HouseImage item in images)
            {
                string fileName = Path.GetFileName(item.LocalImage);
                // The upload address is resolved against CurUrl, so CurUrl must already be set by
                // PostHouseData.
                string url = HousePostBase.GetContextUrl(CurUrl, "/api.php?m=Api&c=Upload&a=uploadify&ran=0.5683502239920348");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                Dictionary<string, string> header = new Dictionary<string, string>();
                // The headers and form fields are fixed values that go with every upload. The file
                // itself is sent as the "Filedata" part with a generic binary content type.
                header["User-Agent"] = "Shockwave Flash";
                header["X-Requested-With"] = "ShockwaveFlash/28.0.0.137";
                dic["Filename"] = fileName;
                dic["Upload"] = "Submit Query";
                // An image counts as uploaded only if the response contains a "Path" JSON key. Any
                // other response, such as an error page, is skipped without a message.
                string m = UploadImage(item, dic, header, url, CurUrl, "Filedata", "application/octet-stream");
                if (m.Contains("\"Path\":\""))
                {
                    TextField field = curPage.GetFieldByName("himgs");
                    string path = null;
                    CrawlHelper.TrySubString(m, "\"Path\":\"", "\"", ref path);
                    if (!string.IsNullOrEmpty(path))
                    {
                        // Every backslash is removed, so an escaped value such as a\/b.jpg becomes
                        // a/b.jpg.
                        string imgUrl = path.Replace("\\", string.Empty);
                        // Every path is prefixed with '|', including the first: after two uploads,
                        // himgs holds "|a.jpg|b.jpg".
                        if (field == null || string.IsNullOrEmpty(field.FieldValue))
                        {
                            curPage.SetValue("himgs", "|" + imgUrl);
                        }
                        else
                        {
                            field.FieldValue = field.FieldValue + "|" + imgUrl;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
