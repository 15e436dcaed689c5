/*
 * Posts a house-for-sale listing to a remote agent web service over HTTP, sending JSON request
 * bodies. Login first asks the user, through UserInputImageCode, to type an image code.
 * InputImageCodeCallback then stores the caller's callback and submits the credentials, reporting
 * through that callback and LoginCallback. PostHouseData looks up a community id from the area
 * name, maps the house data to the service's numeric codes, uploads up to twenty images and sends
 * the listing, ending with ItemPostStop on success or PostNext on failure. The curPage, areaId and
 * image-list fields are filled by one step and read by a later one, so these steps must run in
 * this order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using HouseCommon;

namespace HouseClient
{
    public class ZbfdcPost : HousePostBase
    {
        /// <summary>
        /// Both URLs serve as referers and as the base that GetContextUrl combines with the sibling
        /// API paths.
        /// </summary>
        string loginUrl = "http://agent.zbfdc.com.cn/erp/logon";
        string sellUrl = "http://agent.zbfdc.com.cn/erp/page/house/list/create";

        string Tag = "ZbfdcPost.";
        /// <summary>
        /// Replaced by each login or listing request, so it only holds the most recent page.
        /// </summary>
        HousePostWebPage curPage = null;
        /// <summary>
        /// Set by GetAreaInfo; when the search yields no id it stays empty and PostHouseData stops
        /// with StringResource.AreaError.
        /// </summary>
        string areaId = string.Empty;
        /// <summary>
        /// Filled by UploadImages with one Hashtable holding "code" and "ext" per uploaded image;
        /// structImg gets structure images and indoorImg gets the rest.
        /// </summary>
        ArrayList indoorImg = null;
        ArrayList structImg = null;

        public ZbfdcPost()
            : base(System.Text.Encoding.UTF8)
        {
        }

        protected override void LoginProc()
        {
            string text = PostHelper.DownloadString(loginUrl);
            // Login goes no further here; it continues only when InputImageCodeCallback is called
            // with the code the user typed.
            this.UserInputImageCode.Invoke(new InputImageCodeArgs(this, this.ReGetImageCode(), "请输入登录验证码"));
        }

        public override bool CheckLogin()
        {
            // Login counts as valid when the account-info response contains the literal success
            // flag text.
            return this.CheckLogin("http://agent.zbfdc.com.cn/erp/api/account/baseinfo?_t=1545750115859", "\"success\":true");
        }

        private void SubmitLogin(string imageCode)
        {
            Hashtable obj = new Hashtable();
            obj["loginNo"] = this.CurrentSiteUser.UserName;
            obj["password"] = this.CurrentSiteUser.Password;
            obj["imgAuthCode"] = imageCode;

            curPage = new HousePostWebPage();
            // The whole JSON object travels in one text field and is paired with the JSON
            // content-type header added below.
            curPage.AddField(new TextField("aa", JSON.JsonEncode(obj), TextFieldType.TextArea));
            Dictionary<string, string> extraHeader = new Dictionary<string, string>();
            extraHeader.Add("Content-Type", "application/json;charset=UTF-8");
            string url = GetContextUrl(loginUrl, "/erp/api/account/login");
            string text = string.Empty;
            PostHelper.PostForm(url, loginUrl, curPage, extraHeader, out text);

            obj = JSON.JsonDecode(text) as Hashtable;
            // The success value is compared as lower-cased text, so a JSON boolean true and the
            // string "true" both pass.
            if (obj["success"].ToString().ToLower() == "true")
            {
                // The image-code callback is invoked at most once and then cleared, so a retry
                // needs a new InputImageCodeCallback call.
                if (InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }
                // A free user passes only if the login name equals MobileNo; otherwise failure is
                // reported even though the remote login succeeded.
                if (base.IsFreeUser)
                {
                    if (CurrentSiteUser.UserName != this.MobileNo)
                    {
                        this.LoginCallback(false, "您的单多多手机号是：" + this.MobileNo + "，您的三网手机号是：" + this.CurrentSiteUser.UserName + "，试用期内电话必须一致，续费成VIP则无此限制");
                    }
                    else
                    {
                        this.LoginCallback(true, string.Empty);
                    }
                }
                else
                {
                    this.LoginCallback(true, string.Empty);
                }
            }
            else
            {
                string errMsg = obj["msg"].ToString();
                // An error mentioning the image code returns false to the image-code callback so
                // the user can retry, and LoginCallback is not called; any other error closes the
                // prompt with true and fails the login.
                if (errMsg.Contains("验证码") && InputImageCodeCallbackHandler != null)
                {
                    InputImageCodeCallbackHandler(false, errMsg);
                    InputImageCodeCallbackHandler = null;
                }
                else
                {
                    if (InputImageCodeCallbackHandler != null)
                    {
                        InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    this.LoginCallback(false, errMsg);
                }
            }
        }

        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            this.InputImageCodeCallbackHandler = callback;
            this.SubmitLogin(imageCode);
        }

        public override Image ReGetImageCode()
        {
            string imgCodeUrl = GetContextUrl(loginUrl, "/erp/api/account/imgcode");
            return PostHelper.GetImage(imgCodeUrl, imgCodeUrl, null);
        }

        private void GetAreaInfo()
        {
            // The area name is appended as is, and areaId becomes the text between the first "id":
            // and the next comma, so the first search hit wins.
            string url = "http://agent.zbfdc.com.cn/erp/api/community/search?_t=1545743697160&keyword=" + this.CurrentHouseData.AreaName;
            string text = PostHelper.DownloadString(url, url);
            CrawlHelper.TrySubString(text, "\"id\":", ",", out areaId);
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            string url = "http://agent.zbfdc.com.cn/erp/api/house/operation?_t=1545748277939";
            HousePostWebPage postPageWeb = new HousePostWebPage();
            string id = CurDataRefId;
            // A status-0 operation for the id is posted before the delete request for the same id;
            // neither response is read, and the method returns true regardless.
            postPageWeb.AddField(new TextField("aa", "{\"status\":0,\"ids\":[],\"id\":" + id + "}", TextFieldType.TextArea));
            string text = string.Empty;
            PostHelper.PostForm(url, sellUrl, postPageWeb, innerAjaxHeader, out text);

            url = "http://agent.zbfdc.com.cn/erp/api/house/delete/" + id + "?_t=1545748492466&id=" + id;
            PostHelper.DownloadString(url);
            return true;
        }

        protected override void DeleteHouseData()
        {
            this.RemoteDeleteHouseData();
            // Deletion is always reported as successful, with an empty URL and id.
            ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }

        private void UploadImages()
        {
            // Both lists are recreated on every call so images from an earlier listing never carry
            // over.
            indoorImg = new ArrayList();
            structImg = new ArrayList();

            string imgUrl = "http://www.zbfdc.com.cn/file/upload";
            List<HouseImage> imgs = CurrentHouseData.AllImages;
            // Only the first 20 images are sent, in the order AllImages gives them.
            if (imgs.Count > 20)
            {
                imgs = imgs.GetRange(0, 20);
            }
            foreach (var img in imgs)
            {
                string retStr = this.UploadImage(img, null, null, imgUrl, sellUrl, "file", "image/jpeg");
                string code = string.Empty;
                string ext = string.Empty;
                CrawlHelper.TrySubString(retStr, "\"urls\":[{\"code\":\"", "\"", out code);
                CrawlHelper.TrySubString(retStr, "\"ext\":\"", "\"", out ext);
                // An upload whose response has no code is skipped without error; ext may still be
                // empty for a kept image.
                if (!string.IsNullOrEmpty(code))
                {
                    Hashtable dict = new Hashtable();
                    dict["code"] = code;
                    dict["ext"] = ext;
                    if (img.ImageType == HouseImageEnum.Structure)
                    {
                        structImg.Add(dict);
                    }
                    else
                    {
                        indoorImg.Add(dict);
                    }
                }
            }
        }

        /// <summary>
        /// Tries an exact key first, then the first entry for which CrawlHelper.ContainsString(key,
        /// text) holds. When nothing matches the result is null, not empty, because the failed
        /// TryGetValue overwrites the initial empty string.
        /// </summary>
        private string GetDict(string text, Dictionary<string, string> dict)
        {
            string retVal = string.Empty;
            if (!dict.TryGetValue(text, out retVal))
            {
                foreach (var item in dict)
                {
                    if (CrawlHelper.ContainsString(item.Key, text))
                    {
                        retVal = item.Value;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// For each text only the first matching entry counts, each value is kept once in order of
        /// first appearance, and unmatched texts are dropped; for example ["急售","南北通透","急售"]
        /// against the tag table gives [1, 2].
        /// </summary>
        private ArrayList GetDict(List<string> list, Dictionary<string, int> dict)
        {
            List<int> valList = new List<int>();
            foreach (var text in list)
            {
                foreach (var item in dict)
                {
                    if (CrawlHelper.ContainsString(item.Key, text))
                    {
                        if (!valList.Contains(item.Value))
                        {
                            valList.Add(item.Value);
                        }
                        break;
                    }
                }
            }
            ArrayList retList = new ArrayList();
            foreach (var item in valList)
            {
                retList.Add(item);
            }
            return retList;
        }


        protected override void PostHouseData()
        {
            string text = PostHelper.DownloadString(sellUrl);

            // The area lookup must come first, because an empty areaId means nothing is uploaded
            // or posted.
            this.GetAreaInfo();

            if (!string.IsNullOrEmpty(areaId))
            {
                Hashtable obj = new Hashtable();
                obj["communityName"] = this.CurrentHouseData.AreaName;

                string unitNo = string.Empty;
                string roomNo = string.Empty;
                // Without unit info, Next's exclusive upper bound gives unit 1 to 3 and room
                // suffix 1 or 2, so floor 5 becomes room "501" or "502".
                if (this.CurrentHouseData.UintInfo.IsEmpty)
                {
                    unitNo = _ran.Next(1, 4).ToString();
                    roomNo = this.CurrentHouseData.HouseFloor.ProFloor + "0" + _ran.Next(1, 3);
                }
                else
                {
                    unitNo =  this.CurrentHouseData.UintInfo.Unit;
                    roomNo = this.CurrentHouseData.UintInfo.Housenumber;
                }
                obj["unitNo"] = unitNo;
                obj["roomNo"] = roomNo;

                obj["space"] = this.CurrentHouseData.BuildArea;
                obj["sellPrice"] = this.CurrentHouseData.Price;
                obj["roomNum"] = this.CurrentHouseData.HouseType.RoomCount;
                obj["hallNum"] = this.CurrentHouseData.HouseType.OfficeCount;
                obj["toiletNum"] = this.CurrentHouseData.HouseType.ToiletCount;
                obj["housingType"] = "1";

                var fitmentDict = new Dictionary<string, string>();
                fitmentDict.Add("毛", "1");
                fitmentDict.Add("简", "2");
                fitmentDict.Add("中", "3");
                fitmentDict.Add("精", "4");
                fitmentDict.Add("豪", "5");
                // Any fitment text not matched by the one-character keys leaves "situation" null.
                obj["situation"] = this.GetDict(this.CurrentHouseData.ShortGanjiFitmentType, fitmentDict);

                var orientationDict = new Dictionary<string, string>();
                orientationDict.Add("南北", "1");
                orientationDict.Add("东西", "2");
                orientationDict.Add("南", "3");
                orientationDict.Add("北", "4");
                orientationDict.Add("西", "5");
                orientationDict.Add("东", "6");
                // The exact-key check makes "南北" map to 1 rather than falling through to a partial
                // match.
                obj["toward"] = this.GetDict(this.CurrentHouseData.ShortHouseOri, orientationDict);

                obj["inFloor"] = this.CurrentHouseData.HouseFloor.ProFloor;
                obj["totalFloor"] = this.CurrentHouseData.HouseFloor.FloorNum;

                var collDict = new Dictionary<string, int>();
                collDict.Add("煤气/天然气", 1);
                collDict.Add("电梯", 2);
                collDict.Add("车位/车库", 3);
                collDict.Add("储藏室/地下室", 4);
                collDict.Add("花园/小院", 5);
                collDict.Add("露台", 6);
                collDict.Add("阁楼", 7);
                collDict.Add("宽带", 8);
                obj["collocation"] = this.GetDict(this.CurrentHouseData.RentData.HouseHave, collDict);

                var tagsDict = new Dictionary<string, int>();
                tagsDict.Add("急售", 1);
                tagsDict.Add("南北通透", 2);
                tagsDict.Add("精装修", 3);
                tagsDict.Add("婚房", 4);
                tagsDict.Add("小户型", 5);
                tagsDict.Add("双气", 6);
                tagsDict.Add("产证满五年", 7);
                tagsDict.Add("业主唯一住房", 8);
                tagsDict.Add("满二唯一", 9);
                List<string> tagList = new List<string>();
                // "急售" is always tagged; comma-separated Traffic entries are added too, but only
                // those matching a tag key survive GetDict.
                tagList.Add("急售");
                if (this.CurrentHouseData.ShortHouseOri.Contains("南北"))
                {
                    tagList.Add("南北通透");
                }
                if (!string.IsNullOrEmpty(this.CurrentHouseData.Traffic))
                {
                    tagList.AddRange(this.CurrentHouseData.Traffic.Split(','));
                }
                if (this.CurrentHouseData.IsOnlyHouse)
                {
                    tagList.Add("业主唯一住房");
                }
                if (this.CurrentHouseData.OverFiveYear)
                {
                    tagList.Add("产证满五年");
                }
                // This tag reads IsOverFiveYear, a different property from the OverFiveYear used
                // for the five-year tag above.
                if (this.CurrentHouseData.IsOverFiveYear && this.CurrentHouseData.IsOnlyHouse)
                {
                    tagList.Add("满二唯一");
                }
                obj["tags"] = GetDict(tagList, tagsDict);

                // The title and description are cut by CrawlHelper.SubString with limits of 30 and
                // 200.
                obj["title"] = CrawlHelper.SubString(this.CurrentHouseData.Title, 30);
                obj["desc"] = CrawlHelper.SubString(ContentText, 200);

                // Uploads run only after the area is found, and must finish before encoding, since
                // obj holds references to the two lists.
                this.UploadImages();

                obj["indoorImg"] = indoorImg;
                obj["structImg"] = structImg;

                obj["isPropertyRightValidate"] = 0;
                obj["addType"] = 2;
                obj["sourceType"] = 2;
                obj["communityId"] = areaId;
                curPage = new HousePostWebPage();
                var headers = new Dictionary<string, string>();
                headers.Add("Accept", "application/json, text/plain, */*");
                headers.Add("Content-Type", "application/json;charset=UTF-8");
                curPage.AddField(new TextField("aa", JSON.JsonEncode(obj), TextFieldType.TextArea));
                string url = "/erp/api/house/add?_t=1545748781421";
                url = GetContextUrl(sellUrl, url);
                PostHelper.PostForm(url, sellUrl, curPage, headers, out text);

                string id= string.Empty;
                // The new listing's id is the text after the first "id": up to the next comma; it
                // builds the detail page URL and is stored as the reference id.
                if (CrawlHelper.TrySubString(text, "\"id\":", ",", out id))
                {
                    var pc_post_url = "http://www.zbfdc.com.cn/web/house/details/" + id;
                    ItemPostStop(HousePostStatus.Create(true, pc_post_url, id));
                }
                else
                {
                    string err = string.Empty;
                    // When no id comes back, the server's msg text, possibly empty, is passed to
                    // PostNext as the failure reason.
                    CrawlHelper.TrySubString(text, "\"msg\":\"", "\"", out err);
                    PostNext(err);
                }
            }
            else
            {
                PostNext(StringResource.AreaError);
            }
        }
    }
}
