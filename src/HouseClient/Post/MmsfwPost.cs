/*
 * Automates a user's own account on a property-listing website: it logs in, fills and submits sale
 * or rent listing forms, uploads photos, and deletes or refreshes existing listings. Login starts
 * in LoginProc, which parses the login form into the shared curPage. When a captcha field is
 * present, control passes to the user through UserInputImageCode, and InputImageCodeCallback later
 * resumes SubmitLogin with the typed code. PostHouseData parses a listing form into curPage,
 * matches each form-group by its label text, calls UploadImages to append picture fields, and then
 * posts the form. GetErrorMessage turns failed responses into the text passed to LoginCallback or
 * PostNext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Openlab.Utils.Html;
using HouseCommon;
using System.IO;
using System.Drawing;

namespace HouseClient
{
    /// <summary>
    /// Site-specific HousePostBase implementation. It reports every outcome through the base
    /// callbacks LoginCallback, ItemPostStop and PostNext rather than through return values.
    /// </summary>
    public class MmsfwPost : HousePostBase
    {
        /// <summary>
        /// Prefix for log entries written by GetErrorMessage, which appends its flag argument, for
        /// example "MmsfwPost.SubmitLogin：".
        /// </summary>
        string Tag = "MmsfwPost.";

        string loginUrl = "http://www.mmsfw.com/user.php/login";
        string sellUrl = "http://www.mmsfw.com/user.php?m=User&c=Esfang&a=pubesf";
        string rentUrl = "http://www.mmsfw.com/user.php?m=User&c=Esfang&a=pubesf&pub_type=1";
        string selMageUrl = "";
        string rentMaUrl = "";

        string fromCityId = string.Empty;
        string oid = string.Empty;
        /// <summary>
        /// Parsed form shared across calls: LoginProc fills it and SubmitLogin posts it, then
        /// PostHouseData replaces it with the listing form and UploadImages adds fields to it
        /// before submission.
        /// </summary>
        HousePostWebPage curPage = null;

        /// <summary>
        /// Passes UTF-8 to the base class as the page encoding.
        /// </summary>
        public MmsfwPost()
            : base(Encoding.UTF8)
        {
        }

        #region IHousePost的实现

        protected override void LoginProc()
        {
            // Downloads the login page and takes the form at index 1 from it; an empty result is
            // reported as a network or service problem.
            string body = PostHelper.DownloadString(loginUrl);
            string html = HousePostWebPage.GetFormHtmlByIndex(body, 1);
            if (!string.IsNullOrEmpty(html))
            {
                curPage = HousePostWebPage.Create(html);
                curPage.SetValue("username", CurrentSiteUser.UserName);
                curPage.SetValue("password", CurrentSiteUser.Password);

                // A "checktext" field means the site wants a captcha, so the user is shown a fresh
                // image. SubmitLogin then runs only when the typed code comes back through
                // InputImageCodeCallback.
                if (curPage.GetFieldByName("checktext") != null)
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
        /// Posts the login form, optionally with the captcha text, and reports through
        /// LoginCallback. On every branch it first fires and clears any pending captcha callback,
        /// so the dialog closes once and a later call does not fire it again.
        /// </summary>
        void SubmitLogin(string imgCode)
        {
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("checktext", imgCode);
            }
            // The form is posted to the checklogin path resolved against the login URL, not to the
            // form's own action.
            var subUrl = GetContextUrl(loginUrl, "/user.php?m=User&c=login&a=checklogin");
            string body = null;
            PostHelper.PostForm(subUrl, loginUrl, curPage, null, ref body);

            if (!string.IsNullOrEmpty(body))
            {
                string tip = string.Empty;
                // The response carries an "info" value; it is cut out and passed through
                // ConvertUnionToGB2312 so it can be compared with the Chinese success text below.
                if (CrawlHelper.TrySubString(body, "\"info\":\"", "\"", ref tip))
                {
                    tip = CrawlHelper.ConvertUnionToGB2312(tip);
                }

                // Either a status of "1" or the decoded message "登录成功" (login succeeded) counts as
                // success.
                if (body.Contains("\"status\":\"1\"") ||  tip == "登录成功")//登录成功之后转向首页
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }

                    // The member home page is requested before success is reported.
                    body = PostHelper.DownloadString(GetContextUrl(loginUrl, "/user.php"));
                    LoginCallback(true, string.Empty);
                }
                else
                {
                    var content = tip;
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    // If the response had no "info" message, the error text is dug out of the raw
                    // body instead.
                    if (string.IsNullOrEmpty(content)) content = GetErrorMessage(body, "SubmitLogin");
                    LoginCallback(false, content);
                }
            }
            else
            {
                // An empty or null response also goes through GetErrorMessage, which substitutes
                // an empty string for null.
                var content = GetErrorMessage(body, "SubmitLogin");
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(false, content);
            }
        }
        #region 输入验证码
        /// <summary>
        /// Stores the caller's callback for SubmitLogin to fire. It resubmits the login only while
        /// _isLogin is false; once logged in, the code is not used here.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;

            if (!_isLogin)
            {
                SubmitLogin(imageCode);
            }
        }
        /// <summary>
        /// 重新获取验证码
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image ReGetImageCode()
        {
            // A random "n" value makes each captcha URL distinct, so a new image is downloaded
            // rather than a cached one.
            Random rd = new Random();
            return PostHelper.GetImage(
                GetContextUrl(loginUrl, "/verifyimg.php?act=water&n=" + rd.Next()),
                CurUrl,
                null);
        }
        /// <summary>
        /// 重新获取验证码
        /// </summary>
        /// <param name="callback"></param>
        public override void ReGetImageCode(System.Action<System.Drawing.Image> callback)
        {
            // Callback form of the synchronous overload above; the callback runs on the caller's
            // thread before this method returns.
            callback(ReGetImageCode());
        }
        #endregion

        /// <summary>
        /// Treats the session as logged in when the sale form page contains the "标题：" (title)
        /// label, which the form-filling code also relies on.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "标题：");
        }

        /// <summary>
        /// Chooses the form page from the data type, subtype and rent type. Bungalow subtypes and
        /// seeking rentals use separate edit pages; other sale data uses sellUrl and other rentals
        /// use rentUrl.
        /// </summary>
        protected override void PostHouseData()
        {
            if (CurrentHouseData.DataType == HouseDataType.SecondHandHouse)
            {
                if (CurrentHouseData.SubType == HouseDataSubType.Bungalow)
                    CurUrl = "http://www.mmsfw.com/user/user_buy_edit.php";
                else
                    CurUrl = sellUrl;
            }
            else //RentData
            {
                if (CurrentHouseData.SubType == HouseDataSubType.Bungalow)
                    CurUrl = "http://www.mmsfw.com/user/user_hire_edit.php";
                else if (CurrentHouseData.RentData.RentType == RentType.Seeking)
                    CurUrl = "http://www.mmsfw.com/user/user_hack_edit.php?zu_type=2";
                else
                    CurUrl = rentUrl;
            }

            // Set when the zone lookup fills wymc_id, wymc, szqx and path_id directly. The region
            // section then skips its manual select-and-address filling.
            bool isGetPath = false;
            string body = PostHelper.DownloadString(CurUrl);
            if (!string.IsNullOrEmpty(body))
            {
                // Only a page containing the title label is treated as the form; anything else,
                // such as a login redirect, goes to GetErrorMessage.
                if (body.Contains("标题："))
                {
                    string formHtml = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                    curPage = HousePostWebPage.Create(formHtml);
                    // Each form-group div is matched by its first label's text, or by the div's
                    // whole text when there is no label. The first matching label test wins, so
                    // its order matters where labels overlap.
                    foreach (var div in curPage.Form.GetElementsByTagName("div"))
                    {
                        if (div.CssClass == "form-group")
                        {
                            #region 基本信息
                            string label = string.Empty;
                            var tagLabels = div.GetElementsByTagName("label");
                            if (tagLabels.Count > 0)
                            {
                                label = tagLabels[0].Text.Trim();
                            }
                            if (string.IsNullOrEmpty(label))
                            {
                                label = div.Text.Trim();
                            }

                            //手工编号
                            if (label.Contains("手工编号："))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // The first input in the group receives the user-defined code.
                                curPage.SetFieldValue(eles[0], CurrentHouseData.UserDefineCode);
                            }
                            //标题
                            else if (label.Contains("标题："))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // The title is passed through CrawlHelper.SubString with a limit
                                // of 40 before it is set.
                                curPage.SetFieldValue(eles[0], CrawlHelper.SubString(CurrentHouseData.Title, 40));
                            }
                            //名称
                            else if (label.Contains("名称："))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // Asks the site's zone lookup for the area name using an
                                // AJAX-style header. Only the first input is needed if the lookup
                                // fails.
                                string getZoneUrl = "http://www.mmsfw.com/user.php?m=User&c=Guest&a=zone";
                                string zoneResult = string.Empty;
                                var headers = new Dictionary<string, string>();
                                headers["X-Requested-With"] = "XMLHttpRequest";
                                var curPageGetZone = new HousePostWebPage();
                                curPageGetZone.SetValue("n", CurrentHouseData.AreaName);
                                PostHelper.PostForm(getZoneUrl, CurUrl, curPageGetZone, headers, ref zoneResult);
                                // The lookup result is used only when it echoes the area name;
                                // otherwise the name is typed into the first input.
                                if (!string.IsNullOrEmpty(zoneResult) &&
                                    zoneResult.Contains(CurrentHouseData.AreaName))
                                {
                                    string zoneText = string.Empty;
                                    // The result embeds a call like
                                    // GetZoneName('12','Garden','3','45'). Quotes are stripped and
                                    // the text is split on commas, giving wymc_id=12, wymc=Garden,
                                    // szqx=3 and path_id=45. At least four parts are indexed.
                                    if (CrawlHelper.TrySubString(zoneResult, "GetZoneName(", ")\"", ref zoneText))
                                    {
                                        zoneText = zoneText.Replace("'", "");
                                        var arrStr = zoneText.Split(',');
                                        curPage.SetValue("wymc_id", arrStr[0]);
                                        curPage.SetValue("wymc", arrStr[1]);
                                        curPage.SetValue("szqx", arrStr[2]);
                                        curPage.SetValue("path_id", arrStr[3]);
                                        isGetPath = true;
                                    }
                                    else
                                    {
                                        curPage.SetFieldValue(eles[0], CurrentHouseData.AreaName);
                                    }
                                }
                                else
                                {
                                    curPage.SetFieldValue(eles[0], CurrentHouseData.AreaName);
                                }

                                // A second input in the group is a checkbox, ticked with value "1"
                                // only for new houses.
                                if (eles.Count > 1)
                                {
                                    if (CurrentHouseData.IsNewHouse)
                                    {
                                        curPage.SelectedCheckboxByValues(eles[1], new List<string> { "1" }, true);
                                    }
                                }


                                // The group's first select, if any, is set to the subtype name.
                                eles = div.GetElementsByTagName("select");

                                if (eles.Count > 0)
                                {
                                    curPage.SetSelectByText(eles[0], CurrentHouseData.SubTypeName, 0);
                                }
                            }
                            //区域地址
                            else if (label.Contains("区域地址：") || label.Contains("区域路段："))
                            {
                                // Manual fallback: the first two selects take Wymc and CommName,
                                // and the first input takes the street address.
                                if (!isGetPath)
                                {
                                    var eles = div.GetElementsByTagName("select");
                                    if (eles.Count > 0) curPage.SetSelectByText(eles[0], CurrentHouseData.Wymc, 1);
                                    if (eles.Count > 1) curPage.SetSelectByText(eles[1], CurrentHouseData.CommName, 2);

                                    eles = div.GetElementsByTagName("input");
                                    if (eles.Count > 0) curPage.SetFieldValue(eles[0], CurrentHouseData.Address);
                                }
                                //分片地址
                                var pathIdField = curPage.GetFieldByName("path_id");
                                // Finds the path_id option whose value matches the field's current
                                // value and keeps the text after its last space. For "East
                                // District North Road" this gives "Road"; with no space,
                                // LastIndexOf gives -1, so the whole text is kept.
                                var nodes = pathIdField.Ele.GetElementsByTagName("option");
                                string szPath = string.Empty;
                                foreach (var node in nodes)
                                {
                                    if (node.GetAttributeString("value", string.Empty) == pathIdField.FieldValue)
                                    {
                                        szPath = node.Text.Substring(node.Text.LastIndexOf(' ') + 1);
                                        break;
                                    }
                                }

                                // Sent as info[path_name]; it stays empty when no option matched.
                                curPage.SetValue("info[path_name]", szPath);
                            }
                            //房间属性
                            else if (label.Contains("房屋属性："))
                            {
                                // Expects five selects in this group: subtype, orientation,
                                // fitment, property type and transaction type.
                                var eles = div.GetElementsByTagName("select");
                                curPage.SetSelectByText(eles[0], CurrentHouseData.SubTypeName, 1);
                                string orientation = CurrentHouseData.ShortHouseOri;
                                // A one-character orientation is prefixed with "朝" to match the
                                // option text, so "南" becomes "朝南".
                                if (orientation.Length == 1)
                                {
                                    orientation = "朝" + orientation;
                                }
                                curPage.SetSelectByText(eles[1], orientation, 1);

                                curPage.SetSelectByText(eles[2], CurrentHouseData.ShortGanjiFitmentType, 1);

                                // The property-type select is always set to "商品房" (commercial
                                // housing).
                                curPage.SetSelectByText(eles[3], "商品房", 1);
                                curPage.SetSelectByText(eles[4], CurrentHouseData.Jyxz, 1);
                            }
                            //售价
                            else if (label.Contains("售价：") || label.Contains("租金："))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // The same first input takes the sale price or the rent, depending
                                // on which label the page shows.
                                curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                            }
                            //年份
                            else if (label.Contains("年份："))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // Besides the year input, the room, hall and toilet counts are set
                                // by field name; the hall value comes from OfficeCount.
                                curPage.SetFieldValue(eles[0], CurrentHouseData.HouseAge.ToString());

                                var type = CurrentHouseData.HouseType;
                                curPage.SetValue("info[fx_room]", type.RoomCount.ToString());
                                curPage.SetValue("info[fx_hall]", type.OfficeCount.ToString());
                                curPage.SetValue("info[fx_toilet]", type.ToiletCount.ToString());
                            }
                            //面积
                            else if (label.Contains("面积："))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // The area input is filled, and floor and total floors are set by
                                // name as info[lc] and info[zlc].
                                curPage.SetFieldValue(eles[0], CurrentHouseData.BuildArea.ToString());
                                curPage.SetValue("info[lc]", CurrentHouseData.HouseFloor.ProFloor.ToString());
                                curPage.SetValue("info[zlc]", CurrentHouseData.HouseFloor.FloorNum.ToString());
                            }
                            //户型
                            else if (label.Contains("户型："))
                            {
                                var eles = div.GetElementsByTagName("select");
                                var type = this.CurrentHouseData.HouseType;
                                // Layout form: the five selects take rooms, halls (OfficeCount),
                                // toilets, orientation and fitment, in that order.
                                curPage.SetSelectByText(eles[0], type.RoomCount.ToString(), 0);
                                curPage.SetSelectByText(eles[1], type.OfficeCount.ToString(), 0);
                                curPage.SetSelectByText(eles[2], type.ToiletCount.ToString(), 0);
                                curPage.SetSelectByText(eles[3], CurrentHouseData.ShortHouseOri, 0);
                                curPage.SetSelectByText(eles[4], CurrentHouseData.ShortGanjiFitmentType, 0);
                            }
                            //租赁方式
                            else if (label.Contains("租赁方式"))
                            {
                                var eles = div.GetElementsByTagName("input");
                                // Picks the rent-type radio whose following text matches
                                // RentTypeString.
                                curPage.SelectRadioByNextText(eles[0], CurrentHouseData.RentData.RentTypeString, 0);
                            }
                            //楼层
                            else if (label.Contains("楼层："))
                            {
                                var eles = div.GetElementsByTagName("input");

                                // The first input takes the listing's own floor and the second
                                // takes the building's floor count.
                                curPage.SetFieldValue(eles[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                                curPage.SetFieldValue(eles[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            }
                            else if (label.Contains("基础设施："))//租赁
                            {
                                var eles = div.GetElementsByTagName("input");
                                var list = CurrentHouseData.RentData.HouseHave;
                                    // "水" (water) and "电" (electricity) are added to the HouseHave
                                    // list itself. They therefore remain in the list that the two
                                    // facility sections below use when they match on the same
                                    // page.
                                    list.Add("水");
                                    list.Add("电");
                                // Checkbox matching starts from the second input, eles[1], not the
                                // first.
                                curPage.SelectedCheckboxByNextText(eles[1], list, true);
                            }
                            else if (label.Contains("周边设施："))//租赁
                            {
                                var eles = div.GetElementsByTagName("input");
                                // Ticks surrounding-facility checkboxes whose following text
                                // appears in HouseHave.
                                curPage.SelectedCheckboxByNextText(eles[1], CurrentHouseData.RentData.HouseHave, false);
                            }
                            else if (label.Contains("家具电器："))//租赁
                            {
                                var eles = div.GetElementsByTagName("input");
                                // Same matching for the furniture and appliance checkboxes, again
                                // from HouseHave.
                                curPage.SelectedCheckboxByNextText(eles[1], CurrentHouseData.RentData.HouseHave, false);
                            }
                            else if (label.Contains("备注："))
                            {
                                // The remarks textarea is filled only when the group has one.
                                var eles = div.GetElementsByTagName("textarea");
                                if (eles.Count > 0)
                                {
                                    curPage.SetFieldValue(eles[0], CurrentHouseData.Content);
                                }
                            }
                            #endregion
                        }
                    }

                    #region 经纪人信息
                    // Agent name and phone come from the account, not from the listing.
                    curPage.SetValue("info[user_name]", DisplayName);
                    curPage.SetValue("info[tel]", MobileNo);
                    #endregion

                    // Must run before the form is posted, because it appends housepics[] and cid[]
                    // fields to curPage. It reads the session id from the form page body.
                    UploadImages(body);
                    // Remarks are also set by field name, in addition to any textarea matched
                    // above.
                    curPage.SetValue("info[bz]", CurrentHouseData.Content);

                    #region 提交数据
                    // A relative form action is resolved against the form page; a missing action
                    // posts back to CurUrl.
                    var posturl = curPage.Form.GetAttributeString("action", string.Empty);
                    if (string.IsNullOrEmpty(posturl)) posturl = CurUrl;
                    else posturl = GetContextUrl(CurUrl, posturl);
                    bool result = PostHelper.PostForm(posturl, CurUrl, curPage, null, ref body);
                    if (!string.IsNullOrEmpty(body))
                    {
                        // "更新成功" (update succeeded) in the response is the only success marker.
                        if (body.Contains("更新成功")) //判断提交结果
                        {
                            string pDataRefId = null;
                            // The new listing id is read from between "new_id=" and "&". postUrl
                            // is first built from it as the listing's info page.
                            CrawlHelper.TrySubString(body, "new_id=", "&", ref pDataRefId);
                            string postUrl = "http://www.mmsfw.com/esf/house_info.php?id=" + pDataRefId;

                            #region 寻找跳转链接
                            // Looks for the first link whose text contains "跳转" (jump) and
                            // resolves its href against the last requested URL.
                            var doc = HtmlDocument.Create(body);
                            string jurl = string.Empty;
                            foreach (var node in doc.GetElementsByTagName("a"))
                            {
                                if (node.Text.Contains("跳转"))//<a href="url" >跳转</a> href中的链接不完整跳转
                                {
                                    jurl = node.GetAttributeString("href", string.Empty);
                                    jurl = GetContextUrl(PostHelper.Url, jurl);
                                    break;
                                }
                            }
                            #endregion

                            // When a jump link exists, the first link on that page ending in
                            // ".html" replaces postUrl. TrySubString3 then derives the reference
                            // id again from that URL.
                            if (!string.IsNullOrEmpty(jurl))
                            {
                                body = PostHelper.DownloadString(jurl);
                                doc = HtmlDocument.Create(body);

                                foreach (var node in doc.GetElementsByTagName("a"))
                                {
                                    var hurl = node.GetAttributeString("href", string.Empty);
                                    if (hurl.EndsWith(".html"))
                                    {
                                        postUrl = GetContextUrl(jurl, hurl);
                                        CrawlHelper.TrySubString3(postUrl, "/", ".", ref pDataRefId);
                                        break;
                                    }
                                }
                            }
                            // Reports success with the listing URL and reference id that were
                            // found.
                            ItemPostStop(HousePostStatus.Create(true, postUrl, pDataRefId));
                        }
                        else
                        {
                            // Any other response becomes the failure text. A pending captcha
                            // callback is cleared first, then PostNext moves on.
                            string message = GetErrorMessage(body, "SubmitPost：");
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
                    #endregion
                }
                else
                {
                    string message = GetErrorMessage(body, "PostHouseData：");
                    PostNext(message);
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }


        /// <summary>
        /// Builds a readable failure message and logs the whole body first. It tries, in order: the
        /// text of alert('…'), then alert("…"), then the body itself if shorter than 50 characters,
        /// then the first p.error text. Next it joins every li containing "！", each prefixed with "
        /// ，", so such a message starts with that separator. StringResource.FormError is the last
        /// fallback.
        /// </summary>
        private string GetErrorMessage(string body, string flag)
        {
            string content = null;
            body = body ?? string.Empty;
            LogManager.Error(Tag + flag + "：" + body);
            CrawlHelper.TrySubString(body, "alert('", "'", ref content);

            if (string.IsNullOrEmpty(content))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref content);
            }

            if (string.IsNullOrEmpty(content))
            {
                if (body.Length < 50)
                {
                    content = body;
                }
                else
                {
                    //提取<p class="error">文本</p>
                    var doc = HtmlDocument.Create(body);
                    foreach (var node in doc.GetElementsByTagName("p"))
                    {
                        if (node.CssClass == "error")
                        {
                            content = node.Text.Trim();
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(content))
                    {
                        foreach (var node in doc.GetElementsByTagName("li"))
                        {
                            if (node.Text.Contains("！"))
                            {
                                content += " ，" + node.Text.Trim();
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(content))
                    {
                        content = StringResource.FormError;
                    }
                }
            }
            return content;
        }


        /// <summary>
        /// Uploads listing photos one by one and records each accepted one on curPage. Each counter
        /// is tested before it is incremented, so "&gt; 2" allows three room images (counts 0, 1,
        /// 2) and "&gt; 10" allows eleven of each other kind.
        /// </summary>
        private void UploadImages(string body)
        {
            string imageUploadUrl = @"http://www.mmsfw.com/user.php?m=User&c=Flashupload&a=index&cid={0}";
            string PHPSESSID = string.Empty;
            // The session id embedded in the form page is sent with every upload as a form field.
            CrawlHelper.TrySubString(body, "\"PHPSESSID\": \"", "\"", ref PHPSESSID);
            // Image kinds map to cid 2 (room), 1 (plain) and 3 (real). An image of any other kind
            // keeps the previous cid, which starts at "1".
            string cid = "1";
            var allImages = CurrentHouseData.AllImages;
            int loadRoomImageCnt = 0;
            int loadHXTCnt = 0;
            int loadRealImgCnt = 0;
            foreach (var image in allImages)
            {
                if (image.ImageType == HouseImageEnum.RoomImage)
                {
                    if (loadRoomImageCnt > 2) continue;
                    loadRoomImageCnt++;
                    cid = "2";
                }
                else if (image.ImageType == HouseImageEnum.Image)
                {
                    if (loadHXTCnt > 10) continue;
                    loadHXTCnt++;
                    cid = "1";
                }
                else if (image.ImageType == HouseImageEnum.RealImage)
                {
                    if (loadRealImgCnt > 10) continue;
                    loadRealImgCnt++;
                    cid = "3";
                }
                string imgloadUrl = string.Format(imageUploadUrl, cid);
                var nameValues = new Dictionary<string, string>();
                nameValues.Add("Filename", Path.GetFileName(image.LocalImage));
                nameValues.Add("Upload", "Submit Query");
                nameValues.Add("PHPSESSID", PHPSESSID);
                // Keep-alive is switched on only around each upload call and turned off again
                // afterwards.
                PostHelper.BrowseModel.KeepAlive = true;
                var uploadresult = UploadImage(image,
                    nameValues, null,
                    imgloadUrl, CurUrl, "Filedata", "application/octet-stream");
                PostHelper.BrowseModel.KeepAlive = false;
                //上传图片获取返回值
                if (!string.IsNullOrEmpty(uploadresult) && uploadresult.Contains("|"))
                {
                    var arr = uploadresult.Split(new char[] { '|' });
                    if (arr.Length > 2)
                    {
                        curPage.AddField(new TextField("housepics[]", arr[0]));
                        curPage.AddField(new TextField("cid[]", cid));
                    }
                }
            }
        }

        /// <summary>
        /// Batch action "9" on the management endpoint targets the current reference id, after the
        /// page is first requested. It returns false only when there is no reference id; otherwise
        /// it returns true whatever the response says.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            if (string.IsNullOrEmpty(CurDataRefId)) return false;

            string manageUrl = "http://www.mmsfw.com/user.php?m=User&c=Esfang&a=batch";
            PostHelper.DownloadString(manageUrl);
            var curPage = new HousePostWebPage();
            curPage.SetValue("items", CurDataRefId);
            curPage.SetValue("action", "9");
            string body = string.Empty;
            PostHelper.PostForm(manageUrl, curPage, ref body);
            return true;
        }


        /// <summary>
        /// Reports deletion through ItemPostStop on success and through PostNext on failure.
        /// </summary>
        protected override void DeleteHouseData()
        {
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, "删除成功", string.Empty));
            }
            else
            {
                PostNext("删除失败");
            }
        }

        /// <summary>
        /// Same batch endpoint with action "1". It reports success without checking the response
        /// and does not check for an empty reference id.
        /// </summary>
        protected override void RefreshHouseData()
        {
            string manageUrl = "http://www.mmsfw.com/user.php?m=User&c=Esfang&a=batch";
            PostHelper.DownloadString(manageUrl);
            var curPage = new HousePostWebPage();
            curPage.SetValue("items", CurDataRefId);
            curPage.SetValue("action", "1");
            string body = string.Empty;
            PostHelper.PostForm(manageUrl, curPage, ref body);
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }
        #endregion
    }
}
