/*
 * Automates a broker account on a housing listing site: it logs in, publishes sell or rent
 * listings with their photos, and deletes or refreshes them. LoginProc fills the downloaded login
 * form and posts it with account types 1, 2 and 3 until one is accepted. SubmitLogin then visits a
 * landing page and reports success through LoginCallback. PostHouseData fills the release form row
 * by row from CurrentHouseData into the shared curPage, uploads the images, and then either
 * submits at once or asks the user for a captcha, with InputImageCodeCallback resuming through
 * SubmitPost. Because curPage and CurUrl carry state between these steps, PostHouseData must run
 * before SubmitPost or ReGetImageCode.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class KuaiYouJiaPost : HousePostBase
    {
        string yzmName = string.Empty;
        string loginUrl = @"http://broker.kuaiyoujia.com/users/login";
        string Tag = @"KuaiYouJiaPost.";
        /// <summary>
        /// Form being built for the current request. LoginProc fills it with the login form, and
        /// PostHouseData replaces it with the release form that SubmitPost later posts.
        /// RefreshHouseData replaces it with an empty page, so it holds only the most recent step's
        /// form.
        /// </summary>
        HousePostWebPage curPage = null;
        /// <summary>
        /// The sell release page also serves as the login probe in CheckLogin.
        /// </summary>
        string sellUrl = "http://broker.kuaiyoujia.com/release/e_discountsroom";
        string rentUrl = "http://broker.kuaiyoujia.com/release/discountsroom";
        string mangerUrl = "";
        //登录类型：1、个人中心登录 2、经纪人登录 3、公司登录
        string stype = "1";
        #region 方法
        /// <summary>
        /// Pages and posted forms are handled as UTF-8 through the base constructor.
        /// </summary>
        public KuaiYouJiaPost()
            : base(System.Text.Encoding.UTF8)
        {

        }
        /// <summary>
        /// The account type is not known in advance. The login is posted with the current stype,
        /// and only a reply saying the account does not exist (此账号不存在) moves on to type 2 and then
        /// type 3. Any other failure stops at once with the extracted error. Success is recognised
        /// solely by the literal "IsLogin":true in the JSON reply.
        /// </summary>
        protected override void LoginProc()
        {
            // The login page is its own referer; an empty body is treated as a network or service
            // problem and reported in the final else.
            var body = PostHelper.DownloadString(loginUrl, loginUrl);
            if (!string.IsNullOrEmpty(body))
            {
                // Takes the form at index 1 of the page, so its hidden inputs are posted together
                // with the credentials.
                var form = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                curPage = HousePostWebPage.Create(form);
                curPage.SetValue("username", CurrentSiteUser.UserName);
                curPage.SetValue("password", CurrentSiteUser.Password);
                curPage.SetValue("atype", stype);
                // A fresh random non-negative integer is sent as m on every login post.
                curPage.SetValue("m", new Random().Next().ToString());
                string postUrl = "http://broker.kuaiyoujia.com/users/SubmitLogin";
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("Accept-Encoding", "gzip,deflate,sdch");
                headers["Accept"] = "application/json, text/javascript, */*";
                headers["Content-Type"] = "application/x-www-form-urlencoded";
                // PostForm writes the server's reply back into body, so the checks below inspect
                // the response, not the login page.
                PostHelper.PostForm(postUrl, loginUrl, curPage, headers, ref body);
                if (body.Contains(@"""IsLogin"":true"))
                {
                    SubmitLogin(body, stype);
                }
                else if (!body.Contains(@"此账号不存在"))
                {
                    string err = GetErrorMsg(body,"LoginProc:");
                    LoginCallback.Invoke(false, err);
                }
                else
                {
                    // stype is the field, so it keeps whichever type was tried last, and that
                    // value is what SubmitLogin receives.
                    stype = "2";
                    curPage.SetValue("atype", stype);
                    PostHelper.PostForm(postUrl, loginUrl, curPage, headers, ref body);
                    if (body.Contains(@"""IsLogin"":true"))
                    {
                        SubmitLogin(body, stype);
                    }
                    else if (!body.Contains(@"此账号不存在"))
                    {
                        string err = GetErrorMsg(body,"LoginProc:");
                        LoginCallback.Invoke(false, err);
                    }
                    else
                    {
                        // Type 3 is the last option, so here every failure, including an unknown
                        // account, is reported.
                        stype = "3";
                        curPage.SetValue("atype", stype);
                        PostHelper.PostForm(postUrl, loginUrl, curPage, headers, ref body);
                        if (body.Contains(@"""IsLogin"":true"))
                        {
                            SubmitLogin(body, stype);
                        }
                        else
                        {
                            string err = GetErrorMsg(body,"LoginProc:");
                            LoginCallback.Invoke(false, err);
                        }                        
                    }
                }
            }
            else
                LoginCallback.Invoke(false, "请确认网络连接是否正确，并且检查服务是否打开");
        }

        //判断登录
        public override bool CheckLogin()
        {
            // The user counts as logged in when the sell release page shows the 内部编号： label, which
            // PostHouseData also uses as proof that the form was served.
            return base.CheckLogin(sellUrl, "内部编号：");
        }
        /// <summary>
        /// Picks a landing page by account type and visits it. Type 1 chooses between two pages by
        /// the "url" field of the login JSON ("1" gives the home page), while types 2 and 3 have
        /// fixed pages. Success is reported no matter what that visit returns.
        /// </summary>
        private void SubmitLogin(string body, string type)
        {
            var json = JSON.JsonDecode(body) as Hashtable;
            string url = "";
            if (type == "1")
            {
                if (json["url"].ToString() == "1")
                    url = "http://broker.kuaiyoujia.com/home/index";
                else
                    url = "http://broker.kuaiyoujia.com/userrep/index";
            }
            else
            {
                if (type == "2")
                {
                    url = "http://broker.kuaiyoujia.com/additionalcard/index";
                }
                else if (type == "3")
                {
                    url = "http://broker.kuaiyoujia.com/AgentCompany/Store";
                }
            }
            // The downloaded page is discarded; only the request itself matters here.
            PostHelper.DownloadString(url);
            LoginCallback.Invoke(true, string.Empty);

        }
        /// <summary>
        ///  获取错误信息
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private string GetErrorMsg(string body,string tag)
        {
            string err = null;
            if (string.IsNullOrEmpty(err))
            {
                CrawlHelper.TrySubString(body, "alert('", "'", ref err);
            }
            if (string.IsNullOrEmpty(err))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref err);
            }

            if (string.IsNullOrEmpty(err))
            {
                CrawlHelper.TrySubString(body, "Message\":\"", "\"", ref err);
            }

            if (string.IsNullOrEmpty(err))
                err = StringResource.FormError;

            return err;
        }
        //发布房源
        protected override void PostHouseData()
        {
            string type = CurrentHouseData.SubTypeName;

            // CurUrl later serves as the referer and base URL for the area lookup, the image
            // uploads, the captcha image and the final post.
            if (CurrentHouseData.DataType == HouseDataType.SellHouse)
                base.CurUrl = sellUrl;
            else
                base.CurUrl = rentUrl;

            // Name of the captcha input if the form has one; its presence decides whether the
            // listing is submitted directly or only after the user types a code.
            string firstCode=string.Empty;

            string body = PostHelper.DownloadString(base.CurUrl, base.CurUrl);
            if (string.IsNullOrEmpty(body))
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                return;
            }
            // Without the 内部编号： label the release form was not served, so the page is treated as
            // an error page.
            if (body.Contains("内部编号："))
            {
                string form = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                curPage = HousePostWebPage.Create(form);
                HtmlElement formEle = curPage.Form;
                // Each table row is matched by its label text, and every branch ends with
                // continue. A row is therefore handled only by the first label it contains, so
                // reordering the checks can change which branch a row that mentions several labels
                // takes.
                foreach (HtmlElement item in curPage.Form.GetElementsByTagName("tr"))
                {
                    string text = null;
                    text = item.Text;
                    // Removes ordinary, non-breaking (U+00A0) and ideographic (U+3000) spaces so
                    // padded labels still match the literal strings below.
                    text = text.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");

                    if (text.Contains(@"内部编号："))
                    {
                        // Each branch assumes the row's first input (or select/textarea) is the
                        // field for that label.
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.UserDefineCode);
                        continue;
                    }

                    if (text.Contains(@"物业类型："))
                    {
                        var eles = item.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], CurrentHouseData.SubTypeName);
                        continue;
                    }

                    // Besides typing the estate name, this looks the estate up on the site and
                    // copies its district, village, address and coordinates into the form. The
                    // lookup needs the form's CityID field.
                    if (text.Contains(@"楼盘名称："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.AreaName);

                        string cityId = curPage.GetFieldById("CityID").FieldValue;
                        // Builds the lookup query: q is the UTF-8 URL-encoded estate name, limit
                        // is 10, and timestamp (DateTime ticks) and r (random) vary on every call.
                        string areaUrl = GetContextUrl(base.CurUrl, @"/release/searchvillageList?q=" + HttpUtility.UrlEncode(CurrentHouseData.AreaName, Encoding.UTF8) + "&limit=10&timestamp=" + DateTime.Now.Ticks.ToString() + "&cid=" + cityId + "&r=" + new Random().Next().ToString());
                        Dictionary<string, string> heads = new Dictionary<string, string>();
                        heads["Accept-Encoding"] = "gzip,deflate,sdch";
                        heads["X-Requested-With"] = "XMLHttpRequest";
                        string data = string.Empty;
                        string url = string.Empty;
                        // KeepAlive is switched on only around this request and reset to false
                        // right after, so other requests are not affected.
                        PostHelper.BrowseModel.KeepAlive = true;
                        PostHelper.DownloadString(areaUrl, base.CurUrl, heads, ref data, ref url);
                        PostHelper.BrowseModel.KeepAlive = false;

                        // An empty reply or "result":"false" means the estate is unknown, so the
                        // whole listing is abandoned via PostNext rather than posted without
                        // location data.
                        if (string.IsNullOrEmpty(data) || data.Contains("result\":\"false"))
                        {
                            PostNext("您可以拨打客服电话 400-999-3535 我们将迅速为您补充您所需的楼盘！");
                            return;
                        }
                        // The reply is a JavaScript-style object with bare keys and single-quoted
                        // values, which these replacements turn into JSON. For example,
                        // {DID:'5',VID:'7'} becomes {"DID":"5","VID":"7"}. Removing every space
                        // also removes spaces inside values such as the address.
                        data = data.Replace(" ", "").Replace(":'", "\":\"").Replace("',", "\",\"").Replace("{", "{\"").Replace("'", "\"");
                        var jsonObj = JSON.JsonDecode(data) as Hashtable;                        
                        curPage.SetValue("DistrictID", jsonObj["DID"].ToString());
                        curPage.SetValue("DistrictName", jsonObj["DName"].ToString());
                        curPage.SetValue("BusinessName", jsonObj["DName"].ToString());
                        curPage.SetValue("VillageID", jsonObj["VID"].ToString());
                        curPage.SetValue("Address", jsonObj["Address"].ToString());
                        curPage.SetValue("Lng", jsonObj["Lng"].ToString());
                        curPage.SetValue("Lat", jsonObj["Lat"].ToString());
                        continue;
                    }

                    // Sale price; the rent page's 租金： branch below uses the same Price value.
                    if (text.Contains(@"售价："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                        continue;
                    }

                    if (text.Contains(@"产权性质："))
                    {
                        var eles = item.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], CurrentHouseData.Jyxz);
                        continue;
                    }

                    // The same SubTypeName is used for both 物业类型： and this select.
                    if (text.Contains(@"住宅类别："))
                    {
                        var eles = item.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], CurrentHouseData.SubTypeName);
                        continue;
                    }

                    // Five inputs in fixed order: RoomCount, OfficeCount, ToiletCount,
                    // CookroomCount, BalconyCount.
                    if (text.Contains(@"户型："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.HouseType.RoomCount.ToString());
                        curPage.SetFieldValue(eles[1], CurrentHouseData.HouseType.OfficeCount.ToString());
                        curPage.SetFieldValue(eles[2], CurrentHouseData.HouseType.ToiletCount.ToString());
                        curPage.SetFieldValue(eles[3], CurrentHouseData.HouseType.CookroomCount.ToString());
                        curPage.SetFieldValue(eles[4], CurrentHouseData.HouseType.BalconyCount.ToString());
                        continue;
                    }

                    // Sell pages label the area 建筑面积： and rent pages 出租面积：, and both take
                    // BuildArea.
                    if (text.Contains(@"建筑面积：")||text.Contains(@"出租面积："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.BuildArea.ToString());
                        continue;
                    }

                    if (text.Contains(@"使用面积："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.UseArea.ToString());
                        continue;
                    }

                    // The building-structure checkbox is chosen by the text next to the row's
                    // inputs, starting from the first one.
                    if (text.Contains(@"建筑结构："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SelectedCheckboxByNextText(eles[0], new List<string>() { CurrentHouseData.Jzjg }, false);
                        continue;
                    }

                    if (text.Contains(@"建筑类别："))
                    {
                        var eles = item.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], CurrentHouseData.JZWX);
                        continue;
                    }

                    if (text.Contains(@"建筑年代："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.HouseAge.ToString());
                        continue;
                    }

                    // The first input gets ProFloor and the second FloorNum.
                    if (text.Contains(@"楼层："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                        curPage.SetFieldValue(eles[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                        continue;
                    }

                    // Radio choices here and below are found by the text that follows each input,
                    // so the data values must match the page's labels.
                    if (text.Contains(@"朝向："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SelectRadioByNextText(eles[0], CurrentHouseData.ShortHouseOri);
                        continue;
                    }

                    if (text.Contains(@"装修程度："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        string zhxc = CurrentHouseData.ShortGanjiFitmentType;

                        curPage.SelectRadioByNextText(eles[0], zhxc);
                        continue;
                    }

                    // Each entry of HouseHave is compared with every facility label. Each match
                    // adds a hidden SupportingFacilities field whose value is the numeric key, so
                    // several values can be posted. For example, an entry matching 电梯 adds
                    // SupportingFacilities=15.
                    if (text.Contains(@"配套设施："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        var mapping = new Dictionary<string, string>();
                        mapping.Add("18", "煤气/天然气");//18
                        mapping.Add("8", "暖气");//8
                        mapping.Add("15", "电梯");//15
                        mapping.Add("9", "车位");//9
                        mapping.Add("10", "车库");//10
                        mapping.Add("16", "地下室");//16
                        mapping.Add("19", "花园");//19
                        mapping.Add("11", "露台");//11
                        mapping.Add("12", "阁楼");//12
                        List<string> havelist = CurrentHouseData.RentData.HouseHave;


                        // A null facility list is treated as empty.
                        int c = havelist == null ? 0 : havelist.Count;
                        string val = string.Empty;
                        for (int i = 0; i < c; i++)
                        {
                            val = havelist[i];
                            foreach (var ma in mapping)
                            {
                                if (CrawlHelper.ContainsString(ma.Value, val))
                                {
                                    TextField f = new TextField("SupportingFacilities", ma.Key);
                                    curPage.AddField(f);
                                }
                            }
                        }
                        // Ticking checkboxes by their parent text is done only when the row has
                        // more than one input.
                        if(eles.Count>1)
                        curPage.SelectedCheckboxByParentText(eles[0], havelist);

                        continue;
                    }

                    if (text.Contains(@"看房时间："))
                    {
                        var eles = item.GetElementsByTagName("input");

                        // Viewing time is always set to 电话预约 (by phone appointment).
                        curPage.SelectRadioByNextText(eles[0], "电话预约");
                        continue;
                    }

                    // Move-in time is left at the form's default.
                    if (text.Contains(@"入住时间："))
                    {
                        continue;
                    }

                    if (text.Contains(@"标题："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        // The title is passed through CrawlHelper.SubString with a limit of 30.
                        curPage.SetFieldValue(eles[0], CrawlHelper.SubString(CurrentHouseData.Title, 30));
                        continue;
                    }

                    if (text.Contains(@"房源描述："))
                    {
                        var eles = item.GetElementsByTagName("textarea");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Content);
                        continue;
                    }

                    if (text.Contains(@"视频看房地址："))
                    {
                        continue;
                    }

                    if (text.Contains(@"租赁方式："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        string zusst = CurrentHouseData.RentData.RentTypeString;
                        curPage.SelectRadioByNextText(eles[0], zusst);
                        continue;
                    }

                    if (text.Contains(@"租金："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                        continue;
                    }

                    // Maps PayNum to a radio label. For 1 or 2 it builds 押 + converted DepositNum
                    // + 付 + converted PayNum. Any value up to 6, including zero or negatives,
                    // gives 半年付, and above 11 gives 年付. Values 7 to 11 leave the label empty.
                    if (text.Contains(@"支付方式："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        string zfst = string.Empty;
                        int type1 = CurrentHouseData.RentData.Payment.PayNum;
                        if (type1 == 1)
                            zfst = "押" + CrawlHelper.CovertIntToToUpper(CurrentHouseData.RentData.Payment.DepositNum) + "付" + CrawlHelper.CovertIntToToUpper(type1);
                        else if (type1 == 2)
                            zfst = "押" + CrawlHelper.CovertIntToToUpper(CurrentHouseData.RentData.Payment.DepositNum) + "付" + CrawlHelper.CovertIntToToUpper(type1);
                        else if (type1 <= 6)
                            zfst = "半年付";
                        else if (type1 > 11)
                        { 
                            zfst = "年付";
                        }
                        curPage.SelectRadioByNextText(eles[0], zfst);
                        continue;
                    }

                    if (text.Contains(@"室友情况：")) //合租才有的
                    {                        
                        continue;
                    }

                    // Records the captcha input's name; a non-empty name later switches to the
                    // user-prompt path.
                    if (text.Contains(@"验证码："))
                    {
                        var eles = item.GetElementsByTagName("input");
                        if (eles.Count > 0)
                            firstCode = eles[0].GetAttributeString("name", "");
                        continue;
                    }
                }
                // Images are uploaded before the form is submitted, whether or not a captcha step
                // follows.
                UploadImages(body);
                if (string.IsNullOrEmpty(firstCode))
                    SubmitPost(string.Empty);
                else
                {
                    // Shows the user a freshly fetched captcha image. Submission then continues in
                    // InputImageCodeCallback rather than here.
                    UserInputImageCode.Invoke(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                }

            }            
            else
            {
                // The page did not contain the form, so its error text is extracted and the next
                // item is processed.
                string msg = GetErrorMessage(body,"PostHouseData:");
                PostNext(msg);
            }
        }
        /// <summary>
        /// 输入验证码之后发布
        /// </summary>
        public override void InputImageCodeCallback(string imageCode,Action<bool, string> callback)
        {
            // The callback is stored so SubmitPost can report the outcome and clear it. The post
            // goes out only when _isLogin is true; otherwise the callback is kept but not called
            // here.
            this.InputImageCodeCallbackHandler = callback;
            if (_isLogin)
                SubmitPost(imageCode);
        }
        public override Image ReGetImageCode()
        {
            System.Random ran = new Random();
            // A random r yields a new image on each call. CurUrl is the referer, so it must
            // already have been set by PostHouseData.
            return this.PostHelper.GetImage("http://broker.kuaiyoujia.com/release/code?r=" + ran.Next(), CurUrl, null);
        }
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(this.ReGetImageCode());
        }
        //上传图片
        void UploadImages(string body)
        {           

            // Reads the framelivingroom iframe, whose src is the upload page URL carrying guid and
            // cityId. Each image is then uploaded through a copy of that URL with its category
            // value swapped for the image's category.
            HtmlDocument doc = HtmlDocument.Create(body);
            HtmlElement img = doc.GetElementById("framelivingroom");
            string upurl = img.GetAttributeString("src", "");
            string guid = HouseHelper.Instance.GetUrlParamByName(upurl, "guid");
            string imageType = "";
            string roomName = "";
            string isDefault = "0";
            string cityId = HouseHelper.Instance.GetUrlParamByName(upurl, "cityId");
            string uploadType = "insert";
            string limitSuffix = "*.jpg;*.jpeg;*.gif;*.png;";

            List<HouseImage> imgs = CurrentHouseData.AllImages;
            foreach (HouseImage img1 in imgs)
            {
                if (img1.ImageType == HouseImageEnum.livingroom)
                {
                    // Sell listings always use LIVINGROOM. For rent listings the living-room
                    // images alternate between categories: the first is BEDROOM, the second
                    // LIVINGROOM, the third BEDROOM, and so on. imageType persists across
                    // iterations, so other image types keep the previous value.
                    if (CurrentHouseData.DataType == HouseDataType.SellHouse) imageType = "LIVINGROOM";
                    else
                        if (imageType == "") imageType = "BEDROOM"; else if (imageType == "BEDROOM") imageType = "LIVINGROOM"; else if (imageType == "LIVINGROOM") imageType = "BEDROOM";
                }
                else
                    if (img1.ImageType == HouseImageEnum.huxing)
                    {
                        imageType = "ROOMTYPE";
                    }
                    else
                        if (img1.ImageType == HouseImageEnum.Xiaoqu)
                        {
                            imageType = "VILLAGE";
                        }


                // Whichever of the four category values the URL holds is replaced with the chosen
                // one; for example, =LIVINGROOM becomes =ROOMTYPE for a floor-plan image.
                string imageUrl = GetContextUrl(base.CurUrl, upurl);
                imageUrl = imageUrl.Replace("=LIVINGROOM", "=" + imageType);
                imageUrl = imageUrl.Replace("=ROOMTYPE", "=" + imageType);
                imageUrl = imageUrl.Replace("=VILLAGE", "=" + imageType);
                imageUrl = imageUrl.Replace("=OTHER", "=" + imageType);

                // The upload page's 'script' option names the handler that receives the file, and
                // its URL becomes callbackUrl.
                string body1 = this.PostHelper.DownloadString(imageUrl);
                string callbackUrl = string.Empty;

                //上传前验证
                CrawlHelper.TrySubString(body1, "'script': '", "'", ref callbackUrl);


                // These fields accompany the file part named Filedata in the multipart upload.
                Dictionary<string, string> postData = new Dictionary<string, string>();
                postData.Add("Filename", System.IO.Path.GetFileName(img1.LocalImage));
                postData.Add("folder", "/release/uploads");
                postData.Add("fileext", limitSuffix);
                postData.Add("Upload", "Submit Query");
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers["Accept-Encoding"] = "gzip,deflate,sdch";
                PostHelper.BrowseModel.KeepAlive = true;
                // KeepAlive is enabled only for the upload and reset immediately afterwards.
                string filedata = this.UploadImage(img1, postData, headers, callbackUrl, imageUrl, "Filedata", "application/octet-stream");
                PostHelper.BrowseModel.KeepAlive = false;

                if (!string.IsNullOrEmpty(filedata))
                {
                    string[] ds = filedata.Split(new char[] { ',' });
                    if (ds.Length < 2)
                        continue;

                    string savePath = ds[0];
                    string saveName = ds[1];
                }
            }
        }
        /// <summary>
        /// 发布
        /// </summary>
        /// <param name="imgCode"></param>
        private void SubmitPost(string imgCode)
        {
            // The captcha is set only when one was entered; the direct path passes an empty
            // string.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("Code", imgCode);
            }
            // State=1 is sent on every submit.
            curPage.SetValue("State", "1");
            // The form's action is resolved against CurUrl; with no action the form posts back to
            // the release page.
            string posturl = curPage.Form.GetAttributeString("action", string.Empty);
            if (!string.IsNullOrEmpty(posturl))
                posturl = GetContextUrl(base.CurUrl, posturl);
            else
                posturl = base.CurUrl;
            Dictionary<string, string> header = new Dictionary<string, string>();
            string postbody = null;
             
            
            PostHelper.PostForm(posturl, base.CurUrl, curPage, header, ref postbody);
            
            if (!string.IsNullOrEmpty(postbody))
            {
                // Success is detected by "result":true. The new house id is cut from the text
                // between houseid= and &, and reported through ItemPostStop.
                if (postbody.Contains("result\":true"))
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true,string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    string houseId = null;
                    var jurl = @"";
                    CrawlHelper.TrySubString(postbody, "houseid=", "&", ref houseId);
                    this.ItemPostStop(HousePostStatus.Create(true,posturl, houseId));
                }
                else
                {
                    // On failure the captcha callback is cleared before PostNext moves on.
                    string err = GetErrorMessage(postbody,"SubmitPost:");
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    PostNext(err);
                }
            }
            else
            {
                string msg = "请确认网络连接是否正确，并且检查服务是否打开";
                PostNext(msg);
            }
        }

        /// <summary>
        /// tips
        /// warning
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private string GetErrorMessage(string body,string flag)
        {
            string msg = null;
            //{"result":false,"warning":"该抵价已存在！","type":"input","tips":"warning"
            CrawlHelper.TrySubString(body, "alert('", "'", ref msg);
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref msg);
            }
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "message\":\"", "\"", ref msg);
            }
            if (string.IsNullOrEmpty(msg))
            {
                LogManager.Error(Tag+flag+":"+body);
                if (body.Length < 50)
                {
                    msg = body;
                }
                else
                {
                    var doc = HtmlDocument.Create(body);
                    //有问题的提示选项都在li里面
                    var lis = doc.GetElementsByTagName("li");
                    foreach (var item in lis)
                    {
                        if (item.Text.Contains("！"))
                        {
                            msg += " ，" + item.Text.Trim();
                        }
                    }
                    if (string.IsNullOrEmpty(msg))
                        msg = StringResource.FormError;
                }
            }
            return msg;
        }
        /// <summary>
        /// 删除房源
        /// </summary>
        protected override void DeleteHouseData()
        {
            // Reports success through ItemPostStop and failure through PostNext, based only on the
            // boolean from RemoteDeleteHouseData.
            if (RemoteDeleteHouseData())
            {
                this.ItemPostStop(HousePostStatus.Create(true,"删除成功", string.Empty));               
            }
            else
            {
                this.PostNext("删除失败");                
            }
        }

        protected override bool RemoteDeleteHouseData()
        {
            // Without the stored remote id (CurDataRefId) nothing is sent and the delete fails.
            if (string.IsNullOrEmpty(CurDataRefId))
                return false;
            // The callback parameter is jsonp followed by the current ticks, so it differs on each
            // call.
            string url = @"http://broker.kuaiyoujia.com/AgentCardMag/UpdateLongHouse?callback=jsonp" + DateTime.Now.Ticks.ToString();
            Dictionary<string, string> heads = new Dictionary<string, string>();
            heads.Add("Accept-Encoding", "gzip, deflate");
            heads["x-requested-with"] = "XMLHttpRequest";
            heads["Accept"] = "text/javascript, application/javascript, */*";
            heads["Content-Type"] = "application/x-www-form-urlencoded";
            string body = string.Empty;

            HousePostWebPage wbpg = new HousePostWebPage();
            wbpg.SetValue("HouseID", CurDataRefId);
            
            // Type is 1 for sell listings and 0 for rent listings; CityId is always 253.
            wbpg.SetValue("Type", CurrentHouseData.DataType == HouseDataType.SellHouse ? "1" : "0");
            wbpg.SetValue("CityId", "253");
            PostHelper.BrowseModel.KeepAlive = true;
            PostHelper.PostForm(url, url, wbpg, heads, ref body);
            PostHelper.BrowseModel.KeepAlive = false;
            
            // Only a reply containing "value":"2" counts as deleted; any other reply is logged
            // with the body.
            if (body.Contains(@"value"":""2"""))
            {
                return true;
            }
            else
            {
                LogManager.Error(Tag+"RemoteDeleteHouseData:"+body);
                return false;
            }
        }
        /// <summary>
        /// 刷新房源
        /// </summary>
        protected override void RefreshHouseData()
        {
            var ran = new Random();
            // The refresh URL embeds CurDataRefId, and an empty form is posted to it.
            string url = @"http://broker.kuaiyoujia.com/Refurbish/RefurbishTime/" + CurDataRefId + "?ptype=undefined"; 
            
            string body = string.Empty;

            // This replaces any release form still held in curPage.
            curPage = new HousePostWebPage();
            PostHelper.PostForm(url, url,curPage,null, ref body);
            // A reply containing 1- counts as refreshed.
            if (body.Contains("1-"))
            {
                this.ItemPostStop(HousePostStatus.Create(true, "刷新成功", string.Empty));
            }
            else
            {
                var err = string.Empty;
                //{"result":false,"warning":"该抵价已存在！","type":"input","tips":"warning"}
                var s = body.Split(new char[] { '-'});
                if(s.Length!=2)
                    CrawlHelper.TrySubString(body, "alert('", "'", ref err);
                else
                {
                    err = s[1];
                }
                if (err == "")
                    err = "刷新失败";
                this.PostNext(err);
            }
        }
        #endregion
    }
}
