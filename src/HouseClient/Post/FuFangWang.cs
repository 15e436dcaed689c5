/*
 * Automates a broker account on one listing site. LoginProc checks that the user name is an
 * 11-digit mobile number and logs in through an AJAX call. PostHouseData then loads the edit form
 * for the listing's sale/rent and residence/shop/office kind, uploads images, looks up the estate,
 * fills each labelled form row from CurrentHouseData, saves, reads the new listing's id from the
 * list page and puts the listing up. Delete and refresh act on an existing listing through
 * CurDataRefId. The operations share curPage, which each one replaces or fills, and ajaxHeader,
 * which only LoginProc fills, so login must run before posting or deleting.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace HouseClient
{
    public class FuFangWang : HousePostBase
    {
        /// <summary>
        /// Entry page for login; it is also sent as the referrer of the credential check.
        /// </summary>
        private string loginUrl = "http://2s.ffw.com.cn/member/login";
        /// <summary>
        /// Edit pages for residential listings; PostHouseData picks sellUrl or rentUrl unless the
        /// sub type is shop or office.
        /// </summary>
        private string sellUrl = "http://2s.ffw.com.cn/broker/sale/edit";
        private string rentUrl = "http://2s.ffw.com.cn/broker/rent/edit";

        /// <summary>
        /// Edit pages for shops (suffix 2) and offices (suffix 3), each with a matching save path
        /// used in PostHouseData.
        /// </summary>
        private string shopSellUrl = "http://2s.ffw.com.cn/broker/sale/edit2";
        private string shopRentUrl = "http://2s.ffw.com.cn/broker/rent/edit2";
        private string officeSellUrl = "http://2s.ffw.com.cn/broker/sale/edit3";
        private string officeRentUrl = "http://2s.ffw.com.cn/broker/rent/edit3";

        string homeUrl = null;

        /// <summary>
        /// Form being built by whichever operation ran last; SelectDropDown and SetAreaInfo write
        /// into it, so PostHouseData must create it before calling them.
        /// </summary>
        private HousePostWebPage curPage = null;
        /// <summary>
        /// Matches exactly 11 digits starting with 1, e.g. "13800000000" passes while "1380000000"
        /// (10 digits) and "+8613800000000" fail.
        /// </summary>
        private static Regex reg = new Regex(@"^1\d{10}$");

        /// <summary>
        /// Prefix for error log entries, followed by the method name.
        /// </summary>
        string Tag = "FuFangWang.";
        string domain = null;

        /// <summary>
        /// AJAX request headers, filled only in LoginProc and reused for the credential check, the
        /// form save and the delete request.
        /// </summary>
        Dictionary<string, string> ajaxHeader = new Dictionary<string, string>();

        public FuFangWang()
            : base(Encoding.UTF8)
        {
        }

        /// <summary>
        /// Sets the city cookie and the AJAX headers, then rejects any user name that is not a
        /// mobile number before contacting the login endpoint. Exactly one LoginCallback is made on
        /// every path.
        /// </summary>
        protected override void LoginProc()
        {
            // Sent on every later request to the domain, so it must be set before the first
            // download.
            PostHelper.SetCookie(new System.Net.Cookie("FFWCityID", "1258", "/", ".ffw.com.cn"));

            ajaxHeader["Accept"] = "text/javascript, application/javascript, application/ecmascript, application/x-ecmascript, */*; q=0.01";
            ajaxHeader["X-Requested-With"] = "XMLHttpRequest";

            // The login page is fetched first and CurUrl set to it, because the credential URL
            // below is resolved relative to CurUrl.
            string body = PostHelper.DownloadString(loginUrl);
            CurUrl = loginUrl;
            if (IsMobileNo(CurrentSiteUser.UserName))
            {
                if (!string.IsNullOrEmpty(body))
                {
                    // The account and password fields are filled on the parsed page, but login
                    // itself goes through the GET request built below.
                    curPage = HousePostWebPage.Create(body);
                    curPage.SetValue("account", CurrentSiteUser.UserName);
                    curPage.SetValue("pwd", CurrentSiteUser.Password);
                    // Credentials travel in the query string: the account as given, the password
                    // passed through md5, and a fixed type of 0.
                    string url = "/member/fn2?acc="+CurrentSiteUser.UserName+"&p1="+md5(CurrentSiteUser.Password)+"&type=0";
                    url = GetContextUrl(CurUrl, url);
                    string msg = string.Empty;
                    // The response replaces body; msg is filled by DownloadString but is reset
                    // before the one place it is read.
                    PostHelper.DownloadString(url, loginUrl, ajaxHeader, ref body,ref msg);

                    if (!string.IsNullOrEmpty(body))
                    {
                        // The reply is converted with ConvertUnionToGB2312 before the Chinese
                        // error word can be matched by Contains.
                        body = CrawlHelper.ConvertUnionToGB2312(body);
                        // The error word is checked before the success code, so a reply containing
                        // both counts as a failure.
                        if (body.Contains("错误"))
                        {
                            LoginCallback(false, "用户名或密码输入错误，请重新登录！");
                        }
                        else if (body.Contains("\"code\":0"))
                        {
                            LoginCallback(true, string.Empty);
                        }
                        else
                        {
                            LogManager.Error(Tag + "LoginProc:" + body);
                            msg = string.Empty;
                            // The server's own "msg" text is shown when it can be cut out;
                            // otherwise the generic form error is used.
                            if (!CrawlHelper.TrySubString(body, "\"msg\":\"", "\"", out msg))
                            {
                                msg = StringResource.FormError;
                            }
                            LoginCallback(false, msg);
                        }
                    }
                    else
                    {
                        LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                    }
                }
                else
                {

                    LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
            else
            {
                LoginCallback(false, "请输入正确的手机号");
            }
        }

        /// <summary>
        ///判断是否手机号
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <returns>正确返回为true 错误返回为false </returns>
        public bool IsMobileNo(string mobile)
        {
            // reg is static and shared by all instances.
            return reg.IsMatch(mobile);
        }

        /// <summary>
        /// Picks the edit page, then branches on markers in its HTML: not yet approved, approval
        /// refused, listing limit reached, or a usable form (detected by the title label). Any
        /// other page is logged; the personal-account marker gives a specific message and
        /// everything else moves on through DoNext.
        /// </summary>
        protected override void PostHouseData()
        {
            // Residential URLs are the default; office and shop sub types override them for both
            // sale and rent.
            string url = CurrentHouseData.DataType == HouseDataType.Sell ? sellUrl : rentUrl;

            if (CurrentHouseData.SubType == HouseDataSubType.Office)
            {
                url = CurrentHouseData.DataType == HouseDataType.Sell ? officeSellUrl : officeRentUrl;
            }
            else if (CurrentHouseData.SubType == HouseDataSubType.Shop)
            {
                url = CurrentHouseData.DataType == HouseDataType.Sell ? shopSellUrl : shopRentUrl;
            }
            string body = PostHelper.DownloadString(url);

            // CurUrl must point at the edit page, because the image, estate-lookup and save URLs
            // are all resolved against it.
            CurUrl = url;

            if (!string.IsNullOrEmpty(body))
            {
                if (body.Contains("暂未通过福房网审核"))
                {
                    PostNext("您目前暂未通过福房网审核，请耐心等待，如有疑问请致电：0591-87872931");
                }
                else if (body.Contains("审核未通过"))
                {
                    PostNext("审核未通过原因：名片无法识别 请重新上传，如有疑问请致电：0591-87872931");
                }
                else if (body.Contains("上限"))
                {
                    PostNext("您发布的房源达到上限，请删除后再发布");
                }
                else if (body.Contains("标题"))
                {
                    curPage = HousePostWebPage.Create(body);
                    // The estate must resolve to an entry before anything is uploaded; otherwise
                    // the item ends with the area error.
                    if (GetAreaInfo(CurrentHouseData.AreaName))
                    {
                        List<HouseImage> list = CurrentHouseData.AllImages;
                        // At most the first ten images are uploaded; e.g. twelve images leave the
                        // last two out.
                        if (list.Count > 10)
                        {
                            list = list.GetRange(0, 10);
                        }
                        Dictionary<string, string> imgHeader = new Dictionary<string, string>();
                        string imgurl = GetContextUrl(CurUrl, "/uploadify/uploadimage/");
                        // The upload needs the timestamp, token and case values that the edit
                        // page's script carries; GetFormData reads them out of the HTML.
                        string timestamp = GetFormData(body, "timestamp");
                        string token = GetFormData(body, "token");
                        string casence = GetFormData(body, "case");
                        imgHeader["timestamp"] = timestamp;
                        imgHeader["token"] = token;
                        imgHeader["case"] = casence;
                        imgHeader["Upload"] = "Submit Query";

                        foreach (HouseImage img in list)
                        {
                            // The same header dictionary is reused for every image, with only the
                            // file name changed each time.
                            imgHeader["Filename"] = Path.GetFileName(img.LocalImage);
                            string result = UploadImage(img, imgHeader, null, imgurl, CurUrl, "Filedata", "application/octet-stream");

                            // Images are grouped by field name: "1" by default, "2" for Inside,
                            // "3" for Other, giving fields such as updimg2[].
                            string type = "1";
                            if (img.ImageType == HouseImageEnum.Inside)
                            {
                                type = "2";
                            }
                            else if (img.ImageType == HouseImageEnum.Other)
                            {
                                type = "3";
                            }
                            if (!string.IsNullOrEmpty(result))
                            {
                                string uri = null;
                                // The URL is cut from the JSON reply between "url": and the next
                                // comma, then its quotes and escaping backslashes are removed,
                                // e.g. "\/img\/a.jpg" becomes /img/a.jpg.
                                CrawlHelper.TrySubString(result, "\"url\":", ",", out uri);

                                if (!string.IsNullOrEmpty(uri))
                                {
                                    uri = uri.Replace("\"", "").Replace("\\", string.Empty);

                                    // An upload whose reply has no url adds no field, so a failed
                                    // image is left out without stopping the post.
                                    curPage.AddField(new TextField("updimg"+type+"[]",uri));
                                }
                            }
                        }
                        string fileurl = string.Empty;
                        CrawlHelper.TrySubString(body, "url: '", "'", out fileurl);

                        // Only li elements whose class contains int-item are form rows; each row
                        // is matched by its label text.
                        foreach (HtmlElement li in curPage.Form.GetElementsByTagName("li"))
                        {
                            if(string.IsNullOrEmpty(li.CssClass) || !li.CssClass.Contains("int-item"))
                            {
                                continue;
                            }
                            string type = li.Text;
                            if (string.IsNullOrEmpty(type))
                            {
                                continue;
                            }

                            // Ordinary and non-breaking spaces are removed so that labels split by
                            // spacing still match.
                            type = type.Replace(" ", "").Replace("\u00A0", ""); 

                            // Branch order matters because labels are matched with Contains: more
                            // specific labels are tested before the shorter labels they contain,
                            // e.g. "包含物业费" before "物业费" and "预期租金" before "租金".
                            if (type.Contains("房屋类型"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                // A defIndex of -1 falls back to the last option when no option
                                // text matches.
                                SelectDropDown(li, CurrentHouseData.SubTypeName, inputs[0], -1);
                            }
                            else if (type.Contains("写字楼类型"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.OfficeData.Type, inputs[0], -1);
                            }
                            else if (type.Contains("商铺类型"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.ShopData.Type, inputs[0], -1);
                            }
                            else if (type.Contains("商铺状态"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.ShopData.State, inputs[0], -1);
                            }
							else if (type.Contains("写字楼级别")) 
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.OfficeData.PropertyGrade, inputs[0], -1);
                            }
                            else if (type.Contains("预期租金"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                // This first value is always overwritten by one of the two
                                // branches below.
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                                if (CurrentHouseData.IsResidence && CurrentHouseData.DataType == HouseDataType.Rent)
                                {
                                    // A residential rent is given as a daily price per unit area:
                                    // monthly price divided by area and by 30, e.g. 3000 / 100 /
                                    // 30 = 1.00. Anything under 1, such as 1500 / 100 / 30 = 0.5,
                                    // is raised to 1, and the value is written with two decimals.
                                    float price = CurrentHouseData.Price / CurrentHouseData.BuildArea / 30;
                                    if (price < 1)
                                    {
                                        price = 1;
                                    }
                                    curPage.SetFieldValue(inputs[0], price.ToString("F2"));
                                    // The unit field tells the form which price basis was used:
                                    // "1" for the per-area daily price, "3" for the plain price.
                                    curPage.SetValue("unit","1");
                                }
                                else
                                {
                                    curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                                    curPage.SetValue("unit", "3");
                                }
                            }
							else if (type.Contains("包含物业费"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, "否", inputs[0], -1);
                            }
							else if (type.Contains("是否可分割"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.IsDivisi ? "是" : "否", inputs[0], -1);
                            }
                            else if (type.Contains("物业费"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                curPage.SetFieldValue(inputs[0], CurrentHouseData.PropFee.ToString());
                            }
                            else if (type.Contains("售价") || type.Contains("租金"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                            }
                            else if (type.Contains("押付方式"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.RentData.Payment.ToSoufunString(), inputs[0], -1);
                            }
							else if (type.Contains("是否转让"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                // The yes/no choice is derived from the transfer fee being
                                // positive; the fee itself goes into the separate "转让费" row.
                                SelectDropDown(li, CurrentHouseData.ShopData.TransferPrcie>0? "是" : "否", inputs[0], -1);
                            }
                            else if (type.Contains("转让费"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                curPage.SetFieldValue(inputs[0], CurrentHouseData.ShopData.TransferPrcie.ToString());
                            }
                            else if (type.Contains("出租方式"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.RentData.RentTypeString, inputs[0], -1);
                            }
                            else if (type.Contains("装修情况"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.ShortGanjiFitmentType, inputs[0], -1);
                            }
                            else if (type.Contains("户型"))
                            {
                                // A row with more than three select elements takes room,
                                // OfficeCount and toilet counts by option value; otherwise, if it
                                // has more than two text inputs, the same three numbers are typed
                                // in.
                                List<HtmlElement> inputs = li.GetElementsByTagName("select");

                                if (inputs.Count > 3)
                                {
                                    curPage.SetSelectByValue(inputs[0], CurrentHouseData.HouseType.RoomCount.ToString(), -1);
                                    curPage.SetSelectByValue(inputs[1], CurrentHouseData.HouseType.OfficeCount.ToString(), -1);
                                    curPage.SetSelectByValue(inputs[2], CurrentHouseData.HouseType.ToiletCount.ToString(), -1);
                                }
                                else
                                {

                                    inputs = li.GetElementsByTagName("input");
                                    if (inputs.Count > 2)
                                    {
                                        curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseType.RoomCount.ToString());
                                        curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseType.OfficeCount.ToString());
                                        curPage.SetFieldValue(inputs[2], CurrentHouseData.HouseType.ToiletCount.ToString());
                                    }
                                }
                                

                            }
							else if (type.Contains("电梯")) 
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                // A building with more than 7 floors is answered yes, e.g.
                                // FloorNum 8 gives "是" and FloorNum 7 gives "否"; default index 0
                                // is used when no option matches.
                                string f = CurrentHouseData.HouseFloor.FloorNum > 7?"是" : "否"  ; 

                                SelectDropDown(li, f, inputs[0], 0);
                            }
                            else if (type.Contains("房屋朝向"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.ShortHouseOri, inputs[0], 0);
                            }
                            else if (type.Contains("楼层"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                // The first input gets the listing's own floor and the second the
                                // building's total floor count.
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                                curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                            }
                            else if (type.Contains("面积"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");
                               
                                curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
                            }
                            else if (type.Contains("建筑年代"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseAge.ToString());
                            }
                            else if (type.Contains("产证满二"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.IsOverFiveYear ? "是" : "否", inputs[0],0);
                            }
							else if (type.Contains("产证满五"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, CurrentHouseData.IsOverFiveYear ? "是" : "否", inputs[0], 0);
                            }
							else if (type.Contains("唯一住房"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                SelectDropDown(li, "是", inputs[0], 0);
                            }
                            else if (type.Contains("配套设施"))
                            {
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");
                                // Checkboxes are first ticked from the rent facility list, then
                                // also from the office, shop or villa list that matches the sub
                                // type.
                                curPage.SelectedCheckboxByNextText(inputs[0], CurrentHouseData.RentData.HouseHave);
                                if (CurrentHouseData.SubType == HouseDataSubType.Office)
                                {
                                    curPage.SelectedCheckboxByNextText(inputs[0], CurrentHouseData.OfficeData.BaseService);
                                }
                                else if (CurrentHouseData.SubType == HouseDataSubType.Shop)
                                {
                                    curPage.SelectedCheckboxByNextText(inputs[0], CurrentHouseData.ShopData.BaseService);
                                }
                                else if (CurrentHouseData.SubType == HouseDataSubType.Villa)
                                {
                                    curPage.SelectedCheckboxByNextText(inputs[0], CurrentHouseData.VillaData.HaveList);
                                }
                                
                            }
							else if (type.Contains("标题"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("input");

                                // The title is passed through CrawlHelper.SubString with 30 before
                                // it is set.
                                curPage.SetFieldValue(inputs[0], CrawlHelper.SubString(CurrentHouseData.Title,30));
                            }
							else if (type.Contains("详细介绍"))
							{
                                List<HtmlElement> inputs = li.GetElementsByTagName("textarea");

                                curPage.SetFieldValue(inputs[0], CurrentHouseData.Content);
                            }
                        }
                        // A page offering a save-as-pending action gets status 0; every other page
                        // gets status 1.
                        if (body.Contains("保存待发布"))
                        {
                            curPage.SetValue("status", "0");
                        }
                        else
                        { 
                            curPage.SetValue("status", "1");
                        }

                        // Any existing tab[] fields are removed, so only the comma-separated
                        // Traffic entries are sent, each passed through CrawlHelper.SubString with
                        // 4 and empty entries skipped.
                        curPage.Remove("tab[]");
                        if (!string.IsNullOrEmpty(CurrentHouseData.Traffic))
                        {
                            foreach (string subway in CurrentHouseData.Traffic.Split(','))
                            {
                                if (!string.IsNullOrEmpty(subway))
                                {
                                    curPage.AddField(new TextField("tab[]",CrawlHelper.SubString(subway,4)));
                                }
                            }
                        }
                        // The save path follows the same split as the edit URLs: no suffix for
                        // residences, 2 for shops, 3 for offices.
                        string postUrl = GetContextUrl(CurUrl,CurrentHouseData.DataType == HouseDataType.Sell?"/broker/sale/save":"/broker/rent/save");
                        if (CurrentHouseData.SubType == HouseDataSubType.Shop)
                        {
                            postUrl = GetContextUrl(CurUrl, CurrentHouseData.DataType == HouseDataType.Sell ? "/broker/sale/save2" : "/broker/rent/save2");
                        }
                        else if (CurrentHouseData.SubType == HouseDataSubType.Office)
                        {
							postUrl = GetContextUrl(CurUrl, CurrentHouseData.DataType == HouseDataType.Sell ? "/broker/sale/save3" : "/broker/rent/save3");
						}
						// The form is posted as an AJAX request with the edit page as referrer;
						// the JSON reply replaces body.
						PostHelper.PostForm(postUrl, CurUrl, curPage,ajaxHeader, out body);
                        if (!string.IsNullOrEmpty(body))
                        {
                            string msg = null;
                            string refUrl = null;
                            string refId = null;
                            string errnum = string.Empty;
                            // The value between "code": and the next comma decides the outcome;
                            // both "0" and "1" count as saved.
                            CrawlHelper.TrySubString(body, "\"code\":", ",", out errnum);

                            if (errnum == "1" || errnum == "0")
                            {
                                // The id of the new listing is not in the save reply, so it is
                                // read from the broker's list page; code 0 adds t=2 to the list
                                // URL.
                                string refUrlPostfix = "/broker/" + (CurrentHouseData.DataType == HouseDataType.Sell ? "sale" : "rent") + "/list";
                                if (errnum == "0")
                                {
                                    refUrlPostfix = refUrlPostfix + "?t=2";
                                }
                                refUrlPostfix = GetContextUrl(CurUrl, refUrlPostfix);
                                body = PostHelper.DownloadString(refUrlPostfix, CurUrl);

                                HtmlDocument infoDocument = HtmlDocument.Create(body);
                                // The first link whose text contains "修改" is taken as the new
                                // listing, and its id query parameter becomes refId.
                                foreach (HtmlElement a in infoDocument.GetElementsByTagName("a"))
                                {
                                    if (a.Text.Contains("修改"))
                                    {
                                        refUrl = a.GetAttributeString("href", string.Empty);     
                                        refId = HouseHelper.Instance.GetUrlParamByName(refUrl, "id");                             
                                        break;
                                    }
                                }

                                // The public listing URL is built from refId under a sale or rent
                                // path.
                                if (CurrentHouseData.DataType == HouseDataType.Sell)
                                {
                                    refUrl = "http://2s.ffw.com.cn/fuzhou/ershoufang/" + refId;
                                }
                                else {

                                    refUrl = "http://2s.ffw.com.cn/fuzhou/zufang/" + refId;
                                }
                                // A second POST with the ids field puts the saved listing up; its
                                // reply is not checked before success is reported.
                                postUrl = CurrentHouseData.DataType == HouseDataType.Sell?"http://2s.ffw.com.cn/broker/sale/putup?callback=jQuery183011108790803700686_1486615696511" : "http://2s.ffw.com.cn/broker/rent/putup?callback=jQuery183011108790803700686_1486615696511";
                                HousePostWebPage putpage = new HousePostWebPage();
                                putpage.SetValue("ids", refId);
                                PostHelper.PostForm(postUrl, putpage,out body);

                                BeginInvoke(ItemPostStop, HousePostStatus.Create(true, refUrl, refId));
                            }
                            else
                            {
                                // On any other code the server's msg text is passed to PostNext,
                                // or the generic form error when none can be cut out.
                                msg = "";
                                if (!CrawlHelper.TrySubString(body, "\"msg\":\"", "\"", out msg))
                                {
                                    msg = StringResource.FormError;
                                }

                                BeginInvoke(PostNext, msg);
                            }
                        }
                        else
                        {
                            BeginInvoke(DoNext);
                        }
                    }
                    else
                    {
                        BeginInvoke(PostNext,StringResource.AreaError);
                    }
                }
                else
                {
                    LogManager.Error(Tag + "PostHouseData:" + body);
                    if (body.Contains("委托卖房"))
                    {
                        PostNext("您的福房网账号类别为个人用户，请注册为经纪人类别");
                    }
                    else
                    {
                        BeginInvoke(DoNext);
                    }
                }
            }
            else
            {
                BeginInvoke(PostNext, "请确认网络连接是否正确，并且检查服务是否打开");
            }
        }

        /// <summary>
        /// Sets the hidden input name to the data-val of the option in div whose text matches text.
        /// It tries an exact text match first, then CrawlHelper.ContainsString, and then the option
        /// at defIndex, where -1 means the last one. For example, text "精装" with no matching option
        /// and defIndex -1 takes the last option's data-val.
        /// </summary>
        void SelectDropDown(HtmlElement div, string text, HtmlElement name, int defIndex)
        {
            // When the row holds a ul, options are taken from the first ul only, so li elements
            // elsewhere in the row are ignored.
            List<HtmlElement> uls = div.GetElementsByTagName("ul");

            if (uls.Count > 0)
            {
                div = uls[0];
            }

            List<HtmlElement> lis = div.GetElementsByTagName("li");

            string value = null;
            HtmlElement li;
            foreach (HtmlElement li1 in lis)
            {
                li = li1;
                if (li.Text == text)
                {
					value = li.GetAttributeString("data-val",string.Empty);
                    break;
                }
            }
            if (string.IsNullOrEmpty(value))
            {
                foreach (HtmlElement li1 in lis)
                {
                    li = li1;
                    if (CrawlHelper.ContainsString(li.Text, text))
                    {
                        value = li.GetAttributeString("data-val", string.Empty);
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(value))
            {
                if (defIndex == -1)
                {
                    defIndex = lis.Count - 1;
                }
                value = lis[defIndex].GetAttributeString("data-val", string.Empty);
            }
            curPage.SetFieldValue(name,value);
        }

        /// <summary>
        /// Returns true as soon as any string in list contains text, and false for an empty list.
        /// </summary>
        public static bool CheckHaveText(List<string> list, string text)
        {
            bool have = false;
            foreach (string str in list)
            {
                if (str.Contains(text))
                {
                    have = true;
                    break;
                }
            }
            return have;
        }

        /// <summary>
        /// Reads a value written in page script as 'nam' : 'value', e.g. 'token' : 'abc' gives abc.
        /// It looks for the quoted name, then the next colon, then the text between the next pair
        /// of single quotes. It returns an empty string when the quoted name is not found.
        /// </summary>
        string GetFormData(string body, string nam)
        {
            int index = body.IndexOf("'" + nam + "'");
            string value = string.Empty;
            if (index > 0)
            {
                int begin = body.IndexOf(':', index);
                begin = body.IndexOf('\'', begin);
                begin++;
                int end = body.IndexOf('\'', begin);
                value = body.Substring(begin, end - begin);
            }
            return value;
        }

        /// <summary>
        /// Looks up the estate by name through a JSONP endpoint chosen by sub type (estates, shops
        /// or offices). It fills the form through SetAreaInfo and returns true when the reply holds
        /// at least one entry. An entry whose name matches through CrawlHelper.EqualsString is
        /// preferred; otherwise the first entry is used. It returns false on an empty reply,
        /// undecodable JSON or an empty data list.
        /// </summary>
        bool GetAreaInfo(string areaName)
        {
            bool result = false;
            string url = GetContextUrl(CurUrl, "/broker/ajax/cellsSo?callback=jQuery18304182910828385502_1478173717891&kw=" + areaName);
            if (CurrentHouseData.SubType == HouseDataSubType.Shop)
            {
                url = GetContextUrl(CurUrl, "/broker/ajax/storeSo?callback=jQuery18304182910828385502_1478173717891&kw=" + areaName);
            }
			else if (CurrentHouseData.SubType == HouseDataSubType.Office)
			{
                url = GetContextUrl(CurUrl, "/broker/ajax/officeSo?callback=jQuery18304182910828385502_1478173717891&kw=" + areaName);
            }
            string body = PostHelper.DownloadString(url, CurUrl);

            if (!string.IsNullOrEmpty(body))
            {
                string jsonhttp = string.Empty; ;
                // The JSON is cut from between the parentheses of the callback wrapper before
                // decoding.
                CrawlHelper.TrySubString2(body, "(", ")", out jsonhttp);

                Hashtable table = JSON.JsonDecode(jsonhttp) as Hashtable;
                if (table != null && table.Contains("data"))
                {
                    ArrayList field = table["data"] as ArrayList;
                    if (field != null && field.Count > 0)
                    {

                        Hashtable ht;
                        foreach (object obj in field)
                        {
                            ht = obj as Hashtable;
                            if (CrawlHelper.EqualsString(ht["name"].ToString(), areaName))
                            {
                                SetAreaInfo(ht);
                                result = true;
                                break;
                            }
                        }
                        if (!result)
                        {

                            SetAreaInfo(field[0] as Hashtable);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the estate's id, name and address into the form fields xq_id, xq_name and addr.
        /// </summary>
        void SetAreaInfo(Hashtable info)
        {
            curPage.SetValue("xq_id", info["id"].ToString());
            curPage.SetValue("xq_name", info["name"].ToString());
            curPage.SetValue("addr", info["address"].ToString());
        }

        /// <summary>
        /// Returns false without a request when there is no CurDataRefId. Otherwise it posts the id
        /// to the sale or rent delete path and treats only a reply containing "删除成功" as success. A
        /// failed reply is logged.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            if (string.IsNullOrEmpty(CurDataRefId)) return false;

            string url = "http://2s.ffw.com.cn/broker/" + (CurrentHouseData.DataType == HouseDataType.Sell ? "sale" : "rent") + "/del";

            string body = string.Empty;

            // curPage is replaced here, so any form built by an earlier post is discarded.
            curPage = new HousePostWebPage();
            curPage.SetValue("ids", CurDataRefId);
            PostHelper.PostForm(url,url, curPage, ajaxHeader, out body);

            if (!string.IsNullOrEmpty(body) && body.Contains("删除成功"))
            {
                return true;
            }
            else
            {
                LogManager.Error(Tag + "RemoteDeleteHouseData:" + body);
            }

            return false;
        }

        /// <summary>
        /// Reports success through ItemPostStop, or failure through PostNext, depending on
        /// RemoteDeleteHouseData.
        /// </summary>
        protected override void DeleteHouseData()
        {
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, "删除成功", string.Empty));
            }
            else
            {
                PostNext("删除失败");
            }
        }

        /// <summary>
        /// Posts a refresh request for CurDataRefId as a form with fixed job, formhash, c and
        /// select values. Success is reported only when the reply contains "s":1; any other reply,
        /// including an empty one, reports failure.
        /// </summary>
        protected override void RefreshHouseData()
        {
            string url = "http://2s.ffw.com.cn/member.php?do=house";
            string body = string.Empty;

            curPage = new HousePostWebPage();
            curPage.SetValue("job", "flush");
            curPage.SetValue("formhash", "d5553479");
            curPage.SetValue("c", "a0");
            curPage.SetValue("ids[]", CurDataRefId);
            curPage.SetValue("select", "");
            PostHelper.PostForm(url, url, curPage, out body);

            if (!string.IsNullOrEmpty(body) && body.Contains("\"s\":1"))
            {
                BeginInvoke(ItemPostStop, HousePostStatus.Create(true, "刷新成功", string.Empty));
            }
            else
            {
                BeginInvoke(PostNext, "刷新失败");
            }
        }
    }
}
