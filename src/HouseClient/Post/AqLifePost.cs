/*
 * Automates signing in to a forum-style listing site and publishing a house listing as a new
 * thread, reporting results through callbacks from the base class. LoginProc gets a cookie over a
 * raw socket, fills and posts the login form, and either reports success or pauses for a captcha.
 * The captcha is shown through ReGetImageCode and checked by InputImageCodeCallback. PostHouseData
 * loads the posting form, uploads up to six images and hands off to SubmitPost. If the session has
 * lapsed, it logs in once and retries. curPage and fromhash carry state between these steps, so
 * each step depends on the earlier one having set them.
 */
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace HouseClient
{
    public class AqLifePost : HousePostBase
    {
        /// <summary>
        /// The login page URL is also sent as the referer for script, captcha and verification
        /// requests.
        /// </summary>
        string loginPageUrl = "http://www.aqlife.com/member.php?mod=logging&action=login";
        string Tag = "AqLifePost.";
        /// <summary>
        /// The form currently being filled: it is set by LoginProc during login and by
        /// PostHouseData for posting. SubmitPost posts whatever PostHouseData last stored here.
        /// </summary>
        HousePostWebPage curPage = null;
        /// <summary>
        /// PostHouseData picks sellUrl or rentUrl from the listing's data type. CheckLogin also
        /// uses sellUrl as its probe page.
        /// </summary>
        string sellUrl = "http://www.aqlife.com/forum.php?mod=post&action=newthread&fid=2";
        string rentUrl = "http://www.aqlife.com/forum.php?mod=post&action=newthread&fid=2";
        /// <summary>
        /// Holds the sechash value from the captcha form. It is appended as idhash to both the
        /// captcha image request and the captcha check request, so it must be set before either is
        /// made.
        /// </summary>
        string fromhash = null;
        string loginhash = null;
        /// <summary>
        /// Set just before an automatic re-login and cleared once the posting form loads. A second
        /// "not logged in" reply therefore goes to PostNext instead of looping through LoginProc
        /// again.
        /// </summary>
        bool isAutoLogin = false;
        /// <summary>
        /// Passes GBK encoding to the base constructor.
        /// </summary>
        public AqLifePost()
            : base(Encoding.GetEncoding("gbk"))
        {
        }
        /// <summary>
        /// 模拟浏览器
        /// </summary>
        /// <param name="URL"></param>
        /// <returns></returns>
        private string GetHTMLTCP(string URL)
        {
            // Sends a hand-built HTTP/1.1 GET and returns the whole raw response, status line and
            // headers included. LoginProc depends on the headers being present so it can read the
            // Set-Cookie value. No redirect is followed.
            string strResult = "";
            TcpClient tcpc = new TcpClient();
            Uri uri = new Uri(URL);
            tcpc.Connect(uri.Host, uri.Port);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} {1} HTTP/1.1\r\n", "GET", uri.PathAndQuery);
            // Connection:close makes the server end the stream after one response, which is what
            // lets ReadToEnd return.
            sb.AppendFormat("Connection:close\r\n");
            sb.AppendFormat("Host:{0}\r\n", uri.Host);
            sb.AppendFormat("Accept:*/*\r\n");
            sb.AppendFormat("Accept-Language:zh-cn\r\n");
            sb.AppendFormat("User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)\r\n\r\n");
            byte[] bytes = PostHelper.HtmEncoding.GetBytes(sb.ToString());
            tcpc.Client.Send(bytes);
            Stream stream = tcpc.GetStream();
            StreamReader sr = new StreamReader(stream, Encoding.Default);
            strResult = sr.ReadToEnd();
            stream.Close();
            tcpc.Close();
            return strResult;
        }
        #region LoginProc 登陆
        /// <summary>
        /// 登录
        ///username:
        ///password:
        ///formhash:
        ///referer:http://www.aqlife.com/./
        ///loginfield:username
        ///questionid:0
        ///answer:
        ///loginsubmit:true
        /// </summary>
        protected override void LoginProc()
        {
            // Redirects are switched off around the raw cookie fetch and switched back on before
            // the login form is downloaded through PostHelper.
            PostHelper.BrowseModel.Redirect = false;
            string firstBody = GetHTMLTCP(loginPageUrl);
            string cookiehash = null;
            // The raw text includes the Set-Cookie header, so the value between "CCFW=" and the
            // next ";" is copied into the shared cookie store for the site domain. If it is
            // missing, login goes on without it.
            bool hasCookie = CrawlHelper.TrySubString(firstBody, "CCFW=", ";", out cookiehash);
            if (hasCookie)
            {
                PostHelper.SetCookie(new Cookie("CCFW", cookiehash.Trim(), "/", ".aqlife.com"));
            }
            PostHelper.BrowseModel.Redirect = true;
            string body = PostHelper.DownloadString(loginPageUrl);
            // The login form is taken from the form at index 3 of the page. Fixed fields are then
            // added on top of the user's name and password.
            string edithtml = HousePostWebPage.GetFormHtmlByIndex(body, 3);
            curPage = HousePostWebPage.Create(edithtml);
            curPage.SetValue("username", CurrentSiteUser.UserName);
            curPage.SetValue("password", CurrentSiteUser.Password);
            curPage.SetValue("mod","logging");
            curPage.SetValue("action","login");
            curPage.SetValue("loginsubmit", "yes");
            curPage.SetValue("handlekey", "login");
            string formurl = HousePostBase.GetContextUrl(loginPageUrl, curPage.Form.GetAttributeString("action", string.Empty));
            // Appending inajax=1 asks for the reply in the AJAX form. The branches below search it
            // for CDATA markers.
            PostHelper.PostForm(formurl+"&inajax=1", curPage,out body);
            if (!string.IsNullOrEmpty(body))
            {
                string subbody = null;
                // Success is recognised by the welcome-back text or by links to the home page or
                // the posting page.
                if (body.Contains("欢迎您回来") || body.Contains("http://www.aqlife.com/./") || body.Contains(sellUrl))//说明直接进入首页了
                {
                    // Only the CDATA content is parsed. Each script in it with an absolute http
                    // src is requested, with the login page as referer, before success is
                    // reported; relative sources are skipped.
                    CrawlHelper.TrySubString(body, "[CDATA[", "]]", out body);
                    HtmlDocument doc = HtmlDocument.Create(body);
                    foreach (HtmlElement item in doc.GetElementsByTagName("script"))
                    {
                        string jsurl = item.GetAttributeString("src", string.Empty);
                        if (jsurl.StartsWith("http://"))
                        {
                            PostHelper.DownloadString(jsurl, loginPageUrl);
                        }
                    }
                    this.LoginCallback(true, string.Empty);
                }
                else
                {
                    string errorMessage = null;
                    // The failure text is taken between "CDATA[" and "<script". If that fails, the
                    // body is logged and the generic form error is used.
                    if (!CrawlHelper.TrySubString(body, "CDATA[", "<script", out errorMessage))
                    {
                        LogManager.Error(Tag + "LoginProc", null, body);
                        errorMessage = StringResource.FormError;
                    }
                    // A type 1 reply carries a login URL after "'login', '". That page is fetched,
                    // and if it contains the captcha label the flow stops for user input.
                    if (body.Contains("'type':'1'"))
                    {
                        subbody = null;
                        if (CrawlHelper.TrySubString(body, "'login', '", "'", out subbody))
                        {
                            subbody = HousePostBase.GetContextUrl(loginPageUrl, subbody);
                            body = PostHelper.DownloadString(subbody, loginPageUrl);
                            if (body.Contains("验证码:"))
                            {
                                string formhtml = HousePostWebPage.GetFormHtmlByIndex(body, 2);
                                curPage = HousePostWebPage.Create(formhtml);
                                // The sechash from the form at index 2 becomes fromhash. The
                                // captcha image is then requested with it and passed to
                                // UserInputImageCode. The method returns without calling
                                // LoginCallback, so login finishes through the captcha path.
                                this.fromhash = curPage.GetFieldByName("sechash").FieldValue;
                                UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                                return;
                            }
                            else
                            {
                                LogManager.Error(Tag + "LoginProc 2", null, body);
                            }
                        }
                    }
                    // Reached when the reply was neither a success nor a captcha request,
                    // including a type 1 reply whose follow-up page had no captcha.
                    this.LoginCallback(false, errorMessage);
                }
            }
            else
            {
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Merges cookies from a response's Set-Cookie header into the shared store: the value of a
        /// cookie already known for the login URL is updated, and any other cookie is added as a
        /// new one.
        /// </summary>
        private void GetCookie(WebResponse res)
        {
            CookieCollection cookies = PostHelper.GetCookiesFromReponseHead(res.Headers["Set-Cookie"], PostHelper.BrowseModel.Response.ResponseUri.Host);
            foreach (Cookie item in cookies)
            {
                var bCookie = PostHelper.FindCookie(loginPageUrl, item.Name);
                if (bCookie == null)
                    PostHelper.SetCookie(new Cookie(item.Name, item.Value, "/", ".aqlife.net"));
                else
                    bCookie.Value = item.Value;
            }
        }
        #endregion

        #region 获取图片验证码
        /// <summary>
        /// 获取图片验证码
        /// </summary>
        /// <returns></returns>
        public override Image ReGetImageCode()
        {
            // A random update number is added to the captcha URL so each call gets a new image.
            var imgurl = "http://www.aqlife.com/misc.php?mod=seccode&update=" + _ran.Next() + "&idhash=" + fromhash;
            Image i = PostHelper.GetImage(imgurl, loginPageUrl);
            // The captcha can be an animated image. The loop finds the frame with the longest
            // display time and returns the image with that frame active.
            FrameDimension dimension = new FrameDimension(i.FrameDimensionsList[i.FrameDimensionsList.Length - 1]);
            int powSum = 0;
            int picIndex = 0;
            int picCount = i.GetFrameCount(dimension);//帧数
            for (int k = 0; k < picCount; k++)
            {
                i.SelectActiveFrame(dimension, k);
                for (int j = 0; j < i.PropertyIdList.Length; j++)
                {
                    // Property 0x5100 holds four bytes of frame delay per frame, in hundredths of
                    // a second. Frame k reads bytes k*4 to k*4+3, and the value is scaled by 10 to
                    // milliseconds. Example: delays 10, 10, 200 give 100, 100, 2000 ms, so frame 2
                    // is chosen.
                    if ((int)i.PropertyIdList.GetValue(j) == 0x5100)//时间属性id0x5100
                    {
                        PropertyItem pItem = (PropertyItem)i.PropertyItems.GetValue(j);
                        byte[] pByte = new byte[4];
                        pByte[0] = pItem.Value[0 + k * 4];
                        pByte[1] = pItem.Value[1 + k * 4];
                        pByte[2] = pItem.Value[2 + k * 4];
                        pByte[3] = pItem.Value[3 + k * 4];
                        int pows = BitConverter.ToInt32(pByte, 0) * 10;
                        // The strict comparison keeps the earliest frame on ties. If no frame has
                        // a positive delay or the property is missing, frame 0 stays selected.
                        if (powSum < pows)
                        {
                            powSum = pows;
                            picIndex = k;
                        }
                    }
                }
            }
            i.SelectActiveFrame(dimension, picIndex);
            return i;
        }
        #endregion
        #region CheckLogin
        /// <summary>
        /// 检查是否已登录
        /// </summary>
        /// <returns></returns>
        public override bool CheckLogin()
        {
            // Counts as logged in when the sell posting page contains the "can still input" marker
            // that only the posting form shows.
            return base.CheckLogin(sellUrl, "还可输入");
        }
        #endregion
        #region ReGetImageCode
        /// <summary>
        /// 再次获取验证码
        /// </summary>
        /// <param name="callback"></param>
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback.Invoke(ReGetImageCode());
        }

        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            // Checks the entered code on the server against the current fromhash. Only a reply
            // containing "CDATA[succeed]" counts as correct.
            string racurl = "http://www.aqlife.com/misc.php?mod=seccode&action=check&inajax=1&&idhash=" + fromhash + "&secverify=" + imageCode;
            string body = PostHelper.DownloadString(racurl, loginPageUrl);
            if (body.Contains("CDATA[succeed]"))
            {
                callback.Invoke(true, string.Empty);
            }
            else
            {
                callback.Invoke(false, "验证码错误");
            }
        }
        #endregion
        #region PostHouseData
        /// <summary>
        /// 发布房源
        /// </summary>
        protected override void PostHouseData()
        {
            // Every posting waits two minutes on the calling thread before anything is requested.
            Thread.Sleep(120000);
            CurUrl = CurrentHouseData.DataType == HouseDataType.Saling ? sellUrl : rentUrl;
            string body = PostHelper.DownloadString(CurUrl);
            if (!string.IsNullOrEmpty(body))
            {
                // The "can still input" marker means the posting form was served, which also
                // confirms the session is logged in.
                if (body.Contains("还可输入"))
                {
                    isAutoLogin = false;
                    string formhtml = HousePostWebPage.GetFormHtmlByIndex(body, 2);
                    curPage = HousePostWebPage.Create(formhtml);
                    // The listing type sets typeid: "4" for sale and "2" otherwise.
                    if (CurrentHouseData.DataType == HouseDataType.Saling)
                    {
                        curPage.SetValue("typeid", "4");
                    }
                    else
                    {
                        curPage.SetValue("typeid", "2");
                    }
                    var house = CurrentHouseData;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("区域：" + house.Wymc + " " + house.CommName);
                    sb.AppendLine("楼型：" + house.SubTypeName);
                    sb.AppendLine("楼盘名称：" + house.AreaName);
                    sb.AppendLine("地址：" + house.Address);
                    sb.AppendLine("面积：" + house.BuildArea + "平");
                    sb.AppendLine("楼层：" + house.HouseFloor);
                    sb.AppendLine("房型：" + house.HouseType);
                    // The price unit depends on the type. For example, a sale price of 85 is shown
                    // with the ten-thousand unit, and a rent of 1500 with the per-month unit.
                    sb.AppendLine("报价：" + house.Price + (house.DataType == HouseDataType.Saling ? "万" : "元/月"));
                    sb.AppendLine("年份：" + house.HouseAge);
                    sb.AppendLine("联系人：" + DisplayName);
                    sb.AppendLine("联系电话：" + MobileNo);
                    sb.AppendLine("周边设施：" + string.Join(",", house.RentData.HouseHave.ToArray()));
                    sb.AppendLine("备　　注：" + house.ContentText);
                    curPage.SetValue("message", sb.ToString());
                    curPage.SetValue("subject", CurrentHouseData.Title); //发布主题
                    List<HouseImage> imgs = CurrentHouseData.AllImages;
                    // At most the first six images are attached; the rest are dropped.
                    if (imgs.Count > 6)
                    {
                        imgs = imgs.GetRange(0, 6);
                    }

                    //查找uid和hash
                    string uid = string.Empty;
                    // uid and hash are read from the page's inline data and sent with every image
                    // upload.
                    CrawlHelper.TrySubString(body, "uid\":\"", "\"", out uid);
                    string hash = string.Empty;
                    CrawlHelper.TrySubString(body, "hash\":\"", "\"", out hash);

                    //上传图片
                    Dictionary<string, string> otherData = new Dictionary<string, string>();
                    otherData["uid"] = uid;
                    otherData["hash"] = hash;
                    otherData["type"] = "image";
                    otherData["filetype"] = ".jpg";

                    string uploadUrl = HousePostBase.GetContextUrl(CurUrl, "/misc.php?mod=swfupload&action=swfupload&operation=upload&fid=123");
                    foreach (HouseImage item in imgs)
                    {
                        otherData["Filename"] = Path.GetFileName(item.LocalImage);
                        //上传
                        string uploadString = this.UploadImage(item, otherData, null, uploadUrl, CurUrl, "Filedata", "application/octet-stream");
                        string attachment = uploadString.Trim();
                        curPage.AddField(new TextField("attachnew[" + attachment + "][description]", item.Title));
                        curPage.AddField(new TextField("albumaid[]", attachment));
                    }
                    SubmitPost(string.Empty);
                }
                else
                {
                    // On any page without the form, the error text is taken from it.
                    string notLoginMessage = GetErrorMessage(body, "PostHouseData");
                    if (notLoginMessage.Contains("尚未登录") && !isAutoLogin)
                    {
                        isAutoLogin = true;
                        // On "not logged in", cookies are cleared and LoginCallback is replaced so
                        // that a successful login calls PostHouseData again, and a failed one
                        // passes the login message to PostNext.
                        PostHelper.BrowseModel.Cookies = new CookieContainer();
                        this.LoginCallback = (loginEd, loginMsg) =>
                        {
                            if (loginEd)
                            {
                                PostHouseData();
                            }
                            else
                            {
                                PostNext(loginMsg);
                            }
                        };
                        LoginProc();
                    }
                    else
                    {
                        PostNext(notLoginMessage);
                    }
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }
        /// <summary>
        /// 提交发布
        /// </summary>
        private void SubmitPost(string question)
        {
            // A non-empty question is sent as secanswer. The only call passes an empty string, so
            // nothing is added there.
            if (!string.IsNullOrEmpty(question))
            {
                curPage.SetValue("secanswer", question);
            }
            string body = null;
            string realurl = HousePostBase.GetContextUrl(CurUrl, this.curPage.Form.GetAttributeString("action", string.Empty));
            PostHelper.PostForm(realurl, curPage, out body);
            if (!string.IsNullOrEmpty(body))
            {
                string detailUrl = null;
                string houseId = null;
                // Success is accepted when the body says the post was published or needs review,
                // or when the final URL is a thread page.
                if (body.Contains("发布成功") || body.Contains("需要审核") || CrawlHelper.ContainsString(PostHelper.Url, "com/thread-"))
                {
                    if (CrawlHelper.ContainsString(PostHelper.Url, "com/thread-"))
                    {
                        detailUrl = PostHelper.Url;
                    }
                    else
                    {
                        CrawlHelper.TrySubString(body, "href ='", "'", out detailUrl);
                        detailUrl = GetContextUrl(CurUrl, detailUrl);
                    }
                    // The id is the text between the first two dashes of the detail URL. For
                    // example, ".../thread-12345-1-1.html" gives "12345".
                    CrawlHelper.TrySubString(detailUrl, "-", "-", out houseId);
                    ItemPostStop(HousePostStatus.Create(true, detailUrl, houseId));
                }
                else
                {
                    // A final viewthread URL also counts as success. In that case the id comes
                    // from its tid parameter.
                    if (PostHelper.Url.Contains("mod=viewthread") && PostHelper.Url.Contains("&tid="))
                    {
                        detailUrl = PostHelper.Url;
                        houseId = HouseHelper.Instance.GetUrlParamByName(PostHelper.Url, "tid");
                        ItemPostStop(HousePostStatus.Create(true, detailUrl, houseId));
                    }
                    else
                    {
                        string errorMessage = GetErrorMessage(body, "PostHouseData 2");
                        this.PostNext(errorMessage);
                    }
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Always logs the body, then tries four sources in turn until one gives text: a
        /// single-quoted alert, a double-quoted alert, a body under 50 characters returned whole,
        /// and then the first p of the first alert_error or alert_info div (or that div's trimmed
        /// text).
        /// </summary>
        private string GetErrorMessage(string body, string flag)
        {
            string errorMessage = null;
            LogManager.Error(Tag + flag + ":" + body);
            CrawlHelper.TrySubString(body, "alert('", "'", out errorMessage);
            if (string.IsNullOrEmpty(errorMessage))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", out errorMessage);
            }
            if (string.IsNullOrEmpty(errorMessage))
            {
                if (body.Length < 50)
                {
                    errorMessage = body;
                }
                else
                {
                    HtmlDocument doc = HtmlDocument.Create(body);
                    List<HtmlElement> errors = doc.GetElementsByTagName("div");
                    foreach (HtmlElement item in errors)
                    {
                        if (item.CssClass == "alert_error" || item.CssClass == "alert_info")
                        {
                            List<HtmlElement> p = item.GetElementsByTagName("p");
                            if (p.Count > 0)
                            {
                                errorMessage = p[0].Text;
                            }
                            else
                            {
                                errorMessage = item.Text.Trim();
                            }
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        // Last parsed fallback: the first tabmain table's text, with the "prompt
                        // message" heading removed. If that also yields nothing, the generic form
                        // error is returned.
                        errors = doc.GetElementsByTagName("table");
                        foreach (HtmlElement item in errors)
                        {
                            if (item.CssClass == "tabmain")
                            {
                                errorMessage = item.Text.Replace("提示信息", "").Trim();
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = StringResource.FormError;
                    }
                }
            }
            return errorMessage;
        }
        #endregion
    }

}
