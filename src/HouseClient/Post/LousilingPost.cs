/*
 * Logs a broker account into a listing site's JSON API and then posts sale or rent listings,
 * uploads their images and deletes them. LoginProc prepares the shared header dictionary and calls
 * SubmitLogin. If the server asks for a captcha, SubmitLogin fetches one through ReGetImageCode,
 * and the typed answer comes back through InputImageCodeCallback, which submits again. A
 * successful login stores a token in the headers, and every later request sends it. PostHouseData
 * loads lookup tables once per instance, resolves the community through GetAreaInfo, uploads the
 * images, posts one JSON object and then reads the newest id back from a list query.
 */
namespace HouseClient
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;

    public class LousilingPost : HousePostBase
    {


        string loginUrl = "https://f.lousiling.cn/#/login";

        string Tag = "LousilingPost.";

        HousePostWebPage curPage = null;

        /// <summary>
        /// Headers shared by every request. LoginProc fills this dictionary and SubmitLogin adds
        /// the token. InnerGetUrl, InnerPostUrl and UploadImages all send it, so login has to
        /// finish before any posting call.
        /// </summary>
        Dictionary<string, string> dict = new Dictionary<string, string>();

        /// <summary>
        /// Captcha key from the latest ReGetImageCode call. SubmitLogin sends it with the typed
        /// code so the server can pair the two. It is empty on the first login attempt.
        /// </summary>
        string key = string.Empty;

        /// <summary>
        /// Besides being the sale form address, sellUrl is passed as the second argument of every
        /// GET, POST and upload, rent requests included.
        /// </summary>
        string sellUrl = "https://f.lousiling.cn/#/second/publish";
        string rentUrl = "https://f.lousiling.cn/#/rent/publish";


        /// <summary>
        /// Lookup tables that map a site label to its id or code. Each is filled once per instance
        /// by its Init method and reused by later posts.
        /// </summary>
        Dictionary<string, string> regionDict = new Dictionary<string, string>();
        Dictionary<string, string> dictDecoration = new Dictionary<string, string>();
        Dictionary<string, string> dictHouseType = new Dictionary<string, string>();
        Dictionary<string, string> dictPayment = new Dictionary<string, string>();
        Dictionary<string, string> dictFacility = new Dictionary<string, string>();
        Dictionary<string, string> dictDirection = new Dictionary<string, string>();
        Dictionary<string, string> dictTags = new Dictionary<string, string>();

        /// <summary>
        /// Set by GetAreaInfo for the listing being posted and read while PostHouseData builds the
        /// request. An empty communityId stops the post.
        /// </summary>
        string communityId = string.Empty;
        string districtId = string.Empty;
        string address = string.Empty;

        public LousilingPost()
            : base(Encoding.UTF8)
        {

        }
        protected override void LoginProc()
        {
          string loginPage=InnerGetUrl(loginUrl);
            // loginToken is reset to empty, so a new login never sends the token from an earlier
            // session.
            dict["Content-Type"] = "application/json";
            dict["X-Requested-With"] = "XMLHttpRequest";
                                  dict["Content-Type"] = "application/json";
                                  dict["loginToken"] = "";
                                  dict["source"] = "pc";

            // The first attempt goes out without a captcha code. If the server demands one,
            // SubmitLogin starts the prompt.
            SubmitLogin(string.Empty);
        }

        /// <summary>
        /// Sends the credentials together with the captcha code and key.
        /// InputImageCodeCallbackHandler is non-null only when the call came from
        /// InputImageCodeCallback. Every branch calls that handler at most once and then clears it.
        /// </summary>
        void SubmitLogin(string imageCode)
        {
            Hashtable ht = new Hashtable();
            ht["loginName"] = CurrentSiteUser.UserName;
            ht["loginPwd"] = CurrentSiteUser.Password;
            ht["ranCode"] = imageCode;
            ht["key"] = key;
            ht["isRememberPwd"] = string.Empty;
            string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/na/broker/login";

            this.curPage = new HousePostWebPage();
            // The whole credential object is sent as JSON text in a single field, and InnerPostUrl
            // adds the shared headers.
            curPage.AddField(new TextField("aa", JSON.JsonEncode(ht), TextFieldType.Value));
            var result=InnerPostUrl(url, curPage);
            
           // Success is detected by a literal marker substring in the raw reply, not by parsing a
           // status field.
           if(result.Contains("成功"))
            {
                // A pending handler is told that the typed code was accepted. It is then cleared
                // so it fires only once.
                if (InputImageCodeCallbackHandler != null)
                {
                    this.InputImageCodeCallbackHandler(true, string.Empty);
                    InputImageCodeCallbackHandler = null;
                }

                Hashtable table = JSON.JsonDecode(result) as Hashtable;
                // The token from data goes into the shared headers, which authenticates every
                // later request.
                dict["loginToken"] = table["data"].ToString();
                // A free user whose login name differs from MobileNo is reported as failed, even
                // though the site accepted the login.
                if (this.IsFreeUser && CurrentSiteUser.UserName != MobileNo)
                {
                    string msg = "您的单多多手机号是："+MobileNo+ "，您的三网手机号是："+CurrentSiteUser.UserName+ "，试用期内电话必须一致，续费成VIP则无此限制";
                    this.LoginCallback((bool)false, msg);
                }
                else
                {
                     this.LoginCallback((bool)true, string.Empty);
                }
            }
            else
            {
                string message = string.Empty;
                 // The server's retMsg text decides between a captcha prompt and a plain failure.
                 CrawlHelper.TrySubString(result, "\"retMsg\":\"", "\"",out message);
                if (message.Contains("验证码"))
                {
                    // With no pending handler, this is the first captcha demand. A fresh image is
                    // fetched, which also replaces key, and the user is asked for the code.
                    if (this.InputImageCodeCallbackHandler == null)
                    {
                        this.UserInputImageCode(new InputImageCodeArgs(this, this.ReGetImageCode(), "请输入登录验证码"));
                    }
                    else
                    {
                        // A pending handler means the typed code was rejected. It receives false
                        // and the message, and no new image is fetched here.
                        this.InputImageCodeCallbackHandler(false, message);
                        InputImageCodeCallbackHandler = null;
                    }
                }
                else
                {
                    // For a failure that is not about the captcha, any open prompt is closed with
                    // true. The failure itself goes to LoginCallback.
                    if (this.InputImageCodeCallbackHandler != null)
                    {
                        this.InputImageCodeCallbackHandler(true, string.Empty);
                        InputImageCodeCallbackHandler = null;
                    }
                    this.LoginCallback(false, message);
                }
            
            }
        }
        /// <summary>
        /// The callback is stored before resubmitting, so SubmitLogin can report the outcome of
        /// this specific code.
        /// </summary>
        public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            this.InputImageCodeCallbackHandler = callback;
            SubmitLogin(imageCode);
        }

        /// <summary>
        /// Downloads a JSON reply whose data object holds a key and a Base64 image. The key
        /// replaces the previous one and is sent with the next SubmitLogin.
        /// </summary>
        public override Image ReGetImageCode()
        {
            string imgUrl = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/na/getRanCode";
            string imgCode = base.PostHelper.DownloadString(imgUrl, imgUrl);
            Hashtable value = JSON.JsonDecode(imgCode) as Hashtable;
            Hashtable value2 = value["data"] as Hashtable;
            this.key = value2["key"].ToString();
            byte[] bytes = Convert.FromBase64String(value2["image"].ToString());
            Image image = null;
            // The stream is not disposed. Image.FromStream needs its source stream to stay open
            // for as long as the image is used.
            MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length);
            {
                stream.Write(bytes, 0, bytes.Length);
                image = Image.FromStream(stream);
            }
            return image;
        }

        /// <summary>
        /// Moves the listing CurDataRefId to the recycle bin twice, once with estateType 2 and once
        /// with 1, so the same id is tried as both kinds. The replies are not read, and the method
        /// returns true in every case.
        /// </summary>
        protected override bool RemoteDeleteHouseData()
        {
            string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/recycleBin/moveInto";

            string postData = "{\"estateType\":2,\"estateId\":" + base.CurDataRefId + "}";
            HousePostWebPage page = new HousePostWebPage();
            page.AddField(new TextField("aa", postData, TextFieldType.Value));
            InnerPostUrl(url, page);


            postData = "{\"estateType\":1,\"estateId\":" + base.CurDataRefId + "}";
            page = new HousePostWebPage();   
            page.AddField(new TextField("aa", postData, TextFieldType.Value));
            InnerPostUrl(url, page);


            return true;
        }

        /// <summary>
        /// Posts through PostHelper. If that returns an empty body, the same request is repeated
        /// through HttpsProxyHelper, and that second result is returned whatever it is.
        /// </summary>
        private string InnerPostUrl(string url,HousePostWebPage page)
        {
            string htmlContent = string.Empty;


            base.PostHelper.PostForm(url, sellUrl, page, dict, out htmlContent);
            if (string.IsNullOrEmpty(htmlContent))
            {
                htmlContent = HttpsProxyHelper.PostHttpResult(this.PostHelper, url, "utf-8", page, dict);
            }
            return htmlContent;
        }

        /// <summary>
        /// Uses the same two-step fallback as InnerPostUrl, but for GET requests.
        /// </summary>
        private string InnerGetUrl(string url)
        {
            string htmlContent = string.Empty;
            string redirectUrl = string.Empty;

            base.PostHelper.DownloadString(url, sellUrl, dict, out htmlContent, out redirectUrl);
            if (string.IsNullOrEmpty(htmlContent))
            {
                htmlContent = HttpsProxyHelper.GetHttpResult(this.PostHelper, url, "utf-8", dict);
            }
            return htmlContent;
        }

        /// <summary>
        /// Returns the value of each dictionary entry whose key matches any item under
        /// CrawlHelper.ContainsString(item, key). Each value appears once, in dictionary order. For
        /// example, entries K1→5 and K2→5 that both match give the single-element list [5].
        /// </summary>
        ArrayList SelectCheckbox(Dictionary<string, string> dicts, string[] arrs)
        {
            ArrayList cbrwtj = new ArrayList();
            foreach (KeyValuePair<string, string> de in dicts)
            {
                foreach (var item in arrs)
                {
                    if (CrawlHelper.ContainsString(item, de.Key))
                    {
                        if (!cbrwtj.Contains(de.Value))
                        {
                            cbrwtj.Add(de.Value);
                        }
                        // Once one item matches this entry, the other items need no testing.
                        break;
                    }
                }
            }
            return cbrwtj;
        }
        /// <summary>
        /// Always reports the deletion as successful, because RemoteDeleteHouseData returns true
        /// unconditionally.
        /// </summary>
        protected override void DeleteHouseData()
        {
            RemoteDeleteHouseData();
            this.ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
        }

        /// <summary>
        /// Builds one JSON object for a sale or rent listing and posts it. On success it queries
        /// the account's list for the new id; on failure it passes the server's message to
        /// PostNext.
        /// </summary>
        protected override void PostHouseData()
        {
            base.CurUrl = CurrentHouseData.DataType == HouseDataType.MaiFang ? sellUrl: rentUrl;

            // Each Init call loads its table only when the table is empty. InitRegion must run
            // before GetAreaInfo, whose fallback reads regionDict.
            InitDecoration();
            InitDirection();
            InitHouseType();
            InitTags();



            InitRegion();
            InitFacility();
            InitPayment();



          var returnHtml=  base.PostHelper.DownloadString(CurUrl);
            string url = CurrentHouseData.DataType == HouseDataType.MaiFang? "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/sell/post": "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/rent/post";
            GetAreaInfo();

            // Without a community id the listing cannot be attached, so the post is skipped with
            // AreaError.
            if (string.IsNullOrEmpty(communityId))
            {
                base.PostNext(StringResource.AreaError);
                return;
            }
            // Several values are sent twice: nested in addressLine, roomLine, statusLine,
            // floorLine and unitNumLine, and again at the top level. The nested floors are
            // strings, while the top-level floors are numbers.
            Hashtable ht = new Hashtable();
                                  ht["innerId"] = string.Empty;
                                  ht["age"] = CurrentHouseData.HouseAge;
                                  ht["communityId"] = communityId;

                                  ht["dCode"] = districtId;

            Hashtable addr = new Hashtable();
            addr["address"] = address;
            addr["districtId"] = districtId;
            // GetBCode makes one extra request per post to choose the business area code.
            addr["bCode"] = GetBCode(districtId);
                                  ht["addressLine"] = addr;

                                  Hashtable roomLine = new Hashtable();
                                  roomLine["bathroomCnt"] = CurrentHouseData.HouseType.ToiletCount;
                                  roomLine["roomCnt"] = CurrentHouseData.HouseType.RoomCount;
                                  roomLine["livingRoomCnt"] = CurrentHouseData.HouseType.OfficeCount;
                                  ht["roomLine"] = roomLine;

                                  Hashtable ht4 = new Hashtable();
                                  // The defaults "8", "3" and "9" are used when no lookup entry
                                  // matches the listing's text.
                                  ht4["houseType"] = GetDictValue( dictHouseType, CurrentHouseData.SubTypeName, "8");

                                  ht4["direction"] = GetDictValue(dictDirection, CurrentHouseData.ShortHouseOri, "3");
                                  ht4["decorationType"] = GetDictValue(dictDecoration, CurrentHouseData.ShortGanjiFitmentType, "9");
                                  ht["statusLine"] = ht4;

                                  Hashtable ht2 = new Hashtable();
                                  ht2["floor"] = CurrentHouseData.HouseFloor.ProFloor.ToString();
                                  ht2["totalFloor"] = CurrentHouseData.HouseFloor.FloorNum.ToString();
                                  ht["floorLine"] = ht2;

                                  Hashtable ht3 = new Hashtable();
                                  ht3["buildingNum"] = CurrentHouseData.UintInfo.BuildingValue;
                                  ht3["buildingType"] = 1;
                                  ht3["unitNum"] = CurrentHouseData.UintInfo.Unit;
                                  ht3["unitType"] = 2;
                                  ht3["houseNum"] = CurrentHouseData.UintInfo.Housenumber;
                                  ht["unitNumLine"] = ht3;

                                  ht["createType"] = 1;

                                  // Elevator is inferred from the building height. For example,
                                  // FloorNum 7 gives 0 and FloorNum 8 gives 1.
                                  ht["elevator"] = CurrentHouseData.HouseFloor.FloorNum > 7 ? 1 : 0;

                                  // UploadImages adds mainPic and detailPic to ht before the
                                  // remaining fields are set.
                                  UploadImages(ht);

                                                    ht["only"] = CurrentHouseData.IsOnlyHouse ? "1" : "0";
                                                    ht["size"] = CurrentHouseData.BuildArea;
                                                    ArrayList tags = new ArrayList();
                                                    // A Traffic value of two characters or fewer is
                                                    // treated as absent, and tags is sent as an empty
                                                    // list.
                                                    if (!string.IsNullOrEmpty(CurrentHouseData.Traffic)&&CurrentHouseData.Traffic.Length>2)
                                                    {
                                                        var arrs = CurrentHouseData.Traffic.Split(',');
                                                         tags = SelectCheckbox(dictTags, arrs);
                                                    }
                                                    ht["tags"] = tags;

                                  ht["title"] = CurrentHouseData.Title;
                                  // OverFiveYear takes precedence and gives 1. Otherwise
                                  // IsOverFiveYear gives 2, and all other cases give 3.
                                  int yearsType = 0;
                                  if (CurrentHouseData.OverFiveYear)
                                  {
                                      yearsType = 1;
                                  }
                                  else if (CurrentHouseData.IsOverFiveYear)
                                  {
                                      yearsType = 2;
                                  }
                                  else
                                  {
                                      yearsType = 3;
                                  }
                                  ht["yearsType"] =yearsType;

                                  ht["bathroomCnt"] = CurrentHouseData.HouseType.ToiletCount;
                                  ht["livingRoomCnt"] = CurrentHouseData.HouseType.OfficeCount;
                                  ht["roomCnt"] = CurrentHouseData.HouseType.RoomCount;

                                  ht["direction"] = GetDictValue(dictDirection, CurrentHouseData.ShortHouseOri, "3");

                                  ht["decorationType"] = GetDictValue(dictDecoration, CurrentHouseData.ShortGanjiFitmentType, "9");
                                  ht["houseType"] = GetDictValue(dictHouseType,CurrentHouseData.SubTypeName, "8");

                                  ht["floor"] = CurrentHouseData.HouseFloor.ProFloor;
                                  ht["totalFloor"] = CurrentHouseData.HouseFloor.FloorNum;
                                  ht["buildingNum"] = CurrentHouseData.UintInfo.BuildingValue;
                                  ht["buildingType"] = 1;

                                  ht["unitNum"] = CurrentHouseData.UintInfo.Unit;
                                  ht["unitType"] = 2;

                                  ht["houseNum"] =CurrentHouseData.UintInfo.Housenumber;





                                  // Rent listings carry payment, rent type, facilities and plain
                                  // detail text. Sale listings carry price and four detail texts.
                                  if (CurrentHouseData.DataType == HouseDataType.ZuFang)
                                  {
                                   
                                                      ht["communityName"] = CurrentHouseData.AreaName;
                                                      ht["roomType"] = string.Empty;
                                                      ht["shareCnt"] = string.Empty;
                                                      // The payment label from ToBaixingString is matched
                                                      // against dictPayment, falling back to "5".
                                                      ht["paymentType"] = GetDictValue(dictPayment, CurrentHouseData.RentData.Payment.ToBaixingString(), "5");
                                                      ht["rentType"] = 2;
                                                      ht["rent"] = CurrentHouseData.Price;
                                                      // Facilities are the ids of dictFacility entries
                                                      // that match any HouseHave item, each id listed
                                                      // once.
                                                      ht["facilities"] = SelectCheckbox(dictFacility, CurrentHouseData.RentData.HouseHave.ToArray());

                                                    ht["detail"] = ContentText;
                                                  

                                  }
                                  else
                                  {
                                      ht["price"] = CurrentHouseData.Price;

                                      // Sale detail is sent both as a four-element array and as
                                      // the separate fields detail1 to detail4, in the same order.
                                      ArrayList rtArr = new ArrayList();
                                      rtArr.Add(ContentText);
                                      rtArr.Add(base.CurrentHouseData.YeZhuXingTai);
                                      rtArr.Add(base.CurrentHouseData.XiaoQuPeiTao);
                                      rtArr.Add(base.CurrentHouseData.FuWuJieShao);

                                      ht["detail"] = rtArr;

                                      ht["detail1"] = ContentText;
                                      ht["detail2"] = base.CurrentHouseData.YeZhuXingTai;
                                      ht["detail3"] = base.CurrentHouseData.XiaoQuPeiTao;
                                      ht["detail4"] = base.CurrentHouseData.FuWuJieShao;
                                      
                                  }
                                  ht["address"] = address;
            HousePostWebPage webPage = new HousePostWebPage();
            webPage.AddField(new TextField("aa", JSON.JsonEncode(ht), TextFieldType.Value));
          var result=  InnerPostUrl(url, webPage);

            // The same marker-substring success test is used here as in SubmitLogin.
            if (result.Contains("成功"))
            {
                string listUrl = CurrentHouseData.DataType == HouseDataType.ZuFang ? "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/rent/list" : "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/sell/list";

                webPage = new HousePostWebPage();
                // The rent list query adds rentType "0". The sale query omits it.
                string isRent = CurrentHouseData.DataType == HouseDataType.MaiFang? "":"rentType:\"0\",";

                webPage.AddField(new TextField("aa", "{\"roomType\":\"-1\","+ isRent + "\"pushStatus\":\"0\",\"priceLevel\":1,\"sizeLevel\":1,\"text\":\"\",\"page\":1}", TextFieldType.Value));
                result = InnerPostUrl(listUrl, webPage);
                string Id = string.Empty;
               // The first "id" found in the list reply, read up to the next comma, is taken as
               // the new listing's id. It is used both in the detail URL and as the returned
               // reference.
               CrawlHelper.TrySubString(result, "\"id\":", ",", out Id);
                var curUrl=CurrentHouseData.DataType == HouseDataType.MaiFang? "https://www.lousiling.cn/#/second?detailId=" + Id + "&city_id=" + CityId: "https://www.lousiling.cn/#/rent?detailId=" + Id + "&city_id=" + CityId;
              

                this.ItemPostStop(HousePostStatus.Create(true, curUrl, Id));
            }
            else
            {
                // On failure, the server's retMsg text is passed to PostNext.
                string str = string.Empty;
                CrawlHelper.TrySubString(result, "\"retMsg\":\"", "\"", out str);
                this.PostNext(str);
            }
        }
        /// <summary>
        /// Returns the value of the first entry, in enumeration order, for which
        /// CrawlHelper.ContainsString(key, text) holds. If nothing matches, it returns defValue. An
        /// empty dictionary always gives defValue.
        /// </summary>
        string GetDictValue(Dictionary<string, string> d,string text,string defValue)
        {
            string result = defValue;
            foreach (KeyValuePair<string,string> kv in d)
            {
                if(CrawlHelper.ContainsString(kv.Key, text))
                {
                    result = kv.Value;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Asks the server for the business areas of a district and returns one code. The first
        /// code serves as a fallback, and a name matching CommName or Wymc overrides it. The reply
        /// is assumed to decode to a JSON object.
        /// </summary>
        string GetBCode(string districtId)
        {
            string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/businessArea";
            string postData = "{\"dCode\":\"" + districtId + "\"}";
            var post = new HousePostWebPage();
            post.AddField(new TextField("aa", postData, TextFieldType.Value));
            var htmlContent =InnerPostUrl(url, post);
            Hashtable assessmentsObj = JSON.JsonDecode(htmlContent) as Hashtable;
            var objs = assessmentsObj["data"] as ArrayList;
            string result = string.Empty;
            if (objs != null)
            {
                foreach (var obj in objs)
                {
                    Hashtable homeObj = obj as Hashtable;
                    string bname = homeObj["businessAreaName"].ToString();
                    string bCode = homeObj["businessCode"].ToString();
                    if (string.IsNullOrEmpty(result))
                    {
                        result = bCode;
                    }
                    // There is no break, so when several areas match, the last matching one wins.
                    if (CrawlHelper.ContainsString(bname, CurrentHouseData.CommName)|| CrawlHelper.ContainsString(bname, CurrentHouseData.Wymc))
                    {
                        result = bCode;
                    }
                }
            }
            else
            {
                // If data is not a list, the district id itself is used as the business code.
                result = districtId;
            }
            return result;
        }

        /// <summary>
        /// The table loads only while it is empty, so a load that yields no entries is retried on
        /// the next post.
        /// </summary>
        void InitRegion()
        {
            if (regionDict.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/region";
                LoadDict(url, regionDict);
            }
        }
        void InitDecoration()
        {
            if (dictDecoration.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/decoration";
                LoadDict(url, dictDecoration);
            }
        }
        void InitHouseType()
        {
            if (dictHouseType.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/houseType";
                LoadDict(url, dictHouseType);
            }
        }
        void InitPayment()
        {
            if (dictPayment.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/payment";
                LoadDict(url, dictPayment);
            }
        }
        void InitFacility()
        {
            if (dictFacility.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/facility";
                LoadDict(url, dictFacility);
            }
        }
        void InitDirection()
        {
            if (dictDirection.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/direction";
                LoadDict(url, dictDirection);
            }
        }

        /// <summary>
        /// Tag data is two levels deep. Only the children of each group are stored, mapping each
        /// name to its id, and the group entries themselves are skipped.
        /// </summary>
        void InitTags()
        {
            if (dictTags.Count == 0)
            {
                string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/id/tag";
                var htmlContent = InnerGetUrl(url);
                Hashtable assessmentsObj = JSON.JsonDecode(htmlContent) as Hashtable;
                var objs = assessmentsObj["data"] as ArrayList;
                foreach (var o in objs)
                {
                    Hashtable homeObj = o as Hashtable;
                    var dd = homeObj["children"] as ArrayList;
                    foreach (var obj in dd)
                    {
                        Hashtable de = obj as Hashtable;
                        string code = de["name"].ToString();
                        string value = de["id"].ToString();
                        this.dictTags[code] = value;
                    }
                }

            }
        }


        /// <summary>
        /// Searches communities by AreaName and fills address, districtId and communityId from the
        /// reply. Each value is cut from the first occurrence of its key in the raw text, so with
        /// several results the fields come from the first one that has them.
        /// </summary>
        void GetAreaInfo()
        {
            string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/search/residence?keyword="+CurrentHouseData.AreaName;
            string htmlContent = InnerGetUrl(url);
            CrawlHelper.TrySubString(htmlContent, "\"address\":\"", "\"", out address);
            CrawlHelper.TrySubString(htmlContent, "\"districtId\":\"", "\"", out districtId);
            CrawlHelper.TrySubString(htmlContent, "\"pid\":\"", "\"", out communityId);
           
            if (districtId == "-1")//如果区域未选择，传入的区域ID会为-1
            {
                string distCode = string.Empty;
                // Picks the region whose name matches Wymc. Otherwise it takes the first region,
                // and districtId stays empty when regionDict is empty.
                foreach (KeyValuePair<string, string> kv in regionDict)
                {
                    if (string.IsNullOrEmpty(distCode))
                    {
                        distCode = kv.Value;
                    }
                    if (CrawlHelper.ContainsString(kv.Key, CurrentHouseData.Wymc))
                    {
                        distCode = kv.Value;
                        break;
                    }
                }
                districtId = distCode;
            }
        }

        /// <summary>
        /// Uploads every image of the listing and sorts the returned URLs into the inner, outer and
        /// structure lists under detailPic. An image whose reply has no imgUrl is left out of all
        /// three lists.
        /// </summary>
        void UploadImages(Hashtable ht)
        {
            List<HouseImage> imagePath = CurrentHouseData.AllImages;
            string url = "https://nbapi.lianwangtech.com/estate-admin/api/v1.0/na/upload/image?fileName=file";
            Hashtable ht2 = new Hashtable();
            ArrayList inner = new ArrayList();
            
            ArrayList structure = new ArrayList();
            ArrayList outer = new ArrayList();

            foreach (HouseImage img in imagePath)
            {
                // If the base upload returns nothing, the same file is sent again through
                // HttpsProxyHelper.
                var imageData = base.UploadImage(img, null, dict, url, sellUrl, "file", "image/jpeg");
                if (string.IsNullOrEmpty(imageData))
                {
                     imageData = HttpsProxyHelper.UploadImage(this.PostHelper, url, "utf-8", img.LocalImage, "file", "image/jpeg", dict, null);

                }
                string imgUrl = string.Empty;
                if (CrawlHelper.TrySubString(imageData, "\"imgUrl\":\"", "\"", out imgUrl))
                {
                    // ht is new for each post, so the first image that uploads successfully
                    // becomes mainPic.
                    if (!ht.ContainsKey("mainPic"))
                    {
                        ht["mainPic"] = imgUrl;

                    }
                    ArrayList inImgs = inner;
                    // BEDROOM_IMG URLs go to outer and OUT_DOOR_IMG URLs go to structure. Every
                    // other image type stays in inner.
                    switch (img.ImageType)
                    {
                        case HouseImageEnum.BEDROOM_IMG:
                            inImgs = outer;
                            break;
                        case HouseImageEnum.OUT_DOOR_IMG:inImgs = structure;
                            break;
                    }
                    inImgs.Add(imgUrl);
                }
            }
            ht2["inner"] = inner;
            ht2["outer"] = outer;
            ht2["structure"] = structure;

            ht["detailPic"] = ht2;

        }
        /// <summary>
        /// Downloads a JSON list under data and stores one entry per element. The key is type when
        /// present, otherwise name, and the value is id when present, otherwise code.
        /// </summary>
        void LoadDict(string url, Dictionary<string, string> d)
        {
            string htmlContent = InnerGetUrl(url);
            Hashtable assessmentsObj = JSON.JsonDecode(htmlContent) as Hashtable;
            var rootArr = assessmentsObj["data"] as ArrayList;
            foreach (var obj in rootArr)
            {
                Hashtable homeObj = obj as Hashtable;
                string code = string.Empty;
                if (homeObj.Contains("type"))
                {
                    code = homeObj["type"].ToString();
                }
                else
                {
                    code = homeObj["name"].ToString();
                }
                string value = string.Empty;
                if (homeObj.Contains("id"))
                {
                    value = homeObj["id"].ToString();
                }
                else
                {
                    value = homeObj["code"].ToString();
                }
                // A repeated key overwrites the earlier entry, so the last element with a given
                // label wins.
                d[code] = value;
            }
        }

    }
}
