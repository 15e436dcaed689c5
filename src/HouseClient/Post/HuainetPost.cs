/*
 * Logs a site user in and posts house sale or rent listings through the site's web forms, with the
 * base class set to gb2312 encoding. LoginProc downloads the login page, fills the user name and
 * password fields, posts the form and reports the result through LoginCallback. PostHouseData
 * picks the sell or rent form from the data type and fills each labelled row from
 * CurrentHouseData. It then attaches up to four images and submits everything as an upload. On
 * success it reads a manage page to find the new listing's link and id for ItemPostStop; on
 * failure the message from GetErrorMsg goes to the image-code callback or to PostNext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Imaging;
using System.IO;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// Relies on base members (PostHelper, CurrentSiteUser, CurrentHouseData and the callbacks) for
    /// the HTTP session and for reporting; the field curPage is overwritten by whichever of
    /// LoginProc or PostHouseData ran last.
    /// </summary>
    public class HuainetPost : HousePostBase
    {
        /// <summary>
        /// Serves as the page that is downloaded, as the referer for the login post, and as the
        /// base for resolving the form's relative action.
        /// </summary>
        string loginUrl = "http://house.huainet.com/login.php";
        HousePostWebPage curPage = null;
        /// <summary>
        /// Prefix for log lines; GetErrorMsg joins it with a method tag, giving lines such as
        /// "HuainetPost.LoginProc:" followed by the page body.
        /// </summary>
        string Tag = "HuainetPost.";
        string imgCodeName = null;

        /// <summary>
        /// 卖楼页面网址
        /// </summary>
        private string sellUrl = "http://house.huainet.com/index.php?m-house-q-manage-a-addsale.html";

        /// <summary>
        /// 租楼页面网址
        /// </summary>
        private string rentUrl = "http://house.huainet.com/index.php?m-house-q-manage-a-addhire.html";

        /// <summary>
        /// Default place to look for a new sale listing after posting, used when the success page
        /// has no link containing "这里".
        /// </summary>
        private string _manageSellUrl = "http://house.huainet.com/index.php?m-house-q-manage-a-sale.html";

        private string _manageRentUrl = "http://house.huainet.com/index.php?m-house-q-manage-a-hire.html";

        /// <summary>
        /// Hands the base class the gb2312 encoding used for this site's pages.
        /// </summary>
        public HuainetPost()
            : base(Encoding.GetEncoding("gb2312"))
        {

        }

        /// <summary>
        /// Each branch ends in exactly one LoginCallback call, so callers learn the outcome only
        /// through that callback.
        /// </summary>
        protected override void LoginProc()
        {
            // A null or empty body is treated as a connection failure rather than a login failure.
            string homeBody = PostHelper.DownloadString(loginUrl);

            if (!string.IsNullOrEmpty(homeBody))
            {
                curPage = HousePostWebPage.Create(homeBody);

                curPage.SetValue("pwuser", CurrentSiteUser.UserName);
                curPage.SetValue("pwpwd", CurrentSiteUser.Password);
                // The action may be relative or empty; GetContextUrl resolves it against loginUrl.
                string postUrl = curPage.Form.GetAttributeString("action", string.Empty);
                postUrl = GetContextUrl(loginUrl, postUrl);
                // The response body replaces homeBody through the out parameter, so the check
                // below looks at the post result, not at the login page.
                PostHelper.PostForm(postUrl, loginUrl, curPage, null, out homeBody);

                // Success is either the text "顺利登录" in the response or PostHelper.Url, as left by
                // the post, ending with "/index.php".
                if (homeBody.Contains("顺利登录") || PostHelper.Url.EndsWith("/index.php"))
                {
                    LoginCallback(true, string.Empty);
                }
                else
                {
                    string msg = GetErrorMsg(homeBody, "LoginProc:");
                    LoginCallback(false, msg);
                }
            }
            else
            {
                LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Logs the whole body, then tries three sources in order: the trimmed text of the first p
        /// element whose class is exactly "f14 mb10", the text between "alert('" and the next
        /// quote, and finally StringResource.FormError. For a body with only a script alert('xx')
        /// and no such p, the result is xx. The result is never null or empty.
        /// </summary>
        private string GetErrorMsg(string body, string tag)
        {
            string errorMsg = null;
            LogManager.Error(Tag + tag + body);
            HtmlDocument doc = HtmlDocument.Create(body);
            foreach (HtmlElement div in doc.GetElementsByTagName("p"))
            {
                // An exact string comparison, so a class written as "mb10 f14" would not match.
                if (div.CssClass == "f14 mb10")
                {
                    errorMsg = div.Text.Trim();
                    break;
                }
            }

            if (string.IsNullOrEmpty(errorMsg))
            {
                CrawlHelper.TrySubString(body, "alert('", "'", out errorMsg);
            }

            if (string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = StringResource.FormError;
            }

            return errorMsg;
        }

        /// <summary>
        /// Logged-in state is judged by the sell form page containing "物业类型", the same marker
        /// PostHouseData checks before filling the form.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "物业类型");
        }

        protected override void PostHouseData()
        {
            imgCodeName = null;
            // Chosen by data type here, and replaced later if the success page links to a manage
            // page.
            string manageUrl = null;
            if (CurrentHouseData.DataType == HouseDataType.SellHouse)
            {
                CurUrl = sellUrl;
                manageUrl = _manageSellUrl;
            }
            else
            {
                CurUrl = rentUrl;
                manageUrl = _manageRentUrl;
            }

            // CurUrl is passed as both the address and the referer.
            string postPageBody = PostHelper.DownloadString(CurUrl, CurUrl);

            if (!string.IsNullOrEmpty(postPageBody))
            {//200,OK
                // Only the form returned by GetFormHtmlByIndex with index 2 is parsed, so fields
                // of other forms on the page are not submitted.
                if (postPageBody.Contains("物业类型"))
                {
                    string formHtmlBody = HousePostWebPage.GetFormHtmlByIndex(postPageBody, 2);
                    curPage = HousePostWebPage.Create(formHtmlBody);
                    // Each li with class "item" is one labelled row of the form; every other li is
                    // skipped.
                    foreach (HtmlElement liElement in curPage.Form.GetElementsByTagName("li"))
                    {
                        if (!CrawlHelper.EqualsString("item", liElement.CssClass))
                        {
                            continue;
                        }

                        // The label text is preferred; without a label the whole li text is used,
                        // which may include option text.
                        string title = null;
                        List<HtmlElement> itemElements = liElement.GetElementsByTagName("label");
                        if (itemElements.Count > 0)
                        {
                            title = itemElements[0].Text;
                        }
                        else
                        {
                            title = liElement.Text;
                        }
                        // Also strips the ideographic space (char 12288), so a label written as "标
                        // 题" with any of the three space kinds still matches "标题".
                        title = title.Replace(" ", "").Replace(((char)0xa0).ToString(),"").Replace(((char)12288).ToString(), "");// 0xa0代表替换空格
                        // The first matching Contains wins, so order matters: "具体地址" is tested
                        // before the generic "地址" near the end, and "总价" or "租金" share one branch
                        // for sale and rent.
                        if (title.Contains("标题"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.Title);
                        }
                        else if (title.Contains("物业类型"))
                        {
                            itemElements = liElement.GetElementsByTagName("select");
                            curPage.SetSelectByText(itemElements[0], CurrentHouseData.SubTypeName, 0);
                        }
                        else if (title.Contains("户型"))
                        {
                            itemElements = liElement.GetElementsByTagName("select");
                            // Expects at least four selects in this row, in the order rooms,
                            // halls, toilets, balconies; fewer would make the list indexer throw.
                            HouseType houseType = CurrentHouseData.HouseType;
                            //房间
                            curPage.SetSelectByText(itemElements[0], houseType.RoomCount.ToString(), -1);
                            //房厅
                            curPage.SetSelectByText(itemElements[1], houseType.OfficeCount.ToString(), -1);
                            //房卫
                            curPage.SetSelectByText(itemElements[2], houseType.ToiletCount.ToString(), -1);
                            //房阳台
                            curPage.SetSelectByText(itemElements[3], houseType.BalconyCount.ToString(), -1);

                        }
                        else if (title.Contains("小区名"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.AreaName.ToString());
                        }
                        else if (title.Contains("区域"))
                        {
                            itemElements = liElement.GetElementsByTagName("select");
                            curPage.SetSelectByText(itemElements[0], CurrentHouseData.Wymc, -1);
                        }
                        else if (title.Contains("具体地址"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.Address);
                        }
                        else if (title.Contains("楼层"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            // The first input takes ProFloor and the second takes FloorNum.
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                            curPage.SetFieldValue(itemElements[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                        }
                        else if (title.Contains("面积"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (title.Contains("建筑年代"))
                        {
                            itemElements = liElement.GetElementsByTagName("select");
                            curPage.SetSelectByText(itemElements[0], CurrentHouseData.HouseAge.ToString(), -1);
                        }
                        else if (title.Contains("房屋产权"))
                        {
                            itemElements = liElement.GetElementsByTagName("select");
                            // A fixed choice, "商品房", independent of the house data.
                            curPage.SetSelectByText(itemElements[0], "商品房", -1);
                        }
                        else if (title.Contains("装修程度"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            // Maps short fitment codes to the site's radio labels: "中" becomes "简"
                            // and "豪" becomes "精", while other values pass unchanged before the
                            // radio with matching following text is chosen.
                            string fitType = CurrentHouseData.ShortGanjiFitmentType;
                            switch (fitType)
                            {
                                case "中":
                                    fitType = "简";
                                    break;
                                case "豪":
                                    fitType = "精";
                                    break;
                                default:
                                    break;
                            }
                            curPage.SelectRadioByNextText(itemElements[0], fitType, 1);
                        }
                        else if (title.Contains("配套设施"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            // Checkboxes are ticked by the text following each box, taken from
                            // RentData.HouseHave.
                            curPage.SelectedCheckboxByNextText(itemElements[0], CurrentHouseData.RentData.HouseHave);
                        }
                        else if (title.Contains("备注"))
                        {
                            itemElements = liElement.GetElementsByTagName("textarea");
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.ContentText);
                        }
                        else if (title.Contains("租赁方式"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SelectRadioByNextText(itemElements[0], CurrentHouseData.RentData.RentTypeString, 0);
                        }
                        else if (title.Contains("总价") || title.Contains("租金"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            // Price is written with its default ToString formatting.
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.Price.ToString());
                        }
                        else if (title.Contains("联系人"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], DisplayName);
                        }
                        else if (title.Contains("手机号码"))
                        {
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], MobileNo);
                        }
                        else if (title.Contains("信息来源"))
                        {
                            itemElements = liElement.GetElementsByTagName("select");
                            // A fixed choice, "中介", for every listing.
                            curPage.SetSelectByText(itemElements[0], "中介", -1);
                        }
                        else if (title.Contains("地址"))
                        {
                            // Fallback for any other address row, reached only when no earlier
                            // label matched.
                            itemElements = liElement.GetElementsByTagName("input");
                            curPage.SetFieldValue(itemElements[0], CurrentHouseData.Address);
                        }
                    }

                    List<HouseImage> images = CurrentHouseData.AreaImages;

                    // Caps at four images; with six, only the first four are kept.
                    if (images.Count > 4)
                    {
                        images = images.GetRange(0, 4);
                    }

                    // Field names are 1-based, so four images give attachment_1 to attachment_4
                    // and atc_desc_1 to atc_desc_4.
                    int index = 1;
                    foreach (HouseImage houseImage in images)
                    {
                        string fieldName = "attachment_" + index;
                        // Every image is sent as "image/pjpeg", whatever its actual format.
                        FileTextField fileImageF = new FileTextField(null, houseImage, fieldName, "image/pjpeg");
                        curPage.AddField(fileImageF);

                        string descField = "atc_desc_" + index;
                        curPage.SetValue(descField, houseImage.Title);

                        ++index;
                    }

                    string postUrl = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
                    // The response body replaces postPageBody and decides success below.
                    PostHelper.UploadImages(postUrl, CurUrl, curPage, null, out postPageBody);

                    if (postPageBody.Contains("房源成功"))
                    {
                        // The image-code handler is called with true on success and then cleared,
                        // so it fires at most once for this post.
                        if (InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(true, string.Empty);
                            InputImageCodeCallbackHandler = null;
                        }

                        HtmlDocument doc = HtmlDocument.Create(postPageBody);
                        // The first link whose text contains "这里" replaces the default manageUrl.
                        foreach (HtmlElement aElement in doc.GetElementsByTagName("a"))
                        {
                            if (aElement.Text.Contains("这里"))
                            {
                                manageUrl = GetContextUrl(CurUrl, aElement.GetAttributeString("href", string.Empty));
                                break;
                            }
                        }

                        postPageBody = PostHelper.DownloadString(manageUrl);
                        string url = null;
                        string hid = null;
                        // The manage page's form is picked with the same index 2 as the post form.
                        string formHtml = HousePostWebPage.GetFormHtmlByIndex(postPageBody, 2);
                        doc = HtmlDocument.Create(formHtml);
                        foreach (HtmlElement aElement in doc.GetElementsByTagName("a"))
                        {
                            string href = aElement.GetAttributeString("href", string.Empty);
                            // The first link ending in ".html" and containing "_" is taken as the
                            // new listing; HouseIdHelper.Substring extracts the id using '_' and
                            // '.' as delimiters.
                            if (href.EndsWith(".html") && href.Contains("_")) 
                            {
                                url = GetContextUrl(CurUrl, href);
                                hid = HouseIdHelper.Substring(url, '_', '.');
                                break;
                            }
                        }
                        // Reported as success even if no link matched, in which case url and hid
                        // are still null.
                        ItemPostStop(HousePostStatus.Create(true, url, hid));

                    }
                    else
                    {
                        // When the message contains "验证码" and a handler is set, the handler gets
                        // false with the message and PostNext is not called on this branch.
                        string msg = GetErrorMsg(postPageBody, "PostHouseData 2:");
                        if (msg.Contains("验证码") && InputImageCodeCallbackHandler != null)
                        {
                            InputImageCodeCallbackHandler(false, msg);
                            InputImageCodeCallbackHandler = null;
                        }
                        else
                        {
                            // Any other failure first releases a pending handler with true, then
                            // moves on to the next item through PostNext.
                            if (InputImageCodeCallbackHandler != null)
                            {
                                InputImageCodeCallbackHandler(true, string.Empty);
                                InputImageCodeCallbackHandler = null;
                            }

                            PostNext(msg);
                        }
                    }
                }
                else
                {//不包含物业类型表示登录失败

                    string msg = null;

                    // The marker is missing, so the page's own error text or alert is reported for
                    // this item.
                    msg = GetErrorMsg(postPageBody, "PostHouseData：");
                    PostNext(msg);
                }
            }
            else
            {//200,error
                // An empty download is treated as a connection failure, and posting continues with
                // the next item.
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }
    }
}
