/*
 * Automates an agent account on a property-listing site: it logs in, finds the agent's publish and
 * management pages, fills and submits a sale or rent listing with its images, and can take
 * listings down or refresh them. LoginProc loads the login form, and either submits it straight
 * away or first asks the user for an image code, which comes back through InputImageCodeCallback
 * into SubmitLogin. After a successful login, cookies from the last response are copied to the
 * parent domain, and the menu page is scanned to replace the URL templates with real links.
 * PostHouseData then reads the estate lookup, fills the publish form block by block, uploads
 * images into the same form, posts it, and reads the management list to find the new listing's id
 * and URL. The fields loginUrl, fromCityId, siteId, curPage and isFindUrl are shared across these
 * steps, so login must run before posting, deleting or refreshing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Net;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// <URL>mytophome.com;</URL>
    /// </summary>
    public class MyToPhomePost : HousePostBase
    {
        /// <summary>
        /// Prefix for every log entry written by this class, so the entries can be traced to the
        /// method that logged them.
        /// </summary>
        private string Tag = "MyToPhomePost.";
        /// <summary>
        /// Both placeholders take CityId. LoginProc overwrites this field with the formatted URL,
        /// and SubmitLogin and ReGetImageCode later resolve relative paths against that stored
        /// value.
        /// </summary>
        private string loginUrl = "http://sso.{0}.mytophome.com/login_agent.jsp?city={0}";
        /// <summary>
        /// Publish-page template. {0} is CityId, {1} fromCityId and {2} siteId, as filled by
        /// PostHouseData. ReGetUrl may replace it with a complete link taken from the menu, and
        /// then it is used as is.
        /// </summary>
        private string sellUrl = "http://ia.{0}.mytophome.com/admin/newpropJourManage/loadPropJournal.do?mthPropJournal.userId=&cityId={1}&salesType=S&siteId={2}&crmId=&propertyType=Z";
        private string rentUrl = "http://ia.{0}.mytophome.com/admin/newpropJourManage/loadPropJournal.do?mthPropJournal.userId=&cityId={1}&salesType=R&siteId={2}&propertyType=Z";
        /// <summary>
        /// Management-list templates for sale and rent listings, with the same placeholders as the
        /// publish templates. After a post they are used to find the new listing. ReGetUrl also
        /// reads its cityId parameter from the sale template.
        /// </summary>
        public string selMageUrl = "http://ia.{0}.mytophome.com/admin/newsalerent/queryPropJour.do?cityId={1}&salesType=S&propJour.status=1&sar.agentTitle=0&siteId={2}&propertyType=Z";
        public string rentMaUrl = "http://ia.{0}.mytophome.com/admin/newsalerent/queryPropJour.do?cityId={1}&salesType=R&propJour.status=1&sar.agentTitle=0&siteId={2}&propertyType=Z";
        /// <summary>
        /// City code read from the hidden fromCityId input on the login page. The estate lookup,
        /// the list fallbacks, delete and refresh all send it as cityId.
        /// </summary>
        private string fromCityId = string.Empty;
        private string oid = string.Empty;
        /// <summary>
        /// Extra request headers that the constructor fills and that are sent with the publish,
        /// list, delete and refresh requests.
        /// </summary>
        public Dictionary<string, string> header = new Dictionary<string, string>();
        /// <summary>
        /// Filled by ReGetUrl from the first menu link that carries a siteId parameter. It is only
        /// used when the publish and list templates are formatted.
        /// </summary>
        private string siteId = string.Empty;
        /// <summary>
        /// Form currently being filled. It holds the login form during login, the publish form
        /// while posting, and an empty form for refresh, so these operations must not run at the
        /// same time.
        /// </summary>
        private HousePostWebPage curPage = null;
        /// <summary>
        /// Set only when the menu shows a sale publish link. When it is true, the URL fields are
        /// taken to be complete links; otherwise they are still templates and get formatted.
        /// </summary>
        private bool isFindUrl = false;
        /// <summary>
        /// The base class is given GB2312, the Chinese text encoding this site's pages and forms
        /// use.
        /// </summary>
        public MyToPhomePost()
            : base(Encoding.GetEncoding("gb2312"))
        {
            header["Accept-Language"] = "zh-CN,zh;q=0.8";
            header["Cache-Control"] = "max-age=0";
        }
        protected override void LoginProc()
        {
            // Formats the template in place, so later relative paths for login and the image code
            // resolve against the city's login host.
            loginUrl = string.Format(loginUrl, CityId);
            // The form at index 1 is only used as a check that a login form came back. The page is
            // then parsed again, and the first form element found becomes the form to submit.
            string resultValue = PostHelper.DownloadString(loginUrl);
            string formHtml = HousePostWebPage.GetFormHtmlByIndex(resultValue, 1);
            if (!string.IsNullOrEmpty(formHtml))
            {
                HtmlDocument loginDoc = HtmlDocument.Create(resultValue);
                HtmlElement fromCityElem = loginDoc.GetElementById("fromCityId");
                HtmlElement oidElemt = loginDoc.GetElementById("oid");
                // The hidden fromCityId and oid inputs must exist on the page. Their values are
                // kept in fields, and fromCityId later goes into the city-specific admin URLs.
                fromCityId = fromCityElem.GetAttributeString("value", string.Empty);
                oid = oidElemt.GetAttributeString("value", string.Empty);
                curPage = new HousePostWebPage(loginDoc.GetElementsByTagName("form")[0]);
                curPage.SetValue("caccount", CurrentSiteUser.UserName);
                curPage.SetValue("cpassword", CurrentSiteUser.Password);
                curPage.SetValue("method", "login");
                curPage.SetValue("cusertype", "A");
                curPage.SetValue("rememberMe", "1");
                // The "now" field is filled with the milliseconds elapsed since 1970-01-01,
                // counted from local time. For example, one second after that instant it would be
                // "1000".
                TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1);
                curPage.SetValue("now", ((long)ts.TotalMilliseconds).ToString());
                // A checktext field on the form means an image code is required. The image is
                // fetched and shown to the user, whose answer reaches SubmitLogin through
                // InputImageCodeCallback. Without that field, the form is submitted at once with
                // no code.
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
                // The login page gave back no form, which is treated as the site being
                // unreachable.
                LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }
        /// <summary>
        /// 获取mytophome.com域名的Cookie
        /// </summary>
        private void GetJikeCookie()
        {
            // Reads the Set-Cookie header of the most recent response held by PostHelper, so this
            // must be called right after the request whose cookies are wanted.
            CookieCollection c = PostHelper.GetCookiesFromReponseHeadEx(PostHelper.BrowseModel.Response.Headers["Set-Cookie"], PostHelper.BrowseModel.Response.ResponseUri.Host);
            foreach (Cookie obj in c)
            {
                // Looks for an existing cookie of the same name under the admin host. If there is
                // one, its value is updated in place; otherwise a new cookie on path "/" of the
                // parent domain is added, so every subdomain, including the admin host, sends it.
                Cookie cObj = PostHelper.FindCookie("http://ia." + CityId + ".mytophome.com/", obj.Name);
                if (cObj == null)
                {
                    PostHelper.SetCookie(new Cookie(obj.Name, obj.Value, "/", ".mytophome.com"));
                }
                else
                {
                    cObj.Value = obj.Value;
                }
            }
        }
        private void ReGetUrl()
        {
            // The mysso_id cookie only exists after login. Its value is sent as oid to the
            // user-loading endpoint, whose response cookies are then absorbed by GetJikeCookie.
            Cookie cookie = PostHelper.FindCookie("http://ia." + CityId + ".mytophome.com/", "mysso_id");
            if (cookie != null)
            {
                string fromCityId = HouseHelper.Instance.GetUrlParamByName(selMageUrl, "cityId");
                string url = "http://" + CityId + ".mytophome.com/reserve/AjaxLoadUser.do?oid=" + cookie.Value + "&fromCityId=" + fromCityId + "&callback=jsonp1471223855256&_=1471223855291";
                string value = PostHelper.DownloadString(url, "http://" + CityId + ".mytophome.com/");
                GetJikeCookie();
            }
            // The left-hand menu of the admin area lists the agent's own publish and management
            // links. Matching is done on the link text, which reads publish for sale, publish for
            // rent, sale management and rent management.
            string utilsUrl = PostHelper.DownloadString("http://ia." + CityId + ".mytophome.com/admin/userInfo/loadLeft.do?item=1&crmId=&open=");
            HtmlDocument doc = HtmlDocument.Create(utilsUrl);
            foreach (HtmlElement elem in doc.GetElementsByTagName("a"))
            {
                string href = elem.GetAttributeString("href", string.Empty);
                if (CrawlHelper.ContainsString(elem.Text, "发布出售"))
                {
                    // Links are made absolute against PostHelper.Url, the page just loaded. Only
                    // the sale publish link sets isFindUrl, and that switches PostHouseData and
                    // the list lookup to using the found links without formatting them.
                    sellUrl = GetContextUrl(PostHelper.Url, href);
                    isFindUrl = true;
                }
                else if (CrawlHelper.ContainsString(elem.Text, "发布出租"))
                {
                    rentUrl = GetContextUrl(PostHelper.Url, href);
                }
                else if (CrawlHelper.ContainsString(elem.Text, "出售管理"))
                {
                    selMageUrl = GetContextUrl(PostHelper.Url, href);
                }
                else if (CrawlHelper.ContainsString(elem.Text, "出租管理"))
                {
                    rentMaUrl = GetContextUrl(PostHelper.Url, href);
                }
                // siteId is taken from the first link whose href yields a non-empty siteId
                // parameter. After that it is never overwritten.
                if (string.IsNullOrEmpty(siteId))
                {
                    siteId = HouseHelper.Instance.GetUrlParamByName(href, "siteId");
                }
            }
        }
        //提交登录表单
        private void SubmitLogin(string imgCode)
        {
            // An empty code means no image code was asked for, so the checktext field keeps
            // whatever value the form already had.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue("checktext", imgCode);
            }
            string url = GetContextUrl(loginUrl, "/loginOrOut");
            string resultValue = null;
            // The first attempt posts to /loginOrOut. Any non-empty reply other than "-1" counts
            // as logged in, and "-1" falls through to the second endpoint.
            PostHelper.PostForm(url, loginUrl, curPage, null, ref resultValue);
            if (!string.IsNullOrEmpty(resultValue))
            {
                if (resultValue != "-1")
                {
                    // The image-code callback is called once and then cleared, so a later login or
                    // post does not report to a dialog that has already closed.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    // Cookie copying has to come before ReGetUrl, because the menu page and the
                    // user-loading call depend on cookies being set on the parent domain.
                    GetJikeCookie();
                    ReGetUrl();
                    LoginCallback(true, string.Empty);
                    return;
                }
                // The second endpoint reuses the same filled form. Its reply is expected to be an
                // address-like string ending with the site's domain, and that value is stored as
                // the mysso_email cookie, together with the user name as pp.login.name.
                url = GetContextUrl(loginUrl, "/crm/webLogin.do");
                PostHelper.PostForm(url, loginUrl, curPage, null, ref resultValue);
                if (resultValue.EndsWith(".mytophome.com"))
                {
                    PostHelper.SetCookie(new Cookie("mysso_email", resultValue.Trim(), "/", ".mytophome.com"));
                    PostHelper.SetCookie(new Cookie("pp.login.name", CurrentSiteUser.UserName, "/", ".mytophome.com"));
                }
                if (resultValue.Trim() == CurrentSiteUser.UserName + "@" + CityId + ".mytophome.com"
                    || resultValue.Trim() == CurrentSiteUser.UserName + "@" + "mytophome.com")
                {
                    GetJikeCookie();
                    ReGetUrl();
                    LoginCallback(true, string.Empty);
                }
                else
                {
                    // A reply for another city, for example "agent@gz.<domain>", gives "gz" as the
                    // text between "@" and the first ".". CityId is switched to it before cookies
                    // and links are re-read, and the management page is loaded once before success
                    // is reported.
                    if (resultValue.EndsWith(".mytophome.com"))
                    {
                        string city = string.Empty;
                        if (CrawlHelper.TrySubString(resultValue, "@", ".", out city))
                        {
                            CityId = city;
                        }
                        GetJikeCookie();
                        ReGetUrl();
                        string body = string.Empty;
                        PostHelper.DownloadString(selMageUrl, CurUrl, header, out resultValue, out body);
                        LoginCallback(true, string.Empty);
                    }
                    else
                    {
                        // Any other reply from the second endpoint is reported as the password not
                        // matching the account or phone number.
                        string errMsg = "密码与帐号或手机号码不匹配";
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(true, string.Empty);
                            InputImageCodeCallbackHandler = null;
                        }
                        LoginCallback(false, errMsg);
                    }
                }
                return;
            }
            else
            {
                // The first endpoint returned nothing, so a message is pulled out of the reply,
                // and the image-code dialog is closed before the failure is reported.
                string errMsg = GetErrorMessage(resultValue, "SubmitLogin");
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(false, errMsg);
            }
        }
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            // Kept so that SubmitLogin can report the outcome back to the dialog that supplied the
            // code.
            InputImageCodeCallbackHandler = callback;
            // The code is only used to resubmit the login form; once the session is logged in, the
            // stored callback is all that changes.
            if (!_isLogin)
            {
                SubmitLogin(imageCode);
            }
        }
        public override Image ReGetImageCode()
        {
            Random r = new Random();
            // The random times parameter makes each request a new URL, so a new image is returned.
            // The path is resolved against loginUrl, so this relies on LoginProc having formatted
            // it already.
            return PostHelper.GetImage(GetContextUrl(loginUrl, "/RandomNumber?times=" + r.Next()), CurUrl, null);
        }
        public override void ReGetImageCode(System.Action<Image> callback)
        {
            callback(ReGetImageCode());
        }
        public override bool CheckLogin()
        {
            // The session counts as valid if the sale publish page shows the property-name label
            // that marks the publish form. This is the same marker PostHouseData looks for.
            return CheckLogin(sellUrl, "物业名称：");
        }
        protected override void PostHouseData()
        {
            // Picks the publish page for the listing type. Links found by ReGetUrl are used as
            // they are; otherwise the templates are filled with CityId, fromCityId and siteId.
            if (isFindUrl)
            {
                if (CurrentHouseData.DataType == HouseDataType.SaleData)
                {
                    CurUrl = sellUrl;
                }
                else
                {
                    CurUrl = rentUrl;
                }
            }
            else
            {
                if (CurrentHouseData.DataType == HouseDataType.SaleData)
                {
                    CurUrl = string.Format(sellUrl, CityId, fromCityId, siteId);
                }
                else
                {
                    CurUrl = string.Format(rentUrl, CityId, fromCityId, siteId);
                }
            }
            // The estate lookup reply is a '|'-separated record. Index 0 and 1 fill the
            // property-name inputs, 2 the road, and 4 and 5 the district and board selects, so a
            // usable reply needs at least six parts. An empty reply means the estate name was not
            // recognised.
            string areaTxt = InitialAreaInfo();
            if (string.IsNullOrEmpty(areaTxt))
            {
                PostNext("请确正输入小区名称！");
                return;
            }
            else
            {
                string[] areaInfo = areaTxt.Split('|');
                string body = PostHelper.DownloadString(CurUrl);
                if (!string.IsNullOrEmpty(body))
                {
                    // Without the property-name label, the page is not the publish form (for
                    // example, an expired session), so the page is logged and a form error is
                    // reported.
                    if (body.Contains("物业名称："))
                    {
                        string formHtml = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                        curPage = HousePostWebPage.Create(formHtml);
                        foreach (HtmlElement elem in curPage.Form.GetElementsByTagName("div"))
                        {
                            string className = elem.GetAttributeString("class", "");
                            if (className != "publishList")
                            {
                                continue;
                            }
                            // Plain spaces, no-break spaces, ideographic spaces and literal &nbsp;
                            // are removed, so labels match however the page pads them.
                            string strText = elem.Text.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "").Replace("&nbsp;", "");
                            // Each publishList block holds one labelled field group. The matches
                            // below look for the label text and then fill the inputs or selects of
                            // that block in the order they appear.
                            if (strText.Contains("CRM盘编："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.UserDefineCode);
                                continue;
                            }
                            if (strText.Contains("物业名称："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputs[0], areaInfo[0]);
                                curPage.SetFieldValue(inputs[1], areaInfo[1]);
                                continue;
                            }
                            if (strText.Contains("盘源类型："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                // Property-type radio: "1" only for a new house being sold, "2"
                                // for everything else, including every rental.
                                string value = "2";
                                if (CurrentHouseData.DataType == HouseDataType.SaleData)
                                {
                                    if (CurrentHouseData.IsNewHouse)
                                        value = "1";
                                }
                                curPage.SelectedRadioByValue(inputs[0], value, 1);
                                continue;
                            }
                            if (strText.Contains("物业类型："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SelectedRadioByParentNextText(inputs[0], CurrentHouseData.SubTypeName);
                                continue;
                            }
                            if (strText.Contains("区域板块："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("select");
                                curPage.SetFieldValue(inputs[0], areaInfo[4]);
                                curPage.SetFieldValue(inputs[1], areaInfo[5]);
                                continue;
                            }
                            if (strText.Contains("所在路段："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputs[0], areaInfo[2]);
                                continue;
                            }
                            if (strText.Contains("详细地址："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(CurrentHouseData.Address, 80));
                                continue;
                            }
                            if (strText.Contains("楼层："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                // Two inputs: the listing's own floor first, then the building's
                                // total number of floors.
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                                curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                                continue;
                            }
                            if (strText.Contains("物业户型："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("select");
                                HouseType houseType = CurrentHouseData.HouseType;
                                // The four selects are rooms, halls, toilets and balconies, each
                                // chosen by the count written as a number.
                                curPage.SetSelectByValue(inputs[0], houseType.RoomCount.ToString(), 1);
                                curPage.SetSelectByValue(inputs[1], houseType.OfficeCount.ToString(), 1);
                                curPage.SetSelectByValue(inputs[2], houseType.ToiletCount.ToString(), 1);
                                curPage.SetSelectByValue(inputs[3], houseType.BalconyCount.ToString(), 1);
                                continue;
                            }
                            if (strText.Contains("物业面积："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
                                continue;
                            }
                            // The same price input appears under the sale label or the rent label,
                            // depending on which page was loaded.
                            if (strText.Contains("物业售价：")
                                || strText.Contains("物业租价："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                                continue;
                            }
                            if (strText.Contains("楼龄："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                // The form asks for a year, so the house age is turned into one by
                                // subtracting it from the current year. An age of 10 gives the
                                // year ten years before the current one.
                                curPage.SetFieldValue(inputs[0], (DateTime.Now.Year - CurrentHouseData.HouseAge).ToString());
                                continue;
                            }
                            if (strText.Contains("朝向："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SelectedRadioByParentNextText(inputs[0], CurrentHouseData.ShortHouseOri);
                                continue;
                            }
                            if (strText.Contains("装修情况："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                string decoration = CurrentHouseData.ShortGanjiFitmentType;
                                // Finish names are mapped to the site's wording: "简" (simple)
                                // becomes "普通" (ordinary), and "精" (fine) becomes "新" (new). Any
                                // other value is matched as it is.
                                switch (decoration)
                                {
                                    case "简":
                                        decoration = "普通";
                                        break;
                                    case "精":
                                        decoration = "新";
                                        break;
                                }
                                curPage.SelectedRadioByParentNextText(inputs[0], decoration);
                                continue;
                            }
                            if (strText.Contains("房产证："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                // Title-deed radio: "1" when the deed is over five years old,
                                // otherwise "0".
                                string fiveYear = CurrentHouseData.IsOverFiveYear ? "1" : "0";
                                curPage.SelectedRadioByValue(inputs[0], fiveYear);
                                continue;
                            }
                            if (strText.Contains("电梯："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                // The elevator choice is derived from the building height: more
                                // than 7 floors selects the elevator building, so 8 gives elevator
                                // and 7 gives stairs.
                                string evle = "楼梯楼";
                                if (CurrentHouseData.HouseFloor.FloorNum > 7)
                                    evle = "电梯楼";
                                curPage.SelectedRadioByParentNextText(inputs[0], evle);
                                continue;
                            }
                            if (strText.Contains("房屋性质："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                curPage.SelectedRadioByParentNextText(inputs[0], CurrentHouseData.Jyxz);
                                continue;
                            }
                            if (strText.Contains("房屋标题："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                // The title is limited to 24 with CrawlHelper.SubString, and the
                                // address above to 80.
                                curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(CurrentHouseData.Title, 24));
                                continue;
                            }
                            if (strText.Contains("房源分类："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                List<string> ht = new List<string>();
                                // The category checkboxes get the main kind (second-hand for sale,
                                // rental otherwise) plus the sub-type name. A sub-type of "求购"
                                // (wanted) is ticked as "一手房" (new home) instead.
                                if (CurrentHouseData.DataType == HouseDataType.SaleData)
                                    ht.Add("二手房");
                                else
                                    ht.Add("租房");
                                if (CurrentHouseData.SubTypeName == "求购")
                                    ht.Add("一手房");
                                else
                                    ht.Add(CurrentHouseData.SubTypeName);
                                curPage.SelectedCheckboxByParentText(inputs[0], ht, false);
                                continue;
                            }
                            if (strText.Contains("房屋标签："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                string tagIds = "";
                                // Every tag checkbox is ticked. tagIds is overwritten on each
                                // pass, so the value sent in tagids is what the last input's
                                // onclick markup yields between "this,'" and "'".
                                foreach (HtmlElement item in inputs)
                                {
                                    curPage.GetFieldByHtmlElement(item).Checked = true;
                                    CrawlHelper.TrySubString(item.HTML, "this,'", "'", out tagIds);
                                }
                                curPage.SetValue("tagids", tagIds);
                                continue;
                            }
                            if (strText.Contains("我的专题："))
                            {
                                List<HtmlElement> inputs = elem.GetElementsByTagName("input");
                                string tagIds = "";
                                // Same treatment for the topic checkboxes, with the result sent as
                                // catids.
                                foreach (HtmlElement item in inputs)
                                {
                                    curPage.GetFieldByHtmlElement(item).Checked = true;
                                    CrawlHelper.TrySubString(item.HTML, "this,'", "'", out tagIds);
                                }
                                curPage.SetValue("catids", tagIds);
                                continue;
                            }
                        }
                        // These fields are set after the loop, so they take precedence over
                        // anything a block set for the same names: the description, the CRM flag,
                        // status 1, and countprivate.
                        curPage.SetValue("propJour.content", CurrentHouseData.Content);
                        curPage.SetValue("crmFlag", "true");
                        curPage.SetValue("propJour.status", "1");
                        curPage.SetValue("countprivate", "1");
                        // Images are uploaded before the form is posted, because UploadImages
                        // writes the returned picture ids into curPage.
                        UploadImages(body);
                        string url = curPage.Form.GetAttributeString("action", string.Empty);
                        // The form's action may be relative, so it is resolved against the publish
                        // page it came from.
                        url = GetContextUrl(CurUrl, url);
                        bool isPost = PostHelper.UploadData(url, CurUrl, curPage, header, out body);
                        if (!string.IsNullOrEmpty(body))
                        {
                            // "房评成功" in the reply is the success marker. The list page is then
                            // read to learn the new listing's id and URL.
                            if (body.Contains("房评成功"))
                            {
                                string refreshUrl = string.Empty;
                                if (isFindUrl)
                                {
                                    if (CurrentHouseData.DataType == HouseDataType.SaleData)
                                        refreshUrl = selMageUrl;
                                    else
                                        refreshUrl = rentMaUrl;
                                }
                                else
                                {
                                    if (CurrentHouseData.DataType == HouseDataType.SaleData)
                                        refreshUrl = string.Format(selMageUrl, CityId, fromCityId, siteId);
                                    else
                                        refreshUrl = string.Format(rentMaUrl, CityId, fromCityId, siteId);
                                }
                                string result = string.Empty;
                                PostHelper.DownloadString(refreshUrl, CurUrl, header, out body, out result);
                                // If the management link reports the page as deleted or missing, a
                                // second list path is used instead, built from fromCityId and the
                                // listing type and resolved against the publish page.
                                if (body.Contains("被删除或不存在"))
                                {
                                    if (CurrentHouseData.DataType == HouseDataType.SaleData)
                                        refreshUrl = string.Format("/admin/ebayManage/queryPropJour.do?cityId={0}&salesType=S", fromCityId);
                                    else
                                        refreshUrl = string.Format("/admin/ebayManage/queryPropJour.do?cityId={0}&salesType=R", fromCityId);
                                    refreshUrl = GetContextUrl(CurUrl, refreshUrl);
                                    PostHelper.DownloadString(refreshUrl, CurUrl, header, out body, out result);
                                }
                                string curUrl = null;
                                string id = null;
                                // When the list page has a search form, it is resubmitted with
                                // orderBy set to "cdesc", and the reply becomes the page that is
                                // searched for the listing.
                                formHtml = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                                if (formHtml != null)
                                {
                                    curPage = HousePostWebPage.Create(formHtml);
                                    curPage.SetValue("orderBy", "cdesc");
                                    url = GetContextUrl(refreshUrl, curPage.Form.GetAttributeString("action", ""));
                                    PostHelper.PostForm(url, refreshUrl, curPage, null, ref body);
                                }

                                HtmlDocument document = HtmlDocument.Create(body);
                                foreach (HtmlElement item in document.GetElementsByTagName("a"))
                                {
                                    string strCacheaUrl = item.GetAttributeString("href", string.Empty);
                                    // The first link containing prop/view/ is taken as the new
                                    // listing. Its id is the text between prop/view/ and .html in
                                    // the first such occurrence in the page body. If there is no
                                    // such link, curUrl and id stay null.
                                    if (strCacheaUrl.Contains("prop/view/"))
                                    {
                                        CrawlHelper.TrySubString(body, "prop/view/", ".html", out id);
                                        curUrl = GetContextUrl(refreshUrl, strCacheaUrl);
                                        break;
                                    }
                                }
                                ItemPostStop(HousePostStatus.Create(true, curUrl, id));
                            }
                            else
                            {
                                // The post reply did not contain the success marker, so an error
                                // message is extracted from it, any pending image-code dialog is
                                // closed, and the run moves on to the next item.
                                string errMsg = GetErrorMessage(body, "SubmitPost:");
                                if (InputImageCodeCallbackHandler != null)
                                {
                                    InputImageCodeCallbackHandler(true, string.Empty);
                                    InputImageCodeCallbackHandler = null;
                                }
                                PostNext(errMsg);
                            }
                        }
                        else
                        {
                            PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                        }
                    }
                    else
                    {
                        LogManager.Error(Tag + "PostHouseData:" + body);
                        PostNext(StringResource.FormError);
                    }
                }
                else
                {
                    PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
        }
        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="body"></param>
        /// <param name="flag"></param>
        private string GetErrorMessage(string body, string flag)
        {
            // Tries, in order: the text of a single-quoted alert, then a double-quoted alert, then
            // the whole body if it is under 50 characters, then every list item containing a
            // full-width "！". Each line is prefixed with " ，", so items "A！" and "B！" give " ，A！
            // ，B！". If nothing is found, the generic form error is used.
            string errMsg = null;
            LogManager.Error(Tag + flag + ":" + body);
            CrawlHelper.TrySubString(body, "alert('", "'", out errMsg);
            if (string.IsNullOrEmpty(errMsg))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", out errMsg);
            }
            if (string.IsNullOrEmpty(errMsg))
            {
                if (body.Length < 50)
                {
                    errMsg = body;
                }
                else
                {
                    HtmlDocument document = HtmlDocument.Create(body);
                    List<HtmlElement> elems = document.GetElementsByTagName("li");
                    foreach (HtmlElement item in elems)
                    {
                        if (item.Text.Contains("！"))
                        {
                            errMsg += " ，" + item.Text.Trim();
                        }
                    }
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        errMsg = StringResource.FormError;
                    }
                }
            }
            return errMsg;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="body"></param>
        private void UploadImages(string body)
        {
            string rootPath = string.Empty;
            // The upload page URL is taken from the TB_show script call on the publish page. The
            // journalId is read from it before the placeholders below are replaced.
            CrawlHelper.TrySubString(body, "TB_show(name, '", ",false)", out rootPath);
            string type = "1";
            // crmId may be missing and then becomes empty. buildingId, estateId and propertyName
            // are expected on the publish form.
            string crmId = curPage.GetFieldById("crmId") == null ? "" : curPage.GetFieldById("crmId").FieldValue;
            string buildingId = curPage.GetFieldById("buildingId").FieldValue;
            string estateId = curPage.GetFieldById("estateId").FieldValue;
            string propertyName = curPage.GetFieldById("propertyName").FieldValue;
            string sortNum = "1";
            string savePic_flag = "1";
            string pressLogFlag = "1";
            string wayFlag = "3";
            string journalId = "";
            CrawlHelper.TrySubString(rootPath, "&journalId=", "&", out journalId);
            string fileext = "*.jpg;*.gif;*.png";
            string wDir = "/common/upload/SWFUpload/swfuploadexample/";
            // The script's string concatenations are replaced with the form's values, and the id
            // slot gets type "1". The resulting page is requested once before any file is sent.
            rootPath = rootPath.Replace("'+crmId+'", crmId);
            rootPath = rootPath.Replace("'+buildingId+'", buildingId);
            rootPath = rootPath.Replace("'+estateId+'", estateId);
            rootPath = rootPath.Replace("'+id+'", type);
            string result = PostHelper.DownloadString(GetContextUrl(CurUrl, rootPath));
            List<HouseImage> allHouseImages = CurrentHouseData.AllImages;
            // Each counter is raised before its upload, so field names are numbered from 1. At
            // most 3 layout images, 10 interior images and 5 estate images are sent; any extra
            // ones are skipped.
            int roomIndex = 0, housesIndex = 0, otherIndex = 0;
            foreach (HouseImage item in allHouseImages)
            {
                // The type value sent with the upload is "1" for a floor plan, "2" for an interior
                // photo, and "3" for an estate photo.
                if (item.ImageType == HouseImageEnum.HouseShow)//格局图
                {
                    if (housesIndex > 2)
                        continue;
                    ++housesIndex;
                    type = "1";
                }
                else if (item.ImageType == HouseImageEnum.HouseImage)//室内图
                {
                    if (roomIndex > 9)
                        continue;
                    ++roomIndex;
                    type = "2";
                }
                else if (item.ImageType == HouseImageEnum.EstateImage)
                {
                    if (otherIndex > 4)
                        continue;
                    ++otherIndex;
                    type = "3";
                }
                string rootURL = GetContextUrl(CurUrl, string.Format("/pic/ajaxUpload.do"));
                Dictionary<string, string> values = new Dictionary<string, string>();
                values.Add("Filename", Path.GetFileName(item.LocalImage));
                values.Add("Upload", "Submit Query");
                values.Add("folder", wDir);
                values.Add("propertyName", propertyName);
                values.Add("journalId", journalId);
                values.Add("wayFlag", wayFlag);
                values.Add("savePic_flag", savePic_flag);
                values.Add("type", type);
                values.Add("pressLogFlag", pressLogFlag);
                values.Add("fileext", fileext);
                values.Add("sortNum", sortNum);
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers["User-Agent"] = "Shockwave Flash";
                headers["Accept-Encoding"] = "gzip,deflate,sdch";
                // Each file goes to /pic/ajaxUpload.do as the filedata1 part, with the folder,
                // journal and type values above and browser-plugin style headers, and the upload
                // page as the referrer.
                string value = UploadImage(item, values, headers, rootURL, rootPath, "filedata1", "application/octet-stream");
                // A usable reply has the form "path;id". For example, "p/a.jpg;123" gives ret[0]
                // "p/a.jpg" and ret[1] "123". Replies without a semicolon leave the form
                // unchanged.
                if (!string.IsNullOrEmpty(value) && value.Contains(";"))
                {
                    string[] ret = value.Split(';');
                    if (item.ImageType == HouseImageEnum.HouseShow)//格局图
                    {
                        // The picture id goes into the numbered slot for its kind, for example
                        // jiange_pic1_picid for the first floor plan.
                        curPage.SetValue("jiange_pic" + housesIndex + "_picid", ret[1]);
                    }
                    else if (item.ImageType == HouseImageEnum.HouseImage)//室内图
                    {
                        curPage.SetValue("room_pic" + roomIndex + "_picid", ret[1]);
                        // The path of the first interior image becomes the listing's display
                        // picture.
                        if (roomIndex == 1)
                            curPage.SetValue("propJour.displayPicPath", ret[0]);
                    }
                    else if (item.ImageType == HouseImageEnum.EstateImage)
                    {
                        // Estate images use the _content field of their slot rather than _picid.
                        curPage.SetValue("xiaoqu_pic" + otherIndex + "_content", ret[1]);
                    }
                }
            }
        }
        /// <summary>
        /// 初使化该地区所在的城市和版块等信息
        /// </summary>
        /// <returns></returns>
        private string InitialAreaInfo()
        {
            try
            {
                // The estate name is URL-encoded as GB2312 to match the site's encoding and sent
                // with fromCityId. The raw reply is the '|'-separated record that PostHouseData
                // splits.
                string result = PostHelper.DownloadString(GetContextUrl(CurUrl, "/admin/estateManage/queryEstateForAjax.do?cityId=" + fromCityId + "&q=" + HttpUtility.UrlEncode(CurrentHouseData.AreaName, Encoding.GetEncoding("gb2312"))));
                return result;
            }
            catch
            {
                // Any failure of the lookup gives an empty string, which PostHouseData reports as
                // an unknown estate name.
                return "";
            }
        }
        /// <summary>
        /// 远程删除数据
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            // A listing can only be taken down when its remote id is known.
            if (string.IsNullOrEmpty(CurDataRefId))
                return false;
            string url = "http://ia." + CityId + ".mytophome.com/admin/newsalerent/toInval.do?id=" + CurDataRefId + "&cityId=" + fromCityId + "&ppage=50&count=10&salesType=S&sar.agentTitle=0&siteId=3427";
            string result = string.Empty;
            HousePostWebPage page = new HousePostWebPage();
            // Posts an empty form to the invalidate endpoint. A reply that contains the list-page
            // URL, or "成功" (success), counts as done; anything else is logged.
            PostHelper.PostForm(url, url, page, header, ref result);
            if (result.Contains("mytophome.com/admin/newsalerent/queryPropJour.do") || result.Contains("成功"))
            {
                return true;
            }
            else
            {
                LogManager.Error(Tag + "RemoteDeleteHouseData:" + result);
                return false;
            }
        }
        /// <summary>
        /// 下架
        /// </summary>
        protected override void DeleteHouseData()
        {
            // Reports the outcome of the remote take-down: "下架成功" (taken down) on success, "下架失败"
            // (take-down failed) otherwise.
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, "下架成功", string.Empty));
            }
            else
            {
                PostNext("下架失败");
            }
        }
        /// <summary>
        /// 重刷
        /// </summary>
        protected override void RefreshHouseData()
        {
            // Posts an empty form to the re-promote endpoint for the current listing id. curPage
            // is replaced by this empty form.
            string url = "http://ia." + CityId + ".mytophome.com//admin/newsalerent/rePromote.do?id=" + CurDataRefId + "&cityId=" + fromCityId + "&siteId=3427&ppage=0&count=10&sar.agentTitle=0";
            string value = string.Empty;
            curPage = new HousePostWebPage();
            PostHelper.PostForm(url, url, curPage, header, ref value);
            // "成功" (success) in the reply means the refresh worked. Otherwise the text of a
            // single-quoted alert is reported, falling back to "刷新失败" (refresh failed) when it is
            // empty.
            if (value.Contains("成功"))
            {
                ItemPostStop(HousePostStatus.Create(true, "刷新成功", string.Empty));
            }
            else
            {
                string errMsg = string.Empty;
                CrawlHelper.TrySubString(value, "alert('", "'", out errMsg);
                if (errMsg == "")
                    errMsg = "刷新失败";

                PostNext(errMsg);
            }
        }
    }
}
