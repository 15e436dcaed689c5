/*
 * Posts a sale or rental listing to a gb2312-encoded house site by filling its HTML forms.
 * LoginProc fills and posts the login form, then checks a member page for a marker text.
 * PostHouseData downloads the sell or rent form and fills each table row by matching its label
 * text against CurrentHouseData. It also attaches up to six images, then either submits at once or
 * asks the user for a captcha, after which InputImageCodeCallback resumes through SubmitPost.
 * SubmitPost uploads the form, reports the captcha outcome once through
 * InputImageCodeCallbackHandler, and on success reads the new listing id from a manage page.
 * curPage and CurUrl carry state between these steps, so PostHouseData must run before SubmitPost.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Text;
using System.Web;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class HinewsPost : HousePostBase
    {
        private string loginUrl = "http://house.hinews.cn/esf_login.php";
        /// <summary>
        /// Prefix for the log entries written by GetErrorMessage.
        /// </summary>
        private string Tag = "HinewsPost.";
        private string sellUrl = "http://house.hinews.cn/esf_fbcs.php";
        private string rentUrl = "http://house.hinews.cn/esf_fbcz.php";
        /// <summary>
        /// Form parsed by LoginProc or PostHouseData; it is kept between calls so SubmitPost can
        /// fill and send the form PostHouseData prepared.
        /// </summary>
        private HousePostWebPage curPage = null;
        /// <summary>
        /// Name of the captcha input found while scanning the form. It is reset at the start of
        /// each PostHouseData, and its presence decides whether the form is sent at once or waits
        /// for the user.
        /// </summary>
        private string imageCodeControl = null;
        /// <summary>
        /// Manage pages read after a successful post to find the link of the new listing.
        /// </summary>
        private string sellManageUrl = "http://house.hinews.cn/esf_chusgl.php";
        private string rentManageUrl = "http://house.hinews.cn/esf_chuzgl.php";


        /// <summary>
        /// The base class is given gb2312, the encoding this site uses for its pages and forms.
        /// </summary>
        public HinewsPost()
            : base(Encoding.GetEncoding("gb2312"))
        {
        }

        protected override void LoginProc()
        {
            // The login page is fetched first so its form, including any hidden inputs, can be
            // parsed and posted back with the user name and password filled in.
            string result = PostHelper.DownloadString(loginUrl, loginUrl);
            CurUrl = loginUrl;

            curPage = HousePostWebPage.Create(result);
            curPage.SetValue("username", CurrentSiteUser.UserName);
            curPage.SetValue("passwd", CurrentSiteUser.Password);

            // The form's action attribute is resolved against the login page URL to get the
            // absolute address to post to.
            string url = curPage.Form.GetAttributeString("action", string.Empty);
            url = GetContextUrl(CurUrl, url);
            PostHelper.PostForm(url, CurUrl, curPage, null, ref result);

            // The post response itself is not examined; login is judged by fetching a member page
            // and looking for a marker text that appears on it when signed in.
            result = PostHelper.DownloadString("http://house.hinews.cn/esf_dl.php", CurUrl);
            if (result.Contains("个人中心"))
            {
                LoginCallback(true, string.Empty);
            }
            else
            {
                string msg = StringResource.LoginErrorUser;
                LoginCallback(false, msg);
            }
        }

        /// <summary>
        /// Fetches a new captcha image from a fixed URL, with CurUrl passed along; used when the
        /// form has a captcha row and whenever the user asks for another image.
        /// </summary>
        public override Image ReGetImageCode()
        {
            string url = "http://house.hinews.cn/yan_zmtp.php";
            return PostHelper.GetImage(url, CurUrl, null);
        }

        public override void ReGetImageCode(Action<Image> callback)
        {
            callback(ReGetImageCode());
        }

        /// <summary>
        /// The callback is stored before SubmitPost so SubmitPost can report whether the code was
        /// accepted; SubmitPost clears it after one report.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            this.InputImageCodeCallbackHandler = callback;
            SubmitPost(imageCode);
        }

        public override bool CheckLogin()
        {
            // The sell form page counts as logged in when it shows the community-name label, the
            // same marker PostHouseData uses to recognise the form.
            return base.CheckLogin(sellUrl, "小区名称：");
        }

        protected override void PostHouseData()
        {
            imageCodeControl = null;
            // Rent listings use the rent form; every other data type uses the sell form.
            CurUrl = CurrentHouseData.DataType == HouseDataType.Rent ? rentUrl : sellUrl;
            var res = PostHelper.DownloadString(CurUrl, CurUrl);
            // An empty response is treated as a network or service failure, and the item is
            // skipped through PostNext with a message asking the user to check the connection.
            if (string.IsNullOrEmpty(res))
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                return;
            }
            if (res.Contains("小区名称："))
            {
                curPage = HousePostWebPage.Create(res);
                // Each table row is matched by its label text, so the order of rows on the page
                // does not matter. A row that matches no label is left as the page sent it.
                foreach (var e in curPage.Form.GetElementsByTagName("tr"))
                {
                    string text = null;
                    var ds = e.GetElementsByTagName("td");
                    // The first cell normally holds the label; rows with no cells or an empty
                    // first cell fall back to the whole row's text.
                    if (ds.Count > 0)
                    {
                        text = ds[0].Text;
                    }
                    if (string.IsNullOrEmpty(text))
                    {
                        text = e.Text;
                    }

                    // Ordinary, non-breaking and full-width spaces are all removed, so a label
                    // padded with any of them still matches the contiguous label strings below.
                    text = text.Replace(" ", "").Replace("\xA0", "").Replace("　", "");
                    if (text.Contains("房屋类型："))
                    {
                        var inputs = e.GetElementsByTagName("input");
                        curPage.SelectRadioByNextText(inputs[0], CurrentHouseData.SubTypeName, 0);
                        continue;
                    }
                    else if (text.Contains("小区名称："))
                    {
                        var inputs = e.GetElementsByTagName("input");
                        curPage.SetFieldValue(inputs[0], CurrentHouseData.AreaName);
                        continue;
                    }
                    else if (text.Contains("区域："))
                    {
                        var selectors = e.GetElementsByTagName("select");
                        // For the city given in the literal, the district select is set from Wymc.
                        // For any other city, the select is set to the user's city name itself.
                        if (HouseGlobal.CurrentUser.City == "海口")
                        {
                            curPage.SetSelectByText(selectors[0], CurrentHouseData.Wymc, 0);
                        }
                        else
                        {
                            curPage.SetSelectByText(selectors[0], HouseGlobal.CurrentUser.City, -1);
                        }
                        continue;
                    }
                    else if (text.Contains("售价：") || text.Contains("租金："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        curPage.SetFieldValue(dd[0], CurrentHouseData.Price.ToString());
                        continue;
                    }
                    else if (text.Contains("面积："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        curPage.SetFieldValue(dd[0], CurrentHouseData.BuildArea.ToString());
                        continue;
                    }
                    else if (text.Contains("户型："))
                    {
                        var selectors = e.GetElementsByTagName("select");
                        var houseType = CurrentHouseData.HouseType;
                        // The four selects are filled in page order with the room, office, toilet
                        // and balcony counts, each matched by option value.
                        curPage.SetSelectByValue(selectors[0], houseType.RoomCount.ToString(), -1);
                        curPage.SetSelectByValue(selectors[1], houseType.OfficeCount.ToString(), -1);
                        curPage.SetSelectByValue(selectors[2], houseType.ToiletCount.ToString(), -1);
                        curPage.SetSelectByValue(selectors[3], houseType.BalconyCount.ToString(), -1);
                        continue;
                    }
                    else if (text.Contains("楼层："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        // The first input receives ProFloor and the second FloorNum.
                        curPage.SetFieldValue(dd[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                        curPage.SetFieldValue(dd[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                        continue;
                    }
                    else if (text.Contains("房源配套："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        // Facility checkboxes are ticked by the text that follows them, taken from
                        // RentData.HouseHave whatever the data type.
                        curPage.SelectedCheckboxByNextText(dd[0], CurrentHouseData.RentData.HouseHave);
                        continue;
                    }
                    else if (text.Contains("房龄："))
                    {
                        var selectors = e.GetElementsByTagName("select");
                        curPage.SetSelectByText(selectors[0], CurrentHouseData.HouseAge.ToString(), 1);
                        continue;
                    }
                    else if (text.Contains("装修情况："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        curPage.SelectRadioByNextText(dd[0], CurrentHouseData.ShortGanjiFitmentType, 1);
                        continue;
                    }
                    else if (text.Contains("房源特色："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        // Five default feature tags. Up to four non-empty comma-separated entries
                        // of Traffic overwrite them from the front, so the fifth default always
                        // stays. For example, Traffic "a,,b" gives a, b and then the last three
                        // defaults.
                        List<string> traffici = new List<string>() { "高档社区", "交通便利", "紧急出售", "成熟商圈", "投资精选" };
                        if (!string.IsNullOrEmpty(CurrentHouseData.Traffic)
                            && CurrentHouseData.Traffic.Length > 0)
                        {
                            string[] ts = CurrentHouseData.Traffic.Split(',');
                            int x = 0;
                            foreach (var t in ts)
                            {
                                if (!string.IsNullOrEmpty(t))
                                {
                                    traffici[x] = t;
                                    x++;
                                    if (x >= 4)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // Two tags are drawn at random; when a draw repeats the first pick, the
                        // next entry is taken instead, wrapping from the last to the first. For
                        // example, drawing index 4 twice yields entries 4 and 0.
                        List<string> feature = new List<string>(2);
                        for (int x = 0; x < 2; x++)
                        {
                            int rIndex = _ran.Next(0, traffici.Count);
                            if (!feature.Contains(traffici[rIndex]))
                            {
                                feature.Add(traffici[rIndex]);
                            }
                            else
                            {
                                if (rIndex == traffici.Count - 1)
                                {
                                    rIndex = 0;
                                }
                                else
                                {
                                    rIndex++;
                                }
                                feature.Add(traffici[rIndex]);
                            }
                        }
                        curPage.SelectedCheckboxByNextText(dd[0], feature);
                        continue;
                    }
                    else if (text.Contains("标题："))
                    {
                        var infos = e.GetElementsByTagName("input");
                        // The title is cut to 20 characters by CrawlHelper.SubString before it is
                        // filled in.
                        curPage.SetFieldValue(infos[0], CrawlHelper.SubString(CurrentHouseData.Title, 20));
                        continue;
                    }
                    else if (text.Contains("描述："))
                    {
                        var dd = e.GetElementsByTagName("textarea");
                        curPage.SetFieldValue(dd[0], CurrentHouseData.ContentText);
                        continue;
                    }
                    else if (text.Contains("验证码："))
                    {
                        var dd = e.GetElementsByTagName("input");
                        // Only the field name is recorded; it signals that a captcha is required,
                        // and SubmitPost later writes the code into the field named authinput.
                        imageCodeControl = curPage.GetFieldByHtmlElement(dd[0]).FieldName;
                        continue;
                    }
                }

                // Upload field names for the image slots, used in order, one per image.
                List<string> labels = new List<string>();
                labels.Add("cshinzp");
                labels.Add("cshinzpa");
                labels.Add("cshinzpb");
                labels.Add("cshinzpc");
                labels.Add("cshinzpd");
                labels.Add("cshinzpe");

                var images = CurrentHouseData.AllImages;
                // Images beyond the sixth are dropped because there are only six field names,
                // which keeps labels[si] in range.
                if (images.Count > 6)
                {
                    images = images.GetRange(0, 6);
                }
                int si = 0;
                foreach (var image in images)
                {
                    // Every image is sent with the same image/pjpeg content type.
                    FileTextField ft = new FileTextField(null, image, labels[si], "image/pjpeg");
                    si++;
                    curPage.AddField(ft);
                }
                // Without a captcha the form is sent immediately. Otherwise the user is shown a
                // fresh captcha image, and sending resumes in InputImageCodeCallback.
                if (string.IsNullOrEmpty(imageCodeControl))
                {
                    SubmitPost(string.Empty);
                }
                else
                {
                    UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码"));
                }
            }
            else
            {
                // A page without the form label is treated as an error page, and its message is
                // passed on to PostNext.
                string body = GetErrorMessage(res, "PostHouseData");
                PostNext(body);
            }
        }

        private void SubmitPost(string imageCode)
        {
            // An empty code leaves authinput as it was parsed from the page.
            if (!string.IsNullOrEmpty(imageCode))
            {
                curPage.SetValue("authinput", imageCode);
            }
            string url = curPage.Form.GetAttributeString("action", string.Empty);
            url = GetContextUrl(CurUrl, url);
            string result = null;
            // The form goes out through UploadImages because it carries the file fields added in
            // PostHouseData.
            PostHelper.UploadImages(url, CurUrl, curPage, null, ref result);
            // A response mentioning the captcha is reported as a wrong code only while a user
            // callback is waiting. Without one, such as when no captcha was asked for, it falls
            // through to the success check.
            if (result.Contains("验证码") && InputImageCodeCallbackHandler != null)
            {
                InputImageCodeCallbackHandler(false, "验证码错误");
                InputImageCodeCallbackHandler = null;
                return;
            }
            // Any other response reports the code as accepted, even when the post itself then
            // fails below.
            if (InputImageCodeCallbackHandler != null)
            {
                InputImageCodeCallbackHandler(true, string.Empty);
                InputImageCodeCallbackHandler = null;
            }
            if (result.Contains("成功"))
            {
                string referId = null;
                string remoteId = null;
                // After success, the first link on the manage page containing php?xuh= is taken as
                // the new listing. Its absolute URL becomes referId and its xuh value remoteId; if
                // no such link exists, both stay null.
                CurUrl = CurrentHouseData.DataType == HouseDataType.Rent ? rentManageUrl : sellManageUrl;
                result = PostHelper.DownloadString(CurUrl, CurUrl);
                var doc = HtmlDocument.Create(result);
                foreach (var a in doc.GetElementsByTagName("a"))
                {
                    var href = a.GetAttributeString("href", string.Empty);
                    if (href.Contains("php?xuh="))
                    {
                        referId = GetContextUrl(CurUrl, href);
                        remoteId = HouseHelper.Instance.GetUrlParamByName(referId, "xuh");
                        break;
                    }
                }
                ItemPostStop(HousePostStatus.Create(true, referId, remoteId));
            }
            else
            {
                string error = GetErrorMessage(result, "SubmitPost");
                PostNext(error);
            }
        }

        /// <summary>
        /// Builds a user-facing message from an error page by trying, in turn, a single-quoted
        /// alert, a double-quoted alert, the first span with class bt, and finally the generic form
        /// error. The whole body is logged first in every case; for example, a body containing
        /// alert('x') yields x.
        /// </summary>
        private string GetErrorMessage(string body, string flag)
        {
            string msg = null;
            LogManager.Error(Tag + flag + ":" + body);
            CrawlHelper.TrySubString(body, "alert('", "'", ref msg);
            if (string.IsNullOrEmpty(msg))
            {
                CrawlHelper.TrySubString(body, "alert(\"", "\"", ref msg);
            }
            if (string.IsNullOrEmpty(msg))
            {
                var doc = HtmlDocument.Create(body);
                foreach (var e in doc.GetElementsByTagName("span"))
                {
                    if (e.CssClass == "bt")
                    {
                        msg = e.Text.Trim();
                        break;
                    }
                }
                if (string.IsNullOrEmpty(msg))
                {
                    msg = StringResource.FormError;
                }
            }
            return msg;
        }
    }
}
