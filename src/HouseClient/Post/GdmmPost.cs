/*
 * Automates a house-listing form on a web forum: logs in through the forum's ajax login form,
 * fills the sale or rent listing form from CurrentHouseData, uploads images, and submits it. Every
 * step shares the parsed form in curPage, so LoginProc or PostHouseData must build it before
 * SubmitLogin, SubmitPost, ReGetImageCode or InputImageCodeCallback read from it. When the server
 * asks for a verification code, the flow hands an image to the user through UserInputImageCode.
 * The user's answer returns through InputImageCodeCallback, which resumes login or posting
 * depending on _isLogin. Each outcome ends in LoginCallback, ItemPostStop or PostNext.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Drawing;
using System.IO;


using System.Web.UI;

using Newtonsoft.Json.Linq;
using Openlab.Utils.Html;


#endregion

namespace HouseClient
{
	/// <summary>
	/// Site-specific poster built on HousePostBase, with pages read and written as UTF-8 except for
	/// the login post.
	/// </summary>
	public class GdmmPost : HousePostBase
	{
		private const string baseUrl = "http://bbs.gdmm.com/";
		/// <summary>
		/// Prefix for log entries, combined with a method tag such as "LoginProc:" or "submit:".
		/// </summary>
		private string Tag = "GdmmPost.";

		// ReSharper disable once InconsistentNaming
		private HousePostWebPage curPage = null;
		private string loginUrl = "http://bbs.gdmm.com/member.php?mod=logging&action=login&infloat=yes&handlekey=login&inajax=1&ajaxtarget=fwin_content_login";
		private string sellUrl = "http://bbs.gdmm.com/plugin.php?id=handynasty_house&mod=myhouse&ac=ershoufang&op=add";
		private string rentUrl = "http://bbs.gdmm.com/plugin.php?id=handynasty_house&mod=myhouse&ac=zufang&op=add";
		/// <summary>
		/// Name of the form field that holds a post verification code; PostHouseData resets it to
		/// null for each listing.
		/// </summary>
		string imageCodeName = null;

		public GdmmPost()
			: base(Encoding.UTF8)
		{
		}

		// ReSharper disable once InconsistentNaming
		protected override void LoginProc()
		{
			// Fetches the home page before the login form so that the login request carries the
			// forum as its referrer.
			var resultData = PostHelper.DownloadString(baseUrl);
			base.CurUrl = loginUrl;
			resultData = PostHelper.DownloadString(base.CurUrl, baseUrl);

			if (!string.IsNullOrEmpty(resultData))
			{
				string pageHtmlData = null;
				// The ajax login response wraps the form HTML in a CDATA block; only the text
				// between "CDATA[" and "]]>" is parsed as the form.
				CrawlHelper.TrySubString(resultData, "CDATA[", "]]>", ref pageHtmlData);
				curPage = HousePostWebPage.Create(pageHtmlData);
				curPage.SetValue("username", CurrentSiteUser.UserName);
				curPage.SetValue("password", CurrentSiteUser.Password);
				// A verification-code label in the response means login must wait for the user's
				// code, which later reaches SubmitLogin through InputImageCodeCallback.
				if (resultData.Contains("验证码:"))
				{
					UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
				}
				else
				{
					SubmitLogin(string.Empty);
				}
			}
			else
			{
				LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		private void SubmitLogin(string imageCode)
		{
			// An empty code means no captcha was asked, so the seccodeverify field is left
			// untouched.
			if (!string.IsNullOrEmpty(imageCode))
			{
				curPage.SetValue("seccodeverify", imageCode);
			}

			string resultData = string.Empty;
			// The login form is posted as GBK; the previous encoding is put back afterwards.
			var old = PostHelper.HtmEncoding;
			PostHelper.HtmEncoding = Encoding.GetEncoding("gbk");
			var postUrl = HousePostBase.GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
			PostHelper.PostForm(postUrl + "&inajax=1", CurUrl, curPage, null, ref resultData);
			PostHelper.HtmEncoding = old;

			if (!string.IsNullOrEmpty(resultData))
			{
				// Login counts as successful only when the reply shows logged-in page text; any
				// other non-empty reply is treated as a failure.
				if (resultData.Contains("退出") || resultData.Contains("欢迎您回来"))
				{
					LoginCallback(true, string.Empty);
				}
				else
				{
					string errMsg = null;
					// The error text is looked for inside an errorhandle_login call. Only when
					// that is missing and errMsg is still empty is the raw reply logged, and a
					// message chosen: a register link in the reply means the user name is unknown,
					// otherwise a generic form error is used.
					if (!CrawlHelper.TrySubString(resultData, "errorhandle_login('", "'", ref errMsg))
					{
						if (string.IsNullOrEmpty(errMsg))
						{
							LogManager.Error(Tag + "LoginProc:" + resultData);
							if (resultData.Contains("mod=register"))
							{
								errMsg = "该用户名还未注册，请在[" + WebSite.SiteName + "]注册";
							}
							else
							{
								errMsg = StringResource.FormError;
							}
						}
					}
					LoginCallback(false, errMsg);
				}
			}
			else
			{
				LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		// ReSharper disable once InconsistentNaming
		public override bool CheckLogin()
		{
			// The listing page shows the description label only to a logged-in user, so its
			// presence is the login test.
			return CheckLogin(sellUrl, "房源描述");
		}

		// ReSharper disable once InconsistentNaming
		protected override void PostHouseData()
		{
			// Second-hand houses use the sale form, and every other data type uses the rent form.
			string requestUrl = CurrentHouseData.DataType == HouseDataType.SecondHandHouse ? sellUrl : rentUrl;
			CurUrl = requestUrl;
			var pageData = PostHelper.DownloadString(requestUrl, requestUrl);
			imageCodeName = null;

			if (!string.IsNullOrEmpty(pageData))
			{
				// A daily post-limit notice on the page skips this listing and moves on to the
				// next one.
				if (pageData.Contains("最多能发"))
				{
					PostNext("用户组权限：你所属的用户组每日最多能发 100 篇帖");
				}
				else if (pageData.Contains("房源描述"))
				{
					//获取到发布描述内容
					string formData = HousePostWebPage.GetFormHtmlByIndex(pageData, 2);
					// The listing form is the form at index 2 on the page; all later field writes
					// go into this parsed copy.
					curPage = HousePostWebPage.Create(formData);

					string sessionId = HouseHelper.Instance.GetValueByParamName(pageData, "session_id", string.Empty);

					// Must run after curPage is created, because it writes the estate, city and
					// address fields into it.
					GetAreaInfo();

					// Each table row is matched by its label: the first th, or else the first td,
					// or else the row's whole text. The label is matched by substring in the order
					// of the else-if chain, so the first branch that matches wins.
					foreach (var tr in curPage.Form.GetElementsByTagName("tr"))
					{

						string tip = null;
						var thes = tr.GetElementsByTagName("th");
						if (thes.Count > 0)
						{
							tip = thes[0].Text;
						}
						if (string.IsNullOrEmpty(tip))
						{
							var tds = tr.GetElementsByTagName("td");
							if (tds.Count > 0)
							{
								tip = tds[0].Text;
							}
						}
						if (string.IsNullOrEmpty(tip))
						{
							tip = tr.Text;
						}

						if (!string.IsNullOrEmpty(tip))
						{
							if (tip.Contains("标题"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.Title);
							}
							else if (tip.Contains("出租方式"))
							{
								var ins = tr.GetElementsByTagName("input");
								string rentType = CurrentHouseData.RentData.RentType == RentType.WholeRent ? "整套" : "单间";
								curPage.SelectRadioByNextText(ins[0], rentType, 0);
							}
							else if (tip.Contains("选择身份"))
							{
								var ins = tr.GetElementsByTagName("input");
								string valueText = "经纪人";
								curPage.SelectRadioByNextText(ins[0], valueText, 0);
							}
							else if (tip.Contains("所属区域"))
							{
								var ses = tr.GetElementsByTagName("select");
								// The first region select is always set to "1". The second and
								// third selects take a pair chosen by the first district name
								// found in Wymc, with the first entry as the default. For "4,9",
								// Substring(0, 1) gives "4" and Substring(2) gives "9", so each
								// part of the pair must stay a single character before the comma.
								curPage.SetFieldValue(ses[0], "1");
								Dictionary<string, string> indexDic = new Dictionary<string, string>();
								indexDic["茂南"] = "2,8";
								indexDic["高州"] = "4,9";
								indexDic["化州"] = "5,10";
								indexDic["信宜"] = "6,11";
								indexDic["电白"] = "7,12";
								var setVal = indexDic["茂南"];
								foreach (var kvp in indexDic)
								{
									if (CrawlHelper.ContainsString(CurrentHouseData.Wymc, kvp.Key))
									{
										setVal = kvp.Value;
										break;
									}
								}
								curPage.SetFieldValue(ses[1], setVal.Substring(0, 1));
								curPage.SetFieldValue(ses[2], setVal.Substring(2));
							}
							else if (tip.Contains("房屋户型"))
							{
								var ins = tr.GetElementsByTagName("input");
								var ht = CurrentHouseData.HouseType;
								curPage.SetFieldValue(ins[0], ht.RoomCount.ToString());
								curPage.SetFieldValue(ins[1], ht.OfficeCount.ToString());
								curPage.SetFieldValue(ins[2], ht.CookroomCount.ToString());
								curPage.SetFieldValue(ins[3], ht.ToiletCount.ToString());
							}
							else if (tip.Contains("详细地址"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.Address);
							}
							else if (tip.Contains("房屋面积"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.BuildArea.ToString());
							}
							else if (tip.Contains("楼层"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
								curPage.SetFieldValue(ins[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
							}
							else if (tip.Contains("类型"))
							{
								var ses = tr.GetElementsByTagName("select");
								// Select values are picked by visible option text. The last
								// argument differs between selects, 1 for orientation and fitment
								// and 0 for the rest.
								curPage.SetSelectByText(ses[0], CurrentHouseData.ShortHouseOri, 1);
								curPage.SetSelectByText(ses[1], CurrentHouseData.ShortGanjiFitmentType, 1);
								// The sale form has one more select in this row than the rent
								// form, so the index of the sub-type select depends on the data
								// type.
								if (CurrentHouseData.DataType == HouseDataType.SecondHandHouse)
								{
									curPage.SetSelectByText(ses[2], CurrentHouseData.Jzjg, 0);
									curPage.SetSelectByText(ses[3], CurrentHouseData.SubTypeName, 0);
								}
								else
								{
									curPage.SetSelectByText(ses[2], CurrentHouseData.SubTypeName, 0);
								}
							}
							else if (tip.Contains("租金"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.Price.ToString());
								var ses = tr.GetElementsByTagName("select");
								curPage.SetSelectByText(ses[0], CurrentHouseData.RentData.Payment.To58String(), 0);
							}
							else if (tip.Contains("总价"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.Price.ToString());
							}
							else if (tip.Contains("建筑年代"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(ins[0], CurrentHouseData.HouseAge.ToString());
							}
							else if (tip.Contains("产权"))
							{
								var ses = tr.GetElementsByTagName("select");
								curPage.SetSelectByText(ses[0], CurrentHouseData.PrivilegeYear, 0);
								curPage.SetSelectByText(ses[1], CurrentHouseData.Jyxz, 0);
							}
							else if (tip.Contains("房屋配置"))
							{
								var ins = tr.GetElementsByTagName("input");
								curPage.SelectedCheckboxByNextText(ins[0], CurrentHouseData.RentData.HouseHave);
							}
							else if (tip.Contains("房源描述"))
							{
								var textareaList = tr.GetElementsByTagName("textarea");
								// Turns HTML content into plain text for the textarea. Each <br>
								// or <p> becomes a line break, </p> is removed, the remaining tags
								// are stripped by GetInnerText, and the ends are trimmed.
								Regex reg = new Regex("<br>|<p>", RegexOptions.IgnoreCase);
								string tempStr = reg.Replace(CurrentHouseData.Content, "\r\n");
								Regex reg1 = new Regex("</p>", RegexOptions.IgnoreCase);
								tempStr = reg1.Replace(tempStr, string.Empty);
								curPage.SetFieldValue(textareaList[0], HouseHelper.Instance.GetInnerText(tempStr).Trim());

							}
							else if (tip.Contains("联系人"))
							{
								var textareaList = tr.GetElementsByTagName("input");
								// The contact name comes from the application's logged-in user,
								// not from the site account.
								curPage.SetFieldValue(textareaList[0], HouseGlobal.CurrentUser.DisplayName);
							}
							else if (tip.Contains("联系电话"))
							{
								var textareaList = tr.GetElementsByTagName("input");
								curPage.SetFieldValue(textareaList[0], MobileNo);
							}
						}
					}

					var images = CurrentHouseData.AllImages;
					// Only the first eight images are uploaded, keeping their original order.
					if (images.Count > 8)
					{
						images = images.GetRange(0, 8);
					}
					foreach (var img in images)
					{
						var uploadUrl = HousePostBase.GetContextUrl(CurUrl, "http://bbs.gdmm.com/plugin.php?id=handynasty_house:zufang&mod=ajaxupload");
						// Each image is posted to the site's ajax upload endpoint, and the picture
						// id is read from the JSON reply. For a reply like {"picid":123,...} the
						// text between "\"picid\":" and "," is "123".
						var upResult = UploadImage(img, null, null, uploadUrl, CurUrl, "hdajaxupload", "image/jpeg");
						string picid = string.Empty;
						if (CrawlHelper.TrySubString(upResult, "\"picid\":", ",", ref picid))
						{
							//第一张封面图
							var fieldFirstFm = curPage.GetFieldByName("firstpic");
							// The first upload that returns an id becomes the cover picture. Every
							// uploaded id is also added as another picarr[] field.
							if (fieldFirstFm == null || string.IsNullOrEmpty(fieldFirstFm.FieldValue))
							{
								curPage.SetValue("firstpic", picid);
							}
							curPage.AddField(new TextField("picarr[]", picid));
						}
					}


					// SubmitPost writes a code into the form only when a captcha field name has
					// been recorded.
					if (!string.IsNullOrEmpty(imageCodeName))
					{
						SubmitPost("abcd");
					}
					else
					{
						SubmitPost(string.Empty);
					}
				}
				else
				{
					// If the description label is missing and there is no limit notice, the page's
					// error text is used, and any text containing "发布失败" is reported as a category
					// quota message.
					var errMsg = GetErrorMsg(pageData, "getpageinfo:");
					if (errMsg.Contains("发布失败"))
					{
						errMsg = "当前分类您的发布量已达上限";
					}
					PostNext(errMsg);
				}
			}
			else
			{
				PostNext("请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		// ReSharper disable once InconsistentNaming
		protected override void RefreshHouseData()
		{
			// Builds the refresh request from CurDataRefId after removing every "p" from it, so
			// for example "p123" becomes "123".
			var postUrl = "http://xinxi.xiaomayi.net/ajax.php?actiondx=ajax_edittime&pid=" + CurDataRefId.Replace("p", "");
			string resultData = PostHelper.DownloadString(postUrl, "http://www.xiaomayi.net/u.php?ac=classad");
			if (string.IsNullOrEmpty(resultData))
			{
				PostNext("请确认网络连接是否正确，并且检查服务是否打开");
				return;
			}
			// A confirmation prompt in the reply means a second step is needed: its CDATA form is
			// parsed and posted, and resultData is overwritten by that post's reply before the
			// success check.
			if (resultData.Contains("确定刷新"))
			{
				string pageHtmlData = null;
				if (CrawlHelper.TrySubString(resultData, "![CDATA[", "]]>", ref pageHtmlData))
				{
					curPage = HousePostWebPage.Create(pageHtmlData);
					string action = curPage.Form.GetAttributeString("action", string.Empty);
					action = HousePostBase.GetContextUrl(postUrl, action);
					PostHelper.PostForm(action, curPage, ref resultData);
				}
			}
			if (resultData.Contains("成功"))
			{
				ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
			}
			else
			{
				var errMsg = GetErrorMsg(resultData, "RefreshHouseData:");
				PostNext(errMsg);
			}
		}

		// ReSharper disable once InconsistentNaming
		public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
		{
			// Needs curPage to hold a sechash field, which also keys the code image fetched by
			// ReGetImageCode. The code is checked with the server before any form is resubmitted.
			var sechash = curPage.GetFieldByName("sechash").FieldValue;
			var checkUrl = "http://xinxi.xiaomayi.net/misc.php?mod=seccode&action=check&inajax=1&&idhash=" + sechash + "&secverify=" + imageCode;
			var resultData = PostHelper.DownloadString(checkUrl, CurUrl);
			if (resultData.Contains("succeed"))
			{
				callback(true, string.Empty);
				// The same user entry serves both flows: after login it resubmits the listing, and
				// before login it finishes signing in.
				if (_isLogin)
				{
					SubmitPost(imageCode);
				}
				else
				{
					SubmitLogin(imageCode);
				}
			}
			else
			{
				callback(false, "验证码错误");
			}
		}

		/// <summary>
		/// Tries error sources in a fixed order and stops at the first non-empty one: an
		/// alert_error div cut to its first line, then the syncsightml script value, then the
		/// table_info element, then a submitfl argument. If all of them are empty, it logs the body
		/// under the tag and returns the generic form error.
		/// </summary>
		private string GetErrorMsg(string body, string tag)
		{
			string result = null;

			var doc = Openlab.Utils.Html.HtmlDocument.Create(body);
			foreach (var el in doc.GetElementsByTagName("div"))
			{
				if (el.CssClass == "alert_error")
				{
					result = el.Text.Trim();
					// Only a line break after the first character cuts the text; IndexOf returning
					// 0 or -1 keeps the whole trimmed text.
					if (result.IndexOf("\n") > 0)
					{
						result = result.Substring(0, result.IndexOf("\n")).Trim();
					}
					break;
				}
			}
			if (string.IsNullOrEmpty(result))
			{
				CrawlHelper.TrySubString(body, "syncsightml = '", "'", ref result);
			}
			if (string.IsNullOrEmpty(result))
			{
				var el = doc.GetElementById("table_info");
				if (el != null)
				{
					result = el.Text.Trim();
				}
			}
			if (string.IsNullOrEmpty(result))
			{
				CrawlHelper.TrySubString(body, "submitfl('", "'", ref result);
			}
			if (string.IsNullOrEmpty(result))
			{
				LogManager.Error(Tag + tag + body);
				result = StringResource.FormError;
			}

			return result;
		}

		// ReSharper disable once InconsistentNaming
		public override Image ReGetImageCode()
		{
			var sechash = curPage.GetFieldByName("sechash").FieldValue;
			// A random update value makes each request distinct, so a fresh image is returned
			// instead of a cached one.
			var getImageUrl = "misc.php?mod=seccode&update=" + _ran.Next() + "&idhash=" + sechash;

			getImageUrl = GetContextUrl(CurUrl, getImageUrl);
			return PostHelper.GetImage(getImageUrl, CurUrl, null);
		}

		public override void ReGetImageCode(Action<Image> callback)
		{
			callback(ReGetImageCode());
		}

		// ReSharper disable once InconsistentNaming
		private void SubmitPost(string imgCode)
		{
			if (!string.IsNullOrEmpty(imgCode))
			{
				curPage.SetValue(imageCodeName, imgCode);
			}

			string resultData = null;
			string messageBox = null;
			var postUrl = HousePostBase.GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
			// The ajax flag is appended only once, with the separator chosen by whether a query
			// string already exists. "post.php" becomes "post.php?inajax=1", and "a.php?x=1"
			// becomes "a.php?x=1&inajax=1".
			if (!postUrl.Contains("inajax=1"))
			{
				postUrl += postUrl.Contains("?") ? "&inajax=1" : "?inajax=1";
			}
			PostHelper.PostForm(postUrl, CurUrl, curPage, null, ref resultData);
			if (!string.IsNullOrEmpty(resultData))
			{
				if (resultData.Contains("需审核通过生效") || resultData.Contains("成功"))
				{
					// A pending captcha callback is reported and then cleared, so it fires at most
					// once for each submission.
					if (InputImageCodeCallbackHandler != null)
					{
						InputImageCodeCallbackHandler(true, string.Empty);
						InputImageCodeCallbackHandler = null;
					}

					// The success message passed to ItemPostStop is taken from a _submitfl call in
					// the reply, and stays null if that call is absent.
					CrawlHelper.TrySubString(resultData, "_submitfl('", "'", ref messageBox);
					var msg1 = string.Empty;
					ItemPostStop(HousePostStatus.Create(true, messageBox, msg1));
				}
				else if (resultData.Contains("查询语句错误"))
				{
					if (InputImageCodeCallbackHandler != null)
					{
						InputImageCodeCallbackHandler(true, string.Empty);
						InputImageCodeCallbackHandler = null;
					}
					PostNext("您的小蚂蚁账号异常，建议您重新申请一个账号进行发布");
				}
				else
				{
					var errMsg = GetErrorMsg(resultData, "submit:");
					// A verification-code error goes to the pending callback as a failure so the
					// user can retry. With no pending callback, it opens a new code prompt instead
					// of moving on.
					if (errMsg.Contains("验证码"))
					{
						if (InputImageCodeCallbackHandler != null)
						{
							InputImageCodeCallbackHandler(false, errMsg);
							InputImageCodeCallbackHandler = null;
						}
						else
						{
							UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入发布验证码"));
						}
					}
					else
					{
						if (InputImageCodeCallbackHandler != null)
						{
							InputImageCodeCallbackHandler(true, string.Empty);
							InputImageCodeCallbackHandler = null;
						}
						PostNext(errMsg);
					}
				}
			}
			else
			{
				PostNext("请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		private void GetAreaInfo()
		{
			string newUrl = null;
			string resultData = null;
			// Looks up the estate by AreaName. A reply of three characters or fewer, an empty
			// reply, or one that is not a JSON array leaves the form's estate fields unchanged.
			newUrl = "http://bbs.gdmm.com/plugin.php?id=handynasty_house:zufang&mod=ajax&rand=0.21930524636991322&searchloupan=" + CurrentHouseData.AreaName + "&type=0";
			resultData = PostHelper.DownloadString(newUrl, CurUrl);
			bool hasArea = false;
			if (!string.IsNullOrEmpty(resultData) && resultData.Length > 3)
			{
				ArrayList list = JSON.JsonDecode(resultData) as ArrayList;
				if (list != null)
				{
					//"333677|6-5-16|中稻诚园18片区(级)|2|133|儒本南路8号"
					foreach (var v in list)
					{
						var strv = v.ToString();
						// Only the first array entry is used, split on '|'. SetAreaInfo gets field
						// 3 as the city id, field 4 as the sub-city id and field 2 as the address.
						var arr = strv.Split('|');
						hasArea = true;
						SetAreaInfo(arr[0], CurrentHouseData.AreaName, arr[3], arr[4], arr[2]);
						break;
					}
				}
			}
		}

		// ReSharper disable once InconsistentNaming
		private void SetAreaInfo(string areaId, string areaName, string cityId, string subCityId, string address)
		{
			curPage.SetValue("m_house", areaName);
			curPage.SetValue("cityid", cityId);
			curPage.SetValue("subcityid", subCityId);
			curPage.SetValue("m_address", address);
		}

		// ReSharper disable once InconsistentNaming
		private string GetHouseFloorType(int floor)
		{
			// A floor of -1 gives the basement label, and any other number gives the number
			// followed by "楼", so 5 becomes "5楼".
			if (floor == -1)
			{
				return "地下室";
			}
			else
			{
				return floor.ToString() + "楼";
			}
		}
	}
}
