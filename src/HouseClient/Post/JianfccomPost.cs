/*
 * Automates one house-listing website through a shared PostHelper session: it logs in, optionally
 * with an image verification code, then fills and posts a sell or rent listing form, and refreshes
 * or deletes listings by their reference id. LoginProc loads the login form into the shared
 * curPage and either submits it at once or asks the user for a code. The user's code comes back
 * through InputImageCodeCallback into SubmitLogin. PostHouseData replaces curPage with the
 * member-center edit form, fills it row by row from CurrentHouseData, uploads images into hidden
 * fields, posts it, and then reads the new listing id from a manager page. GetErrorMsg turns
 * failed responses into a message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// Each overridden step reports its outcome through the base callbacks (LoginCallback,
    /// ItemPostStop, PostNext) and does not return it.
    /// </summary>
    public class JianfccomPost : HousePostBase
    {
        /// <summary>
        /// The login form's URL; it also serves as the referer and as the base for resolving the
        /// form's relative action.
        /// </summary>
        string loginUrl = "http://www.jianfc.com/login/index.html";
        /// <summary>
        /// The form being filled. LoginProc sets it and SubmitLogin reuses it, so SubmitLogin must
        /// not run before LoginProc has loaded a page. PostHouseData later replaces it with the
        /// listing form, which UploadImages and SelectedCheckboxByValues then modify.
        /// </summary>
        HousePostWebPage curPage = null;
        /// <summary>
        /// Prefix for every log line written by GetErrorMsg.
        /// </summary>
        string Tag = "JianfccomPost.";
        /// <summary>
        /// The member-center page. It holds the listing form, and CheckLogin probes it for the same
        /// marker text that PostHouseData expects.
        /// </summary>
        string sellUrl = "http://www.jianfc.com/index.php/User/center.html";
        /// <summary>
        /// List pages read after a successful post to find the new listing's id: this one for sell
        /// listings, and the next one for rent listings.
        /// </summary>
        string sellManager = "http://www.jianfc.com/user/house_chushou/sh/2";
        string rentManager = "http://www.jianfc.com/user/house_chuzu/sh/2";
        /// <summary>
        /// The base class receives the GBK encoding for this site's pages.
        /// </summary>
        public JianfccomPost()
            : base(Encoding.GetEncoding("gbk"))
        {
        }

        /// <summary>
        /// An empty download counts as a connection failure. Otherwise the login fields are filled,
        /// and the presence of a code field decides whether login waits for the user.
        /// </summary>
        protected override void LoginProc()
        {
            var body = PostHelper.DownloadString(loginUrl);
            if (!string.IsNullOrEmpty(body))
            {
                curPage = HousePostWebPage.Create(body);
                curPage.SetValue("userName", CurrentSiteUser.UserName);
                curPage.SetValue("passWord", CurrentSiteUser.Password);

                // The verification-code input only exists on the page when the site demands a
                // code, so its presence chooses between the two paths.
                var imageCodeField = curPage.GetFieldByName("fyasp_cd");
                if (imageCodeField != null)
                {
                    // Login pauses here. The user's answer arrives later through
                    // InputImageCodeCallback, which calls SubmitLogin, and LoginCallback fires
                    // from there.
                    UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
                }
                else
                {
                    // With no code field the form is submitted immediately, and the empty string
                    // leaves the code field unset.
                    SubmitLogin(string.Empty);
                }
            }
            else
            {
                LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Posts the filled login form, detects success from the URL PostHelper reports after the
        /// post, and settles both the code prompt's handler and LoginCallback.
        /// </summary>
        private void SubmitLogin(string imageCode)
        {
            // An empty code is skipped, so the no-code path never writes a value into a field the
            // page lacks.
            if (!string.IsNullOrEmpty(imageCode))
            {
                curPage.SetValue("fyasp_cd", imageCode);
            }

            var body = string.Empty;
            // The action may be relative, so it is resolved against loginUrl before posting.
            var loginPostUrl = curPage.Form.GetAttributeString("action", string.Empty);
            loginPostUrl = GetContextUrl(loginUrl, loginPostUrl);
            PostHelper.PostForm(loginPostUrl, loginUrl, curPage, null, ref body);

            // Success is judged by the address ending up on the user-center path, compared
            // case-insensitively, and not by the response body.
            if (PostHelper.Url.ToLower().Contains("index.php/User/center.html".ToLower()))
            {
                // The handler is invoked once and then cleared, so a later SubmitLogin cannot call
                // back into a prompt that has already closed.
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                LoginCallback(true, string.Empty);
            }
            else
            {
                // Failure path: the response body is reduced to a readable message and logged.
                var retMsg = GetErrorMsg(body, "SubmitLogin:");

                // When the message mentions the verification code and a prompt is open, only the
                // prompt gets false so the user can retry. LoginCallback is deliberately not
                // called, so login stays pending.
                if (retMsg.Contains("验证码") && InputImageCodeCallbackHandler != null)//如果有登录的验证码
                {
                    InputImageCodeCallbackHandler(false, retMsg);
                    InputImageCodeCallbackHandler = null;
                }
                else
                {
                    // For any other failure the open prompt is closed with true, and the failure
                    // is then reported through LoginCallback.
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    LoginCallback(false, retMsg);
                }
            }
        }
        /// <summary>
        /// Downloads a fresh verification-code image; the image URL is passed for both URL
        /// arguments of GetImage.
        /// </summary>
        public override Image ReGetImageCode()
        {
            var strurl = "http://www.jianfc.com/Login/verify";
            var image = PostHelper.GetImage(strurl, strurl, null);
            return image;
        }

        /// <summary>
        /// Runs synchronously, so the callback fires before this method returns.
        /// </summary>
        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(ReGetImageCode());
        }

        /// <summary>
        /// The handler must be stored before SubmitLogin runs, because SubmitLogin reads and clears
        /// it.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            SubmitLogin(imageCode);
        }

        /// <summary>
        /// Copies each cookie from the last response's Set-Cookie header into the cookie jar under
        /// a fixed domain. A cookie already present by name has its value updated, and any other is
        /// added with path "/".
        /// </summary>
        private void GetCookie()
        {
            var oldCookies = PostHelper.GetCookiesFromReponseHead(PostHelper.BrowseModel.Response.Headers["Set-Cookie"],
                PostHelper.BrowseModel.Response.ResponseUri.Host);

            foreach (System.Net.Cookie item in oldCookies)
            {
                var oldCookie = PostHelper.FindCookie("http://www.6luling.com/", item.Name);
                if (oldCookie == null)
                {
                    PostHelper.SetCookie(new System.Net.Cookie(item.Name, item.Value, "/", ".6luling.com"));
                }
                else
                {
                    oldCookie.Value = item.Value;
                }
            }
        }
        /// <summary>
        /// Tries several places in order and keeps the first non-empty result: the first p inside
        /// the first div of class Info, then the first p in the page, then the text of an
        /// alert('...') call, then the whole body if it is under 50 characters, and finally
        /// StringResource.FormError. For example, a body of "error" yields "error".
        /// </summary>
        private string GetErrorMsg(string body, string tag)
        {
            string retMsg = null;
            // Every error body is logged in full, with the caller's tag, before it is parsed.
            LogManager.Error(Tag + tag + body);

            var doc = HtmlDocument.Create(body);
            foreach (var item in doc.GetElementsByTagName("div"))
            {
                if (CrawlHelper.EqualsString(item.CssClass, "Info"))
                {
                    var infoElements = item.GetElementsByTagName("p");
                    if (infoElements.Count > 0)
                    {
                        retMsg = infoElements[0].Text.Replace("\r\n", "").Replace(" ", "");
                    }
                    // The loop stops at the first Info div even when that div has no p, and the
                    // search then falls through to the next source.
                    break;
                }
            }
            // Only the first p of the document is read; the loop exists just to fetch that first
            // element.
            if (string.IsNullOrEmpty(retMsg))
            {
                foreach (var item in doc.GetElementsByTagName("p"))
                {
                    retMsg = item.Text.Trim().Replace("\r\n", "").Replace(" ", "");
                    break;
                }
            }
            if (string.IsNullOrEmpty(retMsg))
            {
                // Takes the text between "alert('" and the next single quote, as used by
                // script-only error pages.
                CrawlHelper.TrySubString(body, "alert('", "'", ref retMsg);
            }
            // Short bodies, under 50 characters, are taken to be plain-text messages and returned
            // verbatim.
            if (string.IsNullOrEmpty(retMsg) && body.Length < 50)
            {
                retMsg = body;
            }
            if (string.IsNullOrEmpty(retMsg))
            {
                retMsg = StringResource.FormError;
            }
            return retMsg;
        }

        /// <summary>
        /// The login counts as valid when the member-center page contains the same label text that
        /// PostHouseData requires before it fills the form.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "信息类型");
        }

        /// <summary>
        /// Requests the re-post address for the current record id and reports success without
        /// inspecting the downloaded body.
        /// </summary>
        protected override void RefreshHouseData()
        {
            var url = "http://www.jianfc.com/User/chongfa/id/" + CurDataRefId;
            var body = PostHelper.DownloadString(url, url);
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }

        /// <summary>
        /// 从网页上删除房源信息
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            // Posts the record id as an id[] array field along with the submit button value. The
            // method returns true whatever the response says.
            var url = "http://www.jianfc.com/User/house_del";
            HousePostWebPage page = new HousePostWebPage();
            page.SetValue("id[]", CurDataRefId);
            page.SetValue("Submit2", "删除");
            var body = string.Empty;
            PostHelper.PostForm(url, page, ref body);
            return true;
        }

        /// <summary>
        /// Reports success unconditionally after the remote delete call.
        /// </summary>
        protected override void DeleteHouseData()
        {
            RemoteDeleteHouseData();
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
            return;
        }

        /// <summary>
        /// Only proceeds when the member-center page shows the info-type label. Any other page goes
        /// through GetErrorMsg and PostNext, and an empty download is reported as a connection
        /// problem.
        /// </summary>
        protected override void PostHouseData()
        {
            // Chosen now, but only used after a successful post, to find the new listing's id on
            // the matching manager page.
            var postUrl = CurrentHouseData.DataType == HouseDataType.Sell ? sellManager : rentManager;
            CurUrl = sellUrl;
            var body = PostHelper.DownloadString(CurUrl, CurUrl);
            if (!string.IsNullOrEmpty(body))
            {
                if (body.Contains("信息类型"))
                {
                    // The listing form is the form at index 1 on the member-center page; it
                    // becomes curPage for the rest of this method.
                    var editContent = HousePostWebPage.GetFormHtmlByIndex(body, 1);
                    curPage = HousePostWebPage.Create(editContent);

                    // Each table row is matched by its label text. The label is the first cell's
                    // text, or the whole row's text when the row has no cells.
                    foreach (var ele in curPage.Form.GetElementsByTagName("tr"))
                    {
                        string name = null;
                        var names = ele.GetElementsByTagName("td");
                        if (names.Count > 0)
                        {
                            name = names[0].Text;
                        }
                        else
                        {
                            name = ele.Text;                            
                        }

                        // Removes ordinary, non-breaking and ideographic spaces so that padded
                        // labels still match the Contains tests.
                        name = name.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");

                        // The order of this chain matters because later tests are looser. "类型"
                        // would also match the three more specific type labels above it, and "积"
                        // would also match the build-area label. A row is handled only by the
                        // first test that matches.
                        if (name.Contains("信息类型"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.DataType == HouseDataType.Sell ? "出售" : "出租", 1);
                        }
                        else if (name.Contains("房屋类型："))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            var hashData = new Dictionary<string, string>();
                            hashData["住宅"] = "1";
                            hashData["商铺"] = "2";
                            hashData["写字楼"] = "3";
                            hashData["别墅"] = "5";
                            hashData["厂房"] = "7";
                            var defaultSubTypeName = string.Empty;
                            // Falls back to the first enumerated entry's value when no key matches
                            // SubTypeName; note that the argument order here is the reverse of the
                            // district loop below.
                            foreach (var item in hashData)
                            {
                                if (string.IsNullOrEmpty(defaultSubTypeName))
                                {
                                    defaultSubTypeName = item.Value;
                                }
                                if (CrawlHelper.ContainsString(item.Key, CurrentHouseData.SubTypeName))
                                {
                                    defaultSubTypeName = item.Value;
                                    break;
                                }
                            }
                            // The chosen code is written into the row's first input, not into a
                            // select.
                            curPage.SetFieldValue(inputs[0], defaultSubTypeName);
                        }
                        else if (name.Contains("发布者类型"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            // The label is trimmed of spaces and still keeps its full-width colon,
                            // so rows must contain that colon to reach this branch.
                            curPage.SetSelectByText(selects[0], "中介", 0);
                        }
                        else if (name.Contains("发布类型"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], "中介", 0);
                        }
                        else if (name.Contains("类型"))
                        {
                            // This generic type row picks a building class by floor count:
                            // FloorNum 8 or more selects high-rise and FloorNum 7 or less selects
                            // multi-storey.
                            var selects = ele.GetElementsByTagName("select");
                            var subTypeName = CurrentHouseData.HouseFloor.FloorNum > 7 ? "高层住宅" : "多层住宅";
                            curPage.SetSelectByText(selects[0], subTypeName, 0);
                        }
                        else if (name.Contains("房源标题"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.Title);
                        }
                        else if (name.Contains("建筑面积"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (name.Contains("售价"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                        }
                        else if (name.Contains("小区名称"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.AreaName);
                        }
                        else if (name.Contains("房源地址"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.Address);
                        }
                        else if (name.Contains("区域"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            // The district is set through named fields rather than the row's
                            // selects: city_one is fixed, city_two comes from the lookup below,
                            // and city_three is cleared.
                            curPage.SetValue("city_one", "1");
                            var hashData = new Dictionary<string, string>();
                            hashData["吉州区"] = "1";
                            hashData["青原区"] = "2";
                            hashData["井开区"] = "3";
                            hashData["庐陵新区"] = "4";
                            var defaultSubTypeName = string.Empty;
                            // A district key found in CommName gives its value. If nothing
                            // matches, the first entry's value is posted as city_two.
                            foreach (var item in hashData)
                            {
                                if (string.IsNullOrEmpty(defaultSubTypeName))
                                {
                                    defaultSubTypeName = item.Value;
                                }
                                if (CrawlHelper.ContainsString(CurrentHouseData.CommName, item.Key))
                                {
                                    defaultSubTypeName = item.Value;
                                    break;
                                }
                            }
                            curPage.SetValue("city_two", defaultSubTypeName);
                            curPage.SetValue("city_three", string.Empty);
                        }
                        else if (name.Contains("地图标注"))
                        {
                            curPage.SetValue("ditu", CurrentHouseData.MapInfo);
                        }
                        else if (name.Contains("详细地址："))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.Address);
                        }
                        else if (name.Contains("户型"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            // The select gets the label text computed by GetHouseType, for example
                            // 三室二厅 for three rooms and two halls.
                            curPage.SetFieldValue(selects[0], GetHouseType());
                        }
                        else if (name.Contains("积"))
                        {
                            // Reached only by labels containing this character that no earlier
                            // branch caught, such as an area label other than the build-area one.
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (name.Contains("交易价格"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                            // The price unit depends on the listing kind: sale prices in
                            // ten-thousands of yuan, rents in yuan per month.
                            curPage.SetValue("jgdw", CurrentHouseData.DataType == HouseDataType.Sell ? "万元" : "元/月");
                        }
                        else if (name.Contains("房屋结构"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.Jzjg, 1);
                        }
                        else if (name.Contains("产权"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.Jyxz, 1);
                        }
                        else if (name.Contains("所在楼层"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            // The row holds two inputs, and both must be present or indexing
                            // fails: FloorNum goes into the first and ProFloor into the second.
                            curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseFloor.ProFloor.ToString());
                        }
                        else if (name.Contains("装修"))
                        {
                            var selects = ele.GetElementsByTagName("select");
                            curPage.SetSelectByText(selects[0], CurrentHouseData.ShortFitmentType, 2);
                        }
                        else if (name.Contains("配套设施"))
                        {
                            var inputs = ele.GetElementsByTagName("input");
                            // Ticks every checkbox in the group whose value matches a facility, or
                            // ticks the first one when none match.
                            SelectedCheckboxByValues(inputs[0], CurrentHouseData.RentData.HouseHave, true);
                        }                        
                    }

                    // These fields are set by name after the loop, so they are posted even when no
                    // row label matched them; jgdw is written again with the same value the price
                    // row uses.
                    curPage.SetValue("buildingYear", CurrentHouseData.HouseAge.ToString());
                    curPage.SetValue("jgdw", CurrentHouseData.DataType == HouseDataType.Sell ? "万元" : "元/月");
                    // Fixed values posted with every listing.
                    curPage.SetValue("yxq", "30");           
                    curPage.SetValue("contacter", DisplayName);
                    curPage.SetValue("contactPhone", MobileNo);
                    curPage.SetValue("mypretime", "30000");
                    curPage.SetValue("detail", CurrentHouseData.ContentText);
                    // Must run after the form is built and before it is posted, since it writes
                    // the uploaded file names into curPage's hidden fields.
                    UploadImages();

                    // The submit button's own field is removed so that it is not included in the
                    // post.
                    curPage.Remove("Submit2");
                    // Blocks the calling thread for 30 seconds before posting.
                    Thread.Sleep(30000);
                    var contextUrl = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
                    PostHelper.PostForm(contextUrl, CurUrl, curPage, null, ref body);
                    // Success is recognised only by this phrase in the response body; anything
                    // else goes through GetErrorMsg and PostNext.
                    if (body.Contains("信息成功"))
                    {
                        // The new listing's id is read from the sell or rent manager page chosen
                        // at the start.
                        body = PostHelper.DownloadString(postUrl);
                        string referenceNo = null;
                        string referenceId = null;
                        var doc = HtmlDocument.Create(body);
                        // Takes the data-id attribute of the first input named dataId on that
                        // page.
                        foreach (var item in doc.GetElementsByTagName("input"))
                        {
                            var name = item.GetAttributeString("name", string.Empty);
                            if (name == "dataId")
                            {
                                referenceId = item.GetAttributeString("data-id", string.Empty);
                                break;
                            }
                        }
                        // If no such input exists, referenceId stays null and the concatenation
                        // inserts nothing, yet success is still reported.
                        referenceNo = "http://www.jianfc.com/Oldhouse/hsopen" + referenceId + ".html";
                        ItemPostStop(HousePostStatus.Create(true, referenceNo, referenceId));
                    }
                    else
                    {
                        var retMsg = GetErrorMsg(body, "PostHouseData 2:");
                        PostNext(retMsg);
                    }
                }
                else//其他错误提示
                {
                    string retMsg = null;
                    retMsg = GetErrorMsg(body, "PostHouseData：");
                    PostNext(retMsg);
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Residential subtypes, meaning enum values ordered below Shop, get a room-and-hall label;
        /// all other subtypes get 其它 ("other").
        /// </summary>
        private string GetHouseType()
        {
            if (CurrentHouseData.SubType < HouseDataSubType.Shop)
            {
                var ret = string.Empty;
                var houseType = CurrentHouseData.HouseType;
                switch (houseType.RoomCount)
                {
                    // A single room gets one hall if OfficeCount is 1 or more, and no hall
                    // otherwise.
                    case 1:
                        if (houseType.OfficeCount > 0)
                        {
                            ret = "一室一厅";
                        }
                        else
                        {
                            ret = "一室";
                        }
                        break;
                    case 2:
                        // For two to four rooms, two halls need OfficeCount above 1; an
                        // OfficeCount of 0 or 1 still gives one hall. For example, 3 rooms and 0
                        // halls yields 三室一厅.
                        if (houseType.OfficeCount > 1)
                        {
                            ret = "二室二厅";
                        }
                        else
                        {
                            ret = "二室一厅";
                        }
                        break;
                    case 3:
                        if (houseType.OfficeCount > 1)
                        {
                            ret = "三室二厅";
                        }
                        else
                        {
                            ret = "三室一厅";
                        }
                        break;
                    case 4:
                        if (houseType.OfficeCount > 1)
                        {
                            ret = "四室二厅";
                        }
                        else
                        {
                            ret = "四室一厅";
                        }
                        break;
                    // RoomCount 0 or 5 and above falls to this fixed duplex label.
                    default:
                        ret = "四室二厅二卫复式";
                        break;
                }
                return ret;
            }
            return "其它";
        }
        /// <summary>
        /// Works on the checkbox group that firstEle belongs to, found by field name. It only ever
        /// sets Checked and never clears a box.
        /// </summary>
        private void SelectedCheckboxByValues(HtmlElement firstEle, List<string> values, bool isSelectFirst)
        {
            var currEle = curPage.GetFieldByHtmlElement(firstEle);
            if (currEle != null)
            {
                var hasSel = false;

                // A field is ticked when its value matches any entry of values; the inner break
                // only stops checking further values for that field.
                var flds = curPage.GetFieldsByName(currEle.FieldName);
                foreach (var fld in flds)
                {
                    foreach (var value in values)
                    {
                        if (CrawlHelper.ContainsString(fld.FieldValue, value))
                        {
                            hasSel = true;
                            fld.Checked = true;
                            break;
                        }
                    }
                }
                // The first checkbox is ticked as a fallback only when nothing matched and the
                // caller asked for it.
                if (!hasSel && isSelectFirst)
                {
                    currEle.Checked = true;
                }
            }
        }

        /// <summary>
        /// Uploads up to 10 of the listing's local images and chains the returned server names into
        /// the UploadFiles and PhotoUrls fields of curPage.
        /// </summary>
        private void UploadImages()
        {
            var urls = CurrentHouseData.AllImages;
            // Only the first 10 images are sent.
            if (urls.Count > 10)
            {
                urls = urls.GetRange(0, 10);
            }

            foreach (var url in urls)
            {
                var fileName = Path.GetFileName(url.LocalImage);
                // The same upload endpoint and field values are used for every image, including
                // the fixed id WU_FILE_0.
                var uploadUrl = GetContextUrl(CurUrl, "http://www.jianfc.com/Member/bdsc2");

                Dictionary<string, string> formData = new Dictionary<string, string>();
                Dictionary<string, string> headerData = new Dictionary<string, string>();
                // The upload sends the headers and form fields of a Flash uploader.
                headerData["User-Agent"] = "Shockwave Flash";
                formData["name"] = fileName;
                formData["id"] = "WU_FILE_0";
                formData["Upload"] = "Submit Query";
                formData["type"] = "image/jpeg";
                var fileInfo = new FileInfo(url.LocalImage);
                // Reading Length requires the local file to exist; FileInfo.Length throws
                // FileNotFoundException if it does not.
                formData["size"] = fileInfo.Length.ToString();

                var body = UploadImage(url, formData, headerData, uploadUrl, CurUrl, "file", "image/jpeg");
                // The server name is cut out of the JSON text by string search, not by a parser. A
                // response without a savename key is skipped silently.
                if (body.Contains("\"savename\":\""))
                {
                    var field = curPage.GetFieldByName("UploadFiles");
                    string savename = null;
                    CrawlHelper.TrySubString(body, "\"savename\":\"", "\"", ref savename);
                    if (!string.IsNullOrEmpty(savename))
                    {
                        // Strips the backslashes that JSON uses to escape slashes in the returned
                        // path.
                        var afterName = savename.Replace("\\", string.Empty);
                        // The first stored name starts both fields. For example, a.jpg gives
                        // UploadFiles "a.jpg" and PhotoUrls "图|a.jpg".
                        if (field == null || string.IsNullOrEmpty(field.FieldValue))
                        {
                            curPage.SetValue("UploadFiles", afterName);
                            curPage.SetValue("PhotoUrls", "图|" + afterName);
                        }
                        else
                        {
                            // Later names are appended. After b.jpg, the fields become
                            // "a.jpg|b.jpg" and "图|a.jpg@@@图|b.jpg".
                            field.FieldValue += "|" + afterName;
                            var fldPhotoUrls = curPage.GetFieldByName("PhotoUrls");
                            fldPhotoUrls.FieldValue += "@@@图|" + afterName;
                        }
                    }
                }
            }
        }
    }
}
