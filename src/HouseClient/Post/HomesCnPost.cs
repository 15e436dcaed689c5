/*
 * Posts a house listing to a real-estate agent back office by downloading its HTML forms, filling
 * them and posting them back. LoginProc posts the account through the login form and reports the
 * result with LoginCallback. CheckLogin probes the sell form for its estate-name label.
 * PostHouseData loads the sell or rent form and fills the estate fields through GetAreaInfo. It
 * then fills each table row by its label and posts the form. On success it loads the image form,
 * where UploadImages sends up to eight pictures, saves that form, and looks up the new listing's
 * link. The shared curPage field is replaced by each step with the form the next post submits, so
 * these steps only work in this order.
 */
using HouseCommon;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;
using System.Text;
namespace HouseClient
{
    public class HomesCnPost : HousePostBase
    {
        private string loginUrl = "http://login.homescn.com/agent";
        /// <summary>
        /// Sell and rent use the same form page, differing only in the salesType query value;
        /// PostHouseData picks one by DataType, and CheckLogin always probes the sell one.
        /// </summary>
        private string sellUrl = "http://admin.homescn.com/evoprop/createpropjournalinit.do?salesType=S";
        private string rentUrl = "http://admin.homescn.com/evoprop/createpropjournalinit.do?salesType=R";
        /// <summary>
        /// Prefix for log messages, so errors in the log can be traced to this poster.
        /// </summary>
        private string Tag = "HomesCnPost.";
        /// <summary>
        /// Form currently being filled. LoginProc and PostHouseData reassign it, and PostHouseData
        /// replaces it again with the image form. UploadImages, BindCheckBox and GetAreaInfo read
        /// it, so it holds the right form only during the step in progress.
        /// </summary>
        private HousePostWebPage curPage = null;
		
		

        /// <summary>
        /// Pages of this site are read and posted as UTF-8, which is passed to the base class.
        /// </summary>
        public HomesCnPost()
            : base(Encoding.UTF8)
        {
        }
		
		
        /// <summary>
        /// Takes two round trips: downloading the login page keeps its own hidden fields, and the
        /// account is then posted with them. A reply of exactly "-1" means a bad account; any other
        /// non-empty reply counts as success. An empty body at either step is reported as a network
        /// failure.
        /// </summary>
        protected override void LoginProc()
        {
            CurUrl = loginUrl;
            string pageString = PostHelper.DownloadString(loginUrl);
            if(!string.IsNullOrEmpty(pageString))
            {
                curPage = HousePostWebPage.Create(pageString);
                curPage.SetValue("caccount", CurrentSiteUser.UserName);
                curPage.SetValue("cpassword", CurrentSiteUser.Password);
                curPage.SetValue("method", "login");
                // pageString is passed by ref, so after this call it holds the server's reply
                // rather than the login page.
                PostHelper.PostForm("http://login.homescn.com/loginOrOut", curPage, ref pageString);
                if(!string.IsNullOrEmpty(pageString))
                {
                    if (pageString == "-1")
                    {
                        LoginCallback(false, StringResource.LoginErrorUser);
                    }
                    else
                    {
                        LoginCallback(true, string.Empty);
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
		
		
        /// <summary>
        /// Treats the session as logged in when the sell form contains the estate-name label, the
        /// same text PostHouseData checks before it fills the form.
        /// </summary>
        public override bool CheckLogin()
        {
            return CheckLogin(sellUrl, "小区名称：");
        }
		
		
        /// <summary>
        /// Exactly one of PostNext (failure, with a message) or ItemPostStop (success) ends each
        /// call. Every failure branch calls PostNext and returns or falls through to the end, and
        /// only the full form, image and save path reaches ItemPostStop.
        /// </summary>
        protected override void PostHouseData()
        {
            CurUrl = CurrentHouseData.DataType == HouseDataType.Sell ? sellUrl : rentUrl;
            string pageString = PostHelper.DownloadString(CurUrl);
            if (!string.IsNullOrEmpty(pageString))
            {
                // Without this label the page is taken to be something other than the entry form,
                // and it is reported with the network message.
                if(pageString.Contains("小区名称："))
                {
                    curPage = HousePostWebPage.Create(pageString);
					
					// Estate fields must be set before the row loop, and cityId is read from this
					// freshly created form. A listing whose estate name is not found on the site
					// is abandoned here.
					if(!GetAreaInfo())
					{
						PostNext(StringResource.AreaError);
						return;
					}
					
					
					#region 网站关键内容发布
					// Each row's label is taken from its first th cell, else its first td, else
					// the whole row text, so rows laid out either way are recognised.
					foreach (HtmlElement tr in curPage.Form.GetElementsByTagName("tr"))
                    {
                        string titleStr = null;
						
                        var titles = tr.GetElementsByTagName("th");
                        if (titles.Count > 0)
                        {
                            titleStr = titles[0].Text;
                        }
						
						
                        if (string.IsNullOrEmpty(titleStr))
                        {
                            titles = tr.GetElementsByTagName("td");
                            if (titles.Count > 0)
                            {
                                titleStr = titles[0].Text;
                            }
                        }
						
						
                        if (string.IsNullOrEmpty(titleStr))
                        {
                            titleStr = tr.Text;
                        }
						

                        // Both ordinary and non-breaking spaces are removed, so a label padded
                        // with either still matches the plain strings below.
                        titleStr = titleStr.Replace(" ", "").Replace("\u00A0", "");
                        // Only the first matching branch runs for a row. The fixed indexes such as
                        // inputs[1] or inputs[3] assume the row holds at least that many controls
                        // of that tag.
                        if (titleStr.Contains("物业类型："))
                        {
                            var inputs = tr.GetElementsByTagName("select");
                            curPage.SetSelectByText(inputs[0], CurrentHouseData.SubTypeName, 0);
                        }
                        else if (titleStr.Contains("建筑面积："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
                        }
                        else if (titleStr.Contains("价格："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
                            // Besides the visible input, the price field for the current sales
                            // type is set. For sales the unit price is derived as
                            // Price*10000/BuildArea, truncated to int: price 150 and area 90 give
                            // 1500000/90 = 16666. This overwrites the avgPrice that GetAreaInfo
                            // wrote earlier.
                            if (CurrentHouseData.DataType == HouseDataType.Sell)
                            {
                                curPage.SetValue("propJournal.salePrice", CurrentHouseData.Price.ToString());
                                curPage.SetValue("avgPrice", ((int)(CurrentHouseData.Price * 10000
                                                 / CurrentHouseData.BuildArea)).ToString());
                            }
                            else
                            {
                                curPage.SetValue("propJournal.rentPrice", CurrentHouseData.Price.ToString());
                            }
                        }
                        else if (titleStr.Contains("物业管理费："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.PropFee.ToString());
                        }
                        else if (titleStr.Contains("房产证：")) 
                        {
							
                            var inputs = tr.GetElementsByTagName("input");
                            // The radio is chosen by the text that follows it, so these two
                            // strings must match the page's labels exactly.
                            curPage.SelectRadioByNextText(inputs[0], CurrentHouseData.IsOverFiveYear ? "已满5年" : "未满5年");
                        }
                        else if (titleStr.Contains("租赁方式："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SelectRadioByNextText(inputs[0], CurrentHouseData.RentData.RentTypeString);
                        }
                        else if (titleStr.Contains("付款方式："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.RentData.Payment.PayNum.ToString());
                            curPage.SetFieldValue(inputs[1], CurrentHouseData.RentData.Payment.DepositNum.ToString());
                        }
                        else if (titleStr.Contains("户型："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            var houseType = CurrentHouseData.HouseType;
                            curPage.SetFieldValue(inputs[0], houseType.RoomCount.ToString());
                            curPage.SetFieldValue(inputs[1], houseType.OfficeCount.ToString());
                            curPage.SetFieldValue(inputs[2], houseType.ToiletCount.ToString());
                            curPage.SetFieldValue(inputs[3], houseType.BalconyCount.ToString());
                        }
						
                        else if (titleStr.Contains("朝向："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SelectRadioByNextText(inputs[0], CurrentHouseData.HouseOri);
                        }
                        else if (titleStr.Contains("装修情况：")) 
                        {
                        	var inputs = tr.GetElementsByTagName("input");
                            curPage.SelectRadioByNextText(inputs[0], CurrentHouseData.ShortGanjiFitmentType);
                        }
                        else if (titleStr.Contains("楼层："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
                            curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
                        }
                        else if (titleStr.Contains("建筑年代："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseAge.ToString());
                        }
                        else if (titleStr.Contains("配套设施："))
                        {
                            var inputs = tr.GetElementsByTagName("input");
                            // Checkboxes start at the third input of this row. BindCheckBox ticks
                            // those whose following text is in HouseHave and writes the combined
                            // selection into the named field.
                            BindCheckBox(inputs[2], "propJournal.propJourExt.configure", CurrentHouseData.RentData.HouseHave);
                        }
						
                    }
                    #endregion
					
					

                    // The title is passed through CrawlHelper.SubString with a limit of 30 before
                    // posting.
                    curPage.SetValue("propJournal.title", CrawlHelper.SubString(CurrentHouseData.Title, 30));
                    curPage.SetValue("propJournal.content", CurrentHouseData.Content);
                    var tagField = curPage.GetFieldByName("propJournal.tags");
                    // Traffic is a comma-separated list whose entries tick tag checkboxes by their
                    // following text. The step is skipped when the page has no tag field or
                    // Traffic is empty.
                    if (tagField != null && !string.IsNullOrEmpty(CurrentHouseData.Traffic))
                    {
                        List<string> tagNames = new List<string>(CurrentHouseData.Traffic.Split(','));
                        curPage.SelectedCheckboxByNextText(tagField.Ele, tagNames);
                    }
					
                    curPage.SetValue("propJournal.status", "2");
                    curPage.SetValue("jumpKey", "c");

                    // The post target is the form's own action attribute, resolved against the
                    // page URL, so a relative action works.
                    string postUrl = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
					
                    PostHelper.PostForm(postUrl, curPage, ref pageString);
					
					
                    if(!string.IsNullOrEmpty(pageString))
                    {
                        string callbackString = null;
                        // The reply is a script calling a function on parent.evoProp. The text
                        // between that prefix and the closing script tag is parsed as an argument
                        // list quoted with single quotes.
                        if (CrawlHelper.TrySubString(pageString, "parent.evoProp.", "</script", ref callbackString))
                        {
							
							string journalId = null;
                            string[] jsParam = HouseHelper.Instance.ParseJsParam(callbackString, '\'');
                            // First argument "1" means the listing was created, and the second
                            // argument is its journal id, which every later request carries. "0"
                            // and any other code map to the two failure messages below.
                            if (jsParam[0] == "1")
                            {
                                journalId = jsParam[1];
                                string imgPostUrl = "http://admin.homescn.com/evoimg/imageupload.do?journalId=" + journalId;
                                pageString = PostHelper.DownloadString(imgPostUrl);
                                // The image step posts a different form, so curPage is rebuilt
                                // from form1 on the upload page.
                                var doc = HtmlDocument.Create(pageString);
                                HtmlElement form1 = doc.GetElementById("form1");
                                curPage = new HousePostWebPage(form1);
                                // Must run after curPage is replaced and before the save post,
                                // because it writes the photo, cover, description and per-type
                                // count fields into the image form.
                                UploadImages(journalId);

                                postUrl = GetContextUrl(imgPostUrl, "/evoimg/saveimageupload.do?subType=2&journalId=" + journalId);
                                PostHelper.PostForm(postUrl, curPage, ref pageString);
                                // The save reply is parsed the same way. "1" means published, "-1"
                                // maps to the full-stock message and any other code to the monthly
                                // quota message.
                                jsParam = HouseHelper.Instance.ParseJsParam(pageString, '\'');
                                if (jsParam[0] == "1") //发布成功
                                {
                                    string postJpUrl = string.Empty;
                                    string typeStr = CurrentHouseData.DataType == HouseDataType.Sell ? "S" : "R";
                                    // The public link is not in the reply, so the active listings
                                    // of the same sales type are downloaded. The first anchor
                                    // whose href contains the journal id followed by .htm is
                                    // taken. If none matches, success is still reported with an
                                    // empty link.
                                    pageString = PostHelper.DownloadString("http://admin.homescn.com/property/list.do?salesType=" + typeStr + "&status=1");
                                    var doc1 = HtmlDocument.Create(pageString);
                                    foreach (var item in doc1.GetElementsByTagName("a"))
                                    {
                                        string imgUrl = item.GetAttributeString("href", string.Empty);
                                        if (imgUrl.Contains(journalId + ".htm"))
                                        {
                                            postJpUrl = GetContextUrl(imgPostUrl, imgUrl);
                                            break;
                                        }
                                    }
									
                                    ItemPostStop(HousePostStatus.Create(true, postJpUrl, journalId));
									
                                    return;
                                }
                                else
                                {
                                    LogManager.Error(Tag + "PostHouseData 3:" + pageString);
                                    var errStr = "";
                                    if(jsParam[0] == "-1")
                                    {
                                        errStr = "发布失败，房源库存已满!";
                                    }
                                    else//-2
                                    {
                                        errStr = "发布失败，当月的发布房源权限已用完!";
                                    }
                                    PostNext(errStr);
                                    return;
                                }
                            }
                            else
                            {
                                LogManager.Error(Tag+"PostHouseData 2:" + pageString);
								
								var errStr = "";
                                if (jsParam[0] == "0") 
                                {
                                    errStr = "发布失败，发布房源权限被占用!";
                                }
                                else
                                {
                                    errStr = "发布失败，当月的发布房源权限已用完!";
                                }
                                PostNext(errStr);
                            }
                        }
                        else
                        {
                            LogManager.Error(Tag + "PostHouseData:" + pageString);
                            PostNext(StringResource.FormError);
                        }
                    }
                    else
                    {
                        PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                    }
                }
                else
                {
                    PostNext("请确认网络连接是否正确，并且检查服务是否打开");
                }
            }
            else
            {
                PostNext("请确认网络连接是否正确，并且检查服务是否打开");
            }
        }
		

		
        /// <summary>
        /// Uploads at most the first eight images, one multipart post each, to the ajax upload
        /// endpoint resolved against CurUrl. Results are recorded in the image form: photoId flags
        /// whether any image was given, and coverImage takes the first successful middle-size path.
        /// textValue gathers small-path:title pairs, and img5, img1 and img3 count successes per
        /// image type.
        /// </summary>
        private void UploadImages(string houseId)
        {
            string uploadUrl = GetContextUrl(CurUrl, "/evoimg/ajaximageuploadswf.do");
            List<HouseImage> imgs = CurrentHouseData.AllImages;
            if (imgs.Count > 8)
            {
                // GetRange returns a new list, so trimming to eight never changes AllImages.
                imgs = imgs.GetRange(0, 8);
            }

            if (imgs.Count == 0)
            {
                // photoId reflects whether images were attempted, not whether any succeeded; if
                // every upload fails it is still "1".
                curPage.SetValue("photoId", "0");
            }
            else
            {
                curPage.SetValue("photoId", "1");
            }

            Dictionary<string, string> neededHeaders = new Dictionary<string, string>();
            // The upload endpoint receives the User-Agent a Flash uploader would send.
            neededHeaders["User-Agent"] = "Shockwave Flash";
            // Counters are seeded so all three img fields are always posted, as "0" when no image
            // of that type succeeds.
            Dictionary<string, int> imgTypes = new Dictionary<string, int>();
            imgTypes["5"] = 0;
            imgTypes["1"] = 0;
            imgTypes["3"] = 0;
            foreach (var img in imgs)
            {
                string imgType = null;
                // An image type outside these three leaves imgType null, so the type field is
                // posted empty and no counter moves.
                switch (img.ImageType)
                {
                    case HouseImageEnum.Inside: imgType = "5"; break;
                    case HouseImageEnum.Outside: imgType = "1"; break;
                    case HouseImageEnum.Dt: imgType = "3"; break;
                }
                Dictionary<string, string> postData = new Dictionary<string, string>();
                postData["Filename"] = System.IO.Path.GetFileName(img.LocalImage);
                postData["type"] = imgType;
                postData["journalId"] = houseId;
                postData["Upload"] = "Submit Query";

                string resultStr = UploadImage(img, postData, neededHeaders, uploadUrl, CurUrl, "pic", "application/octet-stream");
                if (!string.IsNullOrEmpty(resultStr))
                {
                    // A usable reply lists original, middle and small paths separated by commas.
                    // The cover and text values use the second and third. Replies without the data
                    // path, or with fewer than three parts, add nothing to the form.
                    if (resultStr.Contains("/data/homes/"))
                    {
                        //http://pic.homescn.com/data/homes/2012-12/original/136567441666080.jpg,data/homes/2012-12/middle/136567441666080.jpg,data/homes/2012-12/small/136567441666080.jpg
                        var vals = resultStr.Split(',');
                        if (vals.Length >= 3)
                        {
                            var pic = vals[0];
                            var middlePic = vals[1];
                            var smallPic = vals[2];
                            if (imgType != null)
                            {
                                imgTypes[imgType]++;
                            }
                            // A photo_desc field is appended rather than set, so the form posts
                            // one per successful image, in upload order.
                            curPage.AddField(new TextField("photo_desc", img.Title));
                            var coverImg = curPage.GetFieldByName("coverImage");
                            // Only the first successful image becomes the cover; later ones find
                            // the field already filled.
                            if (coverImg == null || string.IsNullOrEmpty(coverImg.FieldValue))
                            {
                                curPage.SetValue("coverImage", "http://pic.homescn.com/" + middlePic);
                            }
                            var textValue = curPage.GetFieldByName("textValue");
                            if (textValue == null || string.IsNullOrEmpty(textValue.FieldValue))
                            {
                                // After two successes textValue reads smallA:TitleA,smallB:TitleB,
                                // with a trailing comma.
                                curPage.SetValue("textValue", smallPic + ":" + img.Title + ",");
                            }
                            else
                            {
                                textValue.FieldValue += smallPic + ":" + img.Title + ",";
                            }
                        }
                    }
                }
            }
            // The per-type counts are written only after all uploads, as img5, img1 and img3.
            foreach (var item in imgTypes)
            {
                curPage.SetValue("img" + item.Key, item.Value.ToString());
            }
        }

        /// <summary>
        /// Gathers every field sharing the name of the given element and ticks those whose
        /// following text is in values. It then joins the fields' values with spaces, using an
        /// empty string for unticked boxes. Separators are added only once the builder is
        /// non-empty: boxes a, b and c with only b ticked give "b ". The joined string goes into
        /// valueName.
        /// </summary>
        private void BindCheckBox(HtmlElement ele, string valueName, List<string> values)
        {
            var firstTf = curPage.GetFieldByHtmlElement(ele);
            var fields = curPage.GetFieldsByName(firstTf.FieldName);
            if (fields.Count > 0)
            {
                curPage.SelectedCheckboxByNextText(fields, values, false);
                var sb = new StringBuilder();
                foreach (var field in fields)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(' ');
                    }
                    sb.Append(field.Checked ? field.FieldValue : "");
                    // Every box is then marked checked so all of them are submitted; the real
                    // selection travels only in valueName.
                    field.Checked = true;
                }
                curPage.SetValue(valueName, sb.ToString());
            }
        }
		
		
		/// <summary>
		/// Queries the estate autocomplete service with the form's cityId and the listing's
		/// AreaName. It scans the reply for the first record whose estateName contains AreaName and
		/// copies that record's ids, names, address and average price into the form. Returns false
		/// when the reply is empty or no record matches, which makes PostHouseData abandon the
		/// listing.
		/// </summary>
		private bool GetAreaInfo()
		{
			var areaId = curPage.GetFieldByName("cityId");
			
			var getAreaInfoUrl = "http://admin.homescn.com/common/suport_invoke/estateAutocomplete.jsp?cityId="+ areaId.FieldValue + "&moreField=1&q=" + CurrentHouseData.AreaName + "&begin=0&interval=5";
			
			string pageString = PostHelper.DownloadString(getAreaInfoUrl);
			bool isCanPost = false;
			if(!string.IsNullOrEmpty(pageString))
			{
				// Each chunk ending in } is one record of key=value pairs, and each value is read
				// up to the next comma.
				var areaInfoStrs = pageString.Split('}');
				foreach(var infoStr in areaInfoStrs)
				{
					string estateTitleStr = null;
					if(CrawlHelper.TrySubString(infoStr,@"estateName=",",",ref estateTitleStr))
					{
						if(CrawlHelper.ContainsString(estateTitleStr,CurrentHouseData.AreaName))
						{
							isCanPost = true;
							string areaIdStr = null,estateIdStr = null,areaNameStr = null,subareaStr = null,subAreaIdStr = null,addressStr = null,avgPriceStr = null;
							float avgPriceVal = 0;
							CrawlHelper.TrySubString(infoStr,@"areaId=",",",ref areaIdStr);
							CrawlHelper.TrySubString(infoStr,@"estateId=",",",ref estateIdStr);
							CrawlHelper.TrySubString(infoStr,@"areaName=",",",ref areaNameStr);
							CrawlHelper.TrySubString(infoStr,@"subAreaName=",",",ref subareaStr);
							// A comma is appended so subAreaId is still found when it is the
							// record's last pair with no comma after it.
							CrawlHelper.TrySubString(infoStr+",",@"subAreaId=",",",ref subAreaIdStr);
							CrawlHelper.TrySubString(infoStr,@"estateAddress=",",",ref addressStr);
							CrawlHelper.TrySubString(infoStr,@"estateAveragePrice=",",",ref avgPriceStr);
							// A missing or unparsable average price leaves 0, so avgPrice is
							// written as "0" unless the sell price row later replaces it.
							float.TryParse(avgPriceStr,out avgPriceVal);
							
							curPage.SetValue("propJournal.propRelation.areaId",areaIdStr);
							curPage.SetValue("propJournal.propRelation.estateId",estateIdStr);//小区ID
							curPage.SetValue("areanameval",areaNameStr);
							curPage.SetValue("subareaval",subareaStr);
							curPage.SetValue("propJournal.propRelation.subAreaId",subAreaIdStr);
							curPage.SetValue("addressval",addressStr);//小区地址
							curPage.SetValue("propJournal.address",addressStr);//地址
							curPage.SetValue("propJournal.propertyName",estateTitleStr);//楼盘名
							curPage.SetValue("avgPrice",((int)avgPriceVal).ToString());
							// Stops at the first match, so the reply's order decides which estate
							// is used when several names contain AreaName.
							break;
						}
						
						
					}
				}
			}
			return isCanPost;
		}
    }
}
