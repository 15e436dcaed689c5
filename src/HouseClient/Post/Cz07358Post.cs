/*
 * Automates one classified-listings site: it logs a stored user in, posts a sell, rent, business
 * or wanted listing through the site's web form, and deletes a posted listing. LoginProc fills the
 * downloaded login page and posts it as an AJAX form, then copies the response cookies into the
 * shared cookie store so later requests stay signed in. PostHouseData picks the form for the
 * listing's type, loads it into the shared curPage field, and fills it from CurrentHouseData by
 * matching each form row's label text. It then uploads up to eight images and submits the form. It
 * reports the outcome through ItemPostStop on success or PostNext with a message drawn from
 * GetErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Openlab.Utils.Html;
using System.IO;

namespace HouseClient
{
    /// <summary>
    /// 长沙信息港
    /// </summary>
    public class Cz07358Post : HousePostBase
    {
        /// <summary>
        /// Prefix for error log entries; GetErrorMessage appends the caller's flag, giving entries
        /// such as "Cz07358Post.LoginProc:" followed by the body.
        /// </summary>
        string Tag = "Cz07358Post.";
        /// <summary>
        /// Used both as the page to download for the login form and as the referer and cookie
        /// lookup URL in GetCookie.
        /// </summary>
        string loginUrl = "http://www.07358.com/user/login";

        /// <summary>
        /// Form currently being filled. LoginProc sets it to the login page and PostHouseData
        /// replaces it with the posting form; GetAreaInfo writes into whichever form is loaded, so
        /// it must only run after PostHouseData has created the posting page.
        /// </summary>
        HousePostWebPage curPage = null;

        /// <summary>
        /// Posting form addresses, one per listing kind; PostHouseData stores the chosen one in
        /// CurUrl, which also serves as referer and base for relative links.
        /// </summary>
        string sellUrl = "http://www.07358.com/post/infor?type=esf";
        string rentUrl = "http://www.07358.com/post/infor?type=rent";
        string otherUrl = "http://www.07358.com/post/infor?type=business";
        string wantUrl = "http://www.07358.com/post/infor?type=qiu";

        /// <summary>
        /// Member-area list pages, paired with the posting forms above; PostHouseData assigns the
        /// matching one to a local variable.
        /// </summary>
        string sellManageUrl = "http://www.07358.com/member/Infor.asp";
        string rentManageUrl = "http://www.07358.com/member/infor.asp?action=zf";
        string otherManageUrl = "http://www.07358.com/member/infor.asp?action=sp";
        string wantManageUrl = "http://www.07358.com/member/infor.asp?action=qz";

        public Cz07358Post()
            : base(Encoding.UTF8)
        {

        }

        /// <summary>
        /// Downloads the login page, fills the username and password fields, and posts the form
        /// with AJAX-style headers. Success is recognised only by the literal text "success":1 in
        /// the JSON reply; any other reply is turned into a message by GetErrorMessage and passed
        /// to LoginCallback.
        /// </summary>
        protected override void LoginProc()
        {
            string body = PostHelper.DownloadString(loginUrl, loginUrl);
            curPage = HousePostWebPage.Create(body);
            curPage.SetValue("LoginForm[username]", CurrentSiteUser.UserName);
            curPage.SetValue("LoginForm[password]", CurrentSiteUser.Password);
            // The form's action is resolved against the login page address, then replaced a few
            // lines below by a fixed login path.
            string loginPostUrl = curPage.Form.GetAttributeString("action", string.Empty);
            loginPostUrl = GetContextUrl(loginUrl, loginPostUrl);

            Dictionary<string, string> heads = new Dictionary<string, string>();
            // These headers make the request look like the page's own XMLHttpRequest call, which
            // is why the reply is JSON rather than HTML.
            heads["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
            heads["X-Requested-With"] = "XMLHttpRequest";

            loginPostUrl = "http://www.07358.com/login/common";
            // Redirects are turned off for this one request so the response kept in BrowseModel is
            // the login reply itself; GetCookie reads its Set-Cookie header. Redirects are turned
            // back on straight after.
            PostHelper.BrowseModel.Redirect = false;
            PostHelper.PostForm(loginPostUrl, loginUrl, curPage, heads, ref body);
            PostHelper.BrowseModel.Redirect = true;
            if (body.Contains("\"success\":1"))
            {
                GetCookie();
                LoginCallback(true, string.Empty);
            }
            else
            {
                string mess = GetErrorMessage(body, "LoginProc");
                LoginCallback(false, mess);
            }
        }

        /// <summary>
        /// Parses the Set-Cookie header of the last response for its host and merges each cookie
        /// into the PostHelper store. A cookie already known for the login URL has its value
        /// overwritten in place; a new one is added with path "/" and the site's parent domain, so
        /// it is sent to every subdomain.
        /// </summary>
        void GetCookie()
        {
            CookieCollection cookies = PostHelper.GetCookiesFromReponseHeadEx(PostHelper.BrowseModel.Response.Headers["Set-Cookie"], PostHelper.BrowseModel.Response.ResponseUri.Host);
            foreach (Cookie item in cookies)
            {
                Cookie baseCookie = PostHelper.FindCookie(loginUrl, item.Name);
                if (baseCookie == null)
                {
                    PostHelper.SetCookie(new Cookie(item.Name, item.Value, "/", ".07358.com"));
                }
                else
                {
                    baseCookie.Value = item.Value;
                }
            }
        }

        /// <summary>
        /// Builds a readable error message from a failed reply, trying sources in order. A JSON
        /// "explain" value wins and is converted with ConvertUnionToGB2312; otherwise the body is
        /// logged and searched in turn for an element with id "errormsg", a maintenance notice, a
        /// JavaScript alert in single then double quotes, the whole body if under 50 characters,
        /// the first h3, and finally a div with class "alert alert-danger". The result can be null
        /// if none match.
        /// </summary>
        string GetErrorMessage(string body, string flag)
        {
            string resutMsg = null;
            if (CrawlHelper.TrySubString(body, "\"explain\":\"", "\"", ref resutMsg))
            {
                resutMsg = CrawlHelper.ConvertUnionToGB2312(resutMsg);
            }
            else
            {
                HtmlDocument doc = HtmlDocument.Create(body);
                HtmlElement ele = doc.GetElementById("errormsg");
                if (ele != null)
                {
                    resutMsg = ele.Text.Trim();
                }
                // A body containing "维护中" (under maintenance) overrides any errormsg text with a
                // fixed maintenance message.
                if (body.Contains("维护中"))
                {
                    resutMsg = "服务器维护中..";
                }
                // Logging happens only on this HTML path; JSON replies with an "explain" field are
                // not logged.
                LogManager.Error(Tag + flag + ":" + body);

                if (string.IsNullOrEmpty(resutMsg))
                {
                    CrawlHelper.TrySubString(body, "alert('", "'", ref resutMsg);
                    if (string.IsNullOrEmpty(resutMsg))
                    {
                        CrawlHelper.TrySubString(body, "alert(\"", "\"", ref resutMsg);
                    }
                    if (string.IsNullOrEmpty(resutMsg))
                    {
                        // Short bodies, for example a 20-character plain-text reply, are returned
                        // as they are; longer ones are assumed to be HTML and searched for a
                        // heading instead.
                        if (body.Length < 50)
                        {
                            resutMsg = body;
                        }
                        else
                        {
                            List<HtmlElement> tmpHelps = doc.GetElementsByTagName("h3");
                            if (tmpHelps.Count > 0)
                            {
                                resutMsg = tmpHelps[0].Text.Trim().Replace("\t", string.Empty);
                            }
                        }
                    }
                }
                if (string.IsNullOrEmpty(resutMsg))
                {
                    List<HtmlElement> helps = doc.GetElementsByTagName("div");
                    foreach (HtmlElement item in helps)
                    {
                        // The class must equal "alert alert-danger" exactly; a div carrying extra
                        // classes is skipped.
                        if (!string.IsNullOrEmpty(item.CssClass) && item.CssClass == "alert alert-danger")
                        {
                            resutMsg = item.Text.Trim().Replace("\t", string.Empty);
                            break;
                        }
                    }
                }
            }
            return resutMsg;
        }

        /// <summary>
        /// Passes the sell form address and the text "退出" (log out) to the base CheckLogin.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "退出");
        }

        /// <summary>
        /// Loads the member list for the listing's type to read the page's csrf-token meta value,
        /// then posts id, type and _csrf to the delete endpoint. Only Sell maps to "esf"; every
        /// other DataType maps to "rent". The reply is not inspected and the method returns true in
        /// all cases.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            string typeName = CurrentHouseData.DataType == HouseDataType.Sell ? "esf" : "rent";
            string areaUrl = "http://www.07358.com/user/infoall?type=" + typeName;
            string body = PostHelper.DownloadString(areaUrl, areaUrl);
            string verHelp = string.Empty;
            // If the meta tag is absent, verHelp stays empty and an empty _csrf is sent.
            CrawlHelper.TrySubString(body, "csrf-token\" content=\"", "\"", ref verHelp);

            HousePostWebPage page = new HousePostWebPage();
            page.SetValue("id", CurDataRefId);
            page.SetValue("type", typeName);
            page.SetValue("_csrf", verHelp);

            string webUrl = "http://www.07358.com/user/deletemess";
            PostHelper.PostForm(webUrl, page, ref body);          
            return true;
        }

        /// <summary>
        /// Runs the remote delete and then reports success with an empty URL and id, whatever the
        /// delete request returned.
        /// </summary>
        protected override void DeleteHouseData()
        {
            RemoteDeleteHouseData();
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }

        /// <summary>
        /// Looks up the community id for CurrentHouseData.AreaName and writes it to both the sale
        /// and rent community fields, so whichever one the loaded form contains gets the value. An
        /// empty string is written when the reply has no house_community_id.
        /// </summary>
        void GetAreaInfo()
        {
            string areaUrl = "http://www.07358.com/api/getxiaoqu?s=" + CurrentHouseData.AreaName;
            string body = PostHelper.DownloadString(areaUrl);
            string houseid = string.Empty;
            CrawlHelper.TrySubString(body, "\"house_community_id\":\"", "\"", ref houseid);
            curPage.SetValue("HouseEsf[house_community_id]", houseid);
            curPage.SetValue("HouseRent[house_community_id]", houseid);
        }

        /// <summary>
        /// Chooses the posting form, fills it, uploads images and submits. Want listings use the
        /// wanted form, any SubType whose integer value exceeds 1 uses the business form, and the
        /// rest use the sell or rent form by DataType. The order of the first three checks matters:
        /// Want is tested before the "&gt; 1" test.
        /// </summary>
        protected override void PostHouseData()
        {
            string manageUrl = null;
            if (CurrentHouseData.SubType == HouseDataSubType.Want)
            {
                CurUrl = wantUrl;
                manageUrl = wantManageUrl;
            }
            else if ((int)CurrentHouseData.SubType > 1)
            {
                CurUrl = otherUrl;
                manageUrl = otherManageUrl;
            }
            else
            {
                CurUrl = CurrentHouseData.DataType == HouseDataType.Sell ? sellUrl : rentUrl;
                manageUrl = CurrentHouseData.DataType == HouseDataType.Sell ? sellManageUrl : rentManageUrl;
            }
            // An empty download is treated as a network or service failure and ends this item with
            // PostNext.
            string body = PostHelper.DownloadString(CurUrl, CurUrl);
            if (string.IsNullOrEmpty(body))
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                return;
            }
            // The page is taken to hold the posting form only if it contains "标题" (title);
            // otherwise the body is treated as an error page.
            if (body.Contains("标题"))
            {
                // The seventh form on the page (index 6) is taken as the posting form.
                string formHtml = HousePostWebPage.GetFormHtmlByIndex(body, 6);
                curPage = HousePostWebPage.Create(formHtml);
                string js = string.Empty;
                GetAreaInfo();
                // The postInforInitBase call in the page script carries single-quoted arguments:
                // the first is the CSRF token, the second the picture manager index and the third
                // its token.
                if (CrawlHelper.TrySubString(body, "postInforInitBase", ";", ref js))
                {
                    string[] ss = HouseHelper.Instance.ParseJsParam(js, '\'');
                    curPage.SetValue("picManagerToken", ss[2]);
                    curPage.SetValue("picManagerIndex", ss[1]);
                    curPage.SetValue("_csrf", ss[0]);
                }
                // For business listings the action id is replaced: Sell gives "1", a non-sell
                // listing with a TransferPrcie above zero gives "3", anything else "2".
                if ((int)CurrentHouseData.SubType > 1)
                {
                    curPage.Remove("HouseBusiness[business_action_id]");
                    string actionId = string.Empty;
                    if (CurrentHouseData.DataType == HouseDataType.Sell)
                    {
                        actionId = "1";
                    }
                    else if (CurrentHouseData.ShopData.TransferPrcie > 0f)
                    {
                        actionId = "3";
                    }
                    else
                    {
                        actionId = "2";
                    }
                    curPage.SetValue("HouseBusiness[business_action_id]", actionId);
                }

                // Walks every div whose class contains "form-row" and fills it by its label, taken
                // from the first span or, with no span, the div's whole text. Branches are tested
                // in order and the first label match wins. Each branch indexes its inputs or
                // selects directly, so a row with fewer controls than a branch expects throws.
                foreach (HtmlElement ele in curPage.Form.GetElementsByTagName("div"))
                {
                    if (string.IsNullOrEmpty(ele.CssClass) || !ele.CssClass.Contains("form-row"))
                    {
                        continue;
                    }
                    string title = null;
                    List<HtmlElement> spans = ele.GetElementsByTagName("span");
                    if (spans.Count > 0)
                    {
                        title = spans[0].Text.Trim();
                    }
                    else
                    {
                        title = ele.Text.Trim();
                    }
                    List<HtmlElement> eles;
                    if (title.Contains("小区名称"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.AreaName);
                    }
                    else if (title.Contains("所在区域"))
                    {
                        eles = ele.GetElementsByTagName("select");
                        curPage.SetSelectByText(eles[0], CurrentHouseData.Wymc, 1);
                    }
                    else if (title.Contains("租售"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SelectRadioByNextText(eles[0], CurrentHouseData.DataType == HouseDataType.Sell ? "出售" : "出租", 0);
                    }
                    else if (title.Contains("临近"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.CommName);
                    }
                    else if (title.Contains("地址") || title.Contains("地段"))
                    {
                        // Address rows fill their last input, unlike most rows which fill the
                        // first.
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[eles.Count - 1], CurrentHouseData.Address);
                    }
                    else if (title.Contains("历史经营"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[eles.Count - 1], CurrentHouseData.ShopData.Hitsory);                        
                    }
                    else if (title.Contains("房屋户型"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.HouseType.RoomCount.ToString());
                        curPage.SetFieldValue(eles[1], CurrentHouseData.HouseType.OfficeCount.ToString());
                        curPage.SetFieldValue(eles[2], CurrentHouseData.HouseType.ToiletCount.ToString());
                        curPage.SetFieldValue(eles[3], CurrentHouseData.BuildArea.ToString());
                        if (eles.Count > 4)
                        {
                            curPage.SetFieldValue(eles[4], CurrentHouseData.UseArea.ToString());
                        }
                    }
                    else if (title.Contains("总价") || title.Contains("租金") || title.Contains("月租"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.Price.ToString());
                        if ((int)CurrentHouseData.SubType > 1)
                        {
                            curPage.SetFieldValue(eles[1], CurrentHouseData.BuildArea.ToString());
                            if (CurrentHouseData.SubType == HouseDataSubType.Transfer)
                            {
                                curPage.SetFieldValue(eles[2], CurrentHouseData.ShopData.TransferPrcie.ToString());
                            }
                        }
                    }
                    else if (title.Contains("类型"))
                    {
                        eles = ele.GetElementsByTagName("select");
                        if ((int)CurrentHouseData.SubType > 1)
                        {
                            curPage.SetSelectByText(eles[0], CurrentHouseData.SubTypeName, 0);
                            curPage.SetSelectByText(eles[1], CurrentHouseData.Wymc, 1);
                        }
                        else
                        {
                            if (CurrentHouseData.DataType == HouseDataType.Sell)
                            {
                                curPage.SetSelectByText(eles[0], CurrentHouseData.SubTypeName, 1);
                                curPage.SetSelectByText(eles[1], CurrentHouseData.Jzjg, 1);
                                curPage.SetSelectByText(eles[2], CurrentHouseData.ShortGanjiFitmentType, 1);
                            }
                            else
                            {
                                curPage.SetSelectByText(eles[0], CurrentHouseData.ShortGanjiFitmentType, 1);
                            }
                        }
                    }
                    else if (title.Contains("朝向"))
                    {
                        eles = ele.GetElementsByTagName("select");
                        if (CurrentHouseData.DataType == HouseDataType.Sell)
                        {
                            curPage.SetSelectByText(eles[0], CurrentHouseData.ShortHouseOri, 1);
                            curPage.SetSelectByText(eles[1], CurrentHouseData.PrivilegeYear, 1);
                        }
                        else
                        {
                            curPage.SetSelectByText(eles[0], CurrentHouseData.ShortHouseOri, 1);
                        }
                    }
                    else if (title.Contains("楼层"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                        curPage.SetFieldValue(eles[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                        if (CurrentHouseData.DataType == HouseDataType.Sell)
                        {
                            curPage.SetFieldValue(eles[2], CurrentHouseData.HouseAge.ToString());
                        }
                    }
                    else if (title.Contains("标题"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        // Titles are cut with CrawlHelper.SubString to 28; descriptions below are
                        // cut to 1800.
                        curPage.SetFieldValue(eles[0], CrawlHelper.SubString(CurrentHouseData.Title,28));
                    }
                    else if (title.Contains("面积"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.BuildArea.ToString());
                    }
                    else if (title.Contains("房源特色"))
                    {
                        if (!string.IsNullOrEmpty(CurrentHouseData.Traffic))
                        {
                            eles = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(eles[0], CurrentHouseData.Traffic);
                        }
                    }
                    else if (title.Contains("房源配套"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], CurrentHouseData.RentData.HouseHaveString);

                    }
                    else if (title.Contains("详细介绍") || title.Contains("详细描述"))
                    {
                        eles = ele.GetElementsByTagName("textarea");
                        curPage.SetFieldValue(eles[0], CrawlHelper.SubString(CurrentHouseData.ContentText, 1800));
                    }
                    else if (title.Contains("联系电话"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], MobileNo);
                    }
                    else if (title.Contains("联系人"))
                    {
                        eles = ele.GetElementsByTagName("input");
                        curPage.SetFieldValue(eles[0], DisplayName);
                    }
                }
                // At most eight images are uploaded; with eleven images only the first eight are
                // sent.
                List<HouseImage> tmpImages = CurrentHouseData.AllImages;
                if (tmpImages.Count > 8)
                {
                    tmpImages = tmpImages.GetRange(0, 8);
                }
                string postPicUrl = "http://up.qiniu.com/";
                string qiniutoken = string.Empty;
                // The upload token is read from the page script; if missing, an empty token is
                // sent with each upload.
                CrawlHelper.TrySubString(body, "qiniutoken = \"", "\"", ref qiniutoken);
                string imageName = string.Empty;
                string typename = CurrentHouseData.DataType == HouseDataType.Sell ? "Esf" : "Rent";
                foreach (HouseImage item in tmpImages)
                {
                    // Each upload gets a fresh name, the fixed prefix plus 32 hex digits plus
                    // ".jpg", used as both the file name and the storage key.
                    imageName = "o_1c9r1" + Guid.NewGuid().ToString("N") + ".jpg";
                    Dictionary<string, string> files = new Dictionary<string, string>();
                    files["name"] = imageName;
                    files["Upload"] = "Submit Query";
                    files["key"] = imageName;
                    files["chunk"] = "0";
                    files["chunks"] = "0";
                    files["token"] = qiniutoken;

                    string result = UploadImage(item, files, null, postPicUrl, CurUrl, "file", "image/jpeg");
                    // An upload counts only if the reply mentions the generated name. The first
                    // such image becomes the cover picture, and each one is appended to myimgs
                    // with a trailing comma, so two images give "a.jpg,b.jpg,".
                    if (!string.IsNullOrEmpty(result) && result.Contains(imageName))
                    {
                        var haveValueField = curPage.GetFieldByName("House" + typename + "[coverPic]");
                        if (haveValueField == null || string.IsNullOrEmpty(haveValueField.FieldValue))
                        {
                            curPage.SetValue("House" + typename + "[coverPic]", imageName);
                        }
                        var myimgField = curPage.GetFieldByName("myimgs");
                        if (myimgField == null || string.IsNullOrEmpty(myimgField.FieldValue))
                        {
                            curPage.SetValue("myimgs", imageName + ",");
                        }
                        else {
                            myimgField.FieldValue = myimgField.FieldValue + imageName + ",";
                        }
                    }
                }

                // Written after the row loop, so it replaces any xiaoqu value set while filling
                // the rows.
                curPage.SetValue("House"+ typename +"[xiaoqu]", CurrentHouseData.AreaName);
                //设置发布部分                
                string url = curPage.Form.GetAttributeString("action", string.Empty);
                url = GetContextUrl(CurUrl, url);
                // If the normal form post returns nothing, the same page is posted again through
                // HttpsProxyHelper.
                PostHelper.PostForm(url, CurUrl, curPage, null, ref body);
                if (string.IsNullOrEmpty(body))
                {
                    body = HttpsProxyHelper.PostHttpResult(PostHelper, url, "utf-8", curPage, null);
                }
                // A reply containing "发布成功" (posted successfully) is searched for the "查看信息" (view
                // info) link; its id is the text between "/body/" and ".html", so
                // ".../body/12345.html" gives "12345". Without that link, success is reported with
                // null URL and id.
                if (body.Contains("发布成功"))
                {
                    HtmlDocument tmpDoc = HtmlDocument.Create(body);
                    string purl = null;
                    string houserefid = null;
                    foreach (HtmlElement item in tmpDoc.GetElementsByTagName("a"))
                    {
                        if (item.Text == "查看信息")
                        {
                            purl = item.GetAttributeString("href", string.Empty);
                            purl = GetContextUrl(CurUrl,purl);
                            CrawlHelper.TrySubString3(purl, "/body/", ".html", ref houserefid);
                            break;
                        }
                    }
                    ItemPostStop(HousePostStatus.Create(true, purl, houserefid));
                }
                else
                {
                    // When the final request URL is the member list, the post is also taken as
                    // successful and the first link containing "/body/" supplies the URL and id.
                    if (PostHelper.Url.Contains("user/infoall"))
                    {
                        HtmlDocument tmpDoc = HtmlDocument.Create(body);
                        string purl = null;
                        string houserefid = null;
                        foreach (HtmlElement item in tmpDoc.GetElementsByTagName("a"))
                        {
                            string href = item.GetAttributeString("href", string.Empty);
                            if (href.Contains("/body/"))
                            {
                                purl = item.GetAttributeString("href", string.Empty);
                                purl = GetContextUrl(CurUrl, purl);
                                CrawlHelper.TrySubString3(purl, "/body/", ".html", ref houserefid);
                                break;
                            }
                        }
                        ItemPostStop(HousePostStatus.Create(true, purl, houserefid));
                    }
                    else
                    {
                        // Any other reply is turned into a message by GetErrorMessage and the item
                        // moves on through PostNext.
                        string mess = GetErrorMessage(body, "PostHouseData 2:");
                        PostNext(mess);
                    }
                }
                
            }
            else
            {
                string mess = GetErrorMessage(body, "PostHouseData:");
                PostNext(mess);
            }

        }
    }
}
