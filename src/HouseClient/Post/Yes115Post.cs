/*
 * Automates a broker account on one property-listing website over HTTP: it logs in through the
 * site's login form, fills and submits a listing form with photos, and refreshes or deletes an
 * existing listing. LoginProc assigns every URL field, so it has to run before CheckLogin,
 * PostHouseData, RefreshHouseData or RemoteDeleteHouseData. The curPage field is shared state:
 * each operation replaces it with a freshly parsed form and fills it, and BindAreaValue writes
 * into whichever form is current at the time. Results go back to HousePostBase through
 * ItemPostStop on success, PostNext with a message on failure, or LoginCallback after a login
 * attempt.
 */
namespace HouseClient
{
    using Openlab.Utils.Html;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    public class Yes115Post : HousePostBase
    {
        /// <summary>
        /// Prefix put before every LogManager.Error message from this class so its log entries can
        /// be told apart.
        /// </summary>
        private string Tag = "yes515.";
        /// <summary>
        /// This and the URL fields below stay null until LoginProc assigns them.
        /// </summary>
        private string loginUrl = null;
        /// <summary>
        /// Form currently being filled. LoginProc, PostHouseData, RefreshHouseData and
        /// RemoteDeleteHouseData each replace it, and BindAreaValue writes into it, so
        /// BindAreaValue must only run while the listing form is current.
        /// </summary>
        private HousePostWebPage curPage = null;
        private string officeSellUrl = null;
        private string officeRentUrl = null;
        private string shopSellUrl = null;
        private string shopRentUrl = null;
        private string sellUrl = null;
        private string rentUrl = null;

        /// <summary>
        /// Passes UTF-8 to the base constructor as the text encoding for this site.
        /// </summary>
        public Yes115Post() : base(System.Text.Encoding.UTF8)
        {
        }

        /// <summary>
        /// Asks the site for the options of a dependent select (for example the sub-areas of a
        /// chosen region) and stores the best-matching option's id in curPage under keyName. It
        /// first looks for an option whose name contains value. If none does, it falls back to an
        /// option whose name is contained in the community name, and otherwise to the first option
        /// enumerated. An empty or non-list response leaves the field untouched.
        /// </summary>
        private void BindAreaValue(string searchKey, string searchValue, string keyName, string value)
        {
            // The endpoint is resolved against CurUrl, so PostHouseData must set CurUrl before
            // this is called.
            string url = HousePostBase.GetContextUrl(base.CurUrl, "/changeArea.html");
            HousePostWebPage page = new HousePostWebPage();
            page.SetValue(searchKey, searchValue);
            string response = null;
            base.PostHelper.PostForm(url, page, ref response);
            if (!string.IsNullOrEmpty(response))
            {
                // The response is expected to be a JSON array of objects that each carry "id" and
                // "name".
                ArrayList list = JSON.JsonDecode(response) as ArrayList;
                if ((list != null) && (list.Count > 0))
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    string key = null;
                    foreach (object item in list)
                    {
                        Hashtable row = item as Hashtable;
                        string id = row["id"].ToString();
                        string name = row["name"].ToString();
                        // First pass: stop at the first name containing the target. Options after
                        // a match are never added to the dictionary, but the dictionary is only
                        // used when no match was found, and in that case it holds every option.
                        if (CrawlHelper.ContainsString(name, value))
                        {
                            key = id;
                            break;
                        }
                        // The dictionary is keyed by name, so a repeated name keeps the later id.
                        dictionary[name] = id;
                    }
                    if (string.IsNullOrEmpty(key))
                    {
                        // Second pass, in the opposite direction: the option's name must be inside
                        // the community name. For example, an option named "Garden Court" fails
                        // the first pass for a community "Garden Court East" but is picked here.
                        foreach (KeyValuePair<string, string> pair in dictionary)
                        {
                            // Defaults to the first pair enumerated, so any non-empty list always
                            // yields some id even when nothing matches.
                            if (string.IsNullOrEmpty(key))
                            {
                                key = pair.Value;
                            }
                            if (CrawlHelper.ContainsString(base.CurrentHouseData.CommName, pair.Key))
                            {
                                key = pair.Value;
                                break;
                            }
                        }
                    }
                    // keyName is the name of the second select in the area row, passed in by
                    // PostHouseData.
                    this.curPage.SetValue(keyName, key);
                }
            }
        }

        /// <summary>
        /// Treats the session as logged in when the sell-listing form page contains the title
        /// label. PostHouseData uses the same marker to recognise the form page.
        /// </summary>
        public override bool CheckLogin() => 
            base.CheckLogin(this.sellUrl, "标题：");

        /// <summary>
        /// Converts the boolean result of RemoteDeleteHouseData into a success report or a failure
        /// message.
        /// </summary>
        protected override void DeleteHouseData()
        {
            if (this.RemoteDeleteHouseData())
            {
                base.ItemPostStop(HousePostStatus.Create(true, "删除成功", string.Empty));
            }
            else
            {
                base.PostNext("删除失败");
            }
        }

        /// <summary>
        /// Builds the listing-management page URL. The city id fills the subdomain and a short code
        /// for the subtype fills sortType. Sell listings use the sale page with rsType=1, and every
        /// other DataType uses the rent page with rsType=2. Subtypes other than the four handled
        /// here produce an empty string.
        /// </summary>
        private string GetManageUrl()
        {
            string format = "http://{0}.yes515.com/member/brokermember/mamagersale?rsType=1&sortType={1}&ifGrounding=";
            string rentFormat = "http://{0}.yes515.com/member/brokermember/managerent?rsType=2&sortType={1}&ifGrounding=";
            string manageUrl = string.Empty;
            if (base.CurrentHouseData.DataType == HouseDataType.Sell)
            {
                if (base.CurrentHouseData.SubType == HouseDataSubType.ErShouFang)
                {
                    manageUrl = string.Format(format, base.CityId, "esf");
                    return manageUrl;
                }
                if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
                {
                    manageUrl = string.Format(format, base.CityId, "xzl");
                    return manageUrl;
                }
                if (base.CurrentHouseData.SubType == HouseDataSubType.SpArea)
                {
                    manageUrl = string.Format(format, base.CityId, "sp");
                    return manageUrl;
                }
                if (base.CurrentHouseData.SubType == HouseDataSubType.CfArea)
                {
                    manageUrl = string.Format(format, base.CityId, "cf");
                }
                return manageUrl;
            }
            // Reached for any DataType other than Sell, so every non-sell listing is treated as a
            // rental.
            if (base.CurrentHouseData.SubType == HouseDataSubType.ErShouFang)
            {
                manageUrl = string.Format(rentFormat, base.CityId, "esf");
            }
            else if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
            {
                manageUrl = string.Format(rentFormat, base.CityId, "xzl");
            }
            else if (base.CurrentHouseData.SubType == HouseDataSubType.SpArea)
            {
                manageUrl = string.Format(rentFormat, base.CityId, "sp");
            }
            else if (base.CurrentHouseData.SubType == HouseDataSubType.CfArea)
            {
                manageUrl = string.Format(rentFormat, base.CityId, "cf");
            }
            return manageUrl;
        }

        /// <summary>
        /// Logs in and reports the outcome only through LoginCallback. It downloads the login page,
        /// fills the user name, password and cosup fields, and posts the form. On success the
        /// response carries a redirect, which is followed; the account counts as valid only if the
        /// landing page shows the broker marker. When there is no redirect, the site's own error
        /// text is reported. An empty response is reported as a network problem.
        /// </summary>
        protected override void LoginProc()
        {
            // URLs are reassigned on every call, including the re-login that PostHouseData
            // triggers.
            this.loginUrl = "http://www.yes515.com/tologin.html";
            this.sellUrl = "http://www.yes515.com/member/brokermember/fabuesf?sortType=esf";
            this.rentUrl = "http://www.yes515.com/member/brokermember/zfrent?sortType=zf";
            this.officeRentUrl = "http://www.yes515.com/member/brokermember/zfrent?sortType=xzl&continue=1";
            this.officeSellUrl = "http://www.yes515.com/member/brokermember/fabuesf?sortType=xzl&continue=1";
            this.shopRentUrl = "http://www.yes515.com/member/brokermember/zfrent?sortType=sp&continue=1";
            this.shopSellUrl = "http://www.yes515.com/member/brokermember/fabuesf?sortType=sp&continue=1";
            string html = base.PostHelper.DownloadString(this.loginUrl);
            if (!string.IsNullOrEmpty(html))
            {
                // Replaces curPage with the login form, which discards any listing form being
                // filled. For this reason the re-login path in PostHouseData restarts posting from
                // the beginning.
                this.curPage = HousePostWebPage.Create(html);
                this.curPage.SetValue("userName", base.CurrentSiteUser.UserName);
                this.curPage.SetValue("userPass", base.CurrentSiteUser.Password);
                this.curPage.SetValue("cosup", "true");
                string loginUrl = "http://www.yes515.com/login.html?cosup=true";
                // The response overwrites html through the ref parameter.
                base.PostHelper.PostForm(loginUrl, this.curPage, ref html);
                if (!string.IsNullOrEmpty(html))
                {
                    string url = null;
                    // The redirect target is read from a meta-refresh ";URL=" attribute first, and
                    // from a script location.href assignment only if that is absent.
                    if (!CrawlHelper.TrySubString(html, ";URL=", "\"", ref url))
                    {
                        CrawlHelper.TrySubString(html, "location.href=\"", "\";", ref url);
                    }
                    if (!string.IsNullOrEmpty(url))
                    {
                        // Resolved against loginUrl so that a relative redirect target still
                        // works.
                        html = base.PostHelper.DownloadString(HousePostBase.GetContextUrl(this.loginUrl, url));
                        // A login that succeeds but lands on a page without the broker marker is
                        // reported as a failure with an explanatory message.
                        if (html.Contains("[经纪人]"))
                        {
                            this.LoginCallback(true, string.Empty);
                        }
                        else
                        {
                            this.LoginCallback(false, "登录成功，但您不是经纪人");
                        }
                    }
                    else
                    {
                        // No redirect means the login was rejected. The message comes from the
                        // first p element with class login-cue, and it stays null if there is no
                        // such element.
                        string msg = null;
                        HtmlDocument document = HtmlDocument.Create(html);
                        foreach (HtmlElement element in document.GetElementsByTagName("p"))
                        {
                            if (element.CssClass == "login-cue")
                            {
                                msg = element.Text;
                                break;
                            }
                        }
                        this.LoginCallback(false, msg);
                    }
                }
                else
                {
                    this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
            else
            {
                this.LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Publishes CurrentHouseData. It picks the form page by DataType and SubType and downloads
        /// it. If the page is the listing form, it fills the form by matching label text, uploads
        /// up to eight images, and submits. It then reads the flag value from the response, and on
        /// success finds the new listing's URL and id on the management page. If the page is not
        /// the form, it either logs in again and retries, or reports the site's hint text.
        /// </summary>
        protected override void PostHouseData()
        {
            string html;
            // Residential and factory listings use the default sell or rent form; offices and
            // shops get their own forms below.
            base.CurUrl = (base.CurrentHouseData.DataType == HouseDataType.Sell) ? this.sellUrl : this.rentUrl;
            if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
            {
                base.CurUrl = (base.CurrentHouseData.DataType == HouseDataType.Sell) ? this.officeSellUrl : this.officeRentUrl;
            }
            else if (base.CurrentHouseData.SubType == HouseDataSubType.SpArea)
            {
                base.CurUrl = (base.CurrentHouseData.DataType == HouseDataType.Sell) ? this.shopSellUrl : this.shopRentUrl;
            }
            html = base.PostHelper.DownloadString(base.CurUrl, base.CurUrl);
            if (!string.IsNullOrEmpty(html))
            {
                // The title label marks the listing form page. Its absence means an error page or
                // a login page, handled in the else branch.
                if (html.Contains("标题："))
                {
                    string formHtml;
                    string houseUrl;
                    string houseId;
                    string manageUrl;
                    // The listing form is taken as the page's third form when there is one,
                    // otherwise the second.
                    formHtml = HousePostWebPage.GetFormHtmlByIndex(html, 2);
                    if (string.IsNullOrEmpty(formHtml))
                    {
                        formHtml = HousePostWebPage.GetFormHtmlByIndex(html, 1);
                    }
                    this.curPage = HousePostWebPage.Create(formHtml);
                    // Each field row is a p element with class s-p-tag, and its text decides which
                    // controls inside it are filled. The order of the checks matters because
                    // labels overlap: the area-address label also contains the address label, so
                    // it must be tested first, and the plain area label is also inside the
                    // build-area and land-area labels.
                    foreach (HtmlElement element in this.curPage.Form.GetElementsByTagName("p"))
                    {
                        List<HtmlElement> elementsByTagName;
                        string text;
                        TextField field;
                        TextField field2;
                        if (element.CssClass != "s-p-tag")
                        {
                            continue;
                        }
                        text = element.Text;
                        if (text.Contains("类别："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            this.curPage.SetSelectByText(elementsByTagName[0], base.CurrentHouseData.SubTypeName, 0);
                            continue;
                        }
                        if (text.Contains("区域：") || text.Contains("区域地址："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            // The region select is set first because its chosen value becomes the
                            // search value BindAreaValue uses to fill the second, dependent
                            // select.
                            this.curPage.SetSelectByText(elementsByTagName[0], base.CurrentHouseData.Wymc, 1);
                            field = this.curPage.GetFieldByHtmlElement(elementsByTagName[0]);
                            field2 = this.curPage.GetFieldByHtmlElement(elementsByTagName[1]);
                            this.BindAreaValue("zoneId", field.FieldValue, field2.FieldName, base.CurrentHouseData.CommName);
                            continue;
                        }
                        if (text.Contains("标题："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            // The title is limited to 20 characters with CrawlHelper.SubString,
                            // the name to 8 below, the address to 0x20 (32), the property company
                            // to 20, and the description to 950.
                            this.curPage.SetFieldValue(elementsByTagName[0], CrawlHelper.SubString(base.CurrentHouseData.Title, 20));
                            continue;
                        }
                        if (text.Contains("名称：") || text.Contains("园区："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], CrawlHelper.SubString(base.CurrentHouseData.AreaName, 8));
                            continue;
                        }
                        if (text.Contains("地址："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], CrawlHelper.SubString(base.CurrentHouseData.Address, 0x20));
                            continue;
                        }
                        // The status row holds a different set of selects per subtype. Shop rows
                        // set orientation and fitment, office rows set fitment and office type,
                        // and all other rows set subtype name, orientation and fitment in that
                        // order.
                        if (text.Contains("状况："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            if (base.CurrentHouseData.SubType == HouseDataSubType.SpArea)
                            {
                                this.curPage.SetSelectByText(elementsByTagName[0], base.CurrentHouseData.ShortHouseOri, 1);
                                this.curPage.SetSelectByText(elementsByTagName[1], base.CurrentHouseData.ShortGanjiFitmentType, 1);
                                continue;
                            }
                            if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
                            {
                                this.curPage.SetSelectByText(elementsByTagName[0], base.CurrentHouseData.ShortGanjiFitmentType, 1);
                                this.curPage.SetSelectByText(elementsByTagName[1], base.CurrentHouseData.OfficeData.Type, 1);
                                continue;
                            }
                            this.curPage.SetSelectByText(elementsByTagName[0], base.CurrentHouseData.SubTypeName, 1);
                            this.curPage.SetSelectByText(elementsByTagName[1], base.CurrentHouseData.ShortHouseOri, 1);
                            this.curPage.SetSelectByText(elementsByTagName[2], base.CurrentHouseData.ShortGanjiFitmentType, 1);
                            continue;
                        }
                        if (text.Contains("楼层："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.HouseFloor.ProFloor.ToString());
                            this.curPage.SetFieldValue(elementsByTagName[1], base.CurrentHouseData.HouseFloor.FloorNum.ToString());
                            continue;
                        }
                        // Only a row labelled just with area receives BuildArea; build-area and
                        // land-area rows are skipped.
                        if (text.Contains("面积："))
                        {
                            if (!text.Contains("建筑面积：") && !text.Contains("占地面积："))
                            {
                                elementsByTagName = element.GetElementsByTagName("input");
                                this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.BuildArea.ToString());
                                continue;
                            }
                            continue;
                        }
                        if (text.Contains("商圈："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.CommName);
                            continue;
                        }
                        if (text.Contains("售价：") || text.Contains("租金："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.Price.ToString());
                            continue;
                        }
                        // The layout row is expected to hold five selects, in this order: rooms,
                        // OfficeCount, kitchens, balconies, toilets.
                        if (text.Contains("户型："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            HouseType houseType = base.CurrentHouseData.HouseType;
                            this.curPage.SetFieldValue(elementsByTagName[0], houseType.RoomCount.ToString());
                            this.curPage.SetFieldValue(elementsByTagName[1], houseType.OfficeCount.ToString());
                            this.curPage.SetFieldValue(elementsByTagName[2], houseType.CookroomCount.ToString());
                            this.curPage.SetFieldValue(elementsByTagName[3], houseType.BalconyCount.ToString());
                            this.curPage.SetFieldValue(elementsByTagName[4], houseType.ToiletCount.ToString());
                            continue;
                        }
                        if (text.Contains("年代："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.HouseAge.ToString());
                            continue;
                        }
                        if (text.Contains("设施："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            // Checkboxes are ticked by matching the text that follows them,
                            // starting from the row's first input. HouseHave is applied for every
                            // subtype, and office or shop services are added on top.
                            this.curPage.SelectedCheckboxByNextText(elementsByTagName[0], base.CurrentHouseData.RentData.HouseHave);
                            if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
                            {
                                this.curPage.SelectedCheckboxByNextText(elementsByTagName[0], base.CurrentHouseData.OfficeData.BaseService);
                                continue;
                            }
                            if (base.CurrentHouseData.SubType == HouseDataSubType.SpArea)
                            {
                                this.curPage.SelectedCheckboxByNextText(elementsByTagName[0], base.CurrentHouseData.ShopData.BaseService);
                            }
                            continue;
                        }
                        if (text.Contains("产权性质："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.Privilege);
                            continue;
                        }
                        if (text.Contains("最短租期："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            // The minimum lease term is always set to the fixed "half a year"
                            // option.
                            this.curPage.SetFieldValue(elementsByTagName[0], "半年");
                            continue;
                        }
                        if (text.Contains("租赁形式："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SelectRadioByNextText(elementsByTagName[0], base.CurrentHouseData.RentData.RentTypeString, 0);
                            continue;
                        }
                        if (text.Contains("付款方式："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            // The deposit count goes in the first select. On office forms the
                            // payment count is written straight to the field named xzlRent.fu; on
                            // other forms it goes in the row's second select.
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.RentData.Payment.DepositNum.ToString());
                            if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
                            {
                                this.curPage.SetValue("xzlRent.fu", base.CurrentHouseData.RentData.Payment.PayNum.ToString());
                                continue;
                            }
                            this.curPage.SetFieldValue(elementsByTagName[1], base.CurrentHouseData.RentData.Payment.PayNum.ToString());
                            continue;
                        }
                        if (text.Contains("产权年限："))
                        {
                            elementsByTagName = element.GetElementsByTagName("select");
                            // The year gets the year suffix appended, so a PrivilegeYear of 70
                            // becomes "70年".
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.PrivilegeYear + "年");
                            continue;
                        }
                        if (text.Contains("物业公司："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], CrawlHelper.SubString(base.CurrentHouseData.PropCompany, 20));
                        }
                        else if (text.Contains("物业费："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.CurrentHouseData.PropFee.ToString());
                        }
                        else if (text.Contains("房源描述："))
                        {
                            elementsByTagName = element.GetElementsByTagName("textarea");
                            this.curPage.SetFieldValue(elementsByTagName[0], CrawlHelper.SubString(base.CurrentHouseData.ContentText, 950));
                        }
                        else if (text.Contains("联系人："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], HouseGlobal.CurrentUser.DisplayName);
                        }
                        else if (text.Contains("手机号码："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            this.curPage.SetFieldValue(elementsByTagName[0], base.MobileNo);
                        }
                        else if (text.Contains("店铺首页："))
                        {
                            elementsByTagName = element.GetElementsByTagName("input");
                            // The shop-homepage checkbox is always ticked.
                            this.curPage.GetFieldByHtmlElement(elementsByTagName[0]).Checked = true;
                        }
                    }
                    // Only the first eight images are uploaded; GetRange returns a new list, so
                    // AllImages itself is unchanged.
                    List<HouseImage> allImages = base.CurrentHouseData.AllImages;
                    if (allImages.Count > 8)
                    {
                        allImages = allImages.GetRange(0, 8);
                    }
                    // The first textarea anywhere in the form receives the full Content, after the
                    // row loop has run.
                    this.curPage.SetFieldValue(this.curPage.Form.GetElementsByTagName("textarea")[0], base.CurrentHouseData.Content);
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    // These fields and the User-Agent header reproduce the form a Flash-based
                    // multi-file uploader sends to the image endpoint.
                    fields["fileext"] = "*.jpeg;*.gif;*.bmp;*.png;*.jpg";
                    fields["folder"] = "/member/brokermember/";
                    fields["Upload"] = "Submit Query";
                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    headers["User-Agent"] = "Shockwave Flash";
                    string strUploadUrl = HousePostBase.GetContextUrl(base.CurUrl, "/duoupimg.html");
                    int imageCount = 0;
                    string imageIds = string.Empty;
                    using (List<HouseImage>.Enumerator imageEnumerator = allImages.GetEnumerator())
                    {
                        while (imageEnumerator.MoveNext())
                        {
                            HouseImage image = imageEnumerator.Current;
                            fields["Filename"] = Path.GetFileName(image.LocalImage);
                            string uploadResult = base.UploadImage(image, fields, headers, strUploadUrl, base.CurUrl, "myfile", "application/octet-stream");
                            if (!string.IsNullOrEmpty(uploadResult))
                            {
                                // A successful upload response is expected to look like "id,rest".
                                // Splitting into at most two parts keeps any later commas inside
                                // the second part.
                                string[] parts = uploadResult.Split(new char[] { ',' }, 2);
                                if (parts.Length == 2)
                                {
                                    TextField mainImageField = this.curPage.GetFieldByName("isZhutu");
                                    // The first image that uploads successfully becomes the main
                                    // image, unless the form already has an isZhutu value.
                                    if ((mainImageField == null) || string.IsNullOrEmpty(mainImageField.FieldValue))
                                    {
                                        this.curPage.SetValue("isZhutu", parts[0]);
                                        this.curPage.SetValue("zhutu", parts[0]);
                                    }
                                    this.curPage.SetValue("picinfo", "pic_add_0");
                                    this.curPage.SetValue("piccontent_" + imageCount, image.Title);
                                    // Only successful uploads are counted, so indices have no
                                    // gaps. For example, uploaded ids 101 and 102 give
                                    // "0:101,1:102," with picnum 2.
                                    imageIds = imageIds + imageCount + ":" + parts[0] + ",";
                                    imageCount++;
                                }
                            }
                        }
                    }
                    this.curPage.SetValue("imgs", imageIds);
                    this.curPage.SetValue("picnum", imageCount.ToString());
                    this.curPage.SetValue("myfile", string.Empty);
                    this.curPage.SetValue("videourl", string.Empty);
                    this.curPage.SetValue("Submit", "发布");
                    // Sets a scrollTop cookie on the city subdomain before the form is submitted.
                    base.PostHelper.SetCookie(new Cookie("scrollTop", "340", "/", base.CityId + ".yes515.com"));
                    // strUploadUrl is reused to hold the form's action URL, resolved against
                    // CurUrl.
                    strUploadUrl = this.curPage.Form.GetAttributeString("action", string.Empty);
                    strUploadUrl = HousePostBase.GetContextUrl(base.CurUrl, strUploadUrl);
                    this.curPage.Remove("Submit");
                    base.PostHelper.PostForm(strUploadUrl, base.CurUrl, this.curPage, null, ref html);
                    if (!string.IsNullOrEmpty(html))
                    {
                        // The response carries a flag parameter, and "1" means the listing was
                        // published.
                        string flag = HouseHelper.Instance.GetValueByParamName(html, "flag", string.Empty);
                        if (flag == "1")
                        {
                            html = html.Substring(html.IndexOf("checkSucc"));
                            houseUrl = null;
                            houseId = null;
                            // The management list for the matching type is loaded so the new
                            // listing's URL and id can be read from it. Office and shop listings
                            // use their own list filters.
                            manageUrl = (base.CurrentHouseData.DataType == HouseDataType.Sell) ? "/member/brokermember/mamagersale" : "/member/brokermember/managerent";
                            if (base.CurrentHouseData.SubType == HouseDataSubType.XzLou)
                            {
                                manageUrl = (base.CurrentHouseData.DataType == HouseDataType.Sell) ? "/member/brokermember/mamagersale?rsType=2&sortType=xzl&ifGrounding=" : "/member/brokermember/managerent?rsType=1&sortType=xzl&ifGrounding=";
                            }
                            else if (base.CurrentHouseData.SubType == HouseDataSubType.SpArea)
                            {
                                manageUrl = (base.CurrentHouseData.DataType == HouseDataType.Sell) ? "/member/brokermember/mamagersale?rsType=2&sortType=sp&ifGrounding=" : "/member/brokermember/managerent?rsType=1&sortType=sp&ifGrounding=";
                            }
                            if (!string.IsNullOrEmpty(manageUrl))
                            {
                                manageUrl = HousePostBase.GetContextUrl(base.CurUrl, manageUrl);
                                html = base.PostHelper.DownloadString(manageUrl);
                                formHtml = HousePostWebPage.GetFormHtmlByIndex(html, 2);
                                if (string.IsNullOrEmpty(formHtml))
                                {
                                    formHtml = HousePostWebPage.GetFormHtmlByIndex(html, 1);
                                }
                                HtmlDocument manageDocument = HtmlDocument.Create(formHtml);
                                // Listing links are recognised by an href ending in word
                                // characters, an underscore, digits and ".html". The first such
                                // link in the list form is taken, and HouseIdHelper extracts the
                                // id between '_' and '.'.
                                Regex regex = new Regex("\\w{1,}_\\d{1,}\\.html", RegexOptions.IgnorePatternWhitespace);
                                foreach (HtmlElement link in manageDocument.GetElementsByTagName("a"))
                                {
                                    string href = link.GetAttributeString("href", string.Empty);
                                    if (!regex.IsMatch(href))
                                    {
                                        continue;
                                    }
                                    houseUrl = HousePostBase.GetContextUrl(manageUrl, href);
                                    houseId = HouseIdHelper.Substring(houseUrl, '_', '.');
                                    break;
                                }
                            }
                            // Success is reported even when no matching link was found, in which
                            // case houseUrl and houseId are null.
                            base.ItemPostStop(HousePostStatus.Create(true, houseUrl, houseId));
                        }
                        else
                        {
                            // Known flag codes map to user messages covering file type, file size,
                            // duplicate listing, busy, total quota and online quota. Any other
                            // flag value is passed on unchanged.
                            string errorMsg = null;
                            if (flag == "type_err")
                            {
                                errorMsg = "文件类型错误！";
                            }
                            else if (flag == "size_err")
                            {
                                errorMsg = "文件大小不能超过600K！";
                            }
                            else if (flag == "similar")
                            {
                                errorMsg = "请不要发布重复房源";
                            }
                            else if (flag == "busy")
                            {
                                errorMsg = "当前正在发布，喝口茶慢慢来~";
                            }
                            else if (flag == "full")
                            {
                                errorMsg = "您发布的房源总数达到上限，请清理过期房源后再发布！";
                            }
                            else if (flag == "onLinefull")
                            {
                                errorMsg = "您上架的房源总数达到上限，请将其他房源下架后再设置上架！";
                            }
                            else
                            {
                                errorMsg = flag;
                            }
                            base.PostNext(errorMsg);
                        }
                    }
                    else
                    {
                        base.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                    }
                }
                else
                {
                    // The hint text is taken from the first li with class release-tips-word, or
                    // failing that from the first li whose class contains hint-content.
                    string tipText = null;
                    HtmlDocument document = HtmlDocument.Create(html);
                    foreach (HtmlElement element in document.GetElementsByTagName("li"))
                    {
                        if (element.CssClass == "release-tips-word")
                        {
                            tipText = element.Text.Trim();
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(tipText))
                    {
                        foreach (HtmlElement element in document.GetElementsByTagName("li"))
                        {
                            if (CrawlHelper.ContainsString(element.CssClass, "hint-content"))
                            {
                                tipText = element.Text.Trim();
                                break;
                            }
                        }
                    }
                    LogManager.Error(this.Tag + "PostHouseData:" + html);
                    // A login page means the session expired. LoginCallback is replaced so that a
                    // successful re-login runs PostHouseData again from the start, and a failed
                    // one ends this item with the login message.
                    if (html.Contains("<title>用户登录</title>"))
                    {
                        this.LoginCallback = delegate (bool ret, string msg) {
                            if (ret)
                            {
                                this.PostHouseData();
                            }
                            else
                            {
                                base.PostNext(msg);
                            }
                        };
                        this.LoginProc();
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tipText))
                        {
                            // Falls back to the generic form-error text when the page gave no
                            // hint.
                            tipText = StringResource.FormError;
                        }
                        base.PostNext(tipText);
                    }
                }
            }
            else
            {
                base.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Refreshes a listing from the management page. It searches that page's form by the first
        /// 20 characters of the title. If CurDataRefId appears in the results, it posts again with
        /// pt set to that id. It also captures the tips-lease2 text before that post; if the same
        /// text reappears afterwards, the refresh is treated as refused because of the interval
        /// limit.
        /// </summary>
        protected override void RefreshHouseData()
        {
            string manageUrl = this.GetManageUrl();
            string html = base.PostHelper.DownloadString(manageUrl, manageUrl);
            html = HousePostWebPage.GetFormHtmlByIndex(html, 2);
            this.curPage = HousePostWebPage.Create(html);
            string url = HousePostBase.GetContextUrl(manageUrl, this.curPage.Form.GetAttributeString("action", string.Empty));
            this.curPage.SetValue("searchContent", CrawlHelper.SubString(base.CurrentHouseData.Title, 20));
            base.PostHelper.PostForm(url, manageUrl, this.curPage, null, ref html);
            // The listing id must appear in the search results, otherwise nothing is refreshed.
            if (html.Contains(base.CurDataRefId))
            {
                string tipText = string.Empty;
                CrawlHelper.TrySubString(html, "<li class=\"tips-lease2\">", "</li>", ref tipText);
                url = url + "&pt=" + base.CurDataRefId + "&currentPage=1";
                base.PostHelper.PostForm(url, manageUrl, this.curPage, null, ref html);
                if (!string.IsNullOrEmpty(html))
                {
                    // An empty captured tip, or a response that no longer contains it, counts as a
                    // successful refresh.
                    if (string.IsNullOrEmpty(tipText) || !html.Contains(tipText))
                    {
                        base.ItemPostStop(HousePostStatus.Create(true, "刷新成功", string.Empty));
                    }
                    else
                    {
                        base.PostNext("需间隔2小时才能进行第二次刷新");
                    }
                }
                else
                {
                    base.PostNext("刷新失败");
                }
            }
            else
            {
                base.PostNext("没有找到需要刷新的房源！");
            }
        }

        /// <summary>
        /// Deletes a listing using the same search as RefreshHouseData, then posts with del set to
        /// CurDataRefId. It returns false without any request when there is no id. Any non-empty
        /// response to the delete post counts as success, and every failure path logs the last
        /// response.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            if (string.IsNullOrEmpty(base.CurDataRefId))
            {
                return false;
            }
            string manageUrl = this.GetManageUrl();
            string html = base.PostHelper.DownloadString(manageUrl, manageUrl);
            html = HousePostWebPage.GetFormHtmlByIndex(html, 2);
            this.curPage = HousePostWebPage.Create(html);
            string url = HousePostBase.GetContextUrl(manageUrl, this.curPage.Form.GetAttributeString("action", string.Empty));
            this.curPage.SetValue("searchContent", CrawlHelper.SubString(base.CurrentHouseData.Title, 20));
            base.PostHelper.PostForm(url, manageUrl, this.curPage, null, ref html);
            if (html.Contains(base.CurDataRefId))
            {
                url = url + "&del=" + base.CurDataRefId + "&currentPage=1";
                base.PostHelper.PostForm(url, manageUrl, this.curPage, null, ref html);
                if (!string.IsNullOrEmpty(html))
                {
                    return true;
                }
            }
            LogManager.Error(this.Tag + "RemoteDeleteHouseData:" + html);
            return false;
        }
    }
}
