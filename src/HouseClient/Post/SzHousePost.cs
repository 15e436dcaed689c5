/*
 * Scripts a housing-listing website to log in and to publish, refresh and delete sale or rent
 * listings, using the session kept in the inherited PostHelper. LoginProc loads the login page
 * into curPage, posts the credentials with redirects off, then calls a second sign-in endpoint
 * before reporting through LoginCallback. PostHouseData loads the sale or rent form, resolves the
 * project through GetAreaInfo, which leaves its result in areaId and areaName, fills curPage row
 * by row from CurrentHouseData, uploads up to eight images through DoPost and submits. Each
 * outcome ends in ItemPostStop on success or PostNext on failure, often through PostErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// Overrides the login, login check, post, refresh and delete steps of HousePostBase, whose
    /// PostHelper, CurUrl, CurrentHouseData and callbacks it uses throughout.
    /// </summary>
    public class SzHousePost : HousePostBase
    {
        #region Tag
        string loginUrl = "http://zf.szhome.com/home/login.html";
        /// <summary>
        /// Prefix for the log messages written by GetErrorMsg and PostErrorInfo.
        /// </summary>
        string Tag = "SzHousePost.";
        #endregion

        #region Init
        /// <summary>
        /// Passes UTF-8 to the base; DoPost separately decodes its own responses as UTF-8 too.
        /// </summary>
        public SzHousePost()
            : base(Encoding.UTF8)
        {
        }
        /// <summary>
        /// Parsed form of the last loaded page, set by LoginProc and PostHouseData. GetAreaInfo
        /// reads hidCityId from it before PostHouseData replaces it, so at that point it still
        /// holds the previously loaded page and must not be null.
        /// </summary>
        HousePostWebPage curPage = null;
        #endregion

        #region Login
        /// <summary>
        /// Sale and rent form pages; CheckLogin also probes sellUrl.
        /// </summary>
        string sellUrl = "http://zf.szhome.com/housing/selladd.html";
        string rentUrl = "http://zf.szhome.com/housing/rentadd.html";
        string manageSellUrl = "http://zf.szhome.com/housesource/index.html";
        string manageRentUrl = "http://zf.szhome.com/housesource/index.html?t=3";

        /// <summary>
        /// Loads the login page, fills phone and pwd, posts to the login action and decides success
        /// from the final URL or body text. A captcha error either answers a pending code-entry
        /// callback or asks the user for a code; every other outcome ends in LoginCallback.
        /// </summary>
        protected override void LoginProc()
        {
            string retString = PostHelper.DownloadString(loginUrl);

            // CurUrl is the base that GetContextUrl resolves the relative login action against,
            // and GetAreaInfo later uses it the same way.
            this.CurUrl = loginUrl;

            if (!string.IsNullOrEmpty(retString))
            {
                curPage = HousePostWebPage.Create(retString);

                curPage.SetValue("phone", this.CurrentSiteUser.UserName);
                curPage.SetValue("pwd", CrawlHelper.SubString( this.CurrentSiteUser.Password,12));

                string url = "/Home/UserLogin/";
                url = GetContextUrl(CurUrl, url);
                // Redirects are off only for the login post and are turned back on right after, so
                // later requests follow redirects again; the check below then reads PostHelper.Url
                // as left by this post.
                PostHelper.BrowseModel.Redirect = false;
                PostHelper.PostForm(url, loginUrl, curPage, innerAjaxHeader, out retString);
                PostHelper.BrowseModel.Redirect = true;
                if (!string.IsNullOrEmpty(retString))
                {
                    // Any one of the three markers counts as success: the management path in the
                    // final URL or either of the two success texts in the body.
                    if (PostHelper.Url.Contains("/manage/default.aspx") || retString.Contains("会员中心首页") || retString.Contains("登录成功"))
                    {
                        // A pending code-entry callback is answered once and cleared so a later
                        // login pass does not call it again.
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(true, string.Empty);
                            InputImageCodeCallbackHandler = null;
                        }

                        // A second, empty form is posted to the management sign-in endpoint; its
                        // response is not checked and success is reported regardless.
                        string loginUrl2 = "http://zf.szhome.com/Manage/SignIn/";
                        PostHelper.PostForm(loginUrl2, "http://zf.szhome.com/housesource/index.html", new HousePostWebPage(), innerAjaxHeader, out retString);

                        this.LoginCallback(true, string.Empty);
                    }
                    else
                    {
                        string errMsg = GetErrorMsg(retString, "LoginProc:");
                        // On a captcha message, LoginCallback is not called here: either the
                        // waiting callback gets the failure, or, with none pending, a fresh image
                        // from ReGetImageCode is shown to the user for a new attempt.
                        if (errMsg.Contains("验证码"))
                        {
                            if (InputImageCodeCallbackHandler != null)
                            {
                                InputImageCodeCallbackHandler(false, errMsg);
                                InputImageCodeCallbackHandler = null;
                            }
                            else
                            {
                                UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                            }
                        }
                        else
                        {
                            // Other errors first release a pending code-entry callback as
                            // accepted, then report the failure.
                            if (InputImageCodeCallbackHandler != null)
                            {
                                InputImageCodeCallbackHandler(true, string.Empty);
                                InputImageCodeCallbackHandler = null;
                            }
                            this.LoginCallback(false, errMsg);
                        }
                    }
                }
                else
                {
                    // An empty login response is treated as a network or service problem.
                    this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
            else
            {
                // An empty login page is treated the same way.
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Always logs the body, then tries in order: the first h2 text with line breaks and spaces
        /// removed, the text between alert(' and the next quote, the whole body when it is under 50
        /// characters, and finally StringResource.FormError. Example: a body of
        /// &lt;script&gt;alert('x');&lt;/script&gt; has no h2, so "x" is returned. The result is
        /// never empty.
        /// </summary>
        private string GetErrorMsg(string body, string tag)
        {
            string formError = null;
            LogManager.Error(Tag + tag + body);

            HtmlDocument doc = HtmlDocument.Create(body);

            // Only the first h2 is used; the loop breaks after one pass.
            foreach (var rev in doc.GetElementsByTagName("h2"))
            {
                formError = rev.Text.Trim().Replace("\r\n", "").Replace(" ", "");
                break;
            }
            if (string.IsNullOrEmpty(formError))
            {
                CrawlHelper.TrySubString(body, "alert('", "'", out formError); 
            }
            // A short body with no markup, under 50 characters, is taken as the message itself.
            if (string.IsNullOrEmpty(formError) && body.Length < 50)
            {
                formError = body;
            }
            if (string.IsNullOrEmpty(formError))
            {
                formError = StringResource.FormError;
            }
            return formError;
        }
        #endregion

        #region CheckLogin
        /// <summary>
        /// The label text is the same marker PostHouseData checks to confirm the form page loaded
        /// while logged in.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "名称：");
        }
        #endregion

        #region RefreshHouseData
        /// <summary>
        /// Posts the current listing id from CurDataRefId and its type to the refresh endpoint; the
        /// response is not read.
        /// </summary>
        protected override void RefreshHouseData()
        {
            string refreshUrl = "http://zf.szhome.com/HouseSource/RefreshSource/";

            // Sale maps to "1" and anything else to "3"; delete and the listing query after a post
            // use the same mapping.
            string sourceType = CurrentHouseData.DataType == HouseDataType.SellHouse ? "1" : "3";
            HousePostWebPage refreshHouseForm = new HousePostWebPage();
            refreshHouseForm.SetValue("sourceId", CurDataRefId);
            refreshHouseForm.SetValue("sourceType", sourceType);

            string respStr = string.Empty;
            // sellManageUrl is sent as the referer for both sale and rent listings.
            this.PostHelper.PostForm(refreshUrl, sellManageUrl, refreshHouseForm, innerAjaxHeader, out respStr);
        }

        #endregion
        #region DeleteHouseData
        /// <summary>
        /// Used as the referer for the refresh and delete posts.
        /// </summary>
        string sellManageUrl = "http://market.szhome.com/manage/sell_list.aspx";
        public string rentManageUrl = "http://market.szhome.com/manage/rent_list.aspx";

        /// <summary>
        /// Posts the delete request for CurDataRefId and returns true without looking at the
        /// response.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            string removeUrl = "http://zf.szhome.com/HouseSource/Delete/";

            string sourceType = CurrentHouseData.DataType == HouseDataType.SellHouse ? "1" : "3";
            HousePostWebPage deleteHouseForm = new HousePostWebPage();
            deleteHouseForm.SetValue("sourceId", CurDataRefId);
            deleteHouseForm.SetValue("sourceType", sourceType);

            string respStr = string.Empty;
            this.PostHelper.PostForm(removeUrl, sellManageUrl, deleteHouseForm, innerAjaxHeader, out respStr);
            return true;
        }

        /// <summary>
        /// Reports success with an empty URL and id once the delete post has been sent.
        /// </summary>
        protected override void DeleteHouseData()
        {
            RemoteDeleteHouseData();

            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }
        #endregion
        #region AreaInfo
        /// <summary>
        /// Outputs of GetAreaInfo: each call clears them first, and PostHouseData treats an empty
        /// areaId as an unknown project.
        /// </summary>
        string areaId = null;
        string areaName = null;

        /// <summary>
        /// Queries the project autocomplete endpoint with the area name and reads a JSON array of
        /// objects with project and globalId. An exact project match wins; otherwise the first
        /// entry is used. With no entries it retries with the last character dropped while the name
        /// is longer than 4 characters: a 7-character name is tried at 7, 6, 5 and 4 characters,
        /// then stops.
        /// </summary>
        private void GetAreaInfo(string mAreaName,bool isNewHouse=false)
        {
            areaId = string.Empty;
            areaName = string.Empty;

            string city = "1";
            if (curPage.GetFieldByName("hidCityId") != null)
            {
                city = curPage.GetFieldByName("hidCityId").FieldValue;
            }
            var url = GetContextUrl(CurUrl, "/Commons/GetProjectListAutoSearch");
            string html = null;
           

            HousePostWebPage form = new HousePostWebPage();
            form.SetValue("q", mAreaName);
            form.SetValue("limit", "20");
            form.SetValue("city", "0");
            form.SetValue("timestamp", "1527066029360");
            // Headers make the post look like the page's own AJAX call and ask for JSON.
            var header = new Dictionary<string, string>();
            header["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
            header["Accept"] = "application/json, text/javascript, */*; q=0.01";
            header["X-Requested-With"] = "XMLHttpRequest";
            header["Origin"] = "http://zf.szhome.com";
            PostHelper.PostForm(url, CurUrl, form, header, out html);

            // A response that is not a JSON array yields null through the as-cast and is handled
            // like an empty result.
            var objList = JSON.JsonDecode(html) as System.Collections.ArrayList;
            string globalId = string.Empty;
            if (objList != null && objList.Count > 0)
            {
                foreach (var obj in objList)
                {
                    System.Collections.Hashtable list = obj as System.Collections.Hashtable;

                    if (list != null)
                    {
                        // The first entry's project and globalId are kept together as the
                        // fallback, so areaName and areaId come from the same entry when nothing
                        // matches exactly.
                        if (string.IsNullOrEmpty(globalId))
                        {
                            areaName=list["project"].ToString();
                            globalId = list["globalId"].ToString();
                        }
                        // Exact, case-sensitive string equality; the first exact match ends the
                        // loop.
                        if (list["project"].ToString() == mAreaName)
                        {
                            areaId = list["globalId"].ToString();
                            areaName = list["project"].ToString();
                            break;
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(areaId))
            {
                areaId = globalId;
            }
            // The recursive call clears areaId and areaName again before its own search.
            if (string.IsNullOrEmpty(areaId) && mAreaName.Length > 4)
            {
                this.GetAreaInfo(mAreaName.Substring(0, mAreaName.Length - 1));
            }
        }
        #endregion

        #region PostHouseData
        /// <summary>
        /// Loads the sale or rent form, resolves the project, fills the form rows, uploads images,
        /// sets hidden flags and submits. After a success it asks the listing list for the new id
        /// and builds the public page link. Each failure path ends in PostNext, either directly or
        /// through PostErrorInfo.
        /// </summary>
        protected override void PostHouseData()
        {
            // CurUrl is set first so every relative action below resolves against the form page.
            this.CurUrl = CurrentHouseData.DataType == HouseDataType.SellHouse ? sellUrl : rentUrl;

            // The page is downloaded before GetAreaInfo runs, but curPage is only replaced after
            // the area lookup.
            string retString = PostHelper.DownloadString(this.CurUrl);

            GetAreaInfo(CurrentHouseData.AreaName);

            // Without a project id nothing is posted and the item moves on with AreaError.
            if (string.IsNullOrEmpty(areaId))
            {
                this.PostNext(StringResource.AreaError);
            }
            else
            {
                var isCanPost = true;
                if (!string.IsNullOrEmpty(retString))
                {
                    // The label text confirms a logged-in form page; any other page goes to
                    // PostErrorInfo.
                    if (retString.Contains("名称："))
                    {
                        curPage = HousePostWebPage.Create(retString);

                        // Sale listings only: the project must be open for this user, read from
                        // the form's hidUserId. Any StatsCode other than "200" stops the post with
                        // the server's Message.
                        if (CurrentHouseData.DataType == HouseDataType.SellHouse)
                        {
                            string postUrlx = GetContextUrl(this.CurUrl, "/Housing/CheckProjectIsOpen/");
                            HousePostWebPage postFormx = new HousePostWebPage();
                            postFormx.SetValue("uid", curPage.GetFieldByName("hidUserId").FieldValue);
                            postFormx.SetValue("pid", areaId);

                            string tmpString = string.Empty;
                            PostHelper.PostForm(postUrlx,  postFormx,out tmpString);
                            var checkResult = JSON.JsonDecode(tmpString) as System.Collections.Hashtable;
                            if (checkResult[("StatsCode")].ToString() != "200")
                            {
                                this.PostNext(checkResult["Message"].ToString());
                                return;
                            }
                        }

                        if (!string.IsNullOrEmpty(areaId))
                        {
                            // The resolved project id goes into the hidden project field the form
                            // submits.
                            curPage.SetValue("hidProjectId", areaId);
                        }

                        // Each form row is a div whose class contains pdtb10; its text, with
                        // normal, no-break (U+00A0) and ideographic (U+3000) spaces removed, is
                        // matched against label texts. The else-if chain means a row is handled
                        // only by the first label it contains, and the bare 装修 check sits late so
                        // earlier labels take precedence.
                        foreach (HtmlElement node in curPage.Form.GetElementsByTagName("div"))
                        {
                            if (string.IsNullOrEmpty(node.CssClass) || !node.CssClass.Contains("pdtb10"))
                            {
                                continue;
                            }
                            var tmpStr = node.Text.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");
                            if (tmpStr.Contains("物业名称：") || tmpStr.Contains("楼盘名称："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // The row's first input gets the project name matched by
                                // GetAreaInfo, not the raw area name.
                                curPage.SetFieldValue(inputList[0], areaName);
                            }
                            else if (tmpStr.Contains("物业用途：") || tmpStr.Contains("物业类型：")) 
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SelectRadioByNextText(inputList[0], CurrentHouseData.SubTypeName, 0);
                            }
                            else if (tmpStr.Contains("产权归属："))
                            {
                                var inputList = node.GetElementsByTagName("select");
                                var text = "商品房";
                                curPage.SetSelectByText(inputList[0], text, -1);
                            }
                            else if (tmpStr.Contains("户型："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // GetCurHouseType turns the room count into the radio label text.
                                var text = GetCurHouseType();
                                curPage.SelectRadioByNextText(inputList[0], text, -1);
                            }
                            else if (tmpStr.Contains("面积："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // Area is set by field name txtBuildingArea rather than through
                                // the row's inputs.
                                curPage.SetValue("txtBuildingArea", CurrentHouseData.BuildArea.ToString());
                            }
                            else if (tmpStr.Contains("售价：")||tmpStr.Contains("总价："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputList[0], CurrentHouseData.Price.ToString());
                            }
                            else if (tmpStr.Contains("租金："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputList[0], CurrentHouseData.Price.ToString());
                            }
                            else if (tmpStr.Contains("房号："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // HouseCode is used when present; an empty one falls back to
                                // UserDefineCode.
                                var text = string.IsNullOrEmpty(CurrentHouseData.HouseCode) ? CurrentHouseData.UserDefineCode : CurrentHouseData.HouseCode;
                                curPage.SetFieldValue(inputList[0], text);
                            }
                            else if (tmpStr.Contains("最小租期："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SelectRadioByNextText(inputList[0], "一年", 2);
                            }
                            else if (tmpStr.Contains("出租方式："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SelectRadioByNextText(inputList[0], CurrentHouseData.RentData.RentTypeString, 1);
                            }
                            else if (tmpStr.Contains("押金："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // A DepositNum of 1 picks the first option text, with its leading
                                // space; every other value picks the second.
                                var text = CurrentHouseData.RentData.Payment.DepositNum == 1 ? " 押一付一" : "押二付一";
                                curPage.SelectRadioByNextText(inputList[0], text, 1);
                            }
                            else if (tmpStr.Contains("支付方式："))
                            {
                                var inputList = node.GetElementsByTagName("select");
                                // The row holds two selects: the first gets Payment.To58String,
                                // the second Payment.ToUpperString.
                                curPage.SetSelectByText(inputList[0], CurrentHouseData.RentData.Payment.To58String(), 2);
                                curPage.SetSelectByText(inputList[1], CurrentHouseData.RentData.Payment.ToUpperString(), 2);
                            }
                            else if (tmpStr.Contains("房龄：") || tmpStr.Contains("建筑年代："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputList[0], CurrentHouseData.HouseAge.ToString());
                            }
                            else if (tmpStr.Contains("楼层："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // First input takes ProFloor, second FloorNum.
                                curPage.SetFieldValue(inputList[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                                curPage.SetFieldValue(inputList[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            }
                            else if (tmpStr.Contains("房型："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                var text = CurrentHouseData.SubTypeName;
                                // For the default subtype the text depends on height: FloorNum 8
                                // gives 电梯房, FloorNum 7 gives 多层楼梯房.
                                if (CurrentHouseData.SubType == HouseDataSubType.Default)
                                {
                                    text = CurrentHouseData.HouseFloor.FloorNum > 7 ? "电梯房" : "多层楼梯房";
                                }
                                curPage.SelectRadioByNextText(inputList[0], text, 0);
                            }
                            else if (tmpStr.Contains("装修"))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // 豪 maps to 精, 简 and 中 both map to 普通装修, and any other short value
                                // is passed through unchanged.
                                var text = CurrentHouseData.ShortGanjiFitmentType;
                                if (text == "豪")
                                {
                                    text = "精";
                                }
                                else if (text == "简" || text == "中")
                                {
                                    text = "普通装修";
                                }
                                curPage.SelectRadioByNextText(inputList[0], text, 0);
                            }
                            else if (tmpStr.Contains("朝向："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SelectRadioByNextText(inputList[0], CurrentHouseData.ShortHouseOri, 0);
                            }
                            else if (tmpStr.Contains("配套：") || tmpStr.Contains("家电："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                // Checkbox matching starts at the row's third input (index 2),
                                // checking those whose following text appears in HouseHave.
                                curPage.SelectedCheckboxByNextText(inputList[2], CurrentHouseData.RentData.HouseHave);
                            }
                            else if (tmpStr.Contains("标题："))
                            {
                                var inputList = node.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputList[0],CrawlHelper.SubString(CurrentHouseData.Title,30));
                            }
                            else if (tmpStr.Contains("内容：")||tmpStr.Contains("描述："))
                            {
                                var inputList = node.GetElementsByTagName("textarea");
                                curPage.SetFieldValue(inputList[0],CrawlHelper.SubString(CurrentHouseData.ContentText,1000));
                            }
                        }

                        var imageList = CurrentHouseData.AllImages;
                        // At most eight images go up: with 11 images, GetRange keeps indexes 0 to
                        // 7.
                        if (imageList.Count > 8)
                        {
                            imageList = imageList.GetRange(0,8);
                        }
                        // hidDefaultImg receives the first successful upload; hidImage collects
                        // every successful one.
                        string imageField = "hidDefaultImg";
                        int seq = 0;

                       
                        string imageUrl = GetContextUrl(this.CurUrl, "/Commons/UploadSourceImg/");

                        string cookieStr = string.Empty;
                        var cookieOC = new StringBuilder();
                        // DoPost builds its own HttpWebRequest without PostHelper's cookie
                        // container, so the session cookies for CurUrl are joined by hand into one
                        // header, for example "a=1; b=2".
                        foreach (Cookie cookie in this.PostHelper.BrowseModel.Cookies.GetCookies(new Uri(this.CurUrl)))
                        {
                            if (cookieOC.Length > 0)
                            {
                                cookieOC.Append("; ");
                            }
                            cookieOC.Append(cookie.Name + "=" + cookie.Value);
                        }
                        cookieStr = cookieOC.ToString();

                        foreach (var imgPath in imageList)
                        {

                            var headers = new Dictionary<string, string>();
                            headers["Content-Type"] = "image/jpeg";
                            headers["Cookie"] = cookieStr;

                            var fileInfo = new FileInfo(imgPath.LocalImage);
                            // Query carries WU_FILE_ plus the sequence number, a random GUID file
                            // name, a fixed lastModifiedDate and the file size from FileInfo. seq
                            // rises for every image attempted, including failed ones, so the third
                            // image is WU_FILE_2.
                            var url = imageUrl + "?id=WU_FILE_" + seq + "&name=" + Guid.NewGuid().ToString("N") + ".jpg&type=image/jpeg&lastModifiedDate=Mon Nov 27 2017 13:26:25 GMT+0800 (北京时间)&size=" + fileInfo.Length;
                            seq++;
                            // The raw JPEG bytes form the whole request body, with the
                            // Content-Type and Cookie headers built above.
                            var postResult = this.DoPost(url, File.ReadAllBytes(imgPath.LocalImage), this.CurUrl, headers);
                            // An empty response or one containing the access-denied text skips
                            // this image without stopping the post.
                            if (!string.IsNullOrEmpty(postResult) && !postResult.Contains("的访问被拒绝"))
                            {
                                string imgResult = string.Empty;

                                if (CrawlHelper.TrySubString(postResult, "\"Url\":\"", "\"", out imgResult))
                                {
                                    // Each stored value is the returned Url plus "|-1|0". After
                                    // uploads a and b, hidImage is "a|-1|0;b|-1|0;" and
                                    // hidDefaultImg stays "a|-1|0".
                                    var imgResult2 = imgResult + "|-1|0";
                                    var imageField2 = curPage.GetFieldByName(imageField);
                                    if (imageField2 == null || string.IsNullOrEmpty(imageField2.FieldValue))
                                    {
                                        curPage.SetValue(imageField, imgResult2);
                                    }
                                    var images = curPage.GetFieldByName("hidImage");
                                    if (images == null || string.IsNullOrEmpty(images.FieldValue))
                                    {
                                        curPage.SetValue("hidImage", imgResult2 + ";");
                                    }
                                    else
                                    {
                                        images.FieldValue += (imgResult2 + ";");
                                    }
                                }
                            }
                        }
                        // The form's own radImgIsTrue field is removed before a single value of 1
                        // is set.
                        curPage.Remove("radImgIsTrue");
                        curPage.SetValue("radImgIsTrue", "1");
                        curPage.SetValue("hidType", "1");
                        if (CurrentHouseData.DataType == HouseDataType.SellHouse)
                        {
                            // Sale flag sum: start at 4096, add 32768 when IsOnlyHouse, then add
                            // 65536 when OverFiveYear, or else 8 when IsOverFiveYear. An only
                            // house with OverFiveYear gives 4096 + 32768 + 65536 = 102400;
                            // IsOverFiveYear alone gives 4104.
                            int i = 4096;
                            if (CurrentHouseData.IsOnlyHouse)
                                i = i + 32768;
                            if (CurrentHouseData.OverFiveYear)
                                i += 65536;
                            else
                            {
                                if (CurrentHouseData.IsOverFiveYear)
                                    i += 8;
                            }
                            curPage.SetValue("hidHouseSpecial", i.ToString());
                        }
                        else
                        {
                            // Rent listings always send 6 and a fixed hidSupporting of 51.
                            int i = 6;
                            curPage.SetValue("hidHouseSpecial", i.ToString());
                            curPage.SetValue("hidSupporting", "51");
                        }
                       
                        // Sale and rent forms submit to different actions, with no extra headers.
                        var actionCode = CurrentHouseData.DataType == HouseDataType.SellHouse ? "/Housing/SaveSellHousing/" : "/Housing/SavePublic/";
                        string postUrl = GetContextUrl(this.CurUrl, actionCode);
                        this.PostHelper.PostForm(postUrl, this.CurUrl, curPage, null, out retString);
                        if (!string.IsNullOrEmpty(retString))
                        {
                            // Either success text counts as accepted; any other non-empty reply is
                            // parsed by PostErrorInfo with tag "1".
                            if (retString.Contains("添加成功") || retString.Contains("提交成功"))
                            {
                                string tmpUrl = null;
                                CrawlHelper.TrySubString(retString, "href = '", "'", out tmpUrl);
                                // The first page of the user's own listings of the same type is
                                // queried, and the id is taken from the first "Id" entry in the
                                // JSON reply.
                                this.CurUrl = "http://zf.szhome.com/HouseSource/GetSourceList/";
                                string url = null;
                                string id=null;

                                var postForm = new HousePostWebPage();
                                postForm.SetValue("sourceType", CurrentHouseData.DataType == HouseDataType.SellHouse ? "1" : "3");
                                postForm.SetValue("key", "");
                                postForm.SetValue("order", "0");
                                postForm.SetValue("pageIndex", "1");
                                postForm.SetValue("huXing", "0");
                                var header = new Dictionary<string, string>();
                                header["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
                                header["Accept"] = "application/json, text/javascript, */*; q=0.01";
                                header["X-Requested-With"] = "XMLHttpRequest";
                                header["Origin"] = "http://zf.szhome.com";
                                PostHelper.PostForm(this.CurUrl, this.CurUrl, postForm, header, out retString);
                                if (!string.IsNullOrEmpty(retString))
                                {
                                    CrawlHelper.TrySubString(retString, "{\"Id\":", ",", out id);
                                    url = CurrentHouseData.DataType == HouseDataType.SellHouse ? "http://zf.szhome.com/sell/" + id + ".html" : "http://zf.szhome.com/rent/" + id + ".html";
                                }
                                // Success is reported even when the list query returns nothing, in
                                // which case the URL and id stay null.
                                this.ItemPostStop(HousePostStatus.Create(true, url, id));
                            }
                            else
                            {
                                PostErrorInfo(retString, "1");
                            }
                        }
                        else
                        {
                            this.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                        }
                    }
                    else
                    {
                        // A page without the form marker, such as a login page after the session
                        // expired, is reported through PostErrorInfo.
                        PostErrorInfo(retString, string.Empty);
                    }
                }
                else
                {
                    this.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
        }
        /// <summary>
        /// Sends bytes as a raw POST with 15-second timeouts and returns the body decoded as UTF-8.
        /// Any failure while sending or reading is swallowed and gives an empty string, which
        /// callers treat as a failed request.
        /// </summary>
        public string DoPost(string url, byte[] bytes, string referer, Dictionary<string, string> dict)
        {
            WebResponse response = null;
            try
            {
                Uri uri = new Uri(url);

                var addRequest = (HttpWebRequest)WebRequest.Create(uri);
                addRequest.Method = "POST";
                addRequest.ReadWriteTimeout = 15000;
                addRequest.Timeout = 15000;
                addRequest.ContentType = "application/x-www-form-urlencoded";
                // Turning off Expect: 100-continue sends the body at once instead of waiting for
                // the server's interim reply.
                addRequest.ServicePoint.Expect100Continue = false;
                addRequest.Referer = referer;
                addRequest.Accept = "application/x-shockwave-flash, image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-silverlight, */*";
                addRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 2.0.50727; CIBA)";
                if (dict != null)
                {
                    foreach (var rev in dict)
                    {
                        // Content-Type is a restricted header on HttpWebRequest.Headers, so it is
                        // routed to the ContentType property; other restricted names set through
                        // Headers would throw, and the catch below would return empty.
                        if (rev.Key == "Content-Type")
                        {
                            addRequest.ContentType = rev.Value;
                        }
                        else
                        {
                            addRequest.Headers[rev.Key] = rev.Value;
                        }

                    }
                }
                var post = addRequest.GetRequestStream();
                post.Write(bytes, 0, bytes.Length);
                post.Close();

                response = addRequest.GetResponse();


            }
            catch (Exception ex)
            {
                // The error is logged and response stays null, so the method falls through to
                // return an empty string.
                LogManager.Error("HouseHelper.DoPost Error" + url, ex);
            }

            if (response != null)
            {
                try
                {
                    // Any error while reading the body also ends in an empty string.
                    var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                    string str = reader.ReadToEnd();
                    reader.Close();
                    return str;
                }
                catch (Exception)
                {
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Tries in order: the text between alert(' and ');, a JSON "Message" value, then the first
        /// div whose class contains "text", with line breaks turned into spaces and the 系统提示
        /// heading removed. Only when all fail is the body logged and StringResource.FormError
        /// used. Example: {"Message":"x"} yields "x". It always ends in PostNext.
        /// </summary>
        private void PostErrorInfo(string body, string tag)
        {
            string formError = null;
            CrawlHelper.TrySubString(body, "alert('", "');", out formError);
            if (string.IsNullOrEmpty(formError))
            {
                CrawlHelper.TrySubString(body, "\"Message\":\"", "\"", out formError);
            }
            if (string.IsNullOrEmpty(formError))
            {
                HtmlDocument doc = HtmlDocument.Create(body);

                foreach (var rev in doc.GetElementsByTagName("div"))
                {
                    if (CrawlHelper.ContainsString(rev.CssClass, "text"))
                    {
                        formError = rev.Text.Trim().Replace("\r\n", " ").Replace("系统提示", "").Trim();
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(formError))
            {
                formError = StringResource.FormError;
                LogManager.Error(Tag + "PostHouseData" + tag + ":" + body);
            }

            this.PostNext(formError);
        }
        /// <summary>
        /// Maps RoomCount to the radio label: 0 or 1 gives 一房, 2 gives 两房, 3 gives 三房, and 4 or
        /// more, such as 5, gives 四房及以上. Every integer falls into one branch, so the result is
        /// never empty.
        /// </summary>
        private string GetCurHouseType()
        {
            string floorString = string.Empty;
            var houseType = CurrentHouseData.HouseType;
            if (houseType.RoomCount < 2)
            {
                floorString = "一房";
            }
            else if (houseType.RoomCount == 2)
            {
                floorString = "两房";
            }
            else if (houseType.RoomCount == 3)
            {
                floorString = "三房";
            }
            else if (houseType.RoomCount > 3)
            {
                floorString = "四房及以上";
            }
            return floorString;
        }

        #endregion
    }
}
