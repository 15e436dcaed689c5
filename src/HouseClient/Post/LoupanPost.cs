/*
 * Automates listing a second-hand sale or rental house on one property site through its web forms,
 * driven by the HousePostBase workflow. LoginProc fills the login form and either submits it or
 * asks the user for an image code; the typed code comes back through InputImageCodeCallback into
 * SubmitLogin. PostHouseData loads the sale or rent form, looks up the community id, fills fields
 * by matching each row's label text, uploads up to eight images, then submits either directly or
 * after another image code. The curPage field carries the form being built across these steps, and
 * the _isLogin flag decides which phase an image code belongs to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using Openlab.Utils.Html;

namespace HouseClient
{
    public class LoupanPost : HousePostBase
    {
        /// <summary>
        /// Prefix for log entries written by GetErrorMsg and PostHouseData. Each entry is followed
        /// by the method tag and the response body.
        /// </summary>
        private string Tag = "LoupanPost.";
        /// <summary>
        /// Form being filled. It holds the login form between LoginProc and SubmitLogin, is
        /// replaced by the listing form in PostHouseData, and is read again by SubmitPost.
        /// </summary>
        private HousePostWebPage curPage = null;

        /// <summary>
        /// Filled from named parameters on the listing page each time PostHouseData loads it; empty
        /// until then.
        /// </summary>
        private string timestamp = string.Empty;
        private string upfile_path = string.Empty;
        private string upload_img_path = string.Empty;

        /// <summary>
        /// Set in PostHouseData just before image uploads, then resolved against CurUrl to get the
        /// upload endpoint.
        /// </summary>
        private string baseUploadUrl = null;

        /// <summary>
        /// Hands UTF-8 to the base class as the encoding for this site's pages.
        /// </summary>
        public LoupanPost() : base(Encoding.UTF8)
        {
        }

        /// <summary>
        /// Login page whose form LoginProc reads. Its URL also becomes CurUrl, which ReGetImageCode
        /// resolves against.
        /// </summary>
        private string loginUrl
        {
            get
            {
                return "http://user2.loupan.com/session/sign_in_new";
            }
        }

        /// <summary>
        /// Sale listing form, chosen by PostHouseData for ErShou data; CheckLogin also uses it as
        /// the page to probe.
        /// </summary>
        private string sellUrl
        {
            get
            {
                return "http://user2.loupan.com/home/input_esf_house/";
            }
        }

        /// <summary>
        /// Rental listing form, chosen by PostHouseData when the data type is not ErShou.
        /// </summary>
        private string rentUrl
        {
            get
            {
                return "http://user2.loupan.com/home/input_rent_house/";
            }
        }

        /// <summary>
        /// Delegates to the base check, passing the sale form page and the listing-title label as
        /// the text that marks the form as loaded.
        /// </summary>
        public override bool CheckLogin()
        {
            return base.CheckLogin(sellUrl, "房源标题");
        }

        /// <summary>
        /// Starts login: loads the login page, builds curPage from it and fills the account fields.
        /// It then either submits at once or first asks the user for the login image code. An empty
        /// download ends login through LoginCallback with a network message.
        /// </summary>
        protected override void LoginProc()
        {
            // For this one city and area pair, the base CityId is set to its own value before the
            // login page is read; other cities keep whatever CityId the base holds.
            if (HouseGlobal.CurrentUser.City == "温州" && HouseGlobal.CurrentUser.CityArea == "乐清")
            {
                base.CityId = "lq";
            }
            string html = base.PostHelper.DownloadString(loginUrl);
            if (!string.IsNullOrEmpty(html))
            {
                base.CurUrl = loginUrl;
                // Takes the form at index 2 of the page. When none is found, the fallback below
                // wraps every input element of the whole document as a text field instead.
                string form = HousePostWebPage.GetFormHtmlByIndex(html, 2);
                if (string.IsNullOrEmpty(form))
                {
                    curPage = new HousePostWebPage();
                    HtmlDocument doc = HtmlDocument.Create(html);
                    foreach (var ele in doc.GetElementsByTagName("input"))
                    {
                        var field = TextField.Create(ele);
                        curPage.AddField(field);
                    }
                }
                else
                {
                    curPage = HousePostWebPage.Create(form);
                }

                curPage.SetValue("sign_in[account]", base.CurrentSiteUser.UserName);
                curPage.SetValue("sign_in[passwd]", base.CurrentSiteUser.Password);
                // The field is looked up before any image code is set; its presence alone decides
                // below whether a login image code is required.
                var f = curPage.GetFieldByName("vaild");
                curPage.SetValue("sign_in[sign_in_cookies]", "seven");
                if(f != null)
                {
                    // The code the user types comes back through InputImageCodeCallback, which
                    // passes it to SubmitLogin while not logged in.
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
        /// Holds the caller's callback only during a login image code round. SubmitLogin invokes it
        /// once with the result and then clears it, so a later login without a code does not fire
        /// it again.
        /// </summary>
        Action<bool, string> InputImageCodeCallbackHandler = null;
        /// <summary>
        /// Routes a typed image code by phase: before login it submits the login form, after login
        /// it first checks the listing code with the site. Example: if the site answers y, the
        /// callback gets true and SubmitPost runs with that code; any other answer reports a wrong
        /// code, nothing is posted, and the user can try again.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            if (_isLogin == false)
            {
                InputImageCodeCallbackHandler = callback;
                SubmitLogin(imageCode);
            }
            else
            {
                // Relative check path resolved against CurUrl, which PostHouseData has set to the
                // sale or rent form page.
                string url = GetContextUrl(CurUrl, "/index.php/esf/check_code_is_right?esfcode=" + imageCode);
                string html = PostHelper.DownloadString(url, url);
                if (html.Trim() == "y")
                {
                    callback(true, string.Empty);
                    SubmitPost(imageCode);
                }
                else
                {
                    callback(false, "验证码错误");
                }
            }
        }

        /// <summary>
        /// Posts the login form to the ajax sign-in endpoint with CurUrl as referer. Success means
        /// the reply contains either a location redirect or a JSON code of 0. An empty reply hands
        /// control to DoNext without reporting a result.
        /// </summary>
        private void SubmitLogin(string imgCode)
        {
            // An empty code means no image code was asked for, so the vaild field is left as the
            // form had it.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("vaild", imgCode);
            }

            string url = "http://user2.loupan.com/session/ajax_sign_in/";
            string html = null;
            PostHelper.PostForm(url, CurUrl, curPage, null, ref html);
            if (!string.IsNullOrEmpty(html))
            {
                string strUrl = null;
                CrawlHelper.TrySubString(html, ".location=\"", "\"", ref strUrl);
                if (!string.IsNullOrEmpty(strUrl) || html.Contains("\"code\":0"))
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }

                    // Downloads the redirect target, resolved against CurUrl, before login is
                    // reported as done.
                    PostHelper.DownloadString(GetContextUrl(CurUrl, strUrl));

                    LoginCallback(true, string.Empty);
                }
                else
                {
                    string msg = GetErrorMsg(html, "SubmitLogin");


                    // When the error mentions an image code and a dialog is waiting, only the
                    // dialog is told of the failure so the user can retry; LoginCallback is not
                    // called in that case.
                    if (msg.Contains("验证码") && InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(false, msg);
                        InputImageCodeCallbackHandler = null;
                    }
                    else
                    {
                        // Any other failure closes a waiting dialog with success and reports the
                        // error through LoginCallback instead, so login ends rather than asking
                        // again.
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(true, string.Empty);
                            InputImageCodeCallbackHandler = null;
                        }

                        LoginCallback(false, msg);
                    }
                }
            }
            else
            {
                DoNext();
            }
        }

        /// <summary>
        /// Pulls a readable error out of a failed reply, trying in order: a single-quoted alert, a
        /// double-quoted alert, a JSON msg value, a paragraph with the ui-tiptext-error class, then
        /// a div with class ts or fy_wt_success. The full body is logged first under Tag plus the
        /// given tag. When every attempt finds nothing, StringResource.FormError is returned.
        /// </summary>
        private string GetErrorMsg(string body, string tag)
        {
            LogManager.Error(Tag + tag + ":" + body);

            string msg = null;
            CrawlHelper.TrySubString(body, "alert('", "'", ref msg);
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref msg);
            }
            // The JSON msg is searched after the alerts, on the body first passed through
            // ConvertUnionToGB2312. The HTML searches below also use that converted body.
            if (body.Contains("\"msg\":"))
            {
                body = CrawlHelper.ConvertUnionToGB2312(body);
                CrawlHelper.TrySubString(body, "\"msg\":\"", "\"", ref msg);
            }
            // HTML markers are parsed only when neither the alerts nor a JSON msg gave any text.
            if (string.IsNullOrEmpty(msg))
            {
                var doc = HtmlDocument.Create(body);
                foreach (var ele in doc.GetElementsByTagName("p"))
                {
                    if (CrawlHelper.ContainsString(ele.CssClass, "ui-tiptext-error"))
                    {
                        msg = ele.Text;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(msg))
                {
                    foreach (var ele in doc.GetElementsByTagName("div"))
                    {
                        if (ele.CssClass == "ts" || CrawlHelper.ContainsString(ele.CssClass, "fy_wt_success"))
                        {
                            msg = ele.Text.Trim();
                            break;
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(msg))
            {
                msg = StringResource.FormError;
            }

            return msg;
        }

        /// <summary>
        /// Fetches a new image synchronously and passes it to the callback on the same thread.
        /// </summary>
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(ReGetImageCode());
        }

        /// <summary>
        /// Loads the image code for the current phase: the listing code path once logged in, the
        /// login code path before that. Both paths are resolved against CurUrl and sent with CurUrl
        /// as referer.
        /// </summary>
        public override Image ReGetImageCode()
        {
            string url = _isLogin ? "/index.php/esf/captcha" : "/valid.php";
            return PostHelper.GetImage(GetContextUrl(CurUrl, url), CurUrl, null);
        }

        /// <summary>
        /// Deletes the listing with id CurDataRefId by posting the same form twice, first as a sale
        /// listing and then as a rental, so the listing type need not be known. Replies are not
        /// inspected, and true is returned in every case.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            HousePostWebPage webpage = new HousePostWebPage();
            webpage.SetValue("now_type", "0");
            webpage.SetValue("page", "1");
            webpage.SetValue("status", "0");
            webpage.SetValue("keyword", "");
            webpage.SetValue("ids", CurDataRefId);
            webpage.SetValue("operate_type", "del");
            webpage.SetValue("house_type", "1");

            string delBaseUrl = "http://user.loupan.com/jjr/ajax_house_old_update";
            string postHtml = string.Empty;
            PostHelper.PostForm(delBaseUrl, webpage, ref postHtml);

            // 删除租赁贴
            delBaseUrl = "http://user.loupan.com/jjr/ajax_house_rent_update";
            // Only house_type changes between the two posts; the other values stay as set for the
            // sale request.
            webpage.SetValue("house_type", "2");
            PostHelper.PostForm(delBaseUrl, webpage, ref postHtml);

            return true;
        }

        /// <summary>
        /// Reports the delete as a success with no URL or post id once the remote requests have
        /// been sent.
        /// </summary>
        protected override void DeleteHouseData()
        {
            RemoteDeleteHouseData();
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }

        /// <summary>
        /// Loads the sale or rent form, fills it from CurrentHouseData and uploads images. It ends
        /// in SubmitPost, in an image code request, or in PostNext with an error.
        /// </summary>
        protected override void PostHouseData()
        {
            CurUrl = (CurrentHouseData.DataType == HouseDataType.ErShou) ? sellUrl : rentUrl;
            // The form page may answer with a script redirect instead of the form. Up to two such
            // redirects are followed, each after a three-second wait, before the page is checked
            // for the listing-title label.
            string html = PostHelper.DownloadString(CurUrl, CurUrl);
            if (html.Contains("self.location"))
            {
                string location = null;
                if(CrawlHelper.TrySubString(html, "self.location = \"", "\"", ref location))
                {
                    location = GetContextUrl(CurUrl, location);
                    Thread.Sleep(3000);
                    html = PostHelper.DownloadString(location, location);
                }
            }
            if (html.Contains("self.location"))
            {
                string location = null;
                if (CrawlHelper.TrySubString(html, "self.location = \"", "\"", ref location))
                {
                    location = GetContextUrl(CurUrl, location);
                    Thread.Sleep(3000);
                    html = PostHelper.DownloadString(location, location);
                }
            }

            if (!string.IsNullOrEmpty(html))
            {
                // The listing-title label shows that the real form arrived; without it the page is
                // treated as an error page below.
                if (html.Contains("房源标题"))
                {
                    timestamp = HouseHelper.Instance.GetValueByParamName(html, "timestamp", string.Empty);
                    upfile_path = HouseHelper.Instance.GetValueByParamName(html, "upfile_path", string.Empty);
                    baseUploadUrl = "http://user2.loupan.com/user/ajax_upload/";

                    HtmlDocument doc = HtmlDocument.Create(html);
                    HtmlElement ele = doc.GetElementById("content");
                    // When no element has id content, the first div whose class is exactly
                    // layui-form is used as the form container.
                    if(ele == null)
                    {
                        foreach (var item in doc.GetElementsByTagName("div"))
                        {
                            if (item.CssClass == "layui-form")
                            {
                                ele = item;
                                break;
                            }
                        }
                    }
                    curPage = new HousePostWebPage(ele);

                    // Must run before the label loop: it reads the md5 and city_id fields from the
                    // new curPage and writes the community id into it. If no community matches,
                    // this listing stops with StringResource.AreaError.
                    if (!GetAreaInfo())
                    {
                        PostNext(StringResource.AreaError);
                        return;
                    }

                    // Each form row is a div whose class contains layui-form-item; its label text
                    // decides which CurrentHouseData value goes into its inputs.
                    var className = "layui-form-item";
                    foreach (var divele in curPage.Form.GetElementsByTagName("div"))
                    {
                        if (!string.IsNullOrEmpty(divele.CssClass) && divele.CssClass.Contains(className))
                        {
                            string key = null;
                            var labels = divele.GetElementsByTagName("label");
                            if (labels.Count > 0)
                            {
                                // The key is the first label's text, or the whole row's text when
                                // the row has no label or that label is empty; rows with neither
                                // are skipped.
                                key = labels[0].Text.Trim();
                            }
                            if (string.IsNullOrEmpty(key))
                            {
                                key = divele.Text.Trim();
                            }

                            if (string.IsNullOrEmpty(key))
                            {
                                continue;
                            }
                            // Plain and non-breaking spaces are removed so spaced labels still
                            // match. Branches are tested in order and the first match wins: a
                            // label containing 户型图 is kept out of the room branch, and 配套设施 takes
                            // its own branch before the later 设施 branch can see it.
                            key = key.Replace(" ", "").Replace("\u00A0", "");
                            if(key.Contains("户型") && !key.Contains("户型图"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                // The first three inputs of the layout row receive the room,
                                // office and toilet counts, for example 3, 2 and 1.
                                curPage.SetFieldValue(eles[0],  CurrentHouseData.HouseType.RoomCount.ToString());
                                curPage.SetFieldValue(eles[1], CurrentHouseData.HouseType.OfficeCount.ToString());
                                curPage.SetFieldValue(eles[2], CurrentHouseData.HouseType.ToiletCount.ToString());
                            }
                            else if(key.Contains("楼层"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                // The first input gets ProFloor and the second gets FloorNum.
                                curPage.SetFieldValue(eles[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                                curPage.SetFieldValue(eles[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            }
                            else if(key.Contains("面积"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                // Only the last input of the area row is filled.
                                curPage.SetFieldValue(eles[eles.Count - 1], CurrentHouseData.BuildArea.ToString());
                            }
                            else if(key.Contains("朝向"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedRadioByValue(eles[0], CurrentHouseData.HouseOri, 1);
                            }
                            else if(key.Contains("售价") || key.Contains("租金"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                            }
                            else if (key.Contains("租赁方式"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                // Rental rows select the radio whose parent text matches the value
                                // taken from RentData.
                                curPage.SelectedRadioByParentText(eles[0], CurrentHouseData.RentData.RentTypeString, 0);
                            }
                            else if (key.Contains("付款方式"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedRadioByParentText(eles[0], CurrentHouseData.RentData.Payment.To58String(), 0);
                            }
                            else if(key.Contains("装修"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedRadioByParentText(eles[0], CurrentHouseData.ShortGanjiFitmentType, 0);
                            }
                            else if (key.Contains("房屋类型"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedRadioByParentText(eles[0], CurrentHouseData.SubTypeName, 0);
                            }
                            else if (key.Contains("产权性质"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                // Property type selects by radio value using Jyxz rather than by
                                // label text.
                                curPage.SelectedRadioByValue(eles[0], CurrentHouseData.Jyxz, 0);
                            }
                            else if (key.Contains("配套设施"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedCheckboxByParentText(eles[0], CurrentHouseData.RentData.HouseHave, true);
                            }
                            else if(key.Contains("面积"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SetFieldValue(eles[0], CurrentHouseData.BuildArea.ToString());
                            }
                            else if(key.Contains("房源标签"))
                            {
                                // Tags default to the single tag 交通便利 unless Traffic is set; then
                                // its comma-separated parts replace it. For example, Traffic a,b
                                // selects the checkboxes whose parent text matches a and b.
                                List<string> vals = new List<string>(new string[] { "交通便利"});
                                if (!string.IsNullOrEmpty(CurrentHouseData.Traffic))
                                {
                                    vals.Clear();
                                    vals.AddRange(CurrentHouseData.Traffic.Split(','));
                                }

                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedCheckboxByParentText(eles[0], vals, true);
                            }
                            else if (key.Contains("配置") || key.Contains("设施"))
                            {
                                var eles = divele.GetElementsByTagName("input");
                                curPage.SelectedCheckboxByParentText(eles[0], CurrentHouseData.RentData.HouseHave);
                            }
                        }
                    }

                    // Turns the description into text with line breaks: <br> and <p> become CRLF
                    // and </p> is dropped before the remaining markup is stripped. Example:
                    // <p>A</p><p>B</p> becomes CRLF A CRLF B before GetInnerText and Trim.
                    Regex regex = new Regex("<br>|<p>", RegexOptions.IgnoreCase);
                    string textDescription = regex.Replace(Content, "\r\n");
                    Regex regex2 = new Regex("</p>", RegexOptions.IgnoreCase);
                    textDescription = regex2.Replace(textDescription, string.Empty);
                    textDescription = HouseHelper.Instance.GetInnerText(textDescription).Trim();
                    curPage.SetValue("description", textDescription);

                    var images = CurrentHouseData.AllImages;
                    // Only the first eight images are uploaded.
                    if (images.Count > 8)
                    {
                        images = images.GetRange(0, 8);
                    }

                    curPage.SetValue("linkman", DisplayName);
                    curPage.SetValue("phone", MobileNo);
                    curPage.SetValue("name", CurrentHouseData.Title);
                    curPage.SetValue("send", "1");

                    string url = GetContextUrl(CurUrl, baseUploadUrl);
                    var ext = new Dictionary<string, string>();
                    // Every upload request carries this User-Agent value as an extra header.
                    ext["User-Agent"] = "Shockwave Flash";

                    int index = 0;
                    foreach (var image in images)
                    {
                        var extDatas = new Dictionary<string, string>();
                        // Multipart fields sent with each file: the file name, a fixed submit
                        // value, upload_type 2 for sale or 3 for rent, and the md5 value from the
                        // form.
                        extDatas["Filename"] = Path.GetFileName(image.LocalImage);
                        extDatas["Upload"] = "Submit Query";
                        if(CurrentHouseData.DataType == HouseDataType.ErShou)
                        {
                            extDatas["upload_type"] = "2";
                        }
                        else
                        {
                            extDatas["upload_type"] = "3";
                        }
                        extDatas["md5"] = curPage.GetFieldByName("md5").FieldValue;
                        // Images default to the indoor group; Type images go to the layout group
                        // and Environment images to the housing group, which decides the field
                        // names added below.
                        string imgType = "indoor_img";
                        if(image.ImageType == HouseImageEnum.Type)
                        {
                            imgType = "house_type_img";
                        }
                        else if(image.ImageType == HouseImageEnum.Environment)
                        {
                            imgType = "housing_img";
                        }

                        string innerText = UploadImage(image, extDatas, ext, url, CurUrl, "file", "image/jpeg");
                        // An upload counts only when the reply contains /fy and an imgUrl value;
                        // otherwise the image is left out of the form without an error.
                        if (!string.IsNullOrEmpty(innerText) && innerText.Contains("/fy"))
                        {
                            string imgUrl = string.Empty;
                            if (CrawlHelper.TrySubString(innerText, "\"imgUrl\":\"", "\"", ref imgUrl))
                            {
                                // Removes JSON escaping backslashes, so a value like \/fy\/a.jpg
                                // becomes /fy/a.jpg.
                                imgUrl = imgUrl.Replace("\\", "");

                                curPage.AddField(new TextField(imgType + "[img][]", imgUrl));
                                curPage.AddField(new TextField(imgType + "[title][]", image.Title));
                                // index counts successful uploads only, so cover 1 goes to the
                                // first image that uploaded, even if an earlier one failed, and
                                // every later image gets 0.
                                if(index == 0)
                                {
                                    curPage.AddField(new TextField("cover[]", "1"));
                                }
                                else
                                {
                                    curPage.AddField(new TextField("cover[]", "0"));
                                }
                                
                                index++;
                            }
                        }
                    }

                    var subcode = curPage.GetFieldByName("subcode");
                    // A subcode field means the site wants a listing image code. The typed code
                    // reaches InputImageCodeCallback, which checks it and then calls SubmitPost.
                    if (subcode != null)
                    {
                        UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码"));
                    }
                    else
                    {
                        SubmitPost(string.Empty);
                    }
                }
                else
                {
                    // Error page: the body is logged in full, then the message comes from a quoted
                    // alert or falls back to StringResource.FormError.
                    LogManager.Error(Tag + "PostHouseData:" + html);
                    string msg = null;
                    CrawlHelper.TrySubString(html, "alert('", "'", ref msg);
                    if (string.IsNullOrEmpty(msg))
                    {
                        CrawlHelper.TrySubString(html, "alert(\"", "\"", ref msg);
                    }
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = StringResource.FormError;
                    }
                    PostNext(msg);
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }


        /// <summary>
        /// Sends the filled form to the sale or rent ajax endpoint. When the reply mentions 成功, it
        /// finds the new listing on the matching list page and reports its URL and id through
        /// ItemPostStop. Any other non-empty reply becomes a PostNext error via GetErrorMsg.
        /// </summary>
        private void SubmitPost(string imageCode)
        {

            if (!string.IsNullOrEmpty(imageCode))
            {
                curPage.SetValue("subcode", imageCode);
            }

            string postUrl = CurrentHouseData.DataType == HouseDataType.ErShou ? "/home/ajax_input_esf_data/" : "/home/ajax_input_rant_data/";
            postUrl = GetContextUrl(CurUrl, postUrl);

            // Removing and adding back the md5 field changes its place among the fields added
            // during upload while keeping its value.
            var field = curPage.GetFieldByName("md5");
            if(field != null)
            {
                curPage.Remove("md5");
                curPage.AddField(field);
            }

            string html = string.Empty;
            // KeepAlive is switched on only for this one request and turned off right after it.
            PostHelper.BrowseModel.KeepAlive = true;
            PostHelper.PostForm(postUrl, CurUrl, curPage, null, ref html);
            PostHelper.BrowseModel.KeepAlive = false;
            if (!string.IsNullOrEmpty(html))
            {
                // The reply is converted with ConvertUnionToGB2312 before the 成功 check and before
                // GetErrorMsg reads it.
                html = CrawlHelper.ConvertUnionToGB2312(html);
                if (html.Contains("成功"))
                {
                    CurUrl = CurrentHouseData.DataType == HouseDataType.ErShou ? "http://user2.loupan.com/home/esf_list/" : "http://user2.loupan.com/home/rent_list/";
                    html = PostHelper.DownloadString(CurUrl);
                    HtmlDocument doc = HtmlDocument.Create(html);
                    // The first link on the list page whose href has a digit right before .html is
                    // taken as the new listing; if none matches, strUrl stays null.
                    Regex regex = new Regex(@"\d\.html");
                    string strUrl = null;
                    foreach (var ele in doc.GetElementsByTagName("a"))
                    {
                        var href = ele.GetAttributeString("href", string.Empty);
                        if (!string.IsNullOrEmpty(href) && regex.IsMatch(href))
                        {
                            strUrl = GetContextUrl(CurUrl, href);
                            break;
                        }
                    }

                    string postId = null;
                    // The post id is cut from that URL between a slash and a dot by TrySubString3.
                    CrawlHelper.TrySubString3(strUrl, "/", ".", ref postId);
                    ItemPostStop(HousePostStatus.Create(true, strUrl, postId));
                }
                else
                {
                    string msg = GetErrorMsg(html, "PostHouseData");

                    PostNext(msg);
                }
            }
            else
            {
                // An empty reply is reported with StringResource.AreaError.
                PostNext(StringResource.AreaError);
            }
        }

        /// <summary>
        /// Uses n = 240 and val = 1 + 0.0655/12, about 1.005458. Since power returns val to n minus
        /// one, this computes val times val^239 divided by val^238, which is val squared, about
        /// 1.01095.
        /// </summary>
        private double ratio()
        {

            double n = 20 * 12, i_per_month = 0.0655 / 12;

            double val = 1 + i_per_month;

            double retVal = (val * power(val, n) / power(val, n - 1));

            return retVal;
        }

        /// <summary>
        /// Multiplies s into 1 while i &lt; n - 1. For whole n of at least 1 this gives s to the
        /// power n minus one, and for n up to 1 it gives 1; for example power(2, 4) is 8.
        /// </summary>
        private double power(double s, double n)
        {
            double retVal = 1;
            for (int i = 0; i < n - 1; i++)
            {
                retVal *= s;
            }
            return retVal;
        }

        /// <summary>
        /// Looks up the community id for CurrentHouseData.AreaName by posting md5, city_id and the
        /// name to the community endpoint. The first quoted id in the reply is stored as
        /// community_id along with the name. The result is true only when an id was found.
        /// </summary>
        private bool GetAreaInfo()
        {
            string md5 = curPage.GetFieldByName("md5").FieldValue;
            string city_id = curPage.GetFieldByName("city_id").FieldValue;
            string url = "http://user2.loupan.com/home/ajax_community/";
            HousePostWebPage webpage = new HousePostWebPage();
            webpage.SetValue("md5", md5);
            webpage.SetValue("city_id", city_id);
            webpage.SetValue("name", CurrentHouseData.AreaName);

            string postHtml = null;
            PostHelper.PostForm(url, CurUrl, webpage, null, ref postHtml);

            string id = string.Empty;
            CrawlHelper.TrySubString(postHtml, "\"id\":\"", "\"", ref id);

            // The values are written into curPage even when id is empty, before the caller stops
            // on false.
            curPage.SetValue("community_id", id);
            curPage.SetValue("community", CurrentHouseData.AreaName);



            return !string.IsNullOrEmpty(id);
        }
    }
}
