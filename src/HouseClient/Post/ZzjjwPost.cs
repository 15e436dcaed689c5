/*
 * Logs in to a house-listing site with a phone number and password, fills that site's sell or rent
 * publish form from the current house data, uploads its images and submits it, then reads the
 * member's listing page to find the new listing's link and id. It can also delete a remote listing
 * by its stored id. The parsed form in curPage is the shared state: LoginProc fills a login form
 * into it, and PostHouseData replaces it with the publish form before GetAreaInfo and UploadImages
 * write into it, so those two must run after the form is parsed. The session id used by the
 * uploads is scraped from the publish page in the same call. Every failure passes a message from
 * GetErrorMessage to PostNext.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Openlab.Utils.Html;
using System.IO;

namespace HouseClient
{
    public class ZzjjwPost:HousePostBase
    {
        /// <summary>
        /// Prefix for the log entries that GetErrorMessage writes.
        /// </summary>
        private string Tag = "ZzjjwPost.";
        /// <summary>
        /// Form currently being filled; GetAreaInfo, UploadImages and the label loop all assume
        /// PostHouseData has already set it.
        /// </summary>
        private HousePostWebPage curPage = null;
        private string loginUrl = "http://esf.zzjjw.cn/Login/index.html";
        private string sellUrl = "http://esf.zzjjw.cn/Member/publishHouse.html";
        private string rentUrl = "http://esf.zzjjw.cn/Member/publishRent.html";
        /// <summary>
        /// Set only when RemoteDeleteHouseData fails, and read by DeleteHouseData to report why.
        /// </summary>
        private string mErrMsg = null;
        /// <summary>
        /// Cleared at the start of each GetAreaInfo call; an empty value after the lookup aborts
        /// the post.
        /// </summary>
        private string areaId = string.Empty;
        /// <summary>
        /// Scraped from the publish page and sent with every image upload; if the marker is not
        /// found, the previous value is kept.
        /// </summary>
        private string phpSessionId = string.Empty;
        /// <summary>
        /// Pages are sent and read as UTF-8 through the base constructor.
        /// </summary>
        public ZzjjwPost()
            : base(Encoding.UTF8)
        {

        }
        protected override void LoginProc()
        {
            // The user name must be exactly 11 digits starting with 1, e.g. "13800000000" matches
            // but "+8613800000000" does not; a non-matching name fails without any request.
            Regex regPhone = new Regex(@"^1\d{10}$");
            if (regPhone.IsMatch(CurrentSiteUser.UserName))
            {
                string body;
                // The login page is fetched first so that its form, with any hidden fields, is
                // parsed and posted back with only these three values changed.
                body = PostHelper.DownloadString(loginUrl, loginUrl);
                curPage = HousePostWebPage.Create(body);
                curPage.SetValue("phone", CurrentSiteUser.UserName);
                curPage.SetValue("password", CurrentSiteUser.Password);
                curPage.SetValue("to", "log");
                // The form action may be relative, so it is resolved against the login page URL.
                string url = curPage.Form.GetAttributeString("action", string.Empty);
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers["Accept"] = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                url = HousePostBase.GetContextUrl(loginUrl, url);
                PostHelper.PostForm(url, loginUrl, curPage, headers, out body);
                // Login success is judged only by a marker text in the response body; any other
                // response is reported as a wrong user name or password.
                if (body.Contains("登录成功"))
                {
                    LoginCallback(true, string.Empty);
                }
                else
                {
                    LoginCallback(false, StringResource.LoginErrorUser);
                }
            }
            else
            {
                LoginCallback(false, "请输入正确的手机号");
            }
        }

        /// <summary>
        /// Logs the whole body, then takes the first message it finds: a single-quoted alert
        /// argument, a double-quoted one, the whole body if it is under 50 characters, the text of
        /// the first div with class center-inner, the text of the first table with class tabmain
        /// without its heading text, and finally the generic form error.
        /// </summary>
        private string GetErrorMessage(string body, string flag)
        {
            string msg = null;
            LogManager.Error(Tag + flag+":"+body);
            // For a body containing alert('x'); this yields x; msg stays empty if the markers are
            // missing.
            CrawlHelper.TrySubString(body, "alert('", "'", ref msg);
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref msg);
            }
            if (string.IsNullOrEmpty(msg))
            {
                // A short reply such as a bare status word is used verbatim; an empty body gives
                // an empty message rather than the generic one.
                if (body.Length < 50)
                {
                    msg = body;
                }
                else
                {
                    HtmlDocument doc = HtmlDocument.Create(body);
                    List<HtmlElement> es = doc.GetElementsByTagName("div");
                    foreach (HtmlElement e in es)
                    {
                        // The class is compared as a whole string, so a div with a second class
                        // does not match.
                        if (e.CssClass == "center-inner")
                        {
                            msg = e.Text.Trim();
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(msg))
                    {
                        es = doc.GetElementsByTagName("table");
                        foreach (HtmlElement e in es)
                        {
                            if (e.CssClass == "tabmain")
                            {
                                msg = e.Text.Replace("提示信息", "").Trim();
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = StringResource.FormError;
                    }
                }
            }
            return msg;
        }

        public override bool CheckLogin()
        {
            // Uses the sell publish page and the same label text that PostHouseData checks for
            // before it fills the form.
            return CheckLogin(sellUrl, "小区名称");
        }
        protected override void DeleteHouseData()
        {
            // On success the item stops with a success status carrying no URL or id; on failure
            // the message stored by RemoteDeleteHouseData is passed on.
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
            }
            else
            {
                PostNext(mErrMsg);
            }
        }
        protected override bool RemoteDeleteHouseData()
        {
            // The endpoint follows the data type and the stored id is appended as is, e.g. id 123
            // on a sell item gives deleteSecond.action?id=123.
            string url = CurrentHouseData.DataType == HouseDataType.Sell ? "http://www.zzjjw.cn/agent/deleteSecond.action?id=" : "http://www.zzjjw.cn/agent/deleteRent.action?id=";
            url += CurDataRefId;
            string refUrl = CurrentHouseData.DataType == HouseDataType.Sell ? "http://www.zzjjw.cn/agent/listSecond.action?kind=0" : "http://www.zzjjw.cn/agent/listRent.action?kind=0";
            string body = PostHelper.DownloadString(url, refUrl);
            // Success is judged by the final URL after redirects landing on a list page, not by
            // the body.
            if (PostHelper.Url.Contains("agent/list"))
            {
                return true;
            }
            else
            {
                mErrMsg = GetErrorMessage(body, "RemoteDeleteHouseData:");
                return false;
            }
        }

        /// <summary>
        /// Looks up the community id by the house's area name through an autocomplete endpoint and
        /// writes both the id and the name into the form.
        /// </summary>
        private void GetAreaInfo()
        {
            areaId = string.Empty;
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["Accept"] = "application/json, text/javascript, */*; q=0.01";
            headers["X-Requested-With"] = "XMLHttpRequest";
            string body = string.Empty;
            string body2 = null;
            // The headers make the request look like an XMLHttpRequest; body2 is the output that
            // gets parsed.
            PostHelper.DownloadString("http://esf.zzjjw.cn/Home/Home/selectCommunity.html?term=" + CurrentHouseData.AreaName, CurUrl, headers, out body2,out body);
            // Takes the first "value" string in the JSON reply, e.g. [{"value":"42"}] gives 42; no
            // match leaves areaId empty.
            CrawlHelper.TrySubString(body2, "\"value\":\"", "\"", ref areaId);
            curPage.SetValue("community-id", areaId);
            curPage.SetValue("community_name",CurrentHouseData.AreaName);
        }
        /// <summary>
        /// Uploads each image in AllImages order; the first returned id becomes the cover when the
        /// cover field is empty, and all ids are joined with "|" into picnum, so ids a, b and c
        /// give "a|b|c".
        /// </summary>
        private void UploadImages()
        {
            string uploadUrl = "http://esf.zzjjw.cn/Home/Home/uploadify.html";
            foreach (HouseImage img in CurrentHouseData.AllImages)
            {
                Dictionary<string, string> otherHeader = new Dictionary<string, string>();
                otherHeader["Filename"] = Path.GetFileName(img.LocalImage);
                // The session id scraped in PostHouseData travels in these extra fields with each
                // upload.
                otherHeader["PHPSESSID"] = phpSessionId;
                otherHeader["category"] = "fangyuan";
                otherHeader["Upload"] = "Submit Query";
                string id = UploadImage(img, otherHeader, null, uploadUrl, CurUrl, "Filedata", "application/octet-stream");
                TextField f = curPage.GetFieldByName("fengmian");
                // The cover is only set while the field is empty, so the first uploaded image
                // wins.
                if (f == null || string.IsNullOrEmpty(f.FieldValue))
                {
                    curPage.SetValue("fengmian", id);
                }
                TextField f2 = curPage.GetFieldByName("picnum");
                if (f2 == null || string.IsNullOrEmpty(f2.FieldValue))
                {
                    curPage.SetValue("picnum", id);
                }
                else
                {
                    // Later ids are appended to the existing field value with a "|" separator.
                    f2.FieldValue += "|" + id;
                }
            }
        }
        protected override void PostHouseData()
        {
            // CurUrl also serves as the referer for the area lookup, the uploads and the form
            // post.
            CurUrl = CurrentHouseData.DataType == HouseDataType.Sell ? sellUrl : rentUrl;
            string body = PostHelper.DownloadString(CurUrl, CurUrl);
            // The marker label text is only present when the publish form is shown; otherwise an
            // error is taken from the page.
            if (body.Contains("小区名称"))
            {
                string formBody = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                curPage = HousePostWebPage.Create(formBody);
                curPage.SetValue("name", CurrentHouseData.Title);
                // Must run before UploadImages, which sends this value.
                CrawlHelper.TrySubString(body, "\"PHPSESSID\": \"", "\"", ref phpSessionId);
                GetAreaInfo();
                // Without a community id the item is not submitted.
                if (string.IsNullOrEmpty(areaId))
                {
                    PostNext(StringResource.AreaError);
                    return;
                }
                // Each div whose class contains form-group is matched by its label: the first
                // label's text, else the first span's, else the whole div text, with ordinary,
                // non-breaking and ideographic spaces removed.
                foreach (HtmlElement li in curPage.Form.GetElementsByTagName("div"))
                {
                    string lidiv = li.CssClass;
                    if (string.IsNullOrEmpty(lidiv) || !lidiv.Contains("form-group"))
                    {
                        continue;
                    }
                    string lbl = null;
                    List<HtmlElement> labels = li.GetElementsByTagName("label");
                    if (labels.Count > 0)
                    {
                        lbl = labels[0].Text;
                    }
                    if (string.IsNullOrEmpty(lbl))
                    {
                        List<HtmlElement> spans = li.GetElementsByTagName("span");
                        if (spans.Count > 0)
                        {
                            lbl = spans[0].Text;
                        }
                    }
                    if (string.IsNullOrEmpty(lbl))
                    {
                        lbl = li.Text;
                    }
                    lbl = lbl.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");
                    // Branches test substrings in order, so the first keyword found in a label
                    // decides which inputs are filled.
                    if (lbl.Contains("户型"))
                    {
                        // The five inputs are filled in order with rooms, office, kitchen, toilet
                        // and balcony counts; the row must have at least five inputs.
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        HouseType ht = CurrentHouseData.HouseType;
                        curPage.SetFieldValue(inputs[0], ht.RoomCount.ToString());
                        curPage.SetFieldValue(inputs[1], ht.OfficeCount.ToString());
                        curPage.SetFieldValue(inputs[2], ht.CookroomCount.ToString());
                        curPage.SetFieldValue(inputs[3], ht.ToiletCount.ToString());
                        curPage.SetFieldValue(inputs[4], ht.BalconyCount.ToString());
                        continue;
                    }
                    else if (lbl.Contains("有效期"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("select");
                        curPage.SetSelectByText(inputs[1], CurrentHouseData.ShortGanjiFitmentType, 1);
                    }
                    else if (lbl.Contains("面积"))
                    {
                        // The first input of this row takes the build area and the second the
                        // price.
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
                        curPage.SetFieldValue(inputs[1], CurrentHouseData.Price.ToString());
                    }
                    else if (lbl.Contains("房源类型"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SelectRadioByNextText(inputs[0], CurrentHouseData.SubTypeName, 0);
                    }
                    else if (lbl.Contains("属性"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("select");
                        // The first select is chosen by orientation text; when the row has more
                        // selects, the second takes the structure and the third the house age.
                        curPage.SetSelectByText(inputs[0], CurrentHouseData.ShortHouseOri, 1);
                        if (inputs.Count > 1)
                        {
                            curPage.SetSelectByText(inputs[1], CurrentHouseData.Jzjg, 1);
                            curPage.SetSelectByText(inputs[2], CurrentHouseData.HouseAge.ToString(), 1);
                        }
                    }
                    else if (lbl.Contains("楼层"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                        curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                    }
                    else if (lbl.Contains("标题"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.Title);
                    }
                    else if (lbl.Contains("价格"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                    }
                    else if (lbl.Contains("具体地址"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.Address);
                    }
                    else if (lbl.Contains("建筑年代"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseAge.ToString());
                    }
                    else if (lbl.Contains("配套设施"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        // Checkboxes from the third input on are ticked by the text that follows
                        // them, matched against HouseHave.
                        curPage.SelectedCheckboxByNextText(inputs[2], CurrentHouseData.RentData.HouseHave,false);
                    }
                    else if (lbl.Contains("房源描述"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("textarea");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.Content);
                    }
                    else if (lbl.Contains("联系人"))
                    {
                        List<HtmlElement> inputs = li.GetElementsByTagName("input");
                        // The contact row takes the display name and then the mobile number.
                        curPage.SetFieldValue(inputs[0], DisplayName);
                        curPage.SetFieldValue(inputs[1], MobileNo);
                        continue;
                    }
                }
                // Images are uploaded after the fields are filled and before submission, since
                // their ids go into form fields.
                UploadImages();
                string url = curPage.Form.GetAttributeString("action", string.Empty);
                url = HousePostBase.GetContextUrl(CurUrl, url);
                PostHelper.PostForm(url, CurUrl, curPage, null, out body);
                // Success is accepted either from a marker text in the body or from a redirect to
                // a list page.
                if (body.Contains("发布成功") || PostHelper.Url.Contains("agent/list"))
                {
                    string houseId = null;
                    string refUrl = null;
                    this.CurUrl = CurrentHouseData.DataType == HouseDataType.Sell ? "http://esf.zzjjw.cn/Member/secondHouseList/sale/-1.html" : "http://esf.zzjjw.cn/Member/rentList/sale/-1.html";
                    string start = CurrentHouseData.DataType == HouseDataType.Sell ? "/resource/" : "/rent/";
                    // Fetches the member's list of the same type to find the listing just created.
                    body = PostHelper.DownloadString(CurUrl);
                    HtmlDocument doc = HtmlDocument.Create(body);
                    foreach (HtmlElement li in doc.GetElementsByTagName("a"))
                    {
                        string href = li.GetAttributeString("href", string.Empty);
                        // The first link whose href starts with the type's path (case-insensitive)
                        // or whose text is the edit label is taken; its URL is resolved against
                        // the final page URL and the id is cut from it.
                        if (href.ToLower().StartsWith(start) || li.Text == "修改")
                        {
                            refUrl = HousePostBase.GetContextUrl(PostHelper.Url, href);
                            houseId = HouseIdHelper.Substring(refUrl, '/', '.');
                            break;
                        }
                    }
                    // If no link matches, the post still stops as a success, with null URL and id.
                    ItemPostStop(HousePostStatus.Create(true, refUrl, houseId));
                }
                else
                {
                    // The flag differs from the one below so the log shows whether the submit or
                    // the form load failed.
                    string msg = GetErrorMessage(body, "PostHouseData2:");
                    PostNext(msg);
                }
            }
            else
            {
                string msg = GetErrorMessage(body, "PostHouseData:");
                PostNext(msg);
            }
        }
    }
}
