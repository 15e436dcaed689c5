/*
 * Publishes a sell or rent listing to a property site by logging in, loading the site's publish
 * page and filling its form from CurrentHouseData. LoginProc either starts SMS login (GetSmsCode
 * asks for an image captcha, then InputImageCodeCallback verifies it, requests the SMS and finally
 * submits the SMS code) or password login through SubmitLogin. PostHouseData loads the publish
 * page and builds curPage from it. It then calls GetAreaName, which resolves the community and
 * calls WriteForm, which fills the fields, uploads each image and ends in SubmitPost. curPage,
 * curCityId, needImage, IsUserAgent and CurUrl carry state between these steps. Empty direct
 * responses are retried through HttpsProxyHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// 为发布网发布对象，该网站使用修改网页元素的方式发布数据，
    /// 网站参数可通过修改网页元素设置。
    /// </summary>
    public class PostFocus: HousePostBase
    {
        /// <summary>
        /// Prefix of the public listing URL that SubmitPost builds from the city prefix and the new
        /// house id.
        /// </summary>
        private const string baseUrl = "https://esf.focus.cn/";
        /// <summary>
        /// Set by PostHouseData when the direct download of the publish page came back empty;
        /// GetAreaName then routes its community lookup through HttpsProxyHelper as well.
        /// </summary>
        private bool IsUserAgent = false;

        /// <summary>
        /// Login page, used as the referer for every login ajax request.
        /// </summary>
        private string loginUrl = @"http://login.focus.cn/pcLogin";
        /// <summary>
        /// Also the default submit URL in SubmitPost, the referer for image uploads and the scope
        /// used to look up existing cookies.
        /// </summary>
        private string postSellUrl = "https://esf.focus.cn/business/publish/house";
        private string postRentUrl = "https://esf.focus.cn/business/publish/rent";

        /// <summary>
        /// 当前页面，发布页表单
        /// </summary>
        private HousePostWebPage curPage = null;

        /// <summary>
        /// 当前城市编码
        /// </summary>
        private string curCityId = string.Empty;

        /// <summary>
        /// 标识是否第一步，携带图片验证码进行发送验证码
        /// </summary>
        private bool isHaveSms = false;

        /// <summary>
        /// 界面是否需要输入验证码的校验
        /// </summary>
        private bool needImage = false;

        /// <summary>
        /// 该站点发布对象名称
        /// </summary>
        private string Tag = "PostFocus";

        /// <summary>
        /// 房源已经发布正则
        /// </summary>
        private Regex _postedUrl = new Regex(@"/\w{1,}/\d{1,}\.html");

        private string curHtml = null;

        /// <summary>
        /// Community name used as the search keyword; GetAreaName drops its last character on each
        /// failed lookup.
        /// </summary>
        private string areaName = null;
        /// <summary>
        /// Community id picked from the suggestion results, not the listing id; GetAreaName writes
        /// it to groupId.
        /// </summary>
        private string houseId = null;

        /// <summary>
        /// UTF-8 is passed to the base poster as the site's text encoding.
        /// </summary>
        public PostFocus() : base(Encoding.UTF8)
        {
            EnabledSmsLogin = true; // 启用短信登录。
        }

        /// <summary>
        /// Copies each cookie from the last response's Set-Cookie header into the cookie store
        /// under path "/" of the parent domain, so all subdomains receive it; a cookie already
        /// known for the publish URL is updated in place instead of being added twice.
        /// </summary>
        protected void GetLoginCookie()
        {
            foreach (Cookie ck in PostHelper.GetCookiesFromReponseHead(
                PostHelper.BrowseModel.Response.Headers["Set-Cookie"], PostHelper.BrowseModel.Response.ResponseUri.Host))
            {
                var newCk = PostHelper.FindCookie(postSellUrl, ck.Name);
                if (newCk == null)
                {
                    PostHelper.SetCookie(new Cookie(ck.Name, ck.Value, "/", ".focus.cn"));
                }
                else
                {
                    newCk.Value = ck.Value;
                }
            }
        }

        /// <summary>
        /// 对目标网站发送对应的房源信息
        /// </summary>
        protected override void PostHouseData()
        {
            //如果是发布过程走到这个位置，需要增加发布间隔时间，用于防止房源重复
            System.Threading.Thread.Sleep(8000);
            // The publish page differs for sell and rent data, and SubmitPost later picks its API
            // path by the same type.
            var postUrl = CurrentHouseData.DataType == HouseDataType.Sell ? postSellUrl : postRentUrl;
            // The page URL doubles as its own referer; an empty result is retried through the
            // proxy helper, and IsUserAgent records which route worked.
            var html = PostHelper.DownloadString(postUrl, postUrl);
            if (string.IsNullOrEmpty(html))
            {
                IsUserAgent = true;
                html = HttpsProxyHelper.GetHttpResult(PostHelper, postUrl, "utf-8");
            }
            else
            {
                IsUserAgent = false;
            }
            // CurUrl is the referer for the area lookup and the uploads, and the base against
            // which SubmitPost resolves its relative API path.
            CurUrl = postUrl;
            // PostHelper.Url is the address actually reached, so a redirect to a register page or
            // to the bare business page is checked first, because it means the account cannot
            // publish.
            if (PostHelper.Url.Contains("register"))
            {
                PostNext("您还没有开通经纪人身份，请尽快登录焦点二手房开通！");
            }
            else if (PostHelper.Url.EndsWith("/business") || PostHelper.Url.EndsWith("/business/"))
            {
                PostNext("您还没有开通焦点套餐，不能发布房源，请登录焦点网");
            }
            else if (!string.IsNullOrEmpty(html))
            {
                // The community-name label marks a real publish form; any other page is treated as
                // an error page and its message is extracted.
                if (html.Contains("小区名称"))
                {
                    // The city id is read only once per instance; if the data-cityid attribute is
                    // missing it falls back to "1".
                    if (string.IsNullOrEmpty(curCityId))
                    {
                        if (!CrawlHelper.TrySubString(html, "data-cityid=\"", "\"", ref curCityId))
                        {
                            curCityId = "1";
                        }
                    }
                    // The parsed form replaces the login-form state held in curPage, so every
                    // field set later goes into the publish request.
                    curPage = HousePostWebPage.Create(html);
                    areaName = CurrentHouseData.AreaName;
                    curHtml = html;
                    // From here the work continues in GetAreaName, WriteForm and SubmitPost, which
                    // report the outcome through PostNext or ItemPostStop.
                    GetAreaName();
                }
                else
                {

                    LogManager.Error(Tag + ".PostHouseData:" + html);

                    // The message comes from the first div with class publish_tips, with line
                    // breaks and spaces removed; an "uncertified" marker in the page overrides it,
                    // and StringResource.FormError is used when nothing is found.
                    string msg = null;
                    HtmlDocument doc = HtmlDocument.Create(html);
                    foreach (HtmlElement item in doc.GetElementsByTagName("div"))
                    {
                        if (item.CssClass == "publish_tips")
                        {
                            msg = item.Text.Replace("\n", "").Replace(" ", "").Trim();
                            break;
                        }
                    }
                    if (html.Contains("未认证"))
                    {
                        msg = "请登录焦点房产网认证用户信息";
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(msg))
                        {
                            msg = StringResource.FormError;
                        }
                    }
                    PostNext(msg);
                }
            }
            else
            {
                // Both the direct and the proxy download returned nothing.
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Handles a code typed by the user in three modes: the image captcha of SMS login
        /// (needImage true), the SMS code of SMS login (needImage false), or the image captcha of a
        /// password login. The callback is stored so that SubmitLogin can answer it later.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            if (UseSmsLogin)
            {
                // needImage is set by GetSmsCode and cleared once the captcha is accepted, so the
                // next call treats the input as the SMS code.
                if (needImage)
                {
                    //先校验图片验证码
                    string postUrl = "http://login.focus.cn/imgcode/verifycaptcha?random=0.48860111557363983&callback=jQuery180020518&input=" + imageCode + "&_=1542101979679";
                    string responseResult = string.Empty;
                    string responseUrl = string.Empty;
                    // The captcha is checked with a GET whose response is only searched for a
                    // success marker, not parsed.
                    PostHelper.DownloadString(postUrl, loginUrl, innerAjaxHeader, ref responseResult, ref responseUrl);
                    if (responseResult.Contains("成功"))
                    {
                        callback(true, string.Empty);
                        // Clearing the flag before the prompt makes ReGetImageCode return null, so
                        // the SMS prompt is shown without a captcha image.
                        needImage = false;
                        curPage.SetValue("imgcode", imageCode);
                        //触发发送短信验证码的接口
                        postUrl = "http://login.focus.cn/captcha/secure/getMobileCaptcha?random=0.9631879375335144&callback=jQuery1800&mobile=" + CurrentSiteUser.UserName + "&type=2&channel=5&smsType=&cacode=86&imgcode=" + imageCode + "&_=1542102348031";
                        PostHelper.DownloadString(postUrl, loginUrl, innerAjaxHeader, ref responseResult, ref responseUrl);
                        if (responseResult.Contains("验证码已下发"))
                        {
                            //发送成功，提示输入验证码（SMS）
                            this.UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "[" + CurrentSiteUser.UserName + "]请输入短信验证码"));
                        }
                        else
                        {
                            //失败，提示错误
                            string msg = string.Empty;
                            // On failure the "msg" value is cut out of the JSON text and passed to
                            // LoginCallback; the input dialog has already been told the captcha
                            // was fine.
                            CrawlHelper.TrySubString(responseResult, "\"msg\":\"", "\"", ref msg);
                            LoginCallback(false, msg);
                        }
                    }
                    else
                    {
                        //校验验证码错误
                        callback(false, "验证码错误");
                    }
                }
                else
                {
                    //该步骤校验短信验证码
                    string postUrl = "http://login.focus.cn/login/secure/loginByCaptcha";
                    // The SMS code goes into the captcha field, and the whole curPage is posted,
                    // so mobile, channel, auto, cacode and imgcode from the earlier steps travel
                    // with it.
                    curPage.SetValue("captcha", imageCode);
                    string responseRecString = string.Empty;
                    PostHelper.PostForm(postUrl, loginUrl, curPage, innerAjaxHeader, ref responseRecString);
                    if (responseRecString.Contains("成功"))
                    {
                        callback(true, string.Empty);
                        // On success both the input dialog and the login flow are told; on failure
                        // only the dialog is, so the user can type the SMS code again.
                        LoginCallback(true, string.Empty);
                    }
                    else
                    {
                        callback(false, "短信错误");
                    }
                }
            }
            else
            {
                // In password mode the input is an image captcha, and the login form is
                // resubmitted with it.
                SubmitLogin(imageCode);
            }
        }

        /// <summary>
        /// Free users must use the same phone number on the site as MobileNo, otherwise login fails
        /// with an explanation. Otherwise it switches to SMS mode, builds a fresh login form and
        /// asks the user for an image captcha.
        /// </summary>
        public override void GetSmsCode()
        {
            //先判断手机是否一致
            if (IsFreeUser && CurrentSiteUser.UserName != MobileNo)
            {
                //提示手机不一致
                var msg = "您的单多多手机号是：" + MobileNo + "，您的焦点手机号是：" + CurrentSiteUser.UserName + "，试用期内电话必须一致，续费成VIP则无此限制";
                LoginCallback(false, msg);
            }
            else
            {
                //启用短信登录
                UseSmsLogin = true;
                needImage = true;
                // The login page is loaded before the form is built and the captcha image is
                // fetched.
                PostHelper.DownloadString(loginUrl);
                curPage = new HousePostWebPage();
                curPage.SetValue("mobile", CurrentSiteUser.UserName);
                curPage.SetValue("channel", "5");
                curPage.SetValue("auto", "1");
                curPage.SetValue("smsType", "");
                curPage.SetValue("cacode", "86");
                this.UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入验证码"));
            }
        }

        /// <summary>
        /// Posts curPage with the given captcha. A response with a "uid" key counts as logged in.
        /// Otherwise a message mentioning the verification code sends the user back to the captcha,
        /// and any other message fails the login. The stored input callback is cleared after each
        /// use, so it fires at most once per attempt.
        /// </summary>
        private void SubmitLogin(string imgCode)
        {
            curPage.SetValue("imgcode", imgCode);
            string postUrl = "http://login.focus.cn/login/loginByPassport";
            string rep = string.Empty;
            PostHelper.PostForm(postUrl, curPage, ref rep);
            if (rep.Contains("\"uid\""))
            {
                // A successful login is followed by one visit to the member subdomain before
                // success is reported.
                PostHelper.DownloadString("http://svip.esf.focus.cn/");
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(true, string.Empty);
            }
            else
            {
                //判断是否需要输入图片验证码
                string msg = string.Empty;
                CrawlHelper.TrySubString(rep, "\"msg\":\"", "\"", ref msg);
                if (msg.Contains("验证码"))
                {
                    // With a pending dialog the captcha was wrong and the user retries there;
                    // without one this is the first request for a captcha, so a new prompt is
                    // opened.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(false, msg);
                        InputImageCodeCallbackHandler = null;
                    }
                    else
                    {
                        this.UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), StringResource.LoginErrorUser));
                    }
                }
                else
                {
                    // The error is not about the captcha, so the dialog is closed as accepted and
                    // the real failure goes to LoginCallback.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    LoginCallback(false, msg);
                }
            }
        }

        /// <summary>
        /// Returns null during the SMS step of SMS login, when no captcha is shown; otherwise it
        /// requests the captcha address once and then fetches the image with a random extra query
        /// value, so each call gets a fresh image.
        /// </summary>
        public override Image ReGetImageCode()
        {
            if (!UseSmsLogin || needImage)
            {
                string url = @"http://login.focus.cn/imgcode/getCaptcha?random=0.5848614978604019";
                PostHelper.DownloadString(url, url);
                return PostHelper.GetImage(url + "?v=" + _ran.Next(), url, null);
            }
            return null;
        }
        /// <summary>
        /// 重新获取图片验证码
        /// </summary>
        public override void ReGetImageCode(Action<Image> callback)
        {
            // Synchronous fetch wrapped for callers that expect a callback.
            callback(ReGetImageCode());
        }

        /// <summary>
        /// 登录网站 
        /// </summary>
        protected override void LoginProc()
        {
            // The site user's mode picks SMS login or password login.
            if (CurrentSiteUser.IsSmsModel)
            {
                GetSmsCode();
            }
            else
            {
                //浏览登陆页面
                var rl = PostHelper.DownloadString(loginUrl, loginUrl);
                curPage = new HousePostWebPage();
                curPage.SetValue("channel", "5");
                curPage.SetValue("auto", "1");
                curPage.SetValue("passport", CurrentSiteUser.UserName);
                // The password is sent as the result of the md5 helper, not as plain text.
                curPage.SetValue("password", md5(CurrentSiteUser.Password));
                // The first attempt has no captcha; if the site demands one, SubmitLogin prompts
                // for it.
                SubmitLogin(string.Empty);
            }
        }

        /// <summary>
        /// Walks every div with class input-wrapper, takes its first label's text (or the div's own
        /// text when there is none) and matches keywords with Contains to decide which inputs or
        /// selects to fill. Branches are tested in order, so a title matching two keywords takes
        /// the first. The tag and rent-type overrides, the image uploads and SubmitPost run after
        /// the loop.
        /// </summary>
        private void WriteForm()
        {
            #region 字段赋值
            foreach (HtmlElement item in curPage.Form.GetElementsByTagName("div"))
            {
                if (!string.IsNullOrEmpty(item.CssClass) && item.CssClass == "input-wrapper")
                {
                    string title = null;
                    var labels = item.GetElementsByTagName("label");
                    if (labels.Count > 0)
                    {
                        title = labels[0].Text;
                    }
                    if (string.IsNullOrEmpty(title))
                    {
                        title = item.Text;
                    }
                    title = title.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");
                    if (!string.IsNullOrEmpty(title))
                    {
                        if (title.Contains("房屋情况"))
                        {
                            var selects = item.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.Jyxz, 1);
                            curPage.SetSelectByText(selects[1], CurrentHouseData.ShortGanjiFitmentType, 3);
                        }
                        else if (title.Contains("房屋装修"))
                        {
                            var selects = item.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.ShortGanjiFitmentType, 3);
                        }
                        else if (title.Contains("房屋朝向"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            curPage.SetFieldValue(selects[0], "4");
                        }
                        else if (title.Contains("楼层"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            // Floor values are set by field name instead of through the inputs
                            // found in the wrapper.
                            curPage.SetValue("floor", CurrentHouseData.HouseFloor.ProFloor.ToString());
                            curPage.SetValue("maxFloor", CurrentHouseData.HouseFloor.FloorNum.ToString());
                        }
                        else if (title.Contains("户型"))
                        {
                            HouseType type = CurrentHouseData.HouseType;
                            curPage.SetValue("bedRoom", type.RoomCount.ToString());
                            // The living-room count is taken from OfficeCount.
                            curPage.SetValue("livingRoom", type.OfficeCount.ToString());
                            curPage.SetValue("bathRoom", type.ToiletCount.ToString());
                        }
                        else if (title.Contains("配套"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            curPage.SetFieldValue(selects[0], "1,7,2");
                        }
                        else if (title.Contains("建筑年代"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            curPage.SetFieldValue(selects[0], CurrentHouseData.HouseAge.ToString());
                        }
                        else if (title.Contains("建筑情况"))
                        {
                            var selects = item.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.SubTypeName, 1);
                            curPage.SetSelectByText(selects[1], CurrentHouseData.Jzjg, 1);
                        }
                        else if (title.Contains("房本年限"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            string v = "";
                            // OverFiveYear gives "满五"; otherwise IsOverFiveYear gives "满二" (two
                            // years), and neither gives "不满二". The same IsOverFiveYear flag drives
                            // the two-year choice in the next branch.
                            if (CurrentHouseData.OverFiveYear)
                            {
                                v = "满五";
                            }
                            else if (CurrentHouseData.IsOverFiveYear)
                            {
                                v = "满二";
                            }
                            else
                            {
                                v = "不满二";
                            }
                            curPage.SetFieldValue(selects[0], v);
                        }
                        else if (title.Contains("房屋年限"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            string v = "";
                            if (CurrentHouseData.IsOverFiveYear)
                            {
                                v = "2";//满两年
                            }
                            else
                            {
                                v = "3";//不满两年
                            }
                            curPage.SetFieldValue(selects[0], v);
                        }
                        else if (title.Contains("唯一住房"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            // Bit 512 of HouseExtType selects "1". For example HouseExtType 515
                            // gives 515 & 512 = 512, so "1", while 3 gives 0, so "0".
                            string v = (CurrentHouseData.HouseExtType & 512) == 512 ? "1" : "0";
                            curPage.SetFieldValue(selects[0], v);
                        }
                        else if (title.Contains("建筑面积") || title.Contains("出租面积"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            curPage.SetFieldValue(selects[0], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (title.Contains("房屋售价") || title.Contains("房屋租金"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            curPage.SetFieldValue(selects[0], CurrentHouseData.Price.ToString());

                            selects = item.GetElementsByTagName("select");
                            // Only a wrapper with a select (the payment-cycle select) gets a
                            // payment choice, taken from PayNum: 12 or more is yearly, 6 to 11
                            // half-yearly, 3 to 5 quarterly and anything lower monthly. For
                            // example, PayNum 6 gives "半年付".
                            if (selects.Count > 0)
                            {
                                string v = string.Empty;
                                if (CurrentHouseData.RentData.Payment.PayNum >= 12)
                                {
                                    v = "年付";
                                }
                                else if (CurrentHouseData.RentData.Payment.PayNum >= 6)
                                {
                                    v = "半年付";
                                }
                                else if (CurrentHouseData.RentData.Payment.PayNum >= 3)
                                {
                                    v = "季付";
                                }
                                else
                                {
                                    v = "月付";
                                }
                                curPage.SetSelectByText(selects[0], v, 1);
                            }
                        }
                        else if (title.Contains("标题"))
                        {
                            var selects = item.GetElementsByTagName("input");
                            curPage.SetFieldValue(selects[0], CurrentHouseData.Title);
                        }
                        else if (title.Contains("房源详情"))
                        {
                            var selects = item.GetElementsByTagName("textarea");
                            string content = null;
                            // The description is cleaned of markup and cut to 250 by
                            // CrawlHelper.SubString before being written.
                            content = ClearContent();
                            content = CrawlHelper.SubString(content, 250);
                            curPage.SetFieldValue(selects[0], content);
                        }
                    }
                }
            }
            #endregion

            #region 覆盖普通字段
            // The Traffic text is sent as the listing tags; when it is empty a fixed pair of tags
            // is used.
            if (string.IsNullOrEmpty(CurrentHouseData.Traffic))
            {
                curPage.SetValue("tagName", "低密度,带装修");
            }
            else
            {
                curPage.SetValue("tagName", CurrentHouseData.Traffic);
            }
            
            if (CurrentHouseData.DataType == HouseDataType.Rent)
            {
                // Whole rentals send "2" and any other rent type sends "1".
                curPage.SetValue("rentType", CurrentHouseData.RentData.RentType == RentType.Whole ? "2" : "1");
            }
            #endregion

            #region 上传图片
            // Images are uploaded after the fields are filled, and their returned URLs are added
            // to curPage, so SubmitPost serialises them with the rest.
            foreach (var item in CurrentHouseData.AllImages)
            {
                UploadFile(item);
            }
            #endregion

            SubmitPost();
        }

        /// <summary>
        /// 格式化描述中内容
        /// </summary>
        /// <returns></returns>
        private string ClearContent()
        {
            Regex rp1 = new Regex("<br>|<br/>|<p>", RegexOptions.IgnoreCase);
            string rp1Content = rp1.Replace(CurrentHouseData.Content, "\r\n");
            Regex rp2 = new Regex("</p>", RegexOptions.IgnoreCase);
            rp1Content = rp2.Replace(rp1Content, string.Empty);


            Regex rp3 = new Regex("</div>", RegexOptions.IgnoreCase);
            rp1Content = rp3.Replace(rp1Content, "</div>\r\n");
            rp1Content = HouseHelper.Instance.GetInnerText(rp1Content).Trim();
            rp1Content = rp1Content.Replace("\r\n\r\n", "\r\n");
            return rp1Content;
        }

        /// <summary>
        /// Serialises every curPage field into one JSON object, sends it as an ajax request to the
        /// sell or rent publish API, and on success builds the public listing URL from the site's
        /// city prefix.
        /// </summary>
        private void SubmitPost()
        {
            string postUrl = postSellUrl;
            string rep = null;
            string action = curPage.Form.GetAttributeString("action", string.Empty);
            if (!string.IsNullOrEmpty(action))
            {
                postUrl = GetContextUrl(postUrl, action);
            }
            // groupName is dropped so that the community is identified only by groupId in the
            // payload.
            curPage.Remove("groupName");
            //受控发布
            HousePostWebPage postPage = new HousePostWebPage();
            var ht = new Hashtable();
            foreach (TextField item in curPage.Fields)
            {
                // Field names become JSON keys; when a name occurs twice, the later value
                // overwrites the earlier one.
                ht[item.FieldName] = item.FieldValue;
            }
            var jsonStr = JSON.JsonEncode(ht);
            // The JSON text is wrapped as the only field of a new page, sent with the JSON content
            // type set below.
            postPage.AddField(new TextField("aaa", jsonStr, TextFieldType.PlainText));

            Dictionary<string, string> header = new Dictionary<string, string>();
            header["Content-Type"] = "application/json; charset=UTF-8";
            header["x-requested-with"] = "XMLHttpRequest";
            header["accept"] = @"application/json, text/javascript, */*; q=0.01";
            header["origin"] = "https://esf.focus.cn";
            header["referer"] = CurUrl;
            // The relative API path chosen here is resolved against CurUrl, so the form action
            // read above does not decide the final target.
            postUrl = CurrentHouseData.DataType == HouseDataType.Sell ? "/business/api/saleHouse/publish?isWrite=true" : "/business/api/rentHouse/publish?isWrite=true";
            postUrl = GetContextUrl(CurUrl, postUrl);
            //如果是发布过程走到这个位置，需要增加发布间隔时间，用于防止房源重复
            System.Threading.Thread.Sleep(8000);
            PostHelper.PostForm(postUrl, CurUrl, postPage, header, ref rep);
            // As with the page download, an empty answer is retried once through the proxy helper.
            if (string.IsNullOrEmpty(rep))
            {
                rep = HttpsProxyHelper.PostHttpResult(PostHelper, postUrl, "utf-8", postPage, header);
            }
            if (!string.IsNullOrEmpty(rep))
            {
                string msg = null;
                if (rep.Contains("发布房源成功"))
                {
                    var houseId = string.Empty;
                    // The new house id is the text between "houseId": and the next comma.
                    CrawlHelper.TrySubString(rep, "\"houseId\":", ",", ref houseId);

                    var url = CurrentHouseData.DataType == HouseDataType.Sell ? "https://esf.focus.cn/business/api/realtors/manage/sale?page=1&_=1522734103231" : "https://esf.focus.cn/business/api/realtors/manage/rent?page=1&_=1522734190906";
                    rep = PostHelper.DownloadString(url, CurUrl);
                    if (string.IsNullOrEmpty(rep))
                    {
                        rep = HttpsProxyHelper.GetHttpResult(PostHelper, url, "utf-8");
                    }
                    // The management list is fetched only to read data.city.cityPrefix. With
                    // prefix "abc" and id "123", a sale listing becomes baseUrl +
                    // "abc/houses/123".
                    var ht2 = JSON.JsonDecode(rep) as Hashtable;
                    string tailUrl = string.Empty;
                    string cityPrefix = string.Empty;
                    if (ht2.ContainsKey("data"))
                    {
                        var dict = ht2["data"] as Hashtable;
                        var city = dict["city"] as Hashtable;
                        cityPrefix = city["cityPrefix"].ToString();
                    }
                    var houseType = CurrentHouseData.DataType == HouseDataType.Sell ? "houses" : "rents";
                    tailUrl = baseUrl + cityPrefix + "/" + houseType + "/" + houseId;
                    ItemPostStop(HousePostStatus.Create(true, tailUrl, houseId));
                }
                else
                {
                    // A message nested under data is preferred; otherwise the first top-level
                    // message is used.
                    if (!CrawlHelper.TrySubString(rep, "data\":{\"message\":\"", "\"", ref msg))
                    {
                        CrawlHelper.TrySubString(rep, "\"message\":\"", "\"", ref msg);
                    }
                    PostNext(msg);
                }
            }
            else
            {
                // Both attempts returned nothing, so control passes to DoNext.
                DoNext();
            }
        }

        /// <summary>
        /// Reads the value of the mobile input on the profile page and checks it with
        /// CheckMobileNo; a page without that input is accepted.
        /// </summary>
        private bool CheckMobile()
        {
            string myPorperty = PostHelper.DownloadString("https://esf.focus.cn/manage/changedata/");
            HtmlDocument doc = HtmlDocument.Create(myPorperty);
            HtmlElement mobileInput = doc.GetElementById("mobile");
            if (mobileInput != null)
            {
                var mobileNo = mobileInput.GetAttributeString("value", string.Empty);
                return CheckMobileNo(mobileNo);
            }
            return true;
        }

        /// <summary>
        /// Picks the src attribute of the anchor whose text equals the given text, then of the
        /// first one whose text contains it, then of the anchor at defIndex. A defIndex of -1 means
        /// the last anchor, so with five anchors it takes index 4. The value is written to curPage
        /// under the given name and returned.
        /// </summary>
        private string SelectDropDown(HtmlElement div, string text, string name, int defIndex)
        {
            var aList = div.GetElementsByTagName("a");
            string v = null;
            foreach (var item in aList)
            {
                var a = item;
                if (a.Text == text)
                {
                    v = a.GetAttributeString("src", string.Empty);
                    break;
                }
            }
            if (string.IsNullOrEmpty(v))
            {
                foreach (var item in aList)
                {
                    var a = item;
                    if (CrawlHelper.ContainsString(a.Text, text))
                    {
                        v = a.GetAttributeString("src", string.Empty);
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(v))
            {
                if (defIndex == -1)
                {
                    defIndex = aList.Count - 1;
                }
                v = aList[defIndex].GetAttributeString("src", string.Empty);
            }
            curPage.SetValue(name, v);
            return v;
        }

        private void UploadFile(HouseImage img)
        {
            // Each upload waits five seconds first, so the total delay grows with the image count.
            System.Threading.Thread.Sleep(5000);
            string imgType = null;
            // Huxing images go to photoIndoor, Image to photoHouseType and any other type to
            // photoOutdoor.
            if (img.ImageType == HouseImageEnum.Huxing)
            {
                imgType = "photoIndoor";
            }
            else if (img.ImageType == HouseImageEnum.Image)
            {
                imgType = "photoHouseType";
            }
            else
            {
                imgType = "photoOutdoor";
            }
            string refer = CurUrl;
            string postUrl = @"https://esf.focus.cn/api/esfUpload/fileUpload";

            Dictionary<string, string> outHeader = new Dictionary<string, string>();

            string rep = UploadImage(img, null, outHeader, postUrl, postSellUrl, "file", "image/jpeg");
            // Only a null result triggers the proxy upload; an empty string is kept and then
            // ignored.
            if (rep == null)
            {
                rep = HttpsProxyHelper.UploadImage(PostHelper, postUrl, "utf-8", img.LocalImage, "file", "image/jpeg", outHeader, null);
            }
            if (!string.IsNullOrEmpty(rep))
            {
                if (rep.Contains("\"url\""))
                {
                    string sl = string.Empty;
                    if (CrawlHelper.TrySubString(rep, "\"url\":\"", "\"", ref sl))
                    {
                        TextField field = curPage.GetFieldByName(imgType);
                        if (field == null || string.IsNullOrEmpty(field.FieldValue))
                        {
                            curPage.SetValue(imgType, sl);
                        }
                        else
                        {
                            // Several images of one type share a field, joined with ";": an
                            // existing "u1" plus a new "u2" gives "u1;u2".
                            field.FieldValue = field.FieldValue + ";" + sl;
                        }
                    }
                }
            }
        }
        public override bool CheckLogin()
        {
            //如果页面存在该值则表示没问题
            string rep = PostHelper.DownloadString(this.postSellUrl);
            if (!string.IsNullOrEmpty(rep))
            {
                if (rep.Contains("房源标题："))
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the community by keyword in the city's suggestion API. It tries an exact match
        /// first, then a containment match in either direction, ignoring case. A hit fills groupId
        /// and groupName and calls WriteForm. Otherwise the keyword loses its last character and
        /// the lookup recurses while the keyword is longer than four characters; a six-character
        /// name is tried at six, five and four characters before AreaError.
        /// </summary>
        private void GetAreaName()
        {
            //发布受控小区选择
            this.houseId = null;
            string areaurl = "https://esf.focus.cn//business/api/" + curCityId + "/suggest?keyWord=" + areaName + "&_=1522642101014";
            string areaRec = null;
            Dictionary<string, string> ht = new Dictionary<string, string>();
            ht["x-requested-with"] = "XMLHttpRequest";
            ht["Accept"] = "application/json, text/javascript, */*";
            if (IsUserAgent)
            {
                areaRec = HttpsProxyHelper.GetHttpResult(PostHelper, areaurl, "utf-8");
            }
            else
            {
                areaRec = PostHelper.DownloadString(areaurl, CurUrl);
            }
            if (!string.IsNullOrEmpty(areaRec))
            {
                // Anything of two characters or fewer, such as "[]" or "{}", is treated as an
                // empty answer and falls through to the shortening step.
                if (areaRec.Length > 2)
                {
                    var json = JSON.JsonDecode(areaRec) as Hashtable;
                    string area_name = "proj_name";
                    string area_id = "proj_id";
                    string arepName = string.Empty;
                    var array = json["data"] as System.Collections.ArrayList;
                    if (array != null)
                    {
                        //精确匹配
                        foreach (Hashtable dictInArray in array)
                        {
                            // Only the candidate is lowercased; areaName is compared as stored. A
                            // candidate ending in StringResource.AreaName also matches when it
                            // equals areaName after its last two characters are removed.
                            string matchStr = dictInArray[area_name] != null ? dictInArray[area_name].ToString().ToLower() : null;
                            if (matchStr != null && ((matchStr == areaName) //相同也算匹配
                                || (matchStr.EndsWith(StringResource.AreaName) && matchStr.Substring(0, matchStr.Length - 2) == areaName)))
                            {
                                this.houseId = dictInArray[area_id].ToString();
                                arepName = dictInArray[area_name].ToString();
                                break;
                            }
                        }
                        if (string.IsNullOrEmpty(houseId))
                        {
                            //没有找到匹配的名称则用包含
                            foreach (Hashtable item in array)
                            {
                                if (item[area_name].ToString().IndexOf(this.areaName, StringComparison.InvariantCultureIgnoreCase) > -1
                                    || this.areaName.IndexOf(item[area_name].ToString(), StringComparison.InvariantCultureIgnoreCase) > -1)
                                {
                                    this.houseId = item[area_id].ToString();
                                    arepName = item[area_name].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(arepName))
                    {
                        curPage.SetValue("groupId", this.houseId);
                        curPage.SetValue("groupName", arepName);
                        WriteForm();
                        return;
                    };
                }
            }
            // Recursion ends at four characters, so each failed lookup removes one character until
            // the limit or a match.
            if (areaName.Length > 4)
            {
                this.areaName = areaName.Substring(0, areaName.Length - 1);
                this.GetAreaName();
            }
            else
            {
                PostNext(StringResource.AreaError);
            }
        }

        /// <summary>
        /// 删除房源，实际中需要针对每一个网站进行删房操作进行重写
        /// </summary>
        protected override void DeleteHouseData()
        {
            //删除房源是翻新所需操作，
            string houseId = CurDataRefId;
            // Rent listings use the "rent" path segment and every other type uses "sale", both in
            // the action name and in the id parameter.
            var houseType = CurrentHouseData.DataType == HouseDataType.Rent ? "rent" : "sale";
            //尝试删除房源
            string[] ids = new[] { "status", "rec", "img", "xj" };
            // Four requests are sent, each setting one of status, rec, img and xj to 2 for the
            // listing in CurDataRefId; their responses are not read.
            foreach (var id in ids)
            {
                PostHelper.DownloadString("https://esf.focus.cn/manager.php?do=" + houseType + "&action=del&" + houseType + "_id=" + houseId+ "&sort="+id+"&"+id+"=2");
            }
            // The item is reported as finished with an empty message once the four requests have
            // been sent.
            ItemPostStop(new HousePostStatus(true, string.Empty));
        }
    }
}
