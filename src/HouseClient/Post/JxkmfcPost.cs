/*
 * Automates posting a house sale or rental listing to one listing website through its login and
 * publish forms. LoginProc downloads the login page, following a query-string redirect if one is
 * embedded. It fills the stored credentials into the shared curPage form, then either asks the
 * user for an image code or submits directly; SubmitLogin reports the outcome through the pending
 * image-code handler and LoginCallback. PostHouseData then replaces curPage with the publish form:
 * GetAreaInfo fills the community fields, a row loop maps house data onto form rows by their label
 * text, and UploadImages appends picture fields before the form is posted. On success the manage
 * page is scanned for the new listing's link; on failure GetErrorMsg builds a message for
 * PostNext.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using HouseClient;
namespace HouseClient
{
    public class JxkmfcPost : HousePostBase
    {
        public JxkmfcPost()
            : base(Encoding.GetEncoding("gbk"))
        {
        }
        //登录验证码
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            // The handler is stored before any login work so SubmitLogin can answer it, and
            // SubmitLogin clears it after one use.
            InputImageCodeCallbackHandler = callback;
            if (!_isLogin)
            { //很重要，避免发帖过程中重复登录
                SubmitLogin(imageCode);
            }
            else
            {
                
            }
        }
        public override Image ReGetImageCode()
        {
            // Fetches a fresh captcha image, passing loginUrl as the second argument; loginUrl may
            // already carry the redirect query that LoginProc appended.
            string imgUrl = "http://www.jxkmfc.com/include/safecode.aspx";
            return PostHelper.GetImage(imgUrl, loginUrl);
        }
        public override void ReGetImageCode(Action<Image> callback)
        {
            // The image is fetched on the calling thread before the callback runs.
            callback(ReGetImageCode());
        }
        /// <summary>
        /// Form of the page being filled: the login form after LoginProc, replaced by the publish
        /// form in PostHouseData. SubmitLogin and GetAreaInfo write into whichever form is current.
        /// </summary>
        HousePostWebPage curPage;
        /// <summary>
        /// Not a constant: LoginProc appends a redirect query to it, and the appended value stays
        /// on this instance for later captcha requests and login posts.
        /// </summary>
        string loginUrl = "http://www.jxkmfc.com/reg/login.aspx";
        string rentUrl = "http://www.jxkmfc.com/shop/admin/renthouse_pub.aspx";
        string sellUrl = "http://www.jxkmfc.com/shop/admin/salehouse_pub.aspx";
        /// <summary>
        /// Prefix for the error log entries written by GetErrorMsg.
        /// </summary>
        string Tag = "JxkmfcPost.";
        /// <summary>
        /// Posts the prepared login form and routes the result. Success and ordinary errors go to
        /// LoginCallback; a captcha error goes back to the caller that supplied the code, or to
        /// AutoYzmInfo, which calls this method again with a new code.
        /// </summary>
        void SubmitLogin(string imgCode)
        {
            // An empty code means the form has no captcha field, as in LoginProc's no-captcha
            // branch, so txtCode is left untouched.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("txtCode", imgCode);
            }

            string body = null;

            // The form's action attribute is resolved against the login URL to get an absolute
            // address.
            string loginPost = GetContextUrl(loginUrl, curPage.Form.GetAttributeString("action", string.Empty));
            string loginPostUrl = GetContextUrl(loginPost, curPage.Form.GetAttributeString("action", string.Empty));


            PostHelper.PostForm(loginPostUrl, curPage, ref body);
            // An empty response is not treated as a failed login; control passes to DoNext
            // instead.
            if (!string.IsNullOrEmpty(body))
            {
                // Either marker in the returned page, a logout link or a login-reward notice, is
                // taken as proof that the login succeeded.
                if (body.Contains("退出") || body.Contains("本次登陆获得"))
                {
                    // The image-code handler is answered before LoginCallback and then nulled, so
                    // it fires once per submitted code.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    LoginCallback(true, string.Empty);
                }
                else
                {
                    string info = null;
                    // The server reports errors through a JavaScript alert. Its text up to the
                    // first single quote becomes the message, or FormError if no alert is found.
                    CrawlHelper.TrySubString(body, "alert('", "'", out info);//密码错误
                    if (string.IsNullOrEmpty(info)) info = StringResource.FormError;

                    // A message mentioning the verification code means only the captcha was wrong,
                    // so the login is retried with a new code instead of failing.
                    if (info.Contains("验证码"))
                    { //验证码输入错误
                        // A waiting caller gets false plus the message so it can ask again.
                        // Without one, AutoYzmInfo is asked for a code and feeds it back into
                        // SubmitLogin.
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(false, info);
                            InputImageCodeCallbackHandler = null;
                        }
                        else AutoYzmInfo("请输入登录验证码", SubmitLogin);
                    }
                    else
                    {

                        // For other errors the handler is given true with no message; the failure
                        // text reaches the caller only through LoginCallback.
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(true, string.Empty);
                            InputImageCodeCallbackHandler = null;
                        }
                        LoginCallback(false, info);
                    }
                }
            }
            else DoNext();
        }

        /// <summary>
        /// Starts login: loads the login page, builds curPage from it with the site user's name and
        /// password, and then either requests a captcha from the user or submits at once. In the
        /// captcha case SubmitLogin runs later, through InputImageCodeCallback.
        /// </summary>
        protected override void LoginProc()
        {
            string body = PostHelper.DownloadString(loginUrl);
            string loginnew = null;
            // The login page may answer with a script redirect. Only a target starting with '?' is
            // followed: it is appended to loginUrl and the page is downloaded again. For example,
            // location.href='?x=1' turns the URL into login.aspx?x=1.
            if (CrawlHelper.TrySubString(body, "location.href='", "'", out loginnew))
            {
                if (loginnew.StartsWith("?"))
                {
                    loginUrl += loginnew;
                    body = PostHelper.DownloadString(loginUrl);
                }
            }
            // An empty body after either download is reported as a network or service problem.
            if (!string.IsNullOrEmpty(body))
            {
                curPage = HousePostWebPage.Create(body);
                curPage.SetValue("txtUserName", CurrentSiteUser.UserName);
                curPage.SetValue("txtPwd", CurrentSiteUser.Password);

                // The presence of the txtCode field decides the path, and the captcha image is
                // fetched now so it can be shown with the prompt.
                if (curPage.GetFieldByName("txtCode") != null)
                {
                    UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                }
                else
                {
                    SubmitLogin(string.Empty);
                }
            }
            else LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");

        }
        /// <summary>
        /// Builds an error text from a failed response, trying sources in order: the first h2
        /// heading, alert text, the first div with class particular_wrap, the whole body if it is
        /// under 50 characters, and finally FormError. The full body is logged first, prefixed with
        /// Tag and the caller's tag.
        /// </summary>
        string GetErrorMsg(string body, string tag)
        {
            string info = null;

            LogManager.Error(Tag + tag + body);
            HtmlDocument doc = HtmlDocument.Create(body);
            foreach (HtmlElement ele in doc.GetElementsByTagName("h2"))
            {
                // Carriage-return/line-feed pairs and spaces are removed. Only the first h2 is
                // read; if its text is empty, the later sources are tried.
                info = ele.Text.Trim().Replace("\r\n", "").Replace(" ", "");
                break;
            }
            if (string.IsNullOrEmpty(info))
            {
                CrawlHelper.TrySubString(body, "alert('", "'", out info);
            }
            if (string.IsNullOrEmpty(info))
            {
                foreach (HtmlElement ele in doc.GetElementsByTagName("div"))
                {
                    if (ele.CssClass == "particular_wrap")
                    {
                        info = ele.Text.Trim().Replace("\r\n", "").Replace(" ", "");
                        break;
                    }
                }
            }
            // Short bodies, such as a bare text reply, are used as the message unchanged.
            if (string.IsNullOrEmpty(info) && body.Length < 50)
            {
                info = body;
            }

            if (string.IsNullOrEmpty(info))
            {
                info = StringResource.FormError;
            }
            return info;
        }
        #region 发送数据
        /// <summary>
        /// Publishes CurrentHouseData: it picks the sale or rent form, fills it, uploads pictures
        /// and posts it. It ends with ItemPostStop on success, or PostNext with an error message
        /// otherwise.
        /// </summary>
        protected override void PostHouseData()
        {
            string body;
            if (CurrentHouseData.DataType == HouseDataType.出售)
            {
                CurUrl = sellUrl;
            }
            else CurUrl = rentUrl;
            // The form page is fetched with its own URL as the second argument. The community-name
            // label is checked next to confirm that the publish form, and not some other page,
            // came back.
            body = PostHelper.DownloadString(CurUrl, CurUrl);
            //小区名称：
            if (body.Contains("小区名称："))
            {
                // curPage is replaced here, so the login form state is gone. GetAreaInfo must run
                // after this line because it writes into the new form.
                curPage = HousePostWebPage.Create(body);
                GetAreaInfo(body);

                // Each table row is matched by its label: the first cell's text when the row has
                // cells, otherwise the whole row's text. Full-width spaces are removed so padded
                // labels still match. The first matching branch wins, and the field positions
                // inside a row (eles[0], eles[1] and so on) follow the form's layout.
                foreach (HtmlElement ele in curPage.Form.GetElementsByTagName("tr"))
                {
                    string text = ele.Text.Replace("　", string.Empty);
                    List<HtmlElement> eles = ele.GetElementsByTagName("td");
                    if (eles.Count > 0)
                    {
                        text = eles[0].Text.Replace("　", string.Empty);
                    }
                    if (text.Contains("出租类型："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        // The radio button is chosen by the text that follows it, matched against
                        // the rental type string.
                        curPage.SelectRadioByNextText(eles[0], CurrentHouseData.RentData.RentTypeString);
                    }
                    else if (text.Contains("小区名称："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        // Uses the community name resolved by GetAreaInfo, which comes either from
                        // the site's lookup or from the house-data fallback.
                        curPage.SetFieldValue(eles[0], area.AreaName);
                    }
                    else if (text.Contains("楼层："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        // ProFloor goes into the first input of the row and FloorNum into the
                        // second.
                        curPage.SetFieldValue(eles[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                        curPage.SetFieldValue(eles[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                        // The floor row also sets a period field: a sale always sets yxsj to 60,
                        // while a rental sets zxzfsj from the payment count.
                        if (CurrentHouseData.DataType == HouseDataType.出售)
                        {
                            curPage.SetValue("yxsj", "60");
                        }
                        else
                        {
                            string yxsj = string.Empty;
                            // PayNum maps to days: 1→30, 2→60, 6→180, 12→365. Any other count, for
                            // example 3, gives 90.
                            switch (CurrentHouseData.RentData.Payment.PayNum)
                            {
                                case 1:
                                    yxsj = "30";
                                    break;
                                case 2:
                                    yxsj = "60";
                                    break;
                                case 6:
                                    yxsj = "180";
                                    break;
                                case 12:
                                    yxsj = "365";
                                    break;
                                default:
                                    yxsj = "90";
                                    break;
                            }
                            curPage.SetValue("zxzfsj", yxsj);
                        }
                    }
                    else if (text.Contains("户型：") || text.Contains("房型："))
                    {
                        eles = ele.GetElementsByTagName("select");
                        HouseType ht = CurrentHouseData.HouseType;
                        // The row's four selects are set, in order, from RoomCount, OfficeCount,
                        // CookroomCount and ToiletCount, each as numeric text.
                        curPage.SetFieldValue(eles[0], ht.RoomCount.ToString());
                        curPage.SetFieldValue(eles[1], ht.OfficeCount.ToString());
                        curPage.SetFieldValue(eles[2], ht.CookroomCount.ToString());
                        curPage.SetFieldValue(eles[3], ht.ToiletCount.ToString());
                    }
                    else if (text.Contains("房屋状态："))
                    {
                        eles = ele.GetElementsByTagName("select");
                        // Only the second select of this row is set, chosen by the fitment type's
                        // text.
                        curPage.SetSelectByText(eles[1], CurrentHouseData.ShortGanjiFitmentType);
                    }
                    else if (text.Contains("建筑类别："))
                    {
                        eles = ele.GetElementsByTagName("select");
                        // The first select is set to a fixed value, and the second takes the short
                        // orientation text.
                        curPage.SetFieldValue(eles[0], "砖混结构");
                        curPage.SetFieldValue(eles[1], CurrentHouseData.ShortHouseOri);
                    }
                    else if (text.Contains("建筑面积："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.BuildArea.ToString());
                    }
                    else if (text.Contains("出售总价："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                        // Unit price = Price × 10000 / BuildArea, truncated to an integer. For
                        // example, Price 80 and BuildArea 100 give 8000.
                        string s = ((int)(CurrentHouseData.Price * 10000 / CurrentHouseData.BuildArea)).ToString();
                        curPage.SetFieldValue(eles[1], s);
                    }
                    else if (text.Contains("租金："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                        eles = ele.GetElementsByTagName("select");
                        // The price unit is fixed to 元/月, and the payment select is filled from
                        // the payment's ToBaixingString text.
                        curPage.SetFieldValue(eles[0], "元/月");
                        curPage.SetFieldValue(eles[1], CurrentHouseData.RentData.Payment.ToBaixingString());
                    }
                    else if (text.Contains("入住时间："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        // The property fee is written only when it is positive; otherwise the
                        // field keeps its existing value.
                        if (CurrentHouseData.PropFee > 0)
                        {
                            curPage.SetFieldValue(eles[0], CurrentHouseData.PropFee.ToString());
                        }
                        eles = ele.GetElementsByTagName("select");
                        curPage.SetFieldValue(eles[1], "元/天.㎡");
                        curPage.SetFieldValue(eles[0], "一周内");
                    }
                    else if (text.Contains("物业费用："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        if (CurrentHouseData.PropFee > 0)
                        {
                            curPage.SetFieldValue(eles[0], CurrentHouseData.PropFee.ToString());
                        }
                        eles = ele.GetElementsByTagName("select");
                        curPage.SetFieldValue(eles[0], "元/天.㎡");
                        // The second select in this row receives HouseAge as text.
                        curPage.SetFieldValue(eles[1], CurrentHouseData.HouseAge.ToString());
                    }
                    else if (text.Contains("朝向："))
                    {
                        eles = ele.GetElementsByTagName("select");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.ShortHouseOri);
                    }
                    else if (text.Contains("装修状况："))
                    {
                        eles = ele.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], CurrentHouseData.ShortGanjiFitmentType);
                        curPage.SetSelectByText(eles[1], "面议");
                    }
                    else if (text.Contains("看房时间："))
                    {
                        eles = ele.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], "预约看房");
                        curPage.SetSelectByText(eles[1], "商品房");
                    }
                    else if (text.Contains("配套设施："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SelectedCheckboxByNextText(eles[1], CurrentHouseData.RentData.HouseHave, false);
                    }
                    else if (text.Contains("特色标题："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Title);
                    }
                    else if (text.Contains("描述："))
                    {
                        eles = ele.GetElementsByTagName("input");
                        // Content is HTML. <br> and <p> become line breaks and </p> is dropped
                        // before GetInnerText runs, so paragraphs survive as separate lines. For
                        // example, <p>A</p><p>B</p> becomes CRLF, A, CRLF, B at that point, and is
                        // trimmed afterwards.
                        Regex r = new Regex("<br>|<p>", RegexOptions.IgnoreCase);
                        string text1 = r.Replace(CurrentHouseData.Content, "\r\n");
                        r = new Regex("</p>", RegexOptions.IgnoreCase);
                        text1 = r.Replace(text1, string.Empty);
                        
                        text1 = HouseHelper.Instance.GetInnerText(text1).Trim();
                        curPage.SetFieldValue(eles[0], text1);
                    }
                }
                // Pictures are uploaded only after all rows are filled. UploadImages adds its
                // fields to curPage, so it must run before the form is posted.
                UploadImages();
                // The contact name and phone come from the poster's base settings, not from the
                // house data.
                curPage.SetValue("lxr", base.DisplayName); //联系人
                curPage.SetValue("lxdh", base.MobileNo);
                string posturl = curPage.Form.GetAttributeString("action", string.Empty);
                // The action is resolved against CurUrl, which is the sale or rent page.
                posturl = GetContextUrl(CurUrl, posturl);
                PostHelper.PostForm(posturl, CurUrl, curPage, null, out body);
                // 新增成功 in the reply marks success. The listing's identifiers are then read from
                // the matching manage page.
                if (body.Contains("新增成功"))
                {
                    string PostID = string.Empty;
                    string UpdateID = string.Empty;
                    string site = CurrentHouseData.DataType == HouseDataType.出售 ? "http://www.jxkmfc.com/shop/admin/salehouse_manage.aspx?sftj=0" : "http://www.jxkmfc.com/shop/admin/renthouse_manage.aspx?sftj=0";
                    body = PostHelper.DownloadString(site);
                    HtmlDocument doc = HtmlDocument.Create(body);
                    // The first link whose href contains both hybh= and &id= is taken as the new
                    // listing: its id parameter becomes UpdateID and its absolute URL becomes
                    // PostID. If no link matches, both stay empty and success is still reported.
                    foreach (HtmlElement ele in doc.GetElementsByTagName("a"))
                    {
                        string href = ele.GetAttributeString("href", string.Empty);
                        if (href.Contains("hybh=") && href.Contains("&id="))
                        {
                            UpdateID = HouseHelper.Instance.GetUrlParamByName(href, "id");
                            PostID = GetContextUrl(PostHelper.Url, href);
                            break;
                        }
                    }
                    ItemPostStop(HousePostStatus.Create(true, PostID, UpdateID));
                }
                else
                {
                    // Distinct tags separate, in the log, a rejected submission from a publish
                    // page that failed to load.
                    string info = GetErrorMsg(body, "PostHouseData 1:");
                    PostNext(info);
                }
            }
            else
            {
                string info = GetErrorMsg(body, "PostHouseData:");
                PostNext(info);
            }
        }
        /// <summary>
        /// Community details needed by the publish form, filled either from the site's lookup reply
        /// or from CurrentHouseData.
        /// </summary>
        class AreaInfo
        {
            public string AreaName;
            public string Address;
            public string CityName;
            public string CommonName;
            public string Use;
            public string FloorType;
        }
        /// <summary>
        /// Reset by each GetAreaInfo call and read by the row loop in PostHouseData.
        /// </summary>
        AreaInfo area = null;
        /// <summary>
        /// Looks up the community through the site's AJAX endpoint found in the page's scripts, and
        /// falls back to local data when the lookup yields no row. It then writes the area fields
        /// into curPage.
        /// </summary>
        void GetAreaInfo(string body)
        {
            area = null;
            string url = string.Empty;
            HtmlDocument doc = HtmlDocument.Create(body);
            // The endpoint is the src of the first script whose path starts with
            // /ajaxpro/user_admin_; if no such script exists, url stays empty.
            foreach (HtmlElement ele in doc.GetElementsByTagName("script"))
            {
                string src = ele.GetAttributeString("src", string.Empty);
                if (!string.IsNullOrEmpty(src) && src.StartsWith("/ajaxpro/user_admin_"))
                {
                    url = GetContextUrl(CurUrl, src);
                    break;
                }
            }
            // The request is the JSON object {"inputresult": AreaName}, sent in a single hidden
            // field named aaaa.
            Hashtable postData = new Hashtable();
            postData["inputresult"] = CurrentHouseData.AreaName;
            string str = JSON.JsonEncode(postData);

            HousePostWebPage page = new HousePostWebPage();

            page.AddField(new TextField("aaaa", str, TextFieldType.Hidden));//小区名称
            // body is reused to receive the lookup reply, replacing the page HTML that was passed
            // in.
            PostHelper.PostForm(url, page, ref body);

            string inputresult = string.Empty;
            // The data row after the weidu column entry is split on commas with quotes removed.
            // Indexes 2–6 and 8 fill CityName, CommonName, AreaName, Use, FloorType and Address,
            // and index 7 is skipped.
            if (CrawlHelper.TrySubString(body, "[\"weidu\",\"System.String\"]],[[", "]]", out inputresult))
            {
                string[] ss = inputresult.Replace("\"", "").Split(',');

                area = new AreaInfo();
                area.CityName = ss[2];
                area.CommonName = ss[3];
                area.AreaName = ss[4];
                area.Use = ss[5];
                area.FloorType = ss[6];
                area.Address = ss[8];
            }
            // Fallback when the lookup found no row: the city is fixed to 上饶市, and CommonName is
            // the first entry in that city's list whose text occurs in CommName. For example, a
            // CommName containing 带湖路 selects 带湖路.
            if (area == null)
            {
                Dictionary<string, List<string>> commonNames = new Dictionary<string, List<string>>();
                commonNames["上饶市"] = new List<string> { "广场", "带湖路", "水南街", "三江", "东市", "西市", "行政中心", "城东片区" };
                commonNames["上饶县"] = new List<string> { "凤凰西大道", "经济开发区", "石狮", "旭日大道", "七六路", "武夷山大道", "武夷山大道", "春江大道", "三清山西大道", "滨江西路" };
                area = new AreaInfo();
                area.CityName = "上饶市";
                string s = string.Empty;
                foreach (string ss in commonNames[area.CityName])
                {
                    // s is seeded with the list's first entry, so a name with no match still gets
                    // a value; a later match overwrites it and stops the loop.
                    if (string.IsNullOrEmpty(s))
                    {
                        s = ss;
                    }
                    if (CrawlHelper.ContainsString(CurrentHouseData.CommName, ss))
                    {
                        s = ss;
                        break;
                    }
                }
                area.CommonName = s;


                area.AreaName = CurrentHouseData.AreaName;
                area.Use = CurrentHouseData.SubTypeName;
                area.FloorType = "多层";
                area.Address = CurrentHouseData.Address;
            }
            // The area values are written into the publish form's named fields, so this method
            // must run after curPage holds that form.
            curPage.SetSelectByText(curPage.GetFieldByName("wyyt").Ele, area.Use, 2);
            curPage.SetValue("szqx", area.CityName);
            curPage.SetValue("szsq", area.CommonName);
            curPage.SetValue("wydz", area.Address);
            curPage.SetValue("wylx", area.FloorType);
        }
        /// <summary>
        /// Uploads at most the first eight images, one upload-page round trip each, and adds three
        /// numbered fields to curPage for each successful upload.
        /// </summary>
        void UploadImages()
        {
            string url = "http://www.jxkmfc.com/shop/admin/upload.aspx";
            List<HouseImage> images = CurrentHouseData.AllImages;
            if (images.Count > 8) images = images.GetRange(0, 8);

            int i = 0;
            foreach (HouseImage image in images)
            {
                // The upload page is downloaded again for each image to read its current
                // __VIEWSTATE, which is sent along with the file.
                string body = PostHelper.DownloadString(url, url);
                HousePostWebPage page = HousePostWebPage.Create(body);
                TextField f = page.GetFieldByName("__VIEWSTATE");
                Dictionary<string, string> stateDic = new Dictionary<string, string>();
                stateDic["__VIEWSTATE"] = f.FieldValue;

                string imgRsp = base.UploadImage(image, stateDic, null, url, url, "file1", "image/jpeg");
                string pic = string.Empty;
                // A successful upload is recognised by an uploadsuccess('...') call in the reply,
                // and its argument becomes the MyPic value.
                if (CrawlHelper.TrySubString(imgRsp, "uploadsuccess('", "'", out pic))
                {
                    // The index advances only on success, so the fields stay numbered without
                    // gaps: if the second of three uploads fails, the third image becomes MyPic1.
                    // MyShi is set to 1 once any upload succeeds.
                    curPage.AddField(new TextField("MyPic" + i, pic));
                    curPage.AddField(new TextField("MyText" + i, image.Title));
                    curPage.AddField(new TextField("MySelect" + i, "shineitu"));

                    i++;
                    curPage.SetValue("MyShi","1");
                }
            }

        }
        #endregion
    }
}
