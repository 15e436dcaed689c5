/*
 * Posts house listings to a UTF-8 site whose host name is built from CityId. LoginProc builds all
 * form URLs, loads the login page and either submits straight away or asks the user for a captcha,
 * in which case InputImageCodeCallback resumes through SubmitLogin. PostHouseData picks a form
 * page by listing subtype, replaces the community name with the first autocomplete match from
 * GetAreaInfo, and posts the form back. The URL fields stay null or empty until LoginProc runs, so
 * CheckLogin and PostHouseData rely on it having run first.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class IhkPost : HousePostBase
    {
        /// <summary>
        /// Prefix for the log entries written by GetErrorMessage.
        /// </summary>
        private string Tag = "IhkPost.";
        private string loginUrl = null;
        private HousePostWebPage curPage = null;


        /// <summary>
        /// Form page URLs, filled in by LoginProc from CityId.
        /// </summary>
        private string villaUrl = "";
        private string sellUrl = "";
        private string shopUrl = "";
        private string officeUrl = null;
        private string factoryUrl = null;
        private string carUrl = null;


        public IhkPost()
            : base(Encoding.UTF8)
        {

        }

        protected override void LoginProc()
        {
            // Each URL embeds CityId in the host; for example, a CityId of gz gives web.gz.ihk.cn.
            loginUrl = "http://web." + CityId + ".ihk.cn/";
            villaUrl = "http://web." + CityId + ".ihk.cn/property/edit_villa.aspx";
            sellUrl = "http://web." + CityId + ".ihk.cn/property/edit_apartment.aspx";
            shopUrl = "http://web." + CityId + ".ihk.cn/property/edit_shop.aspx";
            officeUrl = "http://web." + CityId + ".ihk.cn/property/edit_office.aspx";
            factoryUrl = "http://web." + CityId + ".ihk.cn/property/edit_factory.aspx";
            carUrl = "http://web." + CityId + ".ihk.cn/property/edit_park.aspx";

            string result = PostHelper.DownloadString(loginUrl);

            curPage = HousePostWebPage.Create(result);
            curPage.SetValue("txtUserName", CurrentSiteUser.UserName);
            curPage.SetValue("txtUserPWD", CurrentSiteUser.Password);

            // The presence of a ChkTxt field on the login form decides whether a captcha is
            // needed.
            TextField code = curPage.GetFieldByName("ChkTxt");
            if (code == null)
            {
                SubmitLogin(string.Empty);
            }
            else
            {
                UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
            }


        }


        private void SubmitLogin(string imgCode)
        {
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("ChkTxt", imgCode);
            }
            // __EVENTTARGET is set to the submit button so the ASP.NET page handles the post as
            // that button's postback; the form goes to /index.aspx on the city host.
            curPage.SetValue("__EVENTTARGET", "btnSubmit");
            string url = GetContextUrl(loginUrl, "/index.aspx");
            string result = string.Empty;
            PostHelper.PostForm(url, curPage, ref result);
            // Success is accepted either from the response text or from the URL PostHelper ended
            // on lying under /broker/.
            if (result.Contains("登录成功") || PostHelper.Url.Contains("/broker/"))
            {
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(true, string.Empty);
            }
            else
            {
                string msg = GetErrorMessage(result, "SubmitLogin:");
                // A failure message mentioning the captcha goes back to the waiting callback so
                // the user can retry, and login is not reported. Any other failure marks the code
                // as accepted and ends login as failed.
                if (msg.Contains("验证码") && InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(false, msg);
                    InputImageCodeCallbackHandler = null;
                }
                else
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, msg);
                        InputImageCodeCallbackHandler = null;
                    }
                    LoginCallback(false, msg);
                }
            }
        }

        /// <summary>
        /// Tries a single-quoted alert first, then takes a body under 40 characters as the message
        /// itself, then the lblMsg element's text. Only when all three fail is the body logged and
        /// the generic form error returned.
        /// </summary>
        private string GetErrorMessage(string body, string flag)
        {
            string msg = null;
            CrawlHelper.TrySubString(body, "alert('", "'", ref msg);
            if (string.IsNullOrEmpty(msg))
            {
                if (body.Length < 40)
                {
                    msg = body;
                }
                else
                {
                    var doc = HtmlDocument.Create(body);
                    var e = doc.GetElementById("lblMsg");
                    if (e != null)
                    {
                        msg = e.Text.Trim();
                    }
                }
                if (string.IsNullOrEmpty(msg))
                {
                    msg = StringResource.FormError;
                    LogManager.Error(Tag + flag + ":" + body);
                }
            }
            return msg;

        }

        public override bool CheckLogin()
        {
            // Depends on sellUrl, which is empty until LoginProc has built it.
            return CheckLogin(sellUrl, "物业名称：");
        }

        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            this.InputImageCodeCallbackHandler = callback;
            SubmitLogin(imageCode);
        }

        public override Image ReGetImageCode()
        {
            string pUrl = "http://web." + CityId + ".ihk.cn/security/RandImage.aspx?id=&rand=15";

            return PostHelper.GetImage(pUrl, loginUrl, null);
        }
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(ReGetImageCode());
        }

        protected override void PostHouseData()
        {
            // The listed subtypes map to their own form pages; every other subtype falls to the
            // parking form.
            if (CurrentHouseData.SubType == HouseDataSubType.House)
            {
                CurUrl = sellUrl;
            }
            else if (CurrentHouseData.SubType == HouseDataSubType.Villa)
            {
                CurUrl = villaUrl;
            }
            else if (CurrentHouseData.SubType == HouseDataSubType.Shop)
            {
                CurUrl = shopUrl;
            }
            else if (CurrentHouseData.SubType == HouseDataSubType.Office)
            {
                CurUrl = officeUrl;
            }
            else if (CurrentHouseData.SubType == HouseDataSubType.Factory)
            {
                CurUrl = factoryUrl;
            }
            else
            {
                CurUrl = carUrl;
            }
            var result = PostHelper.DownloadString(CurUrl);
            if (string.IsNullOrEmpty(result))
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                return;
            }
            if (result.Contains("物业名称"))
            {
                curPage = HousePostWebPage.Create(result);
                // The community name is replaced by the site's first autocomplete suggestion; when
                // none is found the listing stops here and reports the failure.
                string areaName = GetAreaInfo();
                if (string.IsNullOrEmpty(areaName))
                {
                    PostNext("未找到匹配的小区：" + CurrentHouseData.AreaName);
                    return;
                }
                curPage.SetValue("txt_PropertyName", areaName);
                // The form is posted back with the matched community name, and the response
                // replaces result.
                PostHelper.PostForm(CurUrl, curPage, ref result);
                foreach (var e in curPage.Form.GetElementsByTagName("div"))
                {
                    if (e.CssClass == "fbfy_cen_li")
                    {
                        var span = e.FirstChild as HtmlElement;
                        string t = span.Text.Trim();
                        if (t.Contains("物业名称"))
                        {
                            continue;
                        }
                    }
                }
            }
            else
            {
                string body = GetErrorMessage(result, "PostHouseData:");
                PostNext(body);
            }

        }

        /// <summary>
        /// Calls the site's AutoComplete web service with a JSON body holding the area name, a
        /// count of 10 and an apartment context key, whatever the listing subtype. It returns the
        /// first entry of the d array, or an empty string when that array is empty.
        /// </summary>
        private string GetAreaInfo()
        {
            string url =
                "http://web." + CityId + ".ihk.cn/WebService/AutoComplete.asmx/GetCompletionList";
            Hashtable ht = new Hashtable();
            ht["prefixText"] = CurrentHouseData.AreaName;
            ht["count"] = 10;
            ht["contextKey"] = "apartment,1";

            string s = string.Empty;
            HousePostWebPage page = new HousePostWebPage();
            // The JSON text is sent as a single field of type ApplicationJson.
            page.AddField(new TextField("aa", JSON.JsonEncode(ht), TextFieldType.ApplicationJson));
            PostHelper.PostForm(url, page, ref s);
            ht = JSON.JsonDecode(s) as Hashtable;
            var cs = ht["d"] as ArrayList;
            string city = cs.Count > 0 ? cs[0].ToString() : "";
            return city;
        }
    }
}
