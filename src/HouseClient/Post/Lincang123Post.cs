/*
 * Posts one house listing to a single forum site through the HousePostBase workflow. LoginProc
 * fetches the home page and an AJAX login fragment, fills in the site user's name and password,
 * and reports the outcome through LoginCallback. PostHouseData waits, finds the new-thread link
 * for the listing's category and checks the site's posting quotas. It then fills the form row by
 * row from CurrentHouseData, uploads up to three images and hands off to SubmitPost, which ends in
 * ItemPostStop on success, a captcha prompt, or PostNext with an error. The fields curPage, CurUrl
 * and imageCodeName carry state from PostHouseData into SubmitPost, InputImageCodeCallback and
 * ReGetImageCode, and a not-logged-in reply triggers one fresh login guarded by isRelogin.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseCommon;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Web;
using System.Threading;

namespace HouseClient
{
    /// <summary>
    /// Site-specific poster; the site's pages are decoded and forms encoded as GBK through the
    /// encoding passed to the base constructor.
    /// </summary>
    public class Lincang123Post : HousePostBase
    {
        const string baseUrl = "http://www.lincang123.com/";
        /// <summary>
        /// Prefix for log entries, joined with a method tag such as "LoginProc:" or "submit:" so
        /// logged bodies can be traced to their step.
        /// </summary>
        string Tag = "Lincang123Post.";
        /// <summary>
        /// Last parsed form: the login form while LoginProc runs, then the new-thread form from
        /// PostHouseData, which SubmitPost, InputImageCodeCallback and ReGetImageCode read.
        /// </summary>
        HousePostWebPage curPage = null;
        /// <summary>
        /// Requests the login form as an AJAX fragment; the reply wraps the form HTML in a CDATA
        /// section that LoginProc cuts out.
        /// </summary>
        string loginUrl = "http://www.lincang123.com/member.php?mod=logging&action=login&infloat=yes&handlekey=login&inajax=1&ajaxtarget=fwin_content_login";
        /// <summary>
        /// Forum list page; it is scanned for new-thread links and also serves as the base for
        /// resolving relative URLs.
        /// </summary>
        string xinxiPostUrl = "http://www.lincang123.com/forum-10-1.html";
        /// <summary>
        /// Name of the captcha input found in the posting form, or null when the form has no
        /// captcha row; reset at the start of each PostHouseData.
        /// </summary>
        string imageCodeName = null;
        /// <summary>
        /// Allows only one automatic relogin between successful form loads; set before the relogin
        /// and cleared once the posting form is recognized.
        /// </summary>
        bool isRelogin = false;

        public Lincang123Post()
            : base(Encoding.GetEncoding("gbk"))
        {
        }

        protected override void LoginProc()
        {
            // The home page is requested first, before the login fragment is requested with the
            // home page as referrer; its body is discarded.
            string body = this.PostHelper.DownloadString(baseUrl);
            CurUrl = loginUrl;

            body = this.PostHelper.DownloadString(CurUrl, baseUrl);

            if (!string.IsNullOrEmpty(body))
            {
                string cdata = null;
                // Only the text between "CDATA[" and "]]>" is parsed as the login form.
                CrawlHelper.TrySubString(body, "CDATA[", "]]>", out cdata);
                curPage = HousePostWebPage.Create(cdata);
                curPage.SetValue("username", this.CurrentSiteUser.UserName);
                curPage.SetValue("password", this.CurrentSiteUser.Password);

                // The form's action is resolved against the login URL, and "&inajax=1" is appended
                // so the reply comes back as an AJAX fragment again.
                string url = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
                this.PostHelper.PostForm(url + "&inajax=1", CurUrl, curPage, null, out body);

                if (!string.IsNullOrEmpty(body))
                {
                    // Success is recognised only by text markers in the reply (a logout link or
                    // welcome-back text), not by a status code.
                    if (body.Contains("退出") || body.Contains("欢迎您回来"))
                    {
                        this.LoginCallback(true, string.Empty);
                    }
                    else
                    {
                        string lMsg = null;
                        // The site's own message is taken from the argument of the
                        // errorhandle_login('...') script call; when that is absent and nothing
                        // was extracted, the raw body is logged and the generic FormError text is
                        // reported.
                        if (!CrawlHelper.TrySubString(body, "errorhandle_login('", "'", out lMsg))
                        {
                            if (string.IsNullOrEmpty(lMsg))
                            {
                                LogManager.Error(Tag + "LoginProc:" + body);
                                lMsg = StringResource.FormError;
                            }
                        }

                        this.LoginCallback(false, lMsg);
                    }
                }
                else
                {
                    // An empty reply to the login post is reported as a network or service
                    // problem.
                    this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
            else
            {
                // An empty login fragment is reported the same way as an empty login reply.
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        public override bool CheckLogin()
        {
            // Passes the sortid 47 new-thread page, resolved against the list page, together with
            // the community-name label that PostHouseData also uses to recognise the posting form.
            return base.CheckLogin(GetContextUrl(xinxiPostUrl, "/forum.php?mod=post&action=newthread&fid=10&extra=page%3D1%26filter%3Dsortid%26sortid%3D47%26sortid%3D47&sortid=47"), "小区名字");
        }

        /// <summary>
        /// Each read downloads the list page again, so it should be read once per post.
        /// </summary>
        private string GetPostUrl
        {
            get
            {
                string body = this.PostHelper.DownloadString(xinxiPostUrl);
                HtmlDocument doc = HtmlDocument.Create(body);
                string url = null;

                string sTypeName = CurrentHouseData.SubTypeName;
                // Subtypes ordered below Apartment use a generic label: the sale label for
                // SecondHand data and the rent label otherwise; other subtypes match links by
                // their own SubTypeName.
                if (CurrentHouseData.SubType < HouseDataSubType.Apartment)
                {
                    if (CurrentHouseData.DataType == HouseDataType.SecondHand)
                    {
                        sTypeName = "售房";
                    }
                    else
                    {
                        sTypeName = "出租";
                    }
                }

                // The first anchor whose href contains action=newthread and whose text contains
                // the label wins; later matches are ignored.
                foreach (HtmlElement item in doc.GetElementsByTagName("a"))
                {
                    string href = item.GetAttributeString("href", string.Empty);
                    if (href.Contains("action=newthread") && item.Text.Contains(sTypeName))
                    {
                        url = GetContextUrl(xinxiPostUrl, href);
                        break;
                    }
                }

                // When no link matched, a fixed new-thread URL on the bbs host is used: sortid 47
                // for second-hand data and 46 for everything else.
                if (string.IsNullOrEmpty(url))
                {
                    if (CurrentHouseData.DataType == HouseDataType.SecondHand)
                    {
                        return "http://bbs.lincang123.com/forum.php?mod=post&action=newthread&fid=10&extra=page%3D1%26filter%3Dsortid%26sortid%3D47%26sortid%3D47&sortid=47";
                    }
                    else
                    {
                        return "http://bbs.lincang123.com/forum.php?mod=post&action=newthread&fid=10&extra=page%3D1%26filter%3Dsortid%26sortid%3D47%26sortid%3D47&sortid=46";
                    }
                }

                return url;
            }
        }

        protected override void PostHouseData()
        {
            // Every attempt waits 30 seconds first, including the rerun after an automatic
            // relogin, which adds another 20 seconds before it.
            Thread.Sleep(30000);
            string url = this.GetPostUrl;
            CurUrl = url;
            string body = this.PostHelper.DownloadString(url, url);
            // Cleared so that a captcha field name from the previous listing cannot reach this
            // submission.
            imageCodeName = null;

            if (!string.IsNullOrEmpty(body))
            {
                // The daily-limit notice ends this item at once through PostNext.
                if (body.Contains("最多能发"))
                {
                    PostNext("用户组权限：你所属的用户组每日最多能发 100 篇帖");
                    return;
                }
                int keysCount = 0;
                // Broker quota: the text after the next ">" following the label, up to the next
                // "<", is parsed as a count. With "经纪人可发布<b>5</b>" the substring is "5". A value
                // that does not parse leaves keysCount at 0, and that stops the post just like an
                // exhausted quota.
                int tmpPosi = body.IndexOf("经纪人可发布");
                if (tmpPosi > 0)
                {
                    tmpPosi = body.IndexOf(">", tmpPosi);
                    if (tmpPosi > 0)
                    {
                        tmpPosi += 1;
                        int endPosi = body.IndexOf("<", tmpPosi);
                        int.TryParse(body.Substring(tmpPosi, endPosi - tmpPosi), out keysCount);
                        if (keysCount < 1)
                        {
                            PostNext("发帖数量已达上限。");
                            return;
                        }
                    }
                }

                // The community-name label marks the real posting form; any other page is treated
                // as an error or login page in the else branch.
                if (body.Contains("小区名字"))
                {
                    isRelogin = false;
                    // The third form on the page is the one filled and submitted; the fourth is
                    // only read for the hash and uid that image uploads need.
                    string jsonForm = HousePostWebPage.GetFormHtmlByIndex(body, 2);
                    curPage = HousePostWebPage.Create(jsonForm);
                    string detailForm = HousePostWebPage.GetFormHtmlByIndex(body, 3);
                    HousePostWebPage detailPage = HousePostWebPage.Create(detailForm);
                    // Each table row's label is taken from its first th, else its first td, else
                    // the whole row text. The else-if chain below then picks the first label that
                    // matches, so the order of the checks decides rows whose text contains two
                    // labels.
                    foreach (HtmlElement ele in curPage.Form.GetElementsByTagName("tr"))
                    {
                        string tdTxt = null;
                        var tdLst = ele.GetElementsByTagName("th");
                        if (tdLst.Count > 0)
                        {
                            tdTxt = tdLst[0].Text;
                        }
                        if (string.IsNullOrEmpty(tdTxt))
                        {
                            tdLst = ele.GetElementsByTagName("td");
                            if (tdLst.Count > 0)
                            {
                                tdTxt = tdLst[0].Text;
                            }
                        }
                        if (string.IsNullOrEmpty(tdTxt))
                        {
                            tdTxt = ele.Text;
                        }

                        if (!string.IsNullOrEmpty(tdTxt))
                        {
                            if (tdTxt.Contains("所在地"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                // The location radio is chosen by comparing the text around each
                                // option with Wymc.
                                curPage.SelectedRadioByParentText(eleLst[0], CurrentHouseData.Wymc);
                            }
                            else if (tdTxt.Contains("有效期"))
                            {
                                var eleLst = ele.GetElementsByTagName("select");
                                // The validity select always receives the same fixed option value.
                                curPage.SetFieldValue(eleLst[0], "2592000");
                            }
                            else if (tdTxt.Contains("小区名字"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                curPage.SetFieldValue(eleLst[0], CurrentHouseData.Title);
                            }
                            else if (tdTxt.Contains("面积"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                curPage.SetFieldValue(eleLst[0], CurrentHouseData.BuildArea.ToString());
                            }
                            else if (tdTxt.Contains("居室"))
                            {
                                var eleLst = ele.GetElementsByTagName("select");
                                string val = CurrentHouseData.SubTypeName;
                                // Only when SubType is None is the room count mapped to a label: 1
                                // to 4 rooms get the site's labels, and any other count keeps
                                // SubTypeName.
                                if (CurrentHouseData.SubType == HouseDataSubType.None)
                                {
                                    switch (CurrentHouseData.HouseType.RoomCount)
                                    {
                                        case 1:
                                            val = "独居";
                                            break;
                                        case 2:
                                            val = "两居室";
                                            break;
                                        case 3:
                                            val = "三居室";
                                            break;
                                        case 4:
                                            val = "四居室";
                                            break;
                                    }
                                }
                                // The select is renamed to typeoption[mode] and added as a form
                                // field if absent, so the chosen option is submitted under that
                                // name; the option is then picked by its visible text.
                                eleLst[0].SetAttribute("name", "typeoption[mode]");
                                TextField lField = TextField.Create(eleLst[0]);
                                if (curPage.GetFieldByName(lField.FieldName) == null)
                                {
                                    curPage.AddField(lField);
                                }
                                curPage.SetSelectByText(eleLst[0], val);
                            }
                            else if (tdTxt.Contains("价格"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                if (eleLst.Count > 0)
                                {
                                    // Second-hand prices are scaled by 10000 before entry (45
                                    // becomes 450000); rent prices go in unchanged. A textarea in
                                    // the same row always gets the unscaled price.
                                    if (CurrentHouseData.DataType == HouseDataType.SecondHand)
                                    {
                                        curPage.SetFieldValue(eleLst[0], (CurrentHouseData.Price * 10000).ToString());
                                    }
                                    else
                                    {
                                        curPage.SetFieldValue(eleLst[0], CurrentHouseData.Price.ToString());
                                    }
                                }

                                eleLst = ele.GetElementsByTagName("textarea");
                                if (eleLst.Count > 0)
                                {
                                    curPage.SetFieldValue(eleLst[0], CurrentHouseData.Price.ToString());
                                }
                            }
                            else if (tdTxt.Contains("楼层"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                if (eleLst.Count > 0)
                                {
                                    // Floor is written as the plain number into both an input and
                                    // a textarea if the row has them.
                                    curPage.SetFieldValue(eleLst[0], CurrentHouseData.HouseFloor.ToString());
                                }

                                eleLst = ele.GetElementsByTagName("textarea");
                                if (eleLst.Count > 0)
                                {
                                    curPage.SetFieldValue(eleLst[0], CurrentHouseData.HouseFloor.ToString());
                                }
                            }
                            else if (tdTxt.Contains("房屋类型"))
                            {
                                var eleLst = ele.GetElementsByTagName("select");
                                string val = CurrentHouseData.SubTypeName;
                                // The property-type select follows the same rename-and-add pattern
                                // as the room select; data with no subtype is posted as an
                                // apartment.
                                if (CurrentHouseData.SubType == HouseDataSubType.None)
                                {
                                    val = "公寓";
                                }

                                eleLst[0].SetAttribute("name", "typeoption[property]");
                                TextField lField = TextField.Create(eleLst[0]);
                                if (curPage.GetFieldByName(lField.FieldName) == null)
                                {
                                    curPage.AddField(lField);
                                }
                                curPage.SetSelectByText(eleLst[0], val);
                            }
                            else if (tdTxt.Contains("装修情况"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");

                                // Two short fitment codes are replaced with the labels this site
                                // shows; any other code is matched against the radio text as it
                                // is.
                                string val = CurrentHouseData.ShortGanjiFitmentType;
                                switch (val)
                                {
                                    case "毛":
                                        val = "无";
                                        break;
                                    case "豪":
                                        val = "精";
                                        break;
                                }

                                curPage.SelectedRadioByParentText(eleLst[0], val, 1);
                            }
                            else if (tdTxt.Contains("交通状况"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                // Traffic condition is always set to the same fixed answer.
                                string val = "好";
                                curPage.SelectedRadioByParentText(eleLst[0], val, 1);
                            }
                            else if (tdTxt.Contains("是否中介"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                // The agency question is always answered yes.
                                curPage.SelectedRadioByParentText(eleLst[0], "是", 0);
                            }
                            else if (tdTxt.Contains("屋内设施"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                // Furnishing checkboxes are ticked where the text following a box
                                // matches HouseHave.
                                curPage.SelectedCheckboxByNextText(eleLst[0], CurrentHouseData.RentData.HouseHave);
                            }
                            else if (tdTxt.Contains("联系人"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                // Contact name comes from the globally logged-in application user,
                                // not from the site account.
                                curPage.SetFieldValue(eleLst[0], HouseGlobal.CurrentUser.DisplayName);
                            }
                            else if (tdTxt.Contains("详细地址"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                curPage.SetFieldValue(eleLst[0], CurrentHouseData.Address);
                            }
                            else if (tdTxt.Contains("电话"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                curPage.SetFieldValue(eleLst[0], this.MobileNo);
                            }
                            else if (tdTxt.Contains("验证码"))
                            {
                                var eleLst = ele.GetElementsByTagName("input");
                                if (eleLst.Count > 0)
                                {
                                    // Only the captcha field's name is recorded here; its value is
                                    // set later in SubmitPost.
                                    imageCodeName = curPage.GetFieldByHtmlElement(eleLst[0]).FieldName;
                                }
                            }
                        }
                    }

                    curPage.SetValue("subject", CurrentHouseData.Title);
                    // Content becomes plain text: "A<br>B<p>C</p>" turns into "A\r\nB\r\nC" before
                    // inner-text extraction and trimming.
                    Regex regex = new Regex("<br>|<p>", RegexOptions.IgnoreCase);
                    string content = regex.Replace(CurrentHouseData.Content, "\r\n");
                    regex = new Regex("</p>", RegexOptions.IgnoreCase);
                    content = regex.Replace(content, string.Empty);
                    this.curPage.SetValue("message", HouseHelper.Instance.GetInnerText(content).Trim());
                    curPage.SetValue("topicsubmit", "true");

                    //图片上传
                    List<HouseImage> imgList = CurrentHouseData.AllImages;
                    // At most the first three images are uploaded.
                    if (imgList.Count > 3)
                    {
                        imgList = imgList.GetRange(0, 3);
                    }
                    // The upload hash and uid come from the fourth form, not from the form being
                    // submitted.
                    string hash = detailPage.GetFieldByName("hash").FieldValue;
                    string uid = detailPage.GetFieldByName("uid").FieldValue;
                    // An upload reply of 1 to 10 digits is taken as the attachment id; any other
                    // reply skips that image silently.
                    Regex aidReg = new Regex(@"^\d{1,10}$");
                    foreach (var imgInfo in imgList)
                    {
                        string uploadImgUrl = GetContextUrl(xinxiPostUrl, "/misc.php?mod=swfupload&action=swfupload&operation=upload&fid=10");
                        var lHeaderDic = new Dictionary<string, string>();
                        // The upload imitates the page's Flash uploader: its User-Agent, field
                        // names and the "Filedata" file part.
                        lHeaderDic["User-Agent"] = "Shockwave Flash";
                        var lPostDic = new Dictionary<string, string>();
                        lPostDic["Filename"] = System.IO.Path.GetFileName(imgInfo.LocalImage);
                        lPostDic["hash"] = hash;
                        lPostDic["uid"] = uid;
                        lPostDic["filetype"] = System.IO.Path.GetExtension(imgInfo.LocalImage);
                        lPostDic["type"] = "image";
                        lPostDic["Upload"] = "Submit Query";

                        string value = UploadImage(imgInfo, lPostDic, lHeaderDic, uploadImgUrl, CurUrl, "Filedata", "application/octet-stream");
                        if (aidReg.IsMatch(value))
                        {
                            // For every accepted upload a description field keyed by the
                            // attachment id is set to the image title, and an empty albumaid[]
                            // field is added.
                            curPage.SetValue("attachnew[" + value + "][description]", imgInfo.Title);
                            curPage.AddField(new TextField("albumaid[]", string.Empty));
                        }
                    }

                    // With a captcha row present, a placeholder code is submitted first; if the
                    // site answers with a captcha message, SubmitPost asks the user for the real
                    // code.
                    if (string.IsNullOrEmpty(imageCodeName))
                    {
                        SubmitPost(string.Empty);
                    }
                    else
                    {
                        SubmitPost("abcd");
                    }
                }
                else
                {
                    // The error text comes from the page's alert box; a publish-failed message is
                    // reworded as a category quota message.
                    string errorMsg = GetErrorMsg(body, "PostHouseData 3:");
                    if (errorMsg.Contains("发布失败"))
                    {
                        errorMsg = "当前分类您的发布量已达上限";
                    }
                    else if (errorMsg.Contains("尚未登录") && !isRelogin)
                    {
                        // First not-logged-in reply: after 20 seconds the cookies are replaced and
                        // LoginCallback is swapped so that a successful login reruns PostHouseData
                        // and a failure ends the item with the login message. A second such reply
                        // before the form loads falls through to PostNext.
                        Thread.Sleep(20000);
                        isRelogin = true;
                        this.PostHelper.BrowseModel.Cookies = new CookieContainer();
                        this.LoginCallback = delegate(bool ret, string lMsg)
                        {
                            if (ret)
                            {
                                PostHouseData();
                            }
                            else
                            {
                                PostNext(lMsg);
                            }
                        };
                        LoginProc();
                        return;
                    }
                    PostNext(errorMsg);
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            // Verifies the user's code with the site's seccode check using the form's sechash;
            // only a reply containing "succeed" leads to resubmission.
            string sechash = curPage.GetFieldByName("sechash").FieldValue;
            string checkUrl = "http://bbs.lincang123.com/misc.php?mod=seccode&action=check&inajax=1&&idhash=" + sechash + "&secverify=" + imageCode;
            string cBody = this.PostHelper.DownloadString(checkUrl, CurUrl);

            if (!string.IsNullOrEmpty(cBody) && cBody.Contains("succeed"))
            {
                // The callback is told of success before SubmitPost runs, so a later submission
                // failure is reported separately through PostNext.
                callback(true, string.Empty);
                SubmitPost(imageCode);
            }
            else
            {
                // A wrong code is reported without resubmitting, leaving curPage unchanged for
                // another attempt.
                callback(false, "验证码错误");
                return;
            }
        }

        /// <summary>
        /// 根据body获取错误信息
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private string GetErrorMsg(string body, string tag)
        {
            // Reads the first div with class alert_error or alert_info, trimmed and cut at its
            // first line break. If no message is found or it is empty, the body is logged under
            // Tag plus the given tag and FormError is returned.
            string errorMsg = null;
            HtmlDocument doc = HtmlDocument.Create(body);
            foreach (HtmlElement item in doc.GetElementsByTagName("div"))
            {
                if (item.CssClass == "alert_error" || item.CssClass == "alert_info")
                {
                    errorMsg = item.Text.Trim();
                    if (errorMsg.IndexOf("\n") > 0)
                    {
                        errorMsg = errorMsg.Substring(0, errorMsg.IndexOf("\n")).Trim();
                    }
                    break;
                }
            }

            if (string.IsNullOrEmpty(errorMsg))
            {
                LogManager.Error(Tag + tag + body);
                errorMsg = StringResource.FormError;
            }
            return errorMsg;
        }

        public override Image ReGetImageCode()
        {
            // The captcha image URL uses the form's sechash and is resolved against CurUrl, which
            // is also sent as referrer.
            string sechash = curPage.GetFieldByName("sechash").FieldValue;
            string url = "misc.php?mod=seccode&update=69423&idhash=" + sechash;
            url = GetContextUrl(CurUrl, url);
            return this.PostHelper.GetImage(url, CurUrl, null);
        }

        public override void ReGetImageCode(Action<Image> callback)
        {
            // Fetches synchronously and then invokes the callback on the calling thread.
            callback(ReGetImageCode());
        }

        /// <summary>
        /// 提交发布
        /// </summary>
        private void SubmitPost(string imgCode)
        {
            // An empty code leaves the captcha field as the form had it; a non-empty code is
            // written to the field named by imageCodeName.
            if (!string.IsNullOrEmpty(imgCode))
            {
                curPage.SetValue(imageCodeName, imgCode);
            }
            string html = null, url = null;
            string postUrl = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
            byte[] bodyBuffer = null;
            string postResult = null;

            // The form is posted to its action resolved against CurUrl, and the reply bytes are
            // decoded with the helper's HTML encoding.
            this.PostHelper.UploadData(new Uri(postUrl), CurUrl, curPage, null, HttpMethod.Post, out bodyBuffer, out postResult);
            if (bodyBuffer != null)
            {
                html = this.PostHelper.HtmEncoding.GetString(bodyBuffer);
            }

            if (!string.IsNullOrEmpty(html))
            {
                // Text that only appears on a published thread page marks success; a pending
                // captcha handler is told true and cleared before the result is reported.
                if (html.Contains("彻底删除") || html.Contains("只看该作者"))
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    url = this.PostHelper.Url;
                    string newId = null;
                    // The new id is the text between the first two hyphens of the final URL, so
                    // ".../thread-12345-1-1.html" gives "12345".
                    CrawlHelper.TrySubString(url, "-", "-", out newId);
                    this.ItemPostStop(HousePostStatus.Create(true, url, newId));
                }
                else
                {
                    string errorMsg = GetErrorMsg(html, "submit:");
                    // A captcha error with a pending handler means the user's code failed and the
                    // handler is told so; without one, a fresh captcha image is fetched and the
                    // user is asked for the code.
                    if (errorMsg.Contains("验证码"))
                    {
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(false, errorMsg);
                            InputImageCodeCallbackHandler = null;
                        }
                        else
                        {
                            InputImageCodeArgs iArgs = new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码");
                            UserInputImageCode(iArgs);
                        }
                    }
                    else
                    {
                        // Any other error first releases a pending captcha handler with true, then
                        // moves on to the next item with the message.
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(true, string.Empty);
                            InputImageCodeCallbackHandler = null;
                        }
                        PostNext(errorMsg);
                    }
                }
            }
            else
            {
                // An empty reply to the submission is reported as a network or service problem.
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// 获取楼层显示
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        private string GetHouseFloorType(int floor)
        {
            // -1 maps to the basement label; any other value is the number followed by the floor
            // suffix, so 5 gives "5楼".
            if (floor == -1)
            {
                return "地下室";
            }
            else
            {
                return floor.ToString() + "楼";
            }
        }
    }
}
