/*
 * Automates logging in to a housing classifieds site and submitting one sell or rent listing
 * through its HTML forms, on top of the HousePostBase workflow. LoginProc primes cookies, loads
 * the login form and fills in the credentials. If the form has a key field, the user is asked for
 * a picture code and InputImageCodeCallback passes the answer to SubmitLogin; otherwise
 * SubmitLogin runs at once. PostHouseData loads the sell or rent form, fills each field by
 * matching label text, uploads up to six images and then submits through SubmitPost in the same
 * way. curPage, CurUrl and ImageUrl are shared state that each stage overwrites, so the
 * picture-code and submit methods always act on whichever form was loaded last.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Openlab.Utils.Html;
using System;
using System.IO;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;

namespace HouseClient
{
    public class KpfcwPost : HousePostBase
    {
        private string LoginUrl = "http://www.kpfcw.com/e/member/login/";
        /// <summary>
        /// Parsed form of the current stage. LoginProc and PostHouseData replace it, and
        /// GetImageUrl, SubmitLogin and SubmitPost read it.
        /// </summary>
        HousePostWebPage curPage = null;
        private string sellUrl = "http://www.kpfcw.com/e/DoInfo/AddInfo.php?mid=10&enews=MAddInfo&classid=3";
        private string rentUrl = "http://www.kpfcw.com/e/DoInfo/AddInfo.php?mid=11&enews=MAddInfo&classid=4";
        private string Tag = "KpfcwPost.";
        /// <summary>
        /// Picture-code URL found in the current form by GetImageUrl. When it is empty,
        /// ReGetImageCode falls back to fixed endpoints chosen by IsLogin.
        /// </summary>
        private string ImageUrl = String.Empty;
        /// <summary>
        /// The base class is given GB2312, the encoding used for this site's pages and form posts.
        /// </summary>
        public KpfcwPost()
            : base(Encoding.GetEncoding("gb2312"))
        {
        }
        protected override void LoginProc()
        {
            
            // The home page and login index are fetched before the login form, but their bodies
            // are never used; only their effect on the session matters here.
            string body = PostHelper.DownloadString("http://www.kpfcw.com/", LoginUrl);

            string mainPageBody = PostHelper.DownloadString("http://www.kpfcw.com/e/member/login/login_index.php");
            // Cookies are set by hand for path / on the whole domain before the login form is
            // requested. The check-key cookie embeds a fresh GUID in N format (32 hex digits, no
            // dashes) each time LoginProc runs.
            PostHelper.SetCookie(new Cookie("UM_distinctid", Guid.NewGuid().ToString(), "/", ".kpfcw.com"));
            PostHelper.SetCookie(new Cookie("CNZZDATA1634308", "cnzz_eid%3D1732982906-1528945416-%26ntime%3D1529021969", "/", ".kpfcw.com"));

            PostHelper.SetCookie(new Cookie("mtruzcheckloginkey", "1529023729%"+Guid.NewGuid().ToString("N")+"%2C6282", "/", ".kpfcw.com"));
            string bodyLogin = PostHelper.DownloadString(LoginUrl, LoginUrl);
            // Copies the Set-Cookie header of the login-form response into the jar before the form
            // is parsed and posted.
            GetCookie();
            curPage = HousePostWebPage.Create(bodyLogin);
            // A page without a form is not the login form, so the failure is reported through
            // LoginCallback with the extracted reason and nothing is posted.
            if (curPage.Form == null)
            {
                string errMessage = GetErrorMessage(bodyLogin, "LoginProc 2");
                LoginCallback.Invoke(false, errMessage);
                return;
            }
            // CurUrl must point at the login page here so that GetImageUrl resolves a relative img
            // src against it and ReGetImageCode sends it along with the image request.
            CurUrl = LoginUrl;
            curPage.SetValue("username", CurrentSiteUser.UserName);
            curPage.SetValue("password", CurrentSiteUser.Password);
            //改版需要输入验证码
            TextField fldLoginKey = curPage.GetFieldByName("key");
            // Must run after curPage is assigned, because it scans curPage.Form.
            GetImageUrl();
            if (fldLoginKey == null)
            {
                // With no key field, the form is posted straight away; an empty code leaves every
                // field as loaded.
                SubmitLogin(string.Empty);
            }
            else
            {
                // The answer comes back through InputImageCodeCallback, which sees IsLogin still
                // false and calls SubmitLogin.
                UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码"));
            }
        }
        /// <summary>
        /// Merges the Set-Cookie header of the last response into the jar. Cookies whose value is
        /// "deleted" are skipped, and mtruzcheckloginkey_f is renamed to mtruzcheckloginkey. Each
        /// remaining cookie either updates the value of the cookie found for sellUrl under that
        /// name, or is added for path / on the whole domain.
        /// </summary>
        private void GetCookie()
        {

            CookieCollection sessionids = PostHelper.GetCookiesFromReponseHeadEx(PostHelper.BrowseModel.Response.Headers["Set-Cookie"], PostHelper.BrowseModel.Response.ResponseUri.Host);
            foreach (Cookie item in sessionids)
            {
                if (item.Value == "deleted") continue;
                if (item.Name == "mtruzcheckloginkey_f")
                {
                    item.Name = "mtruzcheckloginkey";
                }
                Cookie defaultCookie = PostHelper.FindCookie(sellUrl, item.Name);
                if (defaultCookie == null)
                {
                    PostHelper.SetCookie(new Cookie(item.Name, item.Value, "/", ".kpfcw.com"));
                }
                else
                {
                    defaultCookie.Value = item.Value;
                }
            }
        }
        /// <summary>
        /// Takes the first img in the form whose src contains "showkey/" (case-insensitive) and
        /// resolves it against CurUrl. The field is reset first so that a form without such an
        /// image leaves no stale URL from an earlier page.
        /// </summary>
        private void GetImageUrl()
        {
            ImageUrl = string.Empty;
            foreach (HtmlElement element in curPage.Form.GetElementsByTagName("img"))
            {
                string src = element.GetAttributeString("src", string.Empty);
                if (string.IsNullOrEmpty(src) || !src.ToLower().Contains("showkey/"))
                    continue;
                ImageUrl = HousePostBase.GetContextUrl(CurUrl, src);
                break;
            }
        }
        private void SubmitLogin(string imageCode)
        {
            if (!string.IsNullOrEmpty(imageCode))
            {
                curPage.SetValue("key", imageCode);
            }
            string body = string.Empty;
            // The form action is resolved against LoginUrl, so a relative action posts back to the
            // site's own login path.
            string formAction = curPage.Form.GetAttributeString("action", string.Empty);
            formAction = HousePostBase.GetContextUrl(LoginUrl, formAction);
            PostHelper.PostForm(formAction, LoginUrl, curPage, null, ref body);
            // Success is recognised only by the marker text "登录成功" in the response body.
            if (body.Contains("登录成功"))
            {
                GetCookie();
                // The prompt handler is told the code was accepted and is then cleared, so a later
                // stage cannot reuse it.
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                //最好请求下发布页面再判断是否能发布
                PostHelper.DownloadString("http://www.kpfcw.com/e/DoInfo/");
                // Picks up any cookies set by the publishing index before success is reported.
                GetCookie();
                LoginCallback(true, string.Empty);
            }
            else
            {
                string errMessage = GetErrorMessage(body, "LoginProc");
                // A rejected picture code closes the prompt, throws away the whole cookie
                // container and restarts LoginProc from scratch, which fetches a fresh form and
                // asks for a new code. This repeats for as long as the codes keep failing.
                if (errMessage.Contains("验证码") && InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                    PostHelper.BrowseModel.Cookies = new CookieContainer();
                    LoginProc();
                    return;
                }
                // Any other failure closes an open prompt first and then reports the reason
                // through LoginCallback.
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(false, errMessage);
            }
        }


        /// <summary>
        /// Logs the full body under Tag and flag, then looks for a reason in a fixed order: a
        /// single-quoted alert, an h5 element, then a double-quoted alert. If none is found, a body
        /// shorter than 50 characters (for example a 12-character plain reply) is returned as it
        /// stands. Longer bodies are tried against the first b element, then a tabmain table, and
        /// finally fall back to StringResource.FormError.
        /// </summary>
        private string GetErrorMessage(string body, string flag)
        {
            string errMessage = null;
            LogManager.Error(Tag + flag + ":" + body);
            CrawlHelper.TrySubString(body, "alert('", "'", ref errMessage);
            if (string.IsNullOrEmpty(errMessage))
            {
                CrawlHelper.TrySubString(body, "<h5>", "</h5>", ref errMessage);
            }
            if (string.IsNullOrEmpty(errMessage))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref errMessage);
            }
            if (string.IsNullOrEmpty(errMessage))
            {
                if (body.Length < 50)
                {
                    return body;
                }
                HtmlDocument doc = HtmlDocument.Create(body);
                List<HtmlElement> divs = doc.GetElementsByTagName("div");
                CrawlHelper.TrySubString(body, "<b>", "</b>", ref errMessage);
                if (string.IsNullOrEmpty(errMessage))
                {
                    divs = doc.GetElementsByTagName("table");
                    foreach (HtmlElement div in divs)
                    {
                        if (div.CssClass == "tabmain")
                        {

                            // The table text has its "提示信息" heading removed, leaving only the
                            // message itself.
                            errMessage = div.Text.Replace("提示信息", "").Trim();
                            break;
                        }
                    }
                }
                if (string.IsNullOrEmpty(errMessage))
                {
                    errMessage = StringResource.FormError;
                    //发生了错误
                }
            }
            return errMessage;
        }

        public override bool CheckLogin()
        {
            // Counts as logged in when the sell form page contains the "标题：" label, the same
            // marker that PostHouseData checks for.
            return CheckLogin(sellUrl, "标题：");
        }
        protected override void PostHouseData()
        {
            // Sell listings use the sell form; every other data type goes to the rent form.
            CurUrl = (CurrentHouseData.DataType == HouseDataType.Sell) ? sellUrl : rentUrl;
            string body = PostHelper.DownloadString(CurUrl, CurUrl);
            // Without the title label the publishing form was not served. The extracted reason
            // goes to PostNext and nothing is submitted.
            if (!body.Contains("标题："))
            {
                string errMessage = GetErrorMessage(body, "PostHouseData ");
                PostNext(errMessage);
                return;
            }
            // Maps district names to option values of the position select. "14" is the catch-all
            // "其它" entry and also the default.
            Dictionary<string, string> positions = new Dictionary<string, string>();
            positions["南岛"] = "2";
            positions["幸福"] = "3";
            positions["曙光东"] = "4";
            positions["曙光西"] = "5";
            positions["市府"] = "6";
            positions["侨园"] = "7";
            positions["义祠"] = "8";
            positions["祥龙"] = "9";
            positions["新昌"] = "10";
            positions["迳头"] = "11";
            positions["荻海"] = "12";
            positions["水口"] = "13";
            positions["其它"] = "14";
            string positionId = "14";
            // The first district name found in CommName wins; for example, a CommName containing
            // "新昌" gives "10".
            foreach (KeyValuePair<string, string> pair in positions)
            {
                if (CrawlHelper.ContainsString(CurrentHouseData.CommName, pair.Key))
                {
                    positionId = pair.Value;
                    break;
                }
            }
            // Wymc is searched only when CommName matched nothing or matched "其它" itself.
            if (positionId == "14")
            {
                foreach (KeyValuePair<string, string> pair in positions)
                {
                    if (CrawlHelper.ContainsString(CurrentHouseData.Wymc, pair.Key))
                    {
                        positionId = pair.Value;
                        break;
                    }
                }
            }
            // Replaces the login form with the publishing form and finds its picture-code image
            // relative to CurUrl, which now holds the sell or rent URL.
            curPage = HousePostWebPage.Create(body);
            GetImageUrl();
            // Each form-group div is identified by its label text. Because this is an else-if
            // chain, a div whose text contains several labels is filled only by the earliest
            // matching branch. Only the contact and phone branches check that the expected control
            // exists before indexing it.
            foreach (HtmlElement div in curPage.Form.GetElementsByTagName("div"))
            {
                if (string.IsNullOrEmpty(div.CssClass) || !div.CssClass.Contains("form-group"))
                    continue;
                string text = div.Text;
                List<HtmlElement> fields;
                if (text.Contains("标题："))
                {
                    fields = div.GetElementsByTagName("input");
                    curPage.SetFieldValue(fields[0], CurrentHouseData.Title);
                }
                else if (text.Contains("面积："))
                {
                    fields = div.GetElementsByTagName("input");
                    curPage.SetFieldValue(fields[0], CurrentHouseData.BuildArea.ToString());
                }
                else if (text.Contains("价格："))
                {
                    fields = div.GetElementsByTagName("input");
                    curPage.SetFieldValue(fields[0], CurrentHouseData.Price.ToString());
                }
                else if (text.Contains("联系人："))
                {
                    fields = div.GetElementsByTagName("input");
                    if (fields.Count > 0)
                    {
                        curPage.SetFieldValue(fields[0], DisplayName);
                    }
                }
                else if (text.Contains("电话："))
                {
                    fields = div.GetElementsByTagName("input");
                    if (fields.Count > 0)
                    {
                        curPage.SetFieldValue(fields[0], MobileNo);
                    }
                }
                else if (text.Contains("内容："))
                {
                    fields = div.GetElementsByTagName("textarea");
                    curPage.SetFieldValue(fields[0], CurrentHouseData.ContentText.Trim());
                }
                else if (text.Contains("位置："))
                {
                    fields = div.GetElementsByTagName("select");
                    curPage.SetFieldValue(fields[0], positionId);
                    // Requests the sub-area list for the chosen district as JSON.
                    string areaUrl = "http://www.kpfcw.com/e/extend/fclass/get_fclass.php?type=1&data_type=json&pid=" + positionId;
                    string areaJson = PostHelper.DownloadString(areaUrl);
                    ArrayList areas = JSON.JsonDecode(areaJson) as ArrayList;
                    string areaId = string.Empty;
                    // areaId starts as the first entry's id and is replaced by the first entry
                    // whose name contains AreaName. For example, with ids 21 and 22 where only
                    // 22's name matches, 22 is chosen; with no match, 21 is kept. If the reply is
                    // not a JSON list, areaId stays empty.
                    if (areas != null)
                    {
                        foreach (Hashtable area in areas)
                        {
                            if (string.IsNullOrEmpty(areaId))
                            {
                                areaId = area["id"].ToString();
                            }
                            if (CrawlHelper.ContainsString(area["name"].ToString(), CurrentHouseData.AreaName))
                            {
                                areaId = area["id"].ToString();
                                break;
                            }
                        }
                    }
                    curPage.SetFieldValue(fields[1], areaId);
                }
                else if (text.Contains("方位："))
                {
                    fields = div.GetElementsByTagName("select");
                    // The first select is chosen by option text matching CommName; the next two
                    // are set by value to AreaName and CommName.
                    curPage.SetSelectByText(fields[0], CurrentHouseData.CommName, -1);
                    curPage.SetFieldValue(fields[1], CurrentHouseData.AreaName);
                    curPage.SetFieldValue(fields[2], CurrentHouseData.CommName);
                }
                else if (text.Contains("朝向："))
                {
                    fields = div.GetElementsByTagName("select");
                    string orientation = CurrentHouseData.ShortHouseOri;
                    // A one-character orientation such as "南" becomes "朝南" to match the option
                    // text; longer values are used as they are.
                    if (orientation.Length == 1)
                    {
                        orientation = "朝" + orientation;
                    }
                    curPage.SetSelectByText(fields[0], orientation, -1);
                }
                else if (text.Contains("类型："))
                {
                    fields = div.GetElementsByTagName("select");
                    string subTypeName = CurrentHouseData.SubTypeName;
                    // SubType values below 2 are all shown as "套房".
                    if ((int)CurrentHouseData.SubType < 2)
                    {
                        subTypeName = "套房";
                    }
                    curPage.SetSelectByText(fields[0], subTypeName, -1);
                }
                else if (text.Contains("装修程度："))
                {
                    fields = div.GetElementsByTagName("select");
                    string fitment = CurrentHouseData.ShortGanjiFitmentType;
                    // Short fitment codes are renamed to match this form's option text: "毛"
                    // becomes "没" and "中" becomes "普". Any other code is passed through unchanged.
                    switch (fitment)
                    {
                        case "毛":
                            fitment = "没";
                            break;
                        case "中":
                            fitment = "普";
                            break;
                    }
                    curPage.SetSelectByText(fields[0], fitment, -1);
                }
                else if (text.Contains("房屋结构："))
                {
                    fields = div.GetElementsByTagName("select");
                    HouseType houseType = CurrentHouseData.HouseType;
                    // Four selects take the room, hall, toilet and balcony counts as option text;
                    // for example, a 3-2-1-1 layout selects "3", "2", "1" and "1".
                    curPage.SetSelectByText(fields[0], houseType.RoomCount.ToString(), -1);
                    curPage.SetSelectByText(fields[1], houseType.OfficeCount.ToString(), -1);
                    curPage.SetSelectByText(fields[2], houseType.ToiletCount.ToString(), -1);
                    curPage.SetSelectByText(fields[3], houseType.BalconyCount.ToString(), -1);
                }
                else if (text.Contains("年份"))
                {
                    // The year input takes HouseAge. When this div also holds selects, they take
                    // the subtype and the fitment, using the same renaming as the fitment branch
                    // above.
                    fields = div.GetElementsByTagName("input");
                    curPage.SetFieldValue(fields[0], CurrentHouseData.HouseAge.ToString());
                    fields = div.GetElementsByTagName("select");
                    if (fields.Count > 0)
                    {
                        curPage.SetSelectByText(fields[0], CurrentHouseData.SubTypeName, -1);
                        string fitment = CurrentHouseData.ShortGanjiFitmentType;
                        switch (fitment)
                        {
                            case "毛":
                                fitment = "没";
                                break;
                            case "中":
                                fitment = "普";
                                break;
                        }
                        curPage.SetSelectByText(fields[1], fitment, -1);
                    }
                }
                else if (text.Contains("楼层："))
                {
                    fields = div.GetElementsByTagName("select");
                    // Floor selects are set by value: the first to ProFloor, the second to
                    // FloorNum.
                    curPage.SetFieldValue(fields[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                    curPage.SetFieldValue(fields[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                }
            }
            string mapInfo = CurrentHouseData.MapInfo;
            if (!string.IsNullOrEmpty(mapInfo))
            {
                // MapInfo is expected as "x,y": the part before the comma goes to map_x and the
                // part after it to map_y.
                string[] coordinates = mapInfo.Split(new char[] { ',' });
                curPage.SetValue("map_x", coordinates[0]);
                curPage.SetValue("map_y", coordinates[1]);
            }
            curPage.SetValue("dl[]", CurrentHouseData.Traffic);
            string uploadUrl = "http://www.kpfcw.com/e/extend/uploadify/uploadify2.php";
            string formData = string.Empty;
            // classid comes from CurUrl's query string, so it is 3 for the sell form and 4 for the
            // rent form.
            string classId = HouseHelper.Instance.GetUrlParamByName(CurUrl, "classid");
            string filePass = string.Empty;
            string mrnd = string.Empty;
            string userId = string.Empty;
            // Upload credentials are read from the page's inline myformData object. Any that are
            // missing stay empty and are still sent.
            if (CrawlHelper.TrySubString(body, "myformData={'", "},", ref formData))
            {
                CrawlHelper.TrySubString(formData, "'filepass':'", "'", ref filePass);
                CrawlHelper.TrySubString(formData, "'userid':'", "'", ref userId);
                CrawlHelper.TrySubString(formData, "'mrnd':'", "'", ref mrnd);
            }
            List<HouseImage> images = CurrentHouseData.AllImages;
            // Only the first six images are uploaded.
            if (images.Count > 6)
            {
                images = images.GetRange(0, 6);
            }
            // One dictionary is reused for every image; each pass overwrites the same keys, and
            // only Filename really changes.
            Dictionary<string, string> uploadParams = new Dictionary<string, string>();
            uploadParams["Upload"] = "Submit Query";
            foreach (HouseImage image in images)
            {
                uploadParams["Filename"] = Path.GetFileName(image.LocalImage);
                uploadParams["mrnd"] = mrnd;
                uploadParams["classid"] = classId;
                uploadParams["userid"] = userId;
                uploadParams["username"] = CurrentSiteUser.UserName;
                uploadParams["filepass"] = filePass;
                // Each image is sent as a JPEG in the Filedata part. The returned URL is added
                // three times, as picture, small picture and big picture. An upload that returns
                // an empty URL is skipped without a field.
                string imageUrl = UploadImage(image, uploadParams, null, uploadUrl, CurUrl, "Filedata", "image/jpeg");
                if (!string.IsNullOrEmpty(imageUrl))
                {
                    curPage.AddField(new TextField("mpic[]", imageUrl.Trim()));
                    curPage.AddField(new TextField("msmallpic[]", imageUrl.Trim()));
                    curPage.AddField(new TextField("mbigpic[]", imageUrl.Trim()));
                }
            }
            // As at login, a key field means the user must supply a picture code first;
            // InputImageCodeCallback then calls SubmitPost, because IsLogin is now true.
            TextField fldKey = curPage.GetFieldByName("key");
            if (fldKey == null)
            {
                SubmitPost(string.Empty);
            }
            else
            {
                UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码"));
            }
        }
        /// <summary>
        /// Keeps the callback so the submit method can close the prompt, then sends the code to the
        /// post form or the login form depending on IsLogin.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            if (IsLogin)
            {
                SubmitPost(imageCode);
            }
            else
            {
                SubmitLogin(imageCode);
            }
        }
        public override Image ReGetImageCode()
        {
            Image img = null;
            // The URL found in the current form takes priority; the fixed endpoints are used only
            // when GetImageUrl found nothing.
            if (!string.IsNullOrEmpty(ImageUrl))
            {
                 img = PostHelper.GetImage(ImageUrl, CurUrl);
            }
            else
            {
                if (!IsLogin)
                {
                    //登录的图片验证码  现在发1次获取1次  可能加了session控制
                    string imgUrl = "http://www.kpfcw.com/e/ShowKey/?v=login&l=";
                    img = PostHelper.GetImage(imgUrl, CurUrl);
                }
                else
                {
                    //发布的图片验证码 同一个session下 可以获取多个都能通过检查
                    string imgUrl = "http://www.kpfcw.com/e/ShowKey/?v=info";
                    img= PostHelper.GetImage(imgUrl, CurUrl);
                }
            }
            // Stores any cookies set by the image response, keeping the session in step with the
            // code the user sees.
            GetCookie();
            return img;
        }
        /// <summary>
        /// Runs the synchronous fetch and hands the result straight to the callback.
        /// </summary>
        public override void ReGetImageCode(System.Action<Image> callback)
        {
            callback(ReGetImageCode());
        }
        private void SubmitPost(string imgCode)
        {
            string message = null;
            if (!string.IsNullOrEmpty(imgCode))
                curPage.SetValue("key", imgCode);

            string formAction = curPage.Form.GetAttributeString("action", string.Empty);
            formAction = HousePostBase.GetContextUrl(CurUrl, formAction);
            PostHelper.PostForm(formAction, CurUrl, curPage, null, ref message);

            // Success is recognised only by the marker text "信息成功".
            if (message.Contains("信息成功"))
            {
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                string postUrl = null;
                string extId = null;
                string redirectUrl = null;
                // The id comes from the first link on the redirect page whose href contains
                // enews=MEditInfo. When there is no redirect, postUrl and extId stay null but
                // success is still reported.
                if (CrawlHelper.TrySubString(message, ".location.href='", "'", ref redirectUrl))
                {
                    redirectUrl = HousePostBase.GetContextUrl(CurUrl, redirectUrl);
                    message = PostHelper.DownloadString(redirectUrl, CurUrl);
                    if (!string.IsNullOrEmpty(message))
                    {
                        HtmlDocument doc = HtmlDocument.Create(message);
                        foreach (HtmlElement div in doc.GetElementsByTagName("a"))
                        { 
                            string src = div.GetAttributeString("href", string.Empty);
                            if (src.Contains("enews=MEditInfo"))
                            {
                                extId = HouseHelper.Instance.GetUrlParamByName(src, "id");
                                break;
                            }
                        }
                    }
                    // The public URL uses the server date in yyyy/MM/dd form, with "cs" for sale
                    // and "cz" for rent; for example, extId 123 gives
                    // .../house/cs/<date>/123.html.
                    string dt = HouseGlobal.SrvDateTime.ToString("yyyy/MM/dd");
                    postUrl = CurrentHouseData.DataType== HouseDataType.Sell ?
                        "http://www.kpfcw.com/house/cs/" + dt + "/" + extId + ".html" : "http://www.kpfcw.com/house/cz/" + dt + "/" + extId + ".html";
                }
                ItemPostStop(HousePostStatus.Create(true, postUrl, extId));
            }
            else
            {

                string errReason=GetErrorMessage(message, "PostHouseData 2");
                // For a rejected code, the handler is told false with the reason, and the method
                // returns without calling PostNext, leaving this listing pending.
                if (errReason.Contains("验证码")&&InputImageCodeCallbackHandler!=null)
                {
                    InputImageCodeCallbackHandler(false, errReason);
                    InputImageCodeCallbackHandler = null;
                    return;
                }
                // Other failures close an open prompt as handled and pass the reason to PostNext.
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                PostNext(errReason);
            }
        }
    }
}
