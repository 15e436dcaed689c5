/*
 * Drives a property site's agency back end over HTTP. It logs in by filling the login form's table
 * rows according to their label text, and it can pause until the user types an image code. It then
 * posts sell or rent listings with up to five uploaded photos, and it deletes or refreshes
 * listings by their remote id. One form model, curPage, is shared: each operation replaces it, and
 * SubmitLogin, PostHouseData and UploadImages all write into it, so the order of those calls
 * matters. Every outcome is reported through the base callbacks LoginCallback, ItemPostStop or
 * PostNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Openlab.Utils.Html;
using System.IO;
using System.Net;
using System.Web;
using System.Drawing;

namespace HouseClient
{
    public class Sun0769Post : HousePostBase
    {
        /// <summary>
        /// Prefix added to every log entry written by this class, so its errors can be told apart
        /// in the log.
        /// </summary>
        private string Tag = "Sun0769Post.";
        /// <summary>
        /// Login page; its address is also the base used to resolve the login form's action when
        /// that action is relative.
        /// </summary>
        private string loginUrl = "http://home.sun0769.com/agency/login.action";

        /// <summary>
        /// Form model of the page currently being worked on. Login, post, delete and refresh each
        /// replace it, and during login it must survive the pause while the user types an image
        /// code.
        /// </summary>
        private HousePostWebPage curPage = null;
        /// <summary>
        /// Field name of the image-code input found on the login page. Null means the page asked
        /// for no code, and the form is submitted straight away.
        /// </summary>
        private string imgControlName = null;

        /// <summary>
        /// Both values are read from the edit page in PostHouseData and used only by UploadImages,
        /// so they are valid only after that page has been parsed.
        /// </summary>
        private string houseCat = null;
        private string sessionId = null;

        /// <summary>
        /// Edit forms for sale and rent listings. After a submit, the matching list pages below are
        /// read to find the listing that was created.
        /// </summary>
        private string sellUrl = "http://home.sun0769.com/agency/esfEdit.action";
        private string rentUrl = "http://home.sun0769.com/agency/rentEditor.action";

        private string sellList = "http://home.sun0769.com/agency/esfList.action";
        private string rentList = "http://home.sun0769.com/agency/czfList.action";

        /// <summary>
        /// The site's pages are GB2312-encoded, and this encoding is handed to the base class.
        /// </summary>
        public Sun0769Post()
            : base(Encoding.GetEncoding("gb2312"))
        {            
        }

        /// <summary>
        /// Downloads the login page and fills its fields by finding each row's label text, not by
        /// field names. The step ends in one of three ways: an immediate submit, a request to the
        /// user for an image code, or a failure reported with an empty message.
        /// </summary>
        protected override void LoginProc()
        {
            // Cleared first so that a code field name left from an earlier attempt cannot make
            // this login wait for a code the page no longer asks for.
            this.imgControlName = null;
            string html = PostHelper.DownloadString(loginUrl);
            if (!string.IsNullOrEmpty(html))
            {
                curPage = HousePostWebPage.Create(html);

                foreach (HtmlElement trElement in curPage.Form.GetElementsByTagName("tr"))
                {
                    // Removes ASCII spaces, non-breaking spaces and full-width spaces, so labels
                    // spread out for layout still match the contiguous words below.
                    string text = trElement.Text.Replace(" ", "").Replace("\xA0", "").Replace("　", "");
                    // Each matching row uses only its first input: the user name, the password, or
                    // the image-code box.
                    if (text.Contains("用户"))
                    {
                        List<HtmlElement> inputList = trElement.GetElementsByTagName("input");
                        if (inputList.Count > 0)
                        {
                            curPage.SetFieldValue(inputList[0], CurrentSiteUser.UserName);
                        }
                    }
                    else if (text.Contains("密码"))
                    {
                        List<HtmlElement> inputList = trElement.GetElementsByTagName("input");
                        if (inputList.Count > 0)
                        {
                            curPage.SetFieldValue(inputList[0], CurrentSiteUser.Password);
                        }
                    }
                    else if (text.Contains("验证码"))
                    {
                        List<HtmlElement> inputList = trElement.GetElementsByTagName("input");
                        if (inputList.Count > 0)
                        {
                            TextField field = curPage.GetFieldByHtmlElement(inputList[0]);
                            // Only the name is kept here. SubmitLogin writes the code into it once
                            // the user has typed it.
                            this.imgControlName = field.FieldName;
                        }
                    }
                }

                if (string.IsNullOrEmpty(this.imgControlName))
                {
                    this.SubmitLogin(string.Empty);
                }
                else
                {
                    // Login pauses at this point. The user's answer comes back through
                    // InputImageCodeCallback, which calls SubmitLogin with the code.
                    UserInputImageCode.Invoke(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                }
            }
            else
            {
                // An empty login page reports failure with no message.
                LoginCallback(false, string.Empty);
            }
        }

        /// <summary>
        /// Posts the filled login form and judges success only by a known title text in the reply.
        /// When the user typed a code, InputImageCodeCallbackHandler holds the code dialog's
        /// callback, and it is always cleared after being called once.
        /// </summary>
        private void SubmitLogin(string imgCode)
        {
            // An empty code means the page had no code field, so nothing is written.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue(this.imgControlName, imgCode);
            }

            // The form is sent as if its image button had been clicked, which adds the click's x
            // and y coordinates to the posted fields.
            curPage.SetValue("submit.x", "13");
            curPage.SetValue("submit.y", "4");

            string url = curPage.Form.GetAttributeString("action", string.Empty);
            url = GetContextUrl(loginUrl, url);

            string pageHtml = null;
            PostHelper.PostForm(url, curPage, out pageHtml);
            if (!string.IsNullOrEmpty(pageHtml))
            {
                // Any reply without the management-system title is handled as a failure.
                if (pageHtml.Contains("阳光网房产经纪人管理系统"))
                {
                    // Copies the login reply's cookies into the helper's cookie store with a
                    // three-day expiry, so later requests carry the session.
                    foreach (Cookie cookie in PostHelper.GetCookiesFromReponseHead(PostHelper.BrowseModel.Response.Headers["Set-Cookie"],
                        PostHelper.BrowseModel.Response.ResponseUri.Host))
                    {
                        cookie.Expires = System.DateTime.Now.AddDays(3);
                        PostHelper.SetCookie(cookie);
                    }

                    // The code dialog is told its code was accepted before login success is
                    // reported.
                    if (null != InputImageCodeCallbackHandler)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }

                    LoginCallback.Invoke(true, string.Empty);
                }
                else
                {
                    string message = null;
                    // The error text is taken from the first alert(" ... ") in the reply. Without
                    // one, the generic form-error text is used.
                    if (!CrawlHelper.TrySubString(pageHtml, "alert(\"", "\"", out message))
                    {
                        message = StringResource.FormError;
                    }

                    // A message that mentions the image code goes back to the code dialog when
                    // there is one, and LoginCallback is not called in that case. When no dialog
                    // is waiting, the login itself is reported as failed.
                    if (message.Contains("验证码"))
                    {
                        if (null != InputImageCodeCallbackHandler)
                        {
                            this.InputImageCodeCallbackHandler(false, message);
                            this.InputImageCodeCallbackHandler = null;
                        }
                        else
                        {
                            LoginCallback(false, message);
                        }
                    }
                    else
                    {
                        // For any other error, the code dialog is closed as accepted, and then the
                        // login is reported as failed with the message.
                        if (null != InputImageCodeCallbackHandler)
                        {
                            this.InputImageCodeCallbackHandler(true, string.Empty);
                            this.InputImageCodeCallbackHandler = null;
                        }
                        LoginCallback(false, message);
                    }
                }
            }
            else
            {
                // An empty reply reports no login result at all; control moves on through DoNext
                // instead.
                this.DoNext();
            }
        }

        /// <summary>
        /// Stores the dialog callback for SubmitLogin to answer. Once logged in, nothing is
        /// submitted and the stored callback is not called from here.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;

            if (!base._isLogin)
            {
                this.SubmitLogin(imageCode);
            }
        }

        public override Image ReGetImageCode()
        {
            // Fetches a fresh code picture, sending the current page as the referer.
            return PostHelper.GetImage("http://home.sun0769.com/ImageServlet.actions", this.CurUrl, null);
        }

        /// <summary>
        /// Runs synchronously: the callback is called before this method returns.
        /// </summary>
        public override void ReGetImageCode(Action<System.Drawing.Image> callback)
        {
            callback(this.ReGetImageCode());
        }

        public override bool CheckLogin()
        {
            // Delegates to the base check, using the sale edit form and the property-name label
            // that the form contains.
            return CheckLogin(sellUrl, "物业名称");
        }

        /// <summary>
        /// Opens the sale or rent edit form and fills each table row by its label. It then uploads
        /// photos, submits the form, and confirms the result by finding the newest link on the
        /// matching list page. Every path ends in ItemPostStop on success or PostNext with a
        /// message.
        /// </summary>
        protected override void PostHouseData()
        {
            string url = this.CurrentHouseData.DataType == HouseDataType.Sell ? this.sellUrl : this.rentUrl;
            // CurUrl is set first because GetSubArea, UploadImages and the submit all use it as
            // the referer and as the base for relative addresses.
            this.CurUrl = url;

            string pageHtml = PostHelper.DownloadString(url, url);
            if (!string.IsNullOrEmpty(pageHtml))
            {
                // The property-name label shows that the edit form came back, rather than a login
                // page or an error page.
                if (pageHtml.Contains("物业名称"))
                {
                    sessionId = HouseHelper.Instance.GetValueByParamName(pageHtml, "sessionId", string.Empty);
                    // Both values are read from the raw page before it is parsed. houseCat falls
                    // back to "2" when the page has no such parameter.
                    houseCat = HouseHelper.Instance.GetValueByParamName(pageHtml, "houseCat", "2");

                    curPage = HousePostWebPage.Create(pageHtml);
                    foreach (HtmlElement trElement in curPage.Form.GetElementsByTagName("tr"))
                    {
                        // Unlike on the login page, spaces are not stripped here, so labels must
                        // appear unbroken. Because this is an else-if chain, a row holding several
                        // labels is handled only by the first one that matches.
                        string text = trElement.Text;

                        if (text.Contains("物业名称"))
                        {
                            //填写小区名称，地址
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            // The row needs at least two inputs, which take the community name and
                            // the address in that order; otherwise the row is left as parsed.
                            if (inputElemList.Count > 1)
                            {
                                curPage.SetFieldValue(inputElemList[0], CurrentHouseData.AreaName);
                                curPage.SetFieldValue(inputElemList[1], CurrentHouseData.Address);
                            }
                        }
                        else if (text.Contains("区镇"))
                        {
                            List<HtmlElement> selectElemList = trElement.GetElementsByTagName("select");
                            // The district is chosen before GetSubArea runs, because that method
                            // builds its request from the model.Town field value.
                            curPage.SetSelectByText(selectElemList[0], this.CurrentHouseData.Wymc, 1);

                            Dictionary<string, string> areaMap = GetSubArea();
                            string areaValue = null;
                            // The sub-area is chosen in three steps: an exact match on the
                            // community name, then the first key contained in that name, then the
                            // first entry of the map. For example, a community named "North Lake
                            // Park" with a key "Lake" mapped to "12" fails the exact lookup but
                            // gets "12" from the containment test.
                            if (!areaMap.TryGetValue(this.CurrentHouseData.CommName, out areaValue))
                            {
                                foreach (KeyValuePair<string, string> pair in areaMap)
                                {
                                    if (CrawlHelper.ContainsString(this.CurrentHouseData.CommName, pair.Key))
                                    {
                                        areaValue = pair.Value;
                                        break;
                                    }
                                }
                            }

                            if (string.IsNullOrEmpty(areaValue))
                            {
                                if (areaMap.Count > 0)
                                {
                                    foreach (string value in areaMap.Values)
                                    {
                                        areaValue = value;
                                        break;
                                    }
                                }
                            }

                            // The second select is left unchanged only when the server returned no
                            // sub-areas at all.
                            if (!string.IsNullOrEmpty(areaValue))
                            {
                                curPage.SetFieldValue(selectElemList[1], areaValue);
                            }
                        }
                        else if (text.Contains("物业类型"))
                        {
                            List<HtmlElement> selectElemList = trElement.GetElementsByTagName("select");
                            //填写物业类型，户型
                            string typeName = this.CurrentHouseData.SubTypeName;
                            // Land auctions use the site's land type text instead of the data's
                            // subtype name.
                            if (this.CurrentHouseData.SubType == HouseDataSubType.LandAuction)
                            {
                                typeName = "地皮";
                            }

                            curPage.SetSelectByText(selectElemList[0], typeName, 1);

                            HouseType hType = this.CurrentHouseData.HouseType;
                            // Room counts pick options by value, so 3 rooms selects the option
                            // whose value is "3". The five selects are taken by position in the
                            // order rooms, living rooms, toilets, kitchens, balconies.
                            curPage.SetSelectByValue(selectElemList[1], hType.RoomCount.ToString(), -1);
                            curPage.SetSelectByValue(selectElemList[2], hType.OfficeCount.ToString(), -1);
                            curPage.SetSelectByValue(selectElemList[3], hType.ToiletCount.ToString(), -1);
                            curPage.SetSelectByValue(selectElemList[4], hType.CookroomCount.ToString(), -1);
                            curPage.SetSelectByValue(selectElemList[5], hType.BalconyCount.ToString(), -1);
                        }
                        else if (text.Contains("月租") || text.Contains("售价"))
                        {
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            // The same row holds either the sale price or the monthly rent. For
                            // rentals, the second input also gets the payment terms.
                            curPage.SetFieldValue(inputElemList[0], this.CurrentHouseData.Price.ToString());
                            if (this.CurrentHouseData.DataType == HouseDataType.Rent)
                            {
                                curPage.SetFieldValue(inputElemList[1], this.CurrentHouseData.RentData.Payment.ToString());
                            }
                        }
                        else if (text.Contains("物业费"))
                        {
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputElemList[0], this.CurrentHouseData.PropFee.ToString());

                            List<HtmlElement> selectElemList = trElement.GetElementsByTagName("select");
                            if (selectElemList.Count > 0)
                            {
                                // When the row has a select, it is set to the option labelled as
                                // negotiable.
                                curPage.SetSelectByText(selectElemList[0], "面议", -1);
                            }
                        }
                        else if (text.Contains("建筑面积"))
                        {
                            //填写建筑面积，套内面积
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            // The building area is written into both area inputs.
                            curPage.SetFieldValue(inputElemList[0], this.CurrentHouseData.BuildArea.ToString());
                            curPage.SetFieldValue(inputElemList[1], this.CurrentHouseData.BuildArea.ToString());
                        }
                        else if (text.Contains("楼层"))
                        {
                            //填写楼层，朝向
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            // The first input gets the floor the property is on and the second
                            // gets the total number of floors. The orientation radios are matched
                            // starting from the fourth input.
                            curPage.SetFieldValue(inputElemList[0], this.CurrentHouseData.HouseFloor.ProFloor.ToString());
                            curPage.SetFieldValue(inputElemList[1], this.CurrentHouseData.HouseFloor.FloorNum.ToString());
                            curPage.SelectRadioByNextText(inputElemList[3], this.CurrentHouseData.HouseOri, 2);
                        }
                        else if (text.Contains("装修程度"))
                        {
                            //装修程度，建筑结构
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            // Fitment radios start at the first input. For sales, the
                            // building-structure radios start at the eighth input of the same row.
                            curPage.SelectRadioByNextText(inputElemList[0], this.CurrentHouseData.ShortGanjiFitmentType, 1);
                            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
                            {
                                curPage.SelectRadioByNextText(inputElemList[7], this.CurrentHouseData.Jzjg,0);
                            }
                        }
                        else if (text.Contains("产权归属"))
                        {
                            //产权归属
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            curPage.SelectRadioByNextText(inputElemList[0], this.CurrentHouseData.Privilege, -1);
                        }
                        else if (text.Contains("建筑年代"))
                        {
                            //填写建筑年代
                            List<HtmlElement> selectElemList = trElement.GetElementsByTagName("select");
                            // The year select is set by value from HouseAge. For sales, the first
                            // input in the row is filled with a fixed "30".
                            curPage.SetFieldValue(selectElemList[0], this.CurrentHouseData.HouseAge.ToString());

                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
                            {
                                curPage.SetFieldValue(inputElemList[0], "30");
                            }
                        }
                        else if (text.Contains("最短租期"))
                        {
                            //填写最短租期
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            // The minimum lease is set by the six-month radio text, and the row's
                            // last input always gets "30".
                            curPage.SelectRadioByNextText(inputElemList[0], "六个月", 3);
                            curPage.SetFieldValue(inputElemList[inputElemList.Count - 1], "30");
                        }
                        else if (text.Contains("基础设施"))
                        {
                            //基础设施
                            List<HtmlElement> inputElemList = trElement.GetElementsByTagName("input");
                            curPage.SelectedCheckboxByNextText(inputElemList[0], this.CurrentHouseData.RentData.HouseHave);
                        }
                        else if (text.Contains("房源备注"))
                        {
                            //填写房源备注
                            List<HtmlElement> textAreaElemList = trElement.GetElementsByTagName("textarea");
                            // The remark box gets the description cut by CrawlHelper.SubString to
                            // 190, while the full text goes to the description box below.
                            curPage.SetFieldValue(textAreaElemList[0], CrawlHelper.SubString(this.CurrentHouseData.ContentText, 190));
                        }
                        else if (text.Contains("房源描述"))
                        {
                            //填写房源描述
                            List<HtmlElement> textAreaElemList = trElement.GetElementsByTagName("textarea");
                            curPage.SetFieldValue(textAreaElemList[0], this.CurrentHouseData.ContentText);
                        }
                    }

                    // The same image-button click coordinates as at login, under the edit form's
                    // own button name.
                    curPage.SetValue("submitBtn.x", "13");
                    curPage.SetValue("submitBtn.y", "4");
                    
                    // This must run after the form is parsed and after sessionId and houseCat are
                    // read. It adds picTitle fields and sets model.pic, model.bigPic and picJson.
                    UploadImages();
                    curPage.SetValue("model.Maidian", this.CurrentHouseData.Title);
                    curPage.SetValue("model.picId", "0");

                    string submitUrl = curPage.Form.GetAttributeString("action", string.Empty);
                    submitUrl = GetContextUrl(this.CurUrl, submitUrl);

                    // When no photo was accepted, picJson is set to an empty JSON object so it is
                    // not posted blank.
                    TextField picFd = curPage.GetFieldByName("picJson");
                    if (string.IsNullOrEmpty(picFd.FieldValue))
                    {
                        picFd.FieldValue = "{}";
                    }

                    PostHelper.PostForm(submitUrl, this.CurUrl, curPage, null, out pageHtml);

                    if (!string.IsNullOrEmpty(pageHtml))
                    {
                        // A full listing quota ends the item with a quota message instead of the
                        // generic form error.
                        if (pageHtml.Contains("容量已满") || pageHtml.Contains("容量已没有"))
                        {
                            base.PostNext("本端口二手房源容量已满,不能再添加!");
                            return;
                        }

                        //检查提交结果
                        string listUrl = this.CurrentHouseData.DataType == HouseDataType.Sell ? this.sellList : this.rentList;
                        // The submit reply is not parsed for the new id. Instead, the list page is
                        // downloaded and its first link whose text contains the preview label, or
                        // equals the view label, is taken as the new listing.
                        pageHtml = PostHelper.DownloadString(listUrl);

                        HtmlDocument resultDoc = HtmlDocument.Create(pageHtml);
                        string edtUlr = null, refId = null;
                        foreach (HtmlElement aElem in resultDoc.GetElementsByTagName("a"))
                        {
                            if (CrawlHelper.ContainsString(aElem.Text, "预览") || aElem.Text == "查看")
                            {
                                edtUlr = GetContextUrl(listUrl, aElem.GetAttributeString("href", string.Empty));
                                // The link's id parameter becomes the remote id that delete and
                                // refresh later post back.
                                refId = HouseHelper.Instance.GetUrlParamByName(edtUlr, "id");
                                break;
                            }
                        }

                        // If either value is missing, the list page is logged and the generic form
                        // error is reported.
                        if (string.IsNullOrEmpty(edtUlr) || string.IsNullOrEmpty(refId))
                        {
                            LogManager.Error(Tag + "PostHouseData:" + pageHtml);
                            base.PostNext(StringResource.FormError);
                            return;
                        }

                        base.ItemPostStop(HousePostStatus.Create(true, edtUlr, refId));
                    }
                    else
                    {
                        base.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                    }
                }
                else
                {
                    LogManager.Error(Tag + "PostHouseData:" + pageHtml);
                    PostNext(StringResource.FormError);
                }
            }
            else
            {
                base.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Uploads the first five images at most, one per request, to the upload action with the
        /// session id in its path. A Flash uploader is imitated through the User-Agent header and
        /// the extra fields. Each reply is URL-decoded into JSON, and images whose reply has a pic
        /// value are added to picJson and to the form's picture fields.
        /// </summary>
        private void UploadImages()
        {
            List<HouseImage> imageList = this.CurrentHouseData.AllImages;
            if (imageList.Count > 5)
            {
                imageList = imageList.GetRange(0, 5);
            }
            Dictionary<string, string> addHeadDic = new Dictionary<string, string>();
            addHeadDic["User-Agent"] = "Shockwave Flash";

            // The session id read from the edit page is carried in the path as jsessionid.
            string uploadUrl = GetContextUrl(this.CurUrl, "/agency/uploadPic.action;jsessionid=" + sessionId);
            List<string> jsonList = new List<string>();
            int index = 0;

            foreach (HouseImage houseImage in imageList)
            {
                Dictionary<string, string> extraDic = new Dictionary<string, string>();
                extraDic["Filename"] = Path.GetFileName(houseImage.LocalImage);
                extraDic["houseCat"] = this.houseCat;
                extraDic["submit"] = "true";
                extraDic["inJson"] = "true";
                extraDic["Upload"] = "Submit Query";

                string response = base.UploadImage(houseImage, extraDic, addHeadDic,uploadUrl,
                    base.CurUrl, "Filedata", "application/octet-stream");
                // Failed or empty replies are skipped. index grows only for accepted images, so
                // their tempIds stay contiguous from WU_FILE_0.
                if (!string.IsNullOrEmpty(response))
                {
                    string json = HttpUtility.UrlDecode(response, PostHelper.HtmEncoding);
                    if (!string.IsNullOrEmpty(json))
                    {
                        string imgUrl = null;
                        // A quick text check for a pic value comes before the full JSON decode.
                        CrawlHelper.TrySubString(json, "\"pic\":\"", "\"", out imgUrl);
                        if (!string.IsNullOrEmpty(imgUrl))
                        {
                            Hashtable hash = JSON.JsonDecode(json) as Hashtable;
                            hash["picClass"] = "";
                            hash["tempId"] = "WU_FILE_" + index;

                            ++index;

                            jsonList.Add(JSON.JsonEncode(hash));

                            // One picTitle field is added per accepted image rather than replaced,
                            // so several fields with the same name are posted.
                            curPage.AddField(new TextField("picTitle", houseImage.Title));

                            TextField picField = curPage.GetFieldByName("model.pic");
                            string picFileName = null;
                            CrawlHelper.TrySubString(json, "\"picSmall\":\"", "\"", out picFileName);

                            // The first accepted image becomes the cover: model.pic gets its small
                            // picture and model.bigPic its large one, and later images never
                            // overwrite a non-empty model.pic. When the form has no model.pic
                            // field, both values are written through SetValue instead.
                            if (null != picField)
                            {
                                if (string.IsNullOrEmpty(picField.FieldValue))
                                {
                                    picField.FieldValue = picFileName;

                                    curPage.SetValue("model.bigPic", imgUrl);
                                }
                            }
                            else
                            {
                                curPage.SetValue("model.bigPic", imgUrl);
                                curPage.SetValue("model.pic", picFileName);
                            }
                        }
                    }
                }
            }

            // Builds an object keyed by position, for example
            // {"0":{"key":"WU_FILE_0","value":{...}},"1":{"key":"WU_FILE_1","value":{...}}}. index
            // restarts at 0 so each key matches the tempId stored in its value.
            if (jsonList.Count > 0)
            {
                StringBuilder picBuilder = new StringBuilder();
                index = 0;
                foreach (string jsonStr in jsonList)
                {
                    if (picBuilder.Length > 0)
                    {
                        picBuilder.Append(",");
                    }

                    picBuilder.Append("\"" + index + "\":{\"key\":\"WU_FILE_" + index + "\",\"value\":" + jsonStr.Trim() + "}");
                    ++index;
                }

                curPage.SetValue("picJson", "{" + picBuilder.ToString() + "}");
            }
        }

        /// <summary>
        /// Asks the server, as an XMLHttpRequest, for the sub-areas of the town currently in
        /// model.Town. It returns a map from area name to id, which is empty when the reply is
        /// empty. Entries that are not objects are skipped, and a repeated name keeps the last id.
        /// </summary>
        private Dictionary<string, string> GetSubArea()
        {
            Dictionary<string, string> areaInfoMap = new Dictionary<string, string>();
            TextField field = curPage.GetFieldByName("model.Town");
            // The town value is appended to the query string as it stands, without escaping.
            string url = GetContextUrl(this.CurUrl, "/pub/streetGrab.action?houseTown=" + field.FieldValue + "&needs=Id,AreaName");

            Dictionary<string, string> headDic = new Dictionary<string, string>();
            headDic["X-Requested-With"] = "XMLHttpRequest";
            headDic["Accept"] = "application/json, text/javascript, */*";

            string html = null, 
                cookie = null;

            PostHelper.DownloadString(url, this.CurUrl, headDic, out html, out cookie);

            if (!string.IsNullOrEmpty(html))
            {
                ArrayList itemList = JSON.JsonDecode(html) as ArrayList;
                foreach (object obj in itemList)
                {
                    Hashtable hashtable = obj as Hashtable;
                    if (null != hashtable)
                    {
                        areaInfoMap[hashtable["areaName"].ToString()] = hashtable["id"].ToString();
                    }
                }
            }

            return areaInfoMap;
        }

        /// <summary>
        /// Deletes the current listing by posting its remote id with actionType 2 to the sale or
        /// rent handle action. It returns true only when the reply contains "success"; any other
        /// reply is logged. Without a remote id, no request is sent.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            if (string.IsNullOrEmpty(base.CurDataRefId))
                return false;
            
            string url = string.Empty;
            if (CurrentHouseData.DataType == HouseDataType.Sell)
                url = "http://home.sun0769.com/agency/esfHandle.action";
            else
                url = "http://home.sun0769.com/agency/rentHandle.action";

            string response = string.Empty;
            
            curPage = new HousePostWebPage();
            curPage.SetValue("cache", "false");
            curPage.SetValue("id", base.CurDataRefId);
            curPage.SetValue("actionType", "2");
            
            PostHelper.PostForm(url, url, curPage, null, out response);

            if (!string.IsNullOrEmpty(response))
            {
                if (response.Contains("success"))
                {
                    return true;
                }
            }

            LogManager.Error(Tag + "RemoteDeleteHouseData:" + response);
            return false;
        }

        protected override void DeleteHouseData()
        {
            // Wraps the remote delete and reports its outcome as either a stopped item or a
            // failure message.
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, "删除成功", string.Empty));
            }
            else
                base.PostNext("删除失败");
        }

        /// <summary>
        /// Refreshes the current listing by posting its remote id as checkBox, with the refresh
        /// label as the submit value percent-escaped by Uri.EscapeDataString. Success is judged
        /// only by "success" in the reply; an empty or other reply reports a refresh failure.
        /// </summary>
        protected override void RefreshHouseData()
        {
            string url = string.Empty;
            if (CurrentHouseData.DataType == HouseDataType.Sell)
                url = "http://home.sun0769.com/agency/esfHandle.action";
            else
                url = "http://home.sun0769.com/agency/rentHandle.action";

            string response = string.Empty;

            curPage = new HousePostWebPage();
            curPage.SetValue("ifAjax", "true");
            curPage.SetValue("checkBox", base.CurDataRefId);
            curPage.SetValue("submit", Uri.EscapeDataString("刷新房源"));
            curPage.SetValue("freshtime", "");

            PostHelper.PostForm(url, url, curPage, null, out response);

            if (!string.IsNullOrEmpty(response))
            {
                if (response.Contains("success"))
                {
                    ItemPostStop(HousePostStatus.Create(true, "刷新成功", string.Empty));
                }
                else
                    base.PostNext("刷新失败");
            }
            else
                base.PostNext("刷新失败");
        }
    }
}
