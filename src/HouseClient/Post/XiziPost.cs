/*
 * Automates a property-listing site for the HousePostBase workflow: it logs in through the site's
 * HTML form, publishes sale or rental listings, and takes down and deletes them. Each publish
 * downloads the publish form into curPage and looks up the community id. It then fills the form by
 * matching each form row's label text against the current house data, uploads up to six images,
 * posts the form and reads the new listing's id from a management page. curPage is shared state:
 * PostHouseData must create it before GetAreaInfo, SelectRadio or SelectCheckbox touch it, and
 * LoginProc overwrites it. Results go back to the base class through LoginCallback, ItemPostStop
 * and PostNext.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace HouseClient
{
    public class XiziPost : HousePostBase
    {
        /// <summary>
        /// Login page URL; the page is fetched first so the posted form carries the fields of the
        /// page's own form, with only username and password replaced.
        /// </summary>
        private string loginUrl = "https://house.xizi.com/vipie/common/login";
        /// <summary>
        /// Prefix for every LogManager.Error line written here, giving lines such as
        /// "JsZjgLovePost.LoginProc:" followed by the page body.
        /// </summary>
        private string Tag = "JsZjgLovePost.";
        /// <summary>
        /// Form being filled; it is replaced on each login and each publish attempt, so it only
        /// holds data for the current item.
        /// </summary>
        private HousePostWebPage curPage = null;
        /// <summary>
        /// Publish form URLs; PostHouseData appends "?category=" plus the category code.
        /// </summary>
        private string sellUrl = "https://house.xizi.com/vipie/esf/publish";
        private string rentUrl = "https://house.xizi.com/vipie/zf/publish";
        /// <summary>
        /// Management lists opened after a successful publish to find the new listing's link,
        /// unless the response supplies a redirect_url.
        /// </summary>
        private string sellManageUrl = "https://house.xizi.com/vipie/esf/saleup?sort=saledown";
        private string rentManageUrl = "https://house.xizi.com/vipie/zf/saleUp?sort=saledown";
        private string token = string.Empty;

        /// <summary>
        /// Passes UTF-8 to the base constructor.
        /// </summary>
        public XiziPost()
            : base(Encoding.UTF8)
        {
        }

        /// <summary>
        /// Loads the login page, fills in the current site user's credentials and posts the form
        /// back. Every path ends in exactly one LoginCallback call: true on success, otherwise
        /// false with the best error text that could be found.
        /// </summary>
        protected override void LoginProc()
        {
            String html = this.PostHelper.DownloadString(this.loginUrl);
            if (!String.IsNullOrEmpty(html))
            {
                this.curPage = HousePostWebPage.Create(html);
                this.curPage.SetValue("username", this.CurrentSiteUser.UserName);
                this.curPage.SetValue("password", this.CurrentSiteUser.Password);
                String url = "https://house.xizi.com/vipie/common/login";
                // PostForm replaces html with the response body, which the checks below read.
                this.PostHelper.PostForm(url, this.curPage, ref html);
                if (!String.IsNullOrEmpty(html))
                {
                    // Login counts as successful when the response contains the logout link text
                    // or PostHelper.Url reports the member index page.
                    if (html.Contains(">退出<") || this.PostHelper.Url == "https://house.xizi.com/vipie/common/index")
                    {
                        this.LoginCallback(true, string.Empty);
                    }
                    else
                    {
                        // A div whose class contains alert-danger is taken first; only when it is
                        // missing or its text is empty is a div with errmsg in its class tried.
                        HtmlDocument doc = HtmlDocument.Create(html);
                        String msg = null;
                        List<HtmlElement> divs = doc.GetElementsByTagName("div");
                        foreach (HtmlElement div in divs)
                        {
                            if (!String.IsNullOrEmpty(div.CssClass) && div.CssClass.Contains("alert-danger"))
                            {
                                msg = div.Text.Trim();
                                break;
                            }
                        }
                        if (String.IsNullOrEmpty(msg))
                        {
                            foreach (HtmlElement div in divs)
                            {
                                if (!String.IsNullOrEmpty(div.CssClass) && div.CssClass.Contains("errmsg"))
                                {
                                    msg = div.Text.Trim();
                                    break;
                                }
                            }
                        }
                        // With neither message found, the generic form error is reported and the
                        // whole page is logged for diagnosis.
                        if (string.IsNullOrEmpty(msg))
                        {
                            msg = StringResource.FormError;
                            LogManager.Error(this.Tag + "LoginProc:" + html);
                        }
                        LoginCallback(false, msg);
                    }
                }
                else
                {
                    // The same network message is used whether the login page or the login post
                    // came back empty.
                    LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
            else
            {
                LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Takes a listing down before deleting it, both keyed by CurDataRefId. Sale listings use
        /// GET requests with fid in the query string, while rentals post a form with an id field to
        /// the matching two endpoints. Responses are ignored, so a failing step is not reported
        /// from here.
        /// </summary>
        protected override void DeleteHouseData()
        {
            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
            {
                String url = "https://house.xizi.com/vipie/esf/downSale?fid=" + this.CurDataRefId;
                this.PostHelper.DownloadString(url);
                url = "https://house.xizi.com/vipie/esf/delete?fid=" + this.CurDataRefId;
                this.PostHelper.DownloadString(url);
            }
            else
            {
                String url = "https://house.xizi.com/vipie/zf/downSale";
                HousePostWebPage data = new HousePostWebPage();
                data.SetValue("id", this.CurDataRefId);
                String body = string.Empty;
                this.PostHelper.PostForm(url, data, ref body);
                url = "https://house.xizi.com/vipie/zf/delete";
                this.PostHelper.PostForm(url, data, ref body);
            }
        }

        /// <summary>
        /// Delegates to the base overload with the sale publish form and its selling-points label
        /// as the text that marks a live session.
        /// </summary>
        public override bool CheckLogin()
        {
            return this.CheckLogin(this.sellUrl, "核心卖点");
        }

        /// <summary>
        /// Turns the HTML Content into plain text for the selling-points field. &lt;br&gt;,
        /// &lt;br/&gt; and &lt;p&gt; become line breaks, &lt;/p&gt; is dropped and &lt;/div&gt;
        /// gets a break after it; GetInnerText and Trim then run. For example,
        /// "&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;" becomes "\r\na\r\nb" before GetInnerText and
        /// "a\r\nb" after Trim.
        /// </summary>
        private String ClearContent()
        {
            Regex reg = new Regex("<br>|<br/>|<p>", RegexOptions.IgnoreCase);
            String temp = reg.Replace(this.CurrentHouseData.Content, "\r\n");
            reg = new Regex("</p>", RegexOptions.IgnoreCase);
            temp = reg.Replace(temp, String.Empty);
            reg = new Regex("</div>", RegexOptions.IgnoreCase);
            temp = reg.Replace(temp, "</div>\r\n");
            temp = HouseHelper.Instance.GetInnerText(temp).Trim();
            // A single Replace pass: four consecutive breaks become two, so longer runs are only
            // halved.
            temp = temp.Replace("\r\n\r\n", "\r\n");
            return temp;
        }

        /// <summary>
        /// Publishes the current item. It loads the publish form for the chosen category, resolves
        /// the community id, fills the form rows and uploads images. It then posts the form and on
        /// success reports the new listing's URL and id through ItemPostStop. Failures go to
        /// PostError or PostNext.
        /// </summary>
        protected override void PostHouseData()
        {
            // Waits 30 seconds before every publish attempt, blocking the calling thread.
            Thread.Sleep(30000);
            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
            {
                this.CurUrl = this.sellUrl;
            }
            else
            {
                this.CurUrl = this.rentUrl;
            }
            // Category code: 1 for homes, 2 for shops and for any IsOtherHouse item, 3 for
            // offices; an office rental therefore requests rentUrl with "?category=3".
            String type = "1";
            if (this.CurrentHouseData.SubType == HouseDataSubType.ShopHouse || this.CurrentHouseData.IsOtherHouse)
            {
                type = "2";
            }
            else if (this.CurrentHouseData.SubType == HouseDataSubType.OfficeHouse)
            {
                type = "3";
            }
            this.CurUrl += "?category=" + type;
            String html = this.PostHelper.DownloadString(this.CurUrl, this.CurUrl);
            // The page counts as the publish form only when it contains the description or
            // selling-points label; any other non-empty page goes to PostError, and an empty one
            // gets the network message.
            if (!String.IsNullOrEmpty(html) && (html.Contains("房源描述") || html.Contains("核心卖点")))
            {
                this.curPage = HousePostWebPage.Create(html);

                // GetAreaInfo writes the hid field into curPage, so it must run after the page is
                // created; without a community id the item is skipped with AreaError.
                if (this.GetAreaInfo())
                {
                    if (this.CurrentHouseData.DataType == HouseDataType.Rent)
                    {
                        // The page's own category field is removed before the code is set, so the
                        // posted value is the category chosen above.
                        this.curPage.Remove("ResoldZfExt[category]");
                        this.curPage.SetValue("ResoldZfExt[category]", type);
                    }

                    // Tries to read "uptoken" from the token script; if that fails, a fixed value
                    // is kept in the field.
                    String tokenHtml = this.PostHelper.DownloadString("https://house.xizi.com/themes/v2/static/vipie/js/qiniuapi.php");
                    if (!CrawlHelper.TrySubString(tokenHtml, "\"uptoken\":\"", "\"", ref this.token)){
                        this.token = "YOUR_QINIU_UPLOAD_TOKEN";
                    }
                    
                    // Walks each form row, meaning each div whose class contains formitm. The
                    // row's first label text, or failing that the whole row text, has ordinary,
                    // non-breaking and ideographic spaces removed and becomes the key matched
                    // below.
                    foreach (HtmlElement div in this.curPage.Form.GetElementsByTagName("div"))
                    {
                        if (String.IsNullOrEmpty(div.CssClass) || !div.CssClass.Contains("formitm"))
                        {
                            continue;
                        }
                        String name = string.Empty;
                        List<HtmlElement> labels = div.GetElementsByTagName("label");
                        if (labels.Count > 0)
                        {
                            name = labels[0].Text.Trim();
                        }
                        if (String.IsNullOrEmpty(name))
                        {
                            name = div.Text.Trim();
                        }
                        name = name.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "");
                        // Branches are tested in order and the first Contains match wins, so a
                        // label holding several keys is handled by the earliest branch. Most
                        // branches index inputs[0] or higher and expect the row to hold that many
                        // elements; fewer would throw ArgumentOutOfRangeException.
                        if (name.Contains("地址"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.Address);
                        }
                        else if (name.Contains("房源类型"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            // The row's first input names the type field, whose value is replaced
                            // with the category code.
                            TextField type1 = this.curPage.GetFieldByHtmlElement(inputs[0]);
                            this.curPage.Remove(type1.FieldName);
                            this.curPage.SetValue(type1.FieldName, type);
                        }
                        else if (name.Contains("住房类型"))
                        {
                            // Chooses the radio label for the building type. Other properties use
                            // 厂房 for factories and 其他 otherwise, shops and offices use their own
                            // Type, villas use BuildeType, and homes are classed by ProFloor.
                            type = "0";
                            String houseType = string.Empty;
                            if (this.CurrentHouseData.SubType == HouseDataSubType.ShopHouse || this.CurrentHouseData.IsOtherHouse)
                            {
                                type = "1";
                                if (this.CurrentHouseData.IsOtherHouse)
                                {
                                    if (this.CurrentHouseData.SubType == HouseDataSubType.FacHouse)
                                    {
                                        houseType = "厂房";
                                    }
                                    else
                                    {
                                        houseType = "其他";
                                    }
                                }
                                else
                                {
                                    houseType = this.CurrentHouseData.ShopData.Type;
                                }
                            }
                            else if (this.CurrentHouseData.SubType == HouseDataSubType.OfficeHouse)
                            {
                                type = "2";
                                houseType = this.CurrentHouseData.OfficeData.Type;
                            }
                            else if (this.CurrentHouseData.SubType == HouseDataSubType.VillaHouse)
                            {
                                houseType = this.CurrentHouseData.VillaData.BuildeType;
                            }
                            else
                            {
                                // ProFloor below 8 gives 多层, 8 to 12 gives 小高层, and 13 or more
                                // gives 高层; ProFloor 10 therefore selects 小高层.
                                int floor = this.CurrentHouseData.HouseFloor.ProFloor;
                                if (floor < 8)
                                {
                                    houseType = "多层";
                                }
                                else if (floor < 13)
                                {
                                    houseType = "小高层";
                                }
                                else
                                {
                                    houseType = "高层";
                                }
                            }
                            // This radio group is found by its fixed field name, not through the
                            // row's input.
                            String fieldName = "tagsArr[0][]";
                            this.SelectRadio(fieldName, houseType);
                        }
                        else if (name.Contains("写字楼级别"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.SelectRadio(inputs[0], this.CurrentHouseData.OfficeData.PropertyGrade);
                        }
                        else if (name.Contains("商铺类别") || name.Contains("商铺类型"))
                        {
                            if (this.CurrentHouseData.SubType == HouseDataSubType.ShopHouse)
                            {
                                List<HtmlElement> inputs = div.GetElementsByTagName("input");
                                this.SelectRadio(inputs[0], this.CurrentHouseData.ShopData.Type);
                            }
                        }
                        else if (name.Contains("经营项目"))
                        {
                            if (this.CurrentHouseData.SubType == HouseDataSubType.ShopHouse)
                            {
                                List<HtmlElement> inputs = div.GetElementsByTagName("input");
                                this.SelectCheckbox(inputs, this.CurrentHouseData.ShopData.AimOperastion);
                            }
                        }
                        else if (name.Contains("商铺级别"))
                        {
                            if (this.CurrentHouseData.SubType == HouseDataSubType.ShopHouse)
                            {
                                List<HtmlElement> inputs = div.GetElementsByTagName("input");
                                this.SelectRadio(inputs[0], this.CurrentHouseData.ShopData.ShopType);
                            }
                        }
                        else if (name.Contains("写字楼类型") || name.Contains("写字楼类别"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.SelectRadio(inputs[0], this.CurrentHouseData.OfficeData.Type);
                        }
                        else if (name.Contains("营性项目"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.SelectCheckbox(inputs, this.CurrentHouseData.ShopData.AimOperastion);
                        }
                        else if (name.Contains("租房商铺级别"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.SelectRadio(inputs[0], this.CurrentHouseData.ShopData.ShopType);
                        }
                        else if (name.Contains("小区地址"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.Address);
                        }
                        else if (name.Contains("楼层"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            // The first input gets ProFloor and the second gets FloorNum.
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.HouseFloor.ProFloor.ToString());
                            this.curPage.SetFieldValue(inputs[1], this.CurrentHouseData.HouseFloor.FloorNum.ToString());
                        }
                        else if (name.Contains("面积"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.BuildArea.ToString());
                        }
                        else if (name.Contains("户型"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            HouseType ht = this.CurrentHouseData.HouseType;
                            // Room, office and toilet counts fill the first three inputs; the
                            // kitchen count is written only when a fourth input exists.
                            this.curPage.SetFieldValue(inputs[0], ht.RoomCount.ToString());
                            this.curPage.SetFieldValue(inputs[1], ht.OfficeCount.ToString());
                            this.curPage.SetFieldValue(inputs[2], ht.ToiletCount.ToString());
                            if (inputs.Count > 3)
                            {
                                this.curPage.SetFieldValue(inputs[3], ht.CookroomCount.ToString());
                            }
                        }
                        else if (name.Contains("总价") || name.Contains("租金"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.Price.ToString());
                        }
                        else if (name.Contains("交付方式"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            // PayNum and DepositNum fill the two payment inputs in that order.
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.RentData.Payment.PayNum.ToString());
                            this.curPage.SetFieldValue(inputs[1], this.CurrentHouseData.RentData.Payment.DepositNum.ToString());
                        }
                        else if (name.Contains("出租方式"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("select");
                            this.curPage.SetSelectByText(inputs[0], this.CurrentHouseData.RentData.RentTypeString, 1);
                        }
                        else if (name.Contains("房龄") || name.Contains("年代"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.HouseAge.ToString());
                        }
                        else if (name.Contains("装修"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("select");
                            // Only rows holding at least two selects are filled: the first with
                            // ShortHouseOri and the second with ShortGanjiFitmentType.
                            if (inputs.Count > 1)
                            {
                                this.curPage.SetSelectByText(inputs[0], this.CurrentHouseData.ShortHouseOri, 1);
                                this.curPage.SetSelectByText(inputs[1], this.CurrentHouseData.ShortGanjiFitmentType, 1);
                            }
                        }
                        else if (name.Contains("朝向"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.SelectRadio(inputs[0], this.CurrentHouseData.ShortHouseOri);
                        }
                        else if (name.Contains("配置"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            this.SelectCheckbox(inputs, this.CurrentHouseData.RentData.HouseHave);
                        }
                        else if (name.Contains("特色"))
                        {
                            if (!String.IsNullOrEmpty(this.CurrentHouseData.Traffic))
                            {
                                List<HtmlElement> inputs = div.GetElementsByTagName("input");
                                // Traffic is split on commas and each part is used as a checkbox
                                // label; an empty Traffic leaves the row untouched.
                                List<String> traffics = new List<string>(this.CurrentHouseData.Traffic.Split(','));
                                this.SelectCheckbox(inputs, traffics);
                            }
                        }
                        else if (name.Contains("标题"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("input");
                            // The title goes into the row's last input.
                            this.curPage.SetFieldValue(inputs[inputs.Count - 1], this.CurrentHouseData.Title);
                        }
                        else if (name.Contains("房源描述"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("textarea");
                            this.curPage.SetFieldValue(inputs[0], this.CurrentHouseData.Content);
                        }
                        else if (name.Contains("核心卖点"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("textarea");
                            // The plain-text content is cut with CrawlHelper.SubString at 200.
                            this.curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(this.ClearContent(), 200));
                        }
                        else if (name.Contains("业主心态"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("textarea");
                            // The other free-text rows use the same 200 limit.
                            this.curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(this.CurrentHouseData.YeZhuXingTai, 200));
                        }
                        else if (name.Contains("小区配套"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("textarea");
                            this.curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(this.CurrentHouseData.XiaoQuPeiTao, 200));
                        }
                        else if (name.Contains("服务介绍"))
                        {
                            List<HtmlElement> inputs = div.GetElementsByTagName("textarea");
                            this.curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(this.CurrentHouseData.FuWuJieShao, 200));
                        }
                    }

                    String imgUrl = "https://house.xizi.com/api/file/upload";

                    // Only the first six images are uploaded; nine images give indices 0 to 5.
                    List<HouseImage> allImgList = this.CurrentHouseData.AllImages;
                    if (allImgList.Count > 6)
                    {
                        allImgList = allImgList.GetRange(0, 6);
                    }
                    Dictionary<String, String> headers = new Dictionary<string, string>();
                    Dictionary<String, String> fields = new Dictionary<string, string>();
                    fields["chunks"] = "1";
                    fields["chunk"] = "0";
                    // For each image a fresh upload token is fetched, and the file is sent as a
                    // single chunk (chunk 0 of 1) under the form name "file" with its local file
                    // name.
                    foreach (HouseImage img in allImgList)
                    {
                        html = "https://house.xizi.com/vipie/file/getUptoken";
                        String fileHtml = this.PostHelper.DownloadString(html, this.CurUrl);
                        String token = string.Empty;
                        imgUrl = "http://upload.qiniu.com/";
                        // The extraction result is not checked, so an empty token still goes to
                        // the upload.
                        CrawlHelper.TrySubString(fileHtml, "\"uptoken\":\"", "\"", ref token);
                        fields["chunk"] = "0";
                        fields["chunks"] = "1";
                        fields["token"] = token;
                        fields["name"] = Path.GetFileName(img.LocalImage);
                        fileHtml = this.UploadImage(img, fields, headers, imgUrl, this.CurUrl, "file", "image/jpeg");
                        if (!String.IsNullOrEmpty(fileHtml))
                        {
                            String path = null;
                            // The response's "key" is the stored path; backslashes are stripped
                            // because JSON may escape slashes as "\/".
                            if (CrawlHelper.TrySubString(fileHtml, "\"key\":\"", "\"", ref path))
                            {
                                path = path.Replace("\\", "");
                                TextField defaultImg = this.curPage.GetFieldByName("ResoldEsfExt[image]");
                                // The lookup uses the same [image] field name as the fields set
                                // below.
                                if (defaultImg == null || String.IsNullOrEmpty(defaultImg.FieldValue))
                                {
                                    // The first uploaded path becomes the main image under both
                                    // the sale and rental field names when no main image is set
                                    // yet.
                                    this.curPage.SetValue("ResoldEsfExt[image]", path);
                                    this.curPage.SetValue("ResoldZfExt[image]", path);
                                }
                                // images[] and image_des[] are added in pairs, so the nth path
                                // lines up with the nth title.
                                this.curPage.AddField(new TextField("images[]", path));
                                this.curPage.AddField(new TextField("image_des[]", img.Title));
                            }
                        }
                    }

                    // The post target is the form's action attribute resolved against CurUrl; a
                    // missing action resolves an empty string against CurUrl.
                    String postUrl = GetContextUrl(this.CurUrl, this.curPage.Form.GetAttributeString("action", string.Empty));
                    this.PostHelper.PostForm(postUrl, this.curPage, ref html);
                    if (!String.IsNullOrEmpty(html))
                    {
                        // The body is converted before the success phrases are matched; landing on
                        // either management list also counts as success.
                        html = CrawlHelper.ConvertUnionToGB2312(html);
                        if (html.Contains("添加成功") || html.Contains("发布成功") || html.Contains("保存成功") || this.PostHelper.Url.Contains("/vipie/esf/saleup") || this.PostHelper.Url.Contains("/vipie/zf/saleUp"))
                        {
                            this.CurUrl = this.CurrentHouseData.DataType == HouseDataType.Sell ? this.sellManageUrl : this.rentManageUrl;
                            String jump = null;
                            // A redirect_url in a JSON response replaces the management URL once
                            // its escaping backslashes are removed.
                            if (CrawlHelper.TrySubString(html, "\"redirect_url\":\"", "\"}", ref jump))
                            {
                                this.CurUrl = GetContextUrl(this.CurUrl, jump.Replace("\\", ""));
                            }
                            html = this.PostHelper.DownloadString(this.CurUrl);
                            String url = null;
                            String refId = null;
                            HtmlDocument doc = HtmlDocument.Create(html);
                            String prefix = this.CurrentHouseData.DataType == HouseDataType.Sell ? "/esf/info?id=" : "/zf/info?id=";
                            // The first anchor whose href contains the info prefix gives the
                            // listing URL and its id parameter; if none matches, both stay null
                            // and success is still reported.
                            foreach (HtmlElement a in doc.GetElementsByTagName("a"))
                            {
                                String href = a.GetAttributeString("href", string.Empty);
                                if (href.Contains(prefix))
                                {
                                    url = GetContextUrl(this.CurUrl, href);
                                    refId = HouseHelper.Instance.GetUrlParamByName(url, "id");
                                    break;
                                }
                            }
                            this.ItemPostStop(HousePostStatus.Create(true, url, refId));
                        }
                        else
                        {
                            // "3" tags log lines from this stage so they can be told apart from
                            // form-load failures.
                            this.PostError(html, "3");
                        }
                    }
                    else
                    {
                        this.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                    }
                }
                else
                {
                    // Without a community id the form is not posted.
                    this.PostNext(StringResource.AreaError);
                }
            }
            else if (String.IsNullOrEmpty(html))
            {
                this.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
            else
            {
                // An empty type tag marks a failure to load the publish form.
                this.PostError(html, string.Empty);
            }
        }

        /// <summary>
        /// Resolves the field name behind the given input and selects within that name's radio
        /// group.
        /// </summary>
        private void SelectRadio(HtmlElement ele, String text)
        {
            String name = this.curPage.GetFieldByHtmlElement(ele).FieldName;
            this.SelectRadio(name, text);
        }

        /// <summary>
        /// The list's second element is the anchor for SelectedCheckboxByNextText, so the list
        /// needs at least two elements.
        /// </summary>
        private void SelectCheckbox(List<HtmlElement> ele, List<String> texts)
        {
            this.curPage.SelectedCheckboxByNextText(ele[1], texts, false);
        }

        /// <summary>
        /// The first field with that name anchors the search; a name with no fields would throw on
        /// tfs[0].
        /// </summary>
        private void SelectRadio(String name, String text)
        {
            List<TextField> tfs = this.curPage.GetFieldsByName(name);
            this.curPage.SelectRadioByNextText(tfs[0].Ele, text, 0);
        }

        /// <summary>
        /// Queries the community lookup with AreaName as an XMLHttpRequest. The first JSON array
        /// entry's value becomes the hid field for sale or rental. A response of three characters
        /// or fewer, such as "[]", counts as no match. The hid field is written even when empty,
        /// and the method returns true only when an id was found.
        /// </summary>
        private bool GetAreaInfo()
        {
            String url = "https://house.xizi.com/vipie/common/ajaxGetPlot?term=" + CurrentHouseData.AreaName + "&_=1481514241065";
            Dictionary<String, String> headers = new Dictionary<string, string>();
            headers["x-requested-with"] = "XMLHttpRequest";
            String json = null;
            String cookies = null;
            String areaId = string.Empty;
            String areaName = this.CurrentHouseData.AreaName;
            this.PostHelper.DownloadString(url, base.CurUrl, headers, ref json, ref cookies);
            if (!String.IsNullOrEmpty(json) && json.Length > 3)
            {
                ArrayList jsonObj = JSON.JsonDecode(json) as ArrayList;
                if (jsonObj != null && jsonObj.Count > 0)
                {
                    Hashtable item = jsonObj[0] as Hashtable;
                    // Only the first suggestion is used, even when several communities match.
                    areaId = item["value"].ToString();
                    areaName = item["label"].ToString();
                }
            }
            if (this.CurrentHouseData.DataType == HouseDataType.Sell)
            {
                this.curPage.SetValue("ResoldEsfExt[hid]", areaId);
            }
            else
            {
                this.curPage.SetValue("ResoldZfExt[hid]", areaId);
            }
            return !String.IsNullOrEmpty(areaId);
        }

        /// <summary>
        /// Looks for an error message in four places, in this order: a toastr error call in the
        /// body, a "msg" JSON field after conversion, a div whose class is exactly "error", then
        /// the first dd element's text. If none has text, the generic form error is used and the
        /// body is logged with the type tag. The message is then passed to PostNext.
        /// </summary>
        private void PostError(String body, String type)
        {
            String msg = null;
            CrawlHelper.TrySubString(body, "toastr[\"error\"](\"", "\"", ref msg);
            if (String.IsNullOrEmpty(msg))
            {
                body = CrawlHelper.ConvertUnionToGB2312(body);
                CrawlHelper.TrySubString(body, "\"msg\":\"", "\"", ref msg);
                if (String.IsNullOrEmpty(msg))
                {
                    HtmlDocument doc = HtmlDocument.Create(body);
                    List<HtmlElement> divs = doc.GetElementsByTagName("div");
                    foreach (HtmlElement div in divs)
                    {
                        if (div.CssClass == "error")
                        {
                            msg = div.Text;
                            break;
                        }
                    }
                    if (String.IsNullOrEmpty(msg))
                    {
                        List<HtmlElement> dds = doc.GetElementsByTagName("dd");
                        if (dds.Count > 0)
                        {
                            msg = dds[0].Text.Trim();
                        }
                    }
                    if (String.IsNullOrEmpty(msg))
                    {
                        msg = StringResource.FormError;
                        LogManager.Error(this.Tag + "PostError" + type + ":" + body);
                    }
                }
            }
            this.PostNext(msg);
        }
    }
}
