/*
 * Automates listing a house on a property site: it logs a user in, fills the site's publish form
 * from the current house data, uploads pictures, submits, and resubmits with changed fields
 * depending on the error text the server returns. Login starts in LoginProc, passes through
 * InnerLogin and, when an image code is needed, through InputImageCodeCallback and SubmitLogin,
 * and ends in loginCheck, which finds the sale and rent publish URLs and reports through
 * LoginCallback. Posting starts in PostHouseData, which loads the publish page into curPage;
 * GetAreaInfo looks up the community and then calls WriteForm, which fills and posts the form and
 * hands off to UploadImages and PostImageInfo when the site answers with a picture page. The
 * fields carry state between these calls: curPage and curHtml hold the page being filled, CurUrl
 * is both the referer and the base for relative URLs, and sellUrl must be set by a successful
 * login before CheckMobile, DeleteHouse or RefreshHouseData use it.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using HouseCommon;

namespace HouseClient
{
	/// <summary>
	/// HousePostBase subclass whose overrides drive login, posting, deletion and refresh for one
	/// site; every step ends by calling one of LoginCallback, ItemPostStop, PostNext, PostNextHouse
	/// or DoNext.
	/// </summary>
	public class SinaSylerioFreePost : HousePostBase
	{
		#region 成员变量
		private string _loginUrl = "http://j.esf.sylerio.com/ucenter/login/";
		/// <summary>
		/// Only PostImageInfo writes this field; InnerLogin, loginCheck and CheckMobile each
		/// declare a local of the same name that hides it.
		/// </summary>
		private HtmlDocument curDoc = null;
		/// <summary>
		/// Form model of the page being worked on; it is replaced on each page load (login page,
		/// publish page, picture page), and SubmitLogin relies on the one InnerLogin built, so an
		/// image-code round must follow InnerLogin on the same instance.
		/// </summary>
		private HousePostWebPage curPage = null;

		/// <summary>
		/// Publish URLs found by loginCheck; sellUrl is also the base URL for CheckMobile,
		/// DeleteHouse and RefreshHouseData, so those only work after a login that set it.
		/// </summary>
		private string sellUrl = null;
		private string rentUrl = null;
		string Tag = "SinaSylerioFreePost.";
		bool isNewPost = false;
		/// <summary>
		/// Sent as the pkey field and query value in InnerLogin and mixed into the flag hash there.
		/// </summary>
		string key = "YOUR_PKEY";

		private bool _isInputImageCode = false;
		/// <summary>
		/// Filled from the first picture page's script and kept afterwards, because both parsing
		/// sites only run while it is empty; it also supplies CityId.
		/// </summary>
		private string uploadPath = null;
		/// <summary>
		/// Phone number scraped from the account page by CheckMobile and quoted in the mismatch
		/// message in loginCheck.
		/// </summary>
		private string oldMobile = string.Empty;
		/// <summary>
		/// Raw HTML of the current publish or picture page; WriteForm checks it for picture
		/// sections and UploadImage pulls the upload tokens out of it.
		/// </summary>
		private string curHtml = string.Empty;
		Regex regNumber = new Regex(@"\d{4}");
		string curAreaName = null;
		/// <summary>
		/// Set by WriteAreaInfo from the community lookup; float.TryParse leaves them at 0 when the
		/// text does not parse, which switches off the price message prefix in WriteForm.
		/// </summary>
		float minPrice = 0;
		float AvgPrice = 0;
		string userId = null;
		#endregion

		#region 构造
		/// <summary>
		/// UTF-8 becomes the default page encoding; WriteForm still decodes its submission replies
		/// as GBK explicitly.
		/// </summary>
		public SinaSylerioFreePost()
			: base(Encoding.UTF8)
		{
		}
		#endregion

		#region 重载方法
		/// <summary>
		/// Downloads the login page; a non-empty body is taken as a working connection, and an
		/// empty one ends the login with a network message.
		/// </summary>
		protected override void LoginProc()
		{
			var body = PostHelper.DownloadString(_loginUrl);
			CurUrl = _loginUrl;
			if (!string.IsNullOrEmpty(body))
			{
				// Cookies are re-scoped to the parent domain before the login so that later
				// requests to other subdomains carry them.
				GetUserCookie(_loginUrl, ".esf.sylerio.com");
				InnerLogin(body);
			}
			else
			{
				LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		/// <summary>
		/// Builds and posts the login for a page that is not yet logged in, or goes straight to
		/// loginCheck when the session is already live.
		/// </summary>
		private void InnerLogin(string body)
		{
			// Both conditions are needed: the request must have ended on the home page and that
			// page must show the logout link text.
			if (PostHelper.Url == "http://j.esf.sylerio.com/" && body.Contains("[退出]"))
			{
				loginCheck(body);
				return;
			}
			curPage = HousePostWebPage.Create(body);
			// The login fields live in the form at index 1, not the first form; its pubkey input
			// supplies the key text for the RSA call below.
			var curDoc = HtmlDocument.Create(HousePostWebPage.GetFormHtmlByIndex(body, 1));
			var ele = curDoc.GetElementById("pubkey");
			string pub = ele.GetAttributeString("value", string.Empty);
			// The password is RSA-encrypted with the page's pubkey value and the fixed arguments
			// shown, and the result replaces the plain password in the form.
			var pwd = RsaUtils.EncryptString(CurrentSiteUser.Password, "10001", pub, 129);
			curPage.SetValue("username", CurrentSiteUser.UserName);
			curPage.SetValue("password", pwd);
			StringBuilder sb = new StringBuilder();
			var url = "http://j.esf.sylerio.com/login/thirdlogin";
			var date = HouseGlobal.SrvDateTime.ToString("yyyy-MM-dd");
			// The flag is an MD5 of user name, URL-encoded password, key, the date from
			// HouseGlobal.SrvDateTime in yyyy-MM-dd form and a fixed suffix, so it changes each
			// day on that clock.
			var flag = md5(CurrentSiteUser.UserName + System.Web.HttpUtility.UrlEncode(CurrentSiteUser.Password) + key + date + "YOUR_FLAG_SALT");
			sb.Append("username=" + CurrentSiteUser.UserName + "&password=" + CurrentSiteUser.Password + "&pkey=" + key + "&flag=" + flag);
			curPage.SetValue("pkey", key);
			curPage.SetValue("flag", flag);
			// The same values are first sent as a GET query to the thirdlogin URL; its reply is
			// overwritten by the form post that follows.
			body = PostHelper.DownloadString(url + "?" + sb.ToString(), _loginUrl);
			url = "http://j.esf.sylerio.com/ucenter/login/";
			PostHelper.PostForm(url, _loginUrl, curPage, innerAjaxHeader, ref body);
			// A reply containing ":1," counts as success: the home page is loaded and checked by
			// loginCheck.
			if (body.Contains(":1,"))
			{
				url = "http://j.esf.sylerio.com/";
				body = PostHelper.DownloadString(url);
				loginCheck(body);
				return;
			}
			// A form with an imgcode field needs a human answer, which comes back later through
			// InputImageCodeCallback into SubmitLogin; otherwise the form is submitted at once
			// with no code.
			var imgCode = curPage.GetFieldByName("imgcode");
			if (imgCode != null)
			{
				UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
			}
			else
			{
				SubmitLogin(string.Empty);
			}
		}

		/// <summary>
		/// Reads the Set-Cookie header of the last response, parses it for the response host, and
		/// re-registers each cookie under the given domain with path "/", updating the value in
		/// place when a cookie of that name already exists for url.
		/// </summary>
		private void GetUserCookie(string url, string domain)
		{
			var cookies = PostHelper.GetCookiesFromReponseHeadEx(PostHelper.BrowseModel.Response.Headers["Set-Cookie"],
				PostHelper.BrowseModel.Response.ResponseUri.Host);
			foreach (System.Net.Cookie cook in cookies)
			{
				var oldCook = PostHelper.FindCookie(url, cook.Name);
				// These two cookie names are never copied, so the store keeps whatever it already
				// holds for them.
				if (cook.Name == "authnum_session" || cook.Name == "LG_PASS")
				{
					continue;
				}
				if (oldCook == null)
				{
					PostHelper.SetCookie(new System.Net.Cookie(cook.Name, cook.Value, "/", domain));
				}
				else
				{
					oldCook.Value = cook.Value;
				}
			}
		}

		public override Image ReGetImageCode()
		{
			// The image-code picture comes from /ucenter/getauth resolved against the login URL,
			// and the same URL is passed as referer.
			var url = HousePostBase.GetContextUrl(_loginUrl, "/ucenter/getauth");
			return PostHelper.GetImage(url, url, null);
		}

		public override void ReGetImageCode(Action<Image> callback)
		{
			// Runs synchronously: the callback gets the image before this method returns.
			callback(ReGetImageCode());
		}

		/// <summary>
		/// Judges whether the page reached after login allows publishing and finds the sale and
		/// rent publish URLs, trying three sources in turn: a single publish link whose href
		/// contains addhouse, separate sale and rent links on the same page, and the /house and
		/// /house/?t=2 list pages. message defaults to the unsupported-region text and is replaced
		/// by the first h3 on the page, but a success through the first source clears it.
		/// </summary>
		private void loginCheck(string body)
		{
			// Captured before any further download so the same page can be reloaded at the end.
			var url = PostHelper.Url;
			bool isOk = false;
			string message = "您的易居网暂时不支持该地区。";
			var curDoc = HtmlDocument.Create(body);
			var h3s = curDoc.GetElementsByTagName("h3");
			if (h3s.Count > 0)
			{
				message = h3s[0].Text.Trim();
			}
			// Only the first link with the publish text is examined; if its href lacks addhouse
			// the method falls through to the next source, and sellUrl stays unset on this path.
			foreach (var a in curDoc.GetElementsByTagName("a"))
			{
				if (a.Text == "发布房源")
				{
					var href = a.GetAttributeString("href", string.Empty);
					if (href.Contains("addhouse"))
					{
						isOk = true;
						message = string.Empty;
					}
					break;
				}
			}
			if (!isOk)
			{
				// Every link is scanned, so the last link with each text wins.
				foreach (var a in curDoc.GetElementsByTagName("a"))
				{
					if (a.Text == "发布出售")
					{
						var href = a.GetAttributeString("href", string.Empty);
						sellUrl = GetContextUrl(_loginUrl, href);
						continue;
					}
					if (a.Text == "发布出租")
					{
						var href = a.GetAttributeString("href", string.Empty);
						rentUrl = GetContextUrl(_loginUrl, href);
						continue;
					}
				}
				if (!string.IsNullOrEmpty(sellUrl) && !string.IsNullOrEmpty(rentUrl))
				{
					isNewPost = true;
					isOk = true;

					// When the links are script placeholders, the publish URLs are built from the
					// current page instead, rent using propertype=1 on the same addhouse path.
					if (sellUrl.StartsWith("javascript:void"))
					{
						CurUrl = PostHelper.Url;
						sellUrl = GetContextUrl(PostHelper.Url, "/house/addhouse/");
						rentUrl = GetContextUrl(PostHelper.Url, "/house/addhouse/?propertype=1");
					}
				}
			}
			if (!isOk)
			{
				// Last source: each list page is downloaded and its publish link taken, again
				// letting the last match win.
				var newUrl = GetContextUrl(PostHelper.Url, "/house");
				body = PostHelper.DownloadString(newUrl);
				curDoc = HtmlDocument.Create(body);
				foreach (var a in curDoc.GetElementsByTagName("a"))
				{
					if (a.Text == "发布房源")
					{
						var href = a.GetAttributeString("href", string.Empty);
						sellUrl = GetContextUrl(newUrl, href);
					}
				}
				newUrl = GetContextUrl(PostHelper.Url, "/house/?t=2");
				body = PostHelper.DownloadString(newUrl);
				curDoc = HtmlDocument.Create(body);
				foreach (var a in curDoc.GetElementsByTagName("a"))
				{
					if (a.Text == "发布房源")
					{
						var href = a.GetAttributeString("href", string.Empty);
						rentUrl = GetContextUrl(newUrl, href);
					}
				}

				if (!string.IsNullOrEmpty(sellUrl) && !string.IsNullOrEmpty(rentUrl))
				{
					isNewPost = true;
					isOk = true;
				}
			}
			// The original post-login page is requested again, and CurUrl becomes sellUrl or the
			// default sale publish URL; GetUrlByType later resolves against this CurUrl.
			if (isOk)
			{
				PostHelper.DownloadString(url);
				if (string.IsNullOrEmpty(sellUrl))
				{
					CurUrl = "http://j.esf.sylerio.com/house/publish/?tradetype=1";
				}
				else
				{
					CurUrl = sellUrl;
				}
			}
			// Free users may only log in when the site phone matches theirs; the error text names
			// both numbers when the site number could be read.
			if (isOk && IsFreeUser)
			{
				if (!CheckMobile())
				{
					var mes = string.Format(StringResource.CheckMobileInfo, WebSite.SiteName);
					if (!string.IsNullOrEmpty(oldMobile))
					{
						mes = "您的单多多手机号是：" + MobileNo + "，您的新浪手机号是：" + oldMobile + "，试用期内电话必须一致，续费成VIP则无此限制";
					}
					LoginCallback(false, mes);
					return;
				}
			}
			if (!isOk)
			{
				// A failed login for a user whose city is 廊坊 gets a specific hint to change the
				// city to 北京 instead of the page message.
				if (HouseGlobal.CurrentUser.City == "廊坊")
				{
					LoginCallback(false, "请您修改个人信息，把城市改为北京");
					return;
				}
			}
			LoginCallback(isOk, message);
		}

		/// <summary>
		/// Submits curPage to its form action resolved against CurUrl, then reads the JSON status.
		/// Every path that has a pending image-code handler calls it once and clears it: with false
		/// and the message only when the message mentions 验证码, so the caller can ask again, and
		/// with true otherwise, the login result then going through LoginCallback or loginCheck.
		/// </summary>
		private void SubmitLogin(string imgCode)
		{
			if (!string.IsNullOrEmpty(imgCode))
			{
				curPage.SetValue("imgcode", imgCode);
			}
			string body = null;
			string url = GetContextUrl(CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
			// Redirects are switched off for this one post so the status body is read as returned,
			// and switched back on straight after.
			PostHelper.BrowseModel.Redirect = false;
			PostHelper.PostForm(url, CurUrl, curPage, null, ref body);
			PostHelper.BrowseModel.Redirect = true;
			// Status 1 is accepted both as a quoted string and as a number followed by a comma.
			if (!string.IsNullOrEmpty(body) && (body.Contains("\"status\":\"1\"") || body.Contains("\"status\":1,")))
			{
				body = PostHelper.DownloadString("http://j.esf.sylerio.com/");
				// When the home page redirects to /center/index, the encoding is forced to UTF-8,
				// cookies are copied again and the same URL is reloaded.
				if (PostHelper.Url.Contains("/center/index"))
				{
					PostHelper.HtmEncoding = System.Text.Encoding.UTF8;
					GetUserCookie(_loginUrl, ".esf.sylerio.com");
					body = PostHelper.DownloadString(PostHelper.Url);
				}
				if (body.Contains("退出"))
				{
					if (InputImageCodeCallbackHandler != null)
					{
						InputImageCodeCallbackHandler(true, string.Empty);
						InputImageCodeCallbackHandler = null;
					}
					loginCheck(body);
				}
				else
				{
					string name = string.Empty;
					// With no logout text, the body is decoded and its msg value, when present,
					// becomes the failure message.
					body = CrawlHelper.ConvertUnionToGB2312(body);
					if (CrawlHelper.TrySubString(body, "\"msg\":\"", "\"", ref name))
					{
						if (name.Contains("验证码") && InputImageCodeCallbackHandler != null)
						{
							InputImageCodeCallbackHandler(false, name);
							InputImageCodeCallbackHandler = null;
						}
						else
						{
							if (InputImageCodeCallbackHandler != null)
							{
								InputImageCodeCallbackHandler(true, string.Empty);
								InputImageCodeCallbackHandler = null;
							}
							LoginCallback(false, name);
						}
					}
					else
					{
						if (InputImageCodeCallbackHandler != null)
						{
							InputImageCodeCallbackHandler(true, string.Empty);
							InputImageCodeCallbackHandler = null;
						}
						// No msg at all restarts the whole login flow from InnerLogin using this
						// body as the login page.
						InnerLogin(body);
					}
				}
			}
			else
			{
				// On a failed status, any message that does not mention 验证码 is replaced in the
				// callback by StringResource.LoginErrorUser.
				body = CrawlHelper.ConvertUnionToGB2312(body);
				string message = string.Empty;
				if (!CrawlHelper.TrySubString(body, "\"msg\":\"", "\"", ref message))
				{
					message = "请确认网络连接是否正确，并且检查服务是否打开";
				}
				if (message.Contains("验证码") && InputImageCodeCallbackHandler != null)
				{
					InputImageCodeCallbackHandler(false, message);
					InputImageCodeCallbackHandler = null;
				}
				else
				{
					if (InputImageCodeCallbackHandler != null)
					{
						InputImageCodeCallbackHandler(true, string.Empty);
						InputImageCodeCallbackHandler = null;
					}
					LoginCallback(false, StringResource.LoginErrorUser);
				}
			}
		}

		/// <summary>
		/// Maps the house subtype to the site's propertype code: Office 5, Shop 4, Villa 2,
		/// anything else 1. For a shop the result is "/house/publish/?propertype=4" resolved
		/// against CurUrl, so login must have set CurUrl first.
		/// </summary>
		private string GetUrlByType(HouseDataSubType type)
		{
			string propertype = null;
			switch (type)
			{
				case HouseDataSubType.Office:
					propertype = "5";
					break;
				case HouseDataSubType.Shop:
					propertype = "4";
					break;
				case HouseDataSubType.Villa:
					propertype = "2";
					break;
				default:
					propertype = "1";
					break;
			}
			return GetContextUrl(CurUrl, "/house/publish/?propertype=" + propertype);
		}

		protected override void PostHouseData()
		{
			// tradetype is 1 for sale and 2 for everything else; an office for rent gives
			// "...?propertype=5&tradetype=2".
			string url = GetUrlByType(CurrentHouseData.SubType) + "&tradetype=" + ((CurrentHouseData.DataType == HouseDataType.Sale) ? "1" : "2");
			var body = PostHelper.DownloadString(url, url);
			// CurUrl is switched to the publish page here, so later referers and relative URLs in
			// GetAreaInfo and WriteForm start from it.
			CurUrl = url;
			if (!string.IsNullOrEmpty(body))
			{
				// A usable publish page must show the title label and must not show the limit
				// text; it is stored in curHtml and curPage, and GetAreaInfo continues to
				// WriteForm.
				if (body.Contains("房源标题") && !body.Contains("已达上限"))
				{
					curHtml = body;
					curPage = HousePostWebPage.Create(body);
					GetAreaInfo();
				}
				else
				{
					// Known refusal texts are mapped to user messages; anything else uses the text
					// of a script alert on the page, or StringResource.FormError when there is
					// none.
					LogManager.Error(Tag + "PostHouseData:" + body);
					if (body.Contains("房源总量") && body.Contains("最高限度"))
					{
						PostNext("您库存的房源已满400套，请删除您库存中的过期和已售出房源");
					}
					else if (body.Contains("已达上限"))
					{
						PostNext("您的房源量已达上限，请先删除一些房源后再录入新房源");
					}
					else if (body.Contains("尚未开通") || body.Contains("暂未开通"))
					{
						PostNext("抱歉！您目前所在城市尚未开通，二手房相关功能暂时不能使用!");
					}
					else if (body.Contains("资料补填"))
					{
						PostNext("请您登录易居网完善资料");
					}
					else
					{
						string message = null;
						if (!CrawlHelper.TrySubString(body, "javascript:alert('", "'", ref message))
						{
							message = StringResource.FormError;
						}
						PostNext(message);
					}
				}
			}
			else
			{
                // An empty page skips this item through DoNext.
                DoNext();
            }
		}

		/// <summary>
		/// Reads the account page resolved against sellUrl, takes the phone from the font element
		/// with class curPhone or, failing that, from the gArr['user_mobile'] script value, and
		/// lets CheckMobileNo compare it.
		/// </summary>
		private bool CheckMobile()
		{
			var url = GetContextUrl(sellUrl, "/user/baseinfo/");
			string body = PostHelper.DownloadString(url, _loginUrl);
			var curDoc = HtmlDocument.Create(body);
			foreach (var font in curDoc.GetElementsByTagName("font"))
			{
				if (font.CssClass == "curPhone")
				{
					oldMobile = font.Text.Trim();
					break;
				}
			}
			if (string.IsNullOrEmpty(oldMobile))
			{
				oldMobile = HouseHelper.Instance.GetValueByParamName(body, "gArr['user_mobile']", string.Empty);
			}
			return CheckMobileNo(oldMobile);
		}

		public override bool CheckLogin()
		{
			// The session counts as valid when the flat publish page still contains the title
			// label.
			return CheckLogin(GetUrlByType(HouseDataSubType.Flat), "房源标题");
		}

		/// <summary>
		/// Fills curPage from CurrentHouseData by walking every li of the form and matching its
		/// label text, sets fixed fields, posts, and then works through a chain of retries driven
		/// by the reply: quota full, property type mismatch, total price, rejected content,
		/// internal code. The else-if chain is order-dependent, since the first matching label
		/// wins: a label with both 小区 and 房龄 is skipped before the 房龄 branch, and 物业类型 is caught
		/// before the plain 物业 branch.
		/// </summary>
		private void WriteForm()
		{
			if (CurrentHouseData.SubType == HouseDataSubType.Villa)
			{
				// get_villa_flag is "0" for villas and "1" for every other subtype.
				curPage.SetValue("get_villa_flag", "0");
			}
			else
			{
				curPage.SetValue("get_villa_flag", "1");
			}
			var ele = curPage.GetFieldByName("down");
			if (ele != null)
			{
				ele.Checked = false;
			}
			foreach (var li in curPage.Form.GetElementsByTagName("li"))
			{
				// All kinds of spaces, tabs and newlines are removed so labels such as "房 龄" still
				// match; colons in the patterns are ASCII, so a label with a full-width colon only
				// matches the patterns without one.
				var text = li.Text.Replace(" ", "").Replace("\u00A0", "").Replace("\u3000", "").Replace("\n", "").Replace("\t", "");
				if (!string.IsNullOrEmpty(text))
				{
					// Rows with text but no input, select or textarea are plain labels and are
					// skipped.
					if (li.GetElementsByTagName("input").Count == 0
						&& li.GetElementsByTagName("select").Count == 0
						&& li.GetElementsByTagName("textarea").Count == 0)
					{
						continue;
					}
					if (text.Contains("小区") && text.Contains("房龄"))
					{
						continue;
					}
					else if (text.Contains("销售方式"))
					{
						var ipts = li.GetElementsByTagName("input");
						// The sale or rent radio is chosen by the text of its parent element.
						curPage.SelectedRadioByParentText(ipts[0], CurrentHouseData.DataType == HouseDataType.Sale ? "出售" : "出租");
					}
					else if (text.Contains("房龄") || text.Contains("建造年代:"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.HouseAge.ToString());
					}
					else if (text.Contains("房型:") || text.Contains("户型:") || text.Contains("户型"))
					{
						var ipts = li.GetElementsByTagName("input");
						// Room, living room and toilet counts are written only when there are at
						// least three inputs; a fourth input receives the balcony count.
						if (ipts.Count > 2)
						{
							curPage.SetFieldValue(ipts[0], CurrentHouseData.HouseType.RoomCount.ToString());
							curPage.SetFieldValue(ipts[1], CurrentHouseData.HouseType.OfficeCount.ToString());
							curPage.SetFieldValue(ipts[2], CurrentHouseData.HouseType.ToiletCount.ToString());
							if (ipts.Count > 3)
							{
								curPage.SetFieldValue(ipts[3], CurrentHouseData.HouseType.BalconyCount.ToString());
							}
						}
					}
					else if (text.Contains("房屋情况"))
					{
						// First select gets the subtype name, second the fitment, and a third,
						// when present, the orientation.
						var sels = li.GetElementsByTagName("select");
						string subTypeName = CurrentHouseData.SubTypeName;
						curPage.SetSelectByText(sels[0], subTypeName, 0);
						curPage.SetSelectByText(sels[1], CurrentHouseData.ShortGanjiFitmentType, 3);
						if (sels.Count > 2)
						{
							curPage.SetSelectByText(sels[2], CurrentHouseData.HouseOri, 1);
						}
					}
					else if (text.Contains("别墅情况"))
					{
						var sels = li.GetElementsByTagName("select");
						string subTypeName = CurrentHouseData.VillaData.BuildeType;
						curPage.SetSelectByText(sels[0], subTypeName, 0);
						curPage.SetSelectByText(sels[1], CurrentHouseData.ShortGanjiFitmentType, 3);
						if (sels.Count > 2)
						{
							curPage.SetSelectByText(sels[2], CurrentHouseData.HouseOri, 1);
						}
					}
					else if (text.Contains("厅结构"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectRadioByNextText(ipts[0], CurrentHouseData.VillaData.RoomType, 0);
					}
					else if (text.Contains("地下室类型"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectRadioByNextText(ipts[0], CurrentHouseData.VillaData.BasementType, 0);
						// Any basement size above zero also forces underroom_type to "3".
						if (CurrentHouseData.VillaData.BasementSize > 0)
						{
							curPage.SetValue("underroom_type", "3");
						}
					}
					else if (text.Contains("地下室面积"))
					{
						var ipts = li.GetElementsByTagName("input");
						// Villa extras are written as a flag and an amount: flag "2" when the
						// amount is above zero, otherwise "1"; a garden size of 0 gives garden=1
						// and garden_area=0.
						curPage.SetValue("underroom", (CurrentHouseData.VillaData.BasementSize > 0) ? "2" : "1");
						curPage.SetValue("underroom_area", CurrentHouseData.VillaData.BasementSize.ToString());
						if (CurrentHouseData.VillaData.BasementSize > 0)
						{
							curPage.SetValue("underroom_type", "3");
						}
					}
					else if (text.Contains("花园"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetValue("garden", (CurrentHouseData.VillaData.GardenSize > 0) ? "2" : "1");
						curPage.SetValue("garden_area", CurrentHouseData.VillaData.GardenSize.ToString());
					}
					else if (text.Contains("车库"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetValue("garage", (CurrentHouseData.VillaData.CarStoreCount > 0) ? "2" : "1");
						curPage.SetValue("garage_number", CurrentHouseData.VillaData.CarStoreCount.ToString());
					}
					else if (text.Contains("车位"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetValue("carport", (CurrentHouseData.VillaData.CarParkingPlace > 0) ? "2" : "1");
						curPage.SetValue("carport_number", CurrentHouseData.VillaData.CarParkingPlace.ToString());
					}
					else if (text.Contains("写字楼情况") || text.Contains("商铺情况"))
					{
						var sels = li.GetElementsByTagName("select");
                        curPage.SetSelectByText(sels[0], CurrentHouseData.ShortGanjiFitmentType, 3);
                        curPage.SetSelectByText(sels[1], CurrentHouseData.HouseOri, 1);
                    }
					else if (text.Contains("是否可注册:"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectRadioByNextText(ipts[0], "是", 0);
					}
					else if (text.Contains("分割:"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectRadioByNextText(ipts[0], CurrentHouseData.IsDivisi ? "是" : "否", 0);
					}
					else if (text.Contains("物业类型"))
					{
						var ipts = li.GetElementsByTagName("input");
						string type = null;
						// Flats are matched by the residential text 住宅, other subtypes by their
						// own name.
						if (CurrentHouseData.SubType == HouseDataSubType.Flat)
						{
							type = "住宅";
						}else{
							type = CurrentHouseData.SubTypeName;
						}
						curPage.SelectedRadioByParentText(ipts[0], type, 0);
					}
					else if (text.Contains("产权面积") || text.Contains("面积:") || text.Contains("建筑面积") || text.Contains("出租面积"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.BuildArea.ToString());
					}
					else if (text.Contains("写字楼等级"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectedRadioByParentText(ipts[0], CurrentHouseData.OfficeData.PropertyGrade);
					}
					else if (text.Contains("物业"))
					{
						var ipts = li.GetElementsByTagName("input");
						if (ipts.Count > 0)
						{
							// The property fee is matched as the text of a radio's parent element.
							curPage.SelectedRadioByParentText(ipts[0], CurrentHouseData.PropFee.ToString());
						}
					}
					else if (text.Contains("可注册"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectedRadioByParentText(ipts[0], "是");
					}
					else if (text.Contains("楼层"))
					{
						// The first input gets the unit's floor and the second the building's
						// floor count.
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
						curPage.SetFieldValue(ipts[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
					}
					else if (text.Contains("地上层数"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
					}
					else if (text.Contains("朝向:"))
					{
						var ipts = li.GetElementsByTagName("input");
						if (ipts.Count > 0)
						{
							curPage.SelectedRadioByParentText(ipts[0], CurrentHouseData.ShortHouseOri);
						}
					}
					else if (text.Contains("出租说明"))
					{
						var sels = li.GetElementsByTagName("select");
						curPage.SetSelectByText(sels[0], CurrentHouseData.RentData.RentTypeString, 1);
						curPage.SetSelectByText(sels[1], CurrentHouseData.RentData.Room, 1);
						curPage.SetSelectByText(sels[2], CurrentHouseData.RentData.Restrict, 1);

					}
					else if (text.Contains("付款方式"))
					{
						var sels = li.GetElementsByTagName("select");
						string temp = null;
						// PayNum maps by range: 12 or more to 年付, 6 to 11 to 半年付, 3 to 5 to 季付,
						// exactly 1 to 月付, and anything else, such as 0 or 2, to 面议.
						if (CurrentHouseData.RentData.Payment.PayNum >= 12)
						{
							temp = "年付";
						}
						else if (CurrentHouseData.RentData.Payment.PayNum >= 6)
						{
							temp = "半年付";
						}
						else if (CurrentHouseData.RentData.Payment.PayNum >= 3)
						{
							temp = "季付";
						}
						else if (CurrentHouseData.RentData.Payment.PayNum == 1)
						{
							temp = "月付";
						}
						else
						{
							temp = "面议";
						}
						curPage.SetSelectByText(sels[0], temp, 1);
						string temp1 = string.Empty;
						// Only deposits of 1, 2 or 3 months have a text; any other number selects
						// 面议.
						int dephNum = CurrentHouseData.RentData.Payment.DepositNum;
						if (dephNum == 3)
						{
							temp1 = "三月租金";
						}
						else if (dephNum == 2)
						{
							temp1 = "二月租金";
						}
						else if (dephNum == 1)
						{
							temp1 = "一月租金";
						}
						else
						{
							temp1 = "面议";
						}
						curPage.SetSelectByText(sels[1], temp1, 1);
					}
					else if (text.Contains("核验编号"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.CheckCode);
					}
					else if (text.Contains("核验公司"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.CheckCompany);
					}
					else if (text.Contains("委托编号"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.RentData.YjhTitle);
					}
					else if (text.Contains("可看房时间"))
					{
						var sels = li.GetElementsByTagName("select");
						// Only the second select of the viewing-time row is set, to the
						// appointment option.
						curPage.SetSelectByText(sels[1], "预约", 2);
					}
					else if (text.Contains("推荐行业:"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectedCheckboxByNextText(ipts[0], CurrentHouseData.ShopData.AimOperastion);
					}
					else if (text.Contains("房屋配套") || text.Contains("基础设施") || text.Contains("配套设置"))
					{
						var ipts = li.GetElementsByTagName("input");
						// The general facility list is ticked first, then the subtype's own list
						// on the same checkbox group.
						curPage.SelectedCheckboxByParentText(ipts[0], CurrentHouseData.RentData.HouseHave, false);
						if (CurrentHouseData.SubType == HouseDataSubType.Office)
						{
							curPage.SelectedCheckboxByParentText(ipts[0], CurrentHouseData.OfficeData.BaseService, false);
						}
						else if (CurrentHouseData.SubType == HouseDataSubType.Shop)
						{
							curPage.SelectedCheckboxByParentText(ipts[0], CurrentHouseData.ShopData.BaseService, false);
						}
						else if(CurrentHouseData.SubType == HouseDataSubType.Villa){
							curPage.SelectedCheckboxByParentText(ipts[0], CurrentHouseData.VillaData.HaveList, false);
						}
					}
					else if (text.Contains("租贷方式") || text.Contains("出租方式"))
					{
						// The rent type is a radio group on some pages and a pair of selects on
						// others; the selects also receive the tenant restriction.
						var ipts = li.GetElementsByTagName("input");
						if (ipts.Count > 0)
						{
							curPage.SelectedRadioByParentText(ipts[0], CurrentHouseData.RentData.RentTypeString);
						}
						else
						{
							var sels = li.GetElementsByTagName("select");
							curPage.SetSelectByText(sels[0], CurrentHouseData.RentData.RentTypeString, 1);
							curPage.SetSelectByText(sels[1], CurrentHouseData.RentData.Restrict, 1);
						}
					}
					else if (text.Contains("产权性质"))
					{
						var sels = li.GetElementsByTagName("select");
						curPage.SetSelectByValue(sels[0], CurrentHouseData.Jyxz, 1);
					}
					else if (text.Contains("付款要求"))
					{
						var sels = li.GetElementsByTagName("select");
						curPage.SetSelectByValue(sels[0], CurrentHouseData.RentData.Payment.PayNum.ToString(), 1);
						curPage.SetSelectByValue(sels[1], CurrentHouseData.RentData.Payment.DepositNum.ToString(), 1);
					}
					else if (text.Contains("性别要求"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SelectedRadioByParentText(ipts[0], CurrentHouseData.RentData.Restrict);
					}
					else if (text.Contains("商铺类型"))
					{
						SelectRadio(li, CurrentHouseData.ShopData.Type, 0);
					}
					else if (text.Contains("写字楼类型"))
					{
						SelectRadio(li, CurrentHouseData.OfficeData.Type, 0);
					}
					else if (text.Contains("写字楼级别"))
					{
						SelectRadio(li, CurrentHouseData.OfficeData.PropertyGrade, 0);
					}
					else if (text.Contains("租金:") || text.Contains("价格:") || text.Contains("总价:") || text.Contains("总价") || text.Contains("租金") || text.Contains("售价:"))
					{
						var ipts = li.GetElementsByTagName("input");
						curPage.SetFieldValue(ipts[0], CurrentHouseData.Price.ToString());
					}
					else if (text.Contains("内部编号"))
					{
						var ipts = li.GetElementsByTagName("input");
						// HouseCode is preferred over UserDefineCode, and every non-digit is
						// stripped, so "A-102B" is sent as "102"; an empty code leaves the field
						// as the page had it.
						string no = string.IsNullOrEmpty(CurrentHouseData.HouseCode) ? CurrentHouseData.UserDefineCode : CurrentHouseData.HouseCode;
						if (!string.IsNullOrEmpty(no))
						{
							Regex reg = new Regex(@"\D+");
							no = reg.Replace(no, "");
							curPage.SetFieldValue(ipts[0], no);
						}
					}
					else if (text.Contains("特色标签"))
					{
						string tag = string.Empty;
						List<string> tags = null;
						// Tags come from the comma-separated Traffic text or, when that is empty
						// and the house is over five years old, from two fixed age tags. Each tag
						// takes the v attribute of the first link whose text contains it, and the
						// values are joined with commas: tags matching links with v="3" and v="7"
						// give newtag "3,7".
						if (!string.IsNullOrEmpty(CurrentHouseData.Traffic))
						{
							tags = new List<string>(CurrentHouseData.Traffic.Split(','));
						}
						else if (CurrentHouseData.IsOverFiveYear)
						{
							tags = new List<string>(new string[] { "二年", "五年" });
						}
						if (tags != null)
						{
							var lis = li.GetElementsByTagName("a");
							foreach (var t in tags)
							{
								foreach (var a in lis)
								{
									if (CrawlHelper.ContainsString(a.Text, t))
									{
										var val = a.GetAttributeString("v", string.Empty);
										if (!string.IsNullOrEmpty(val))
										{
											tag += val + ",";
										}
										break;
									}
								}
							}
							if (!string.IsNullOrEmpty(tag))
							{
								tag = tag.Substring(0, tag.Length - 1);
								curPage.SetValue("newtag", tag);
							}
						}
					}
					else if (text.Contains("房源标题"))
					{
						var ipts = li.GetElementsByTagName("input");
						// The title input is limited to 35 characters by HouseHelper.SubString,
						// while the housetitle field below gets the full title.
						curPage.SetFieldValue(ipts[0], HouseHelper.SubString(CurrentHouseData.Title, 35));
					}
					else if (text.Contains("房源描述"))
					{
						var ipts = li.GetElementsByTagName("textarea");
					}
				}
			}
			// These fixed fields are set after the loop, so they override anything the loop wrote
			// under the same names.
			curPage.SetValue("price", CurrentHouseData.Price.ToString());
			curPage.SetValue("floor", CurrentHouseData.HouseFloor.ProFloor.ToString());
			curPage.SetValue("total_floor", CurrentHouseData.HouseFloor.FloorNum.ToString());
			curPage.SetValue("housetitle", CurrentHouseData.Title);
			curPage.SetValue("check_title", "on");
			curPage.SetValue("third_flag", "2");
			curPage.SetValue("price", CurrentHouseData.Price.ToString());
			// Links to other sites are stripped from the description before the first submission.
			var content = ClearErrorLink(CurrentHouseData.Content);
			curPage.SetValue("house_desc", content);

			var postUrl = "/house/save/?pro=1&toupload=1&rz=0&rztype=";
			if (string.IsNullOrEmpty(postUrl) || postUrl == "?")
			{
				postUrl = CurUrl;
			}
			else
			{
				postUrl = GetContextUrl(CurUrl, postUrl);
			}
			string body = null;
			// Fixed 15-second pause before submitting.
			Thread.Sleep(15000);
			
			// When the form has several propertype fields, they are collapsed into one holding the
			// second field's value.
			var list = curPage.GetFieldsByName("propertype");
			if (list != null && list.Count > 1)
			{
				curPage.Remove("propertype");
				curPage.SetValue("propertype", list[1].FieldValue);
			}
			
			if (CurrentHouseData.DataType == HouseDataType.Sale)
			{
				curPage.SetValue("downtype", "1");
				curPage.SetValue("downtax", "0");
				curPage.SetValue("downrate", "30");
			}
			curPage.SetValue("atype", "1");
			// When the publish page itself has a picture section, stale picture fields and a few
			// others are removed, propertype is reset from the page URL, and pictures are uploaded
			// without a separate post; each upload adds its own fields to curPage, so they go out
			// with this submission.
			if (curHtml.Contains("上传图片") || curHtml.Contains("房源图片"))
			{
				curPage.Remove("pixdata_fx[picid][]");
				curPage.Remove("pixdata_fx[fromtype][]");
				curPage.Remove("pixdata_fx[pictype][]");
				curPage.Remove("pixdata_fx[pictxt][]");
				curPage.Remove("pixdata_fx[picmd5][]");
				curPage.Remove("pixdata_fx[s][]");
				curPage.Remove("pixdata_fx[h][]");
				curPage.Remove("pixdata_xq[picid][]");
				curPage.Remove("pixdata_xq[fromtype][]");
				curPage.Remove("pixdata_xq[pictype][]");
				curPage.Remove("pixdata_xq[pictxt][]");
				curPage.Remove("pixdata_xq[picmd5][]");
				curPage.Remove("pixdata_xq[s][]");
				curPage.Remove("pixdata_xq[h][]");
				curPage.Remove("third_flag");
				curPage.Remove("afee");
				curPage.Remove("downrate");
				curPage.Remove("downpay");
				curPage.SetValue("propertype", HouseHelper.Instance.GetUrlParamByName(CurUrl, "propertype"));
				UploadImages(false);
			}
			curPage.SetValue("look_time", "1");
			
			// The submission goes to the form's action resolved against CurUrl, replacing the URL
			// built above.
			postUrl = curPage.Form.GetAttributeString("action", string.Empty);
			postUrl = GetContextUrl(CurUrl, postUrl);
			
			// These run for every trade type and after the sale block, so downrate is always "30"
			// and downtax always empty in the submission.
			curPage.Remove("down");
			curPage.SetValue("downrate", "30");
			curPage.SetValue("downtax", "");
			var header = new Dictionary<string, string>();
			header["Accept"] = "application/json, text/javascript, */*; q=0.01";
			header["X-Requested-With"] = "XMLHttpRequest";
			PostHelper.BrowseModel.KeepAlive = true;
			string ret = string.Empty;
			string msg = null;
			Byte[] bytes = null;
			curPage.SetValue("pub", "1");
			// Posted as an XHR expecting JSON; the reply bytes are decoded as GBK, and when no
			// bytes come back ret stays empty.
			PostHelper.UploadData(new Uri(postUrl), CurUrl, curPage, header, HttpMethod.POST, ref bytes, ref msg);
			if (bytes != null)
			{
				ret = System.Text.Encoding.GetEncoding("gbk").GetString(bytes);
			}
			PostHelper.BrowseModel.KeepAlive = false;
			var error = GetErrorMsg(ret);
			// A quota reply triggers AutoDelete, a random 30 to 45 second wait and one
			// resubmission of the same form.
			if (ret.Contains("Maximum number") || error.Contains("Maximum number"))
			{
				AutoDelete();
				Thread.Sleep(_ran.Next(30000, 45000));
				PostHelper.UploadData(new Uri(postUrl), CurUrl, curPage, header, HttpMethod.POST, ref bytes, ref msg);
				if (bytes != null)
				{
					ret = System.Text.Encoding.GetEncoding("gbk").GetString(bytes);
				}
				PostHelper.BrowseModel.KeepAlive = false;
				error = GetErrorMsg(ret);
			}
			
			// On a property type mismatch, the type named after 小区类型为“ in the message is selected
			// in the propertype field and the form is posted again.
			if (!string.IsNullOrEmpty(error) && error.Contains("物业类型不匹配"))
			{
				var propField = curPage.GetFieldByName("propertype");
				string newVal = string.Empty;
				if (CrawlHelper.TrySubString(error, "小区类型为“", "”", ref newVal))
				{
					curPage.SetSelectByText(propField.Ele, newVal, 0);
				}
				PostHelper.PostForm(new Uri(postUrl), CurUrl, curPage, null, ref ret, Encoding.GetEncoding("gbk"));
				error = GetErrorMsg(ret);
			}
			
			if (error.Contains("正确填写总价"))
			{

				// The price is raised to the area times the community's lowest unit price plus
				// 0.01, with two decimals: 90 × (1.2 + 0.01) gives "108.90".
				curPage.SetValue("price", (CurrentHouseData.BuildArea * (minPrice + 0.01)).ToString("F2"));
				PostHelper.PostForm(new Uri(postUrl), CurUrl, curPage, null, ref ret, Encoding.GetEncoding("gbk"));
				error = GetErrorMsg(ret);
			}

			// A script alert or a rejected-content message leads to another try with the
			// description passed through ScriptClear.CleanWord; an empty result or an exception
			// falls back to the link-cleaned text.
			if ((!string.IsNullOrEmpty(ret) && ret.StartsWith("<script>alert('"))
				|| (!string.IsNullOrEmpty(error) && (error.Contains("不支持的代码") || error.Contains("参数非法") || error.Contains("不合法字符") || error.Contains("危害平台安全"))))
			{//不支持的代码
				//清除其它网站链接
				content = ClearErrorLink(CurrentHouseData.Content);

				try
				{
					//清除敏感字符
					string cleanStr = ScriptClear.CleanWord(content);
					if (string.IsNullOrEmpty(cleanStr)) {
						cleanStr = content;
					}
					curPage.SetValue("house_desc", cleanStr);
				}
				catch (Exception ex)
				{
					LogManager.Error(Tag + "CleanWord", ex);
					curPage.SetValue("house_desc", content);
				}
				PostHelper.PostForm(new Uri(postUrl), CurUrl, curPage, null, ref ret, Encoding.GetEncoding("gbk"));
			}

			error = GetErrorMsg(ret);
			// An internal-code error resends the code in housecode with its non-digits kept.
			if (error.Contains("内部编号"))
			{
				string no = string.IsNullOrEmpty(CurrentHouseData.HouseCode) ? CurrentHouseData.UserDefineCode : CurrentHouseData.HouseCode;
				curPage.SetValue("housecode", no);
				PostHelper.PostForm(new Uri(postUrl), CurUrl, curPage, null, ref ret, Encoding.GetEncoding("gbk"));
				error = GetErrorMsg(ret);
			}

			// Price errors are prefixed with the community's average price when one was found.
			if (!string.IsNullOrEmpty(error) && error.Contains("总价") && AvgPrice > 0)
			{
				error = "该小区均价为:" + AvgPrice + "，" + error;
			}

			ret = CrawlHelper.ConvertUnionToGB2312(ret);
			// Second try for rejected content: <br> and <p> become line breaks, </p> is dropped,
			// only inner text is kept and line breaks are turned back into <br />, so
			// "<p>A</p><p>B</p>" becomes "A<br />B".
			if ((!string.IsNullOrEmpty(ret) && ret.StartsWith("<script>alert('"))
				|| (!string.IsNullOrEmpty(error) && (error.Contains("不支持的代码") || error.Contains("参数非法") || error.Contains("不合法字符") || error.Contains("危害平台安全"))))
			{//不支持的代码
				//避免错误字符
				var reg1 = new Regex(@"<br>|<p>", RegexOptions.IgnoreCase);
				var temp = reg1.Replace(CurrentHouseData.Content, "\r\n");
				var reg2 = new Regex(@"</p>", RegexOptions.IgnoreCase);
				temp = reg2.Replace(temp, string.Empty);
				temp = HouseHelper.Instance.GetInnerText(temp).Trim();
				curPage.SetValue("house_desc", temp.Replace("\r\n", "<br />"));
				PostHelper.PostForm(new Uri(postUrl), CurUrl, curPage, null, ref ret, Encoding.GetEncoding("gbk"));
			}

			if (!string.IsNullOrEmpty(ret))
			{
				// A picture page means the listing was accepted but needs images: the page becomes
				// curPage, the upload path and CityId are read from its script once, and after a
				// 10-second pause UploadImages(true) uploads and then calls PostImageInfo.
				if (ret.Contains("发布房源图片"))
				{
					CurUrl = PostHelper.Url;
					curPage = HousePostWebPage.Create(ret);
					if (string.IsNullOrEmpty(uploadPath))
					{
						if (CrawlHelper.TrySubString(ret, "'action':'/", "&pictype=", ref uploadPath))
						{
							uploadPath = "/" + uploadPath.Replace("'", "").Trim();
							CityId = HouseHelper.Instance.GetUrlParamByName(uploadPath, "client_citycode");
						}
					}
					curHtml = ret;
					Thread.Sleep(10000);
					UploadImages(true);
				}
				else if (ret.Contains("发布成功") || ret.Contains("房源已保存至待发布列表") || ret.Contains("\"status\":1"))
				{
					// On success, the trade type's list page is loaded with order=7 and the first
					// listing link on it gives the detail URL and id.
					var desc = curPage.GetFieldByName("house_desc").FieldValue;
					string url = string.Empty;
					ret = CrawlHelper.ConvertUnionToGB2312(ret);
					if (!CrawlHelper.TrySubString(ret, "\"hrefurl\":\"", "\"", ref url))
					{
						if (CurrentHouseData.DataType == HouseDataType.Sale)
						{
							url = "/house/?tradetype=1";
						}
						else
						{
							url = "/house/?tradetype=2";
						}
						if (ret.Contains("房源已保存至待发布列表"))
						{
							if (CurrentHouseData.DataType == HouseDataType.Sale)
							{
								url = "/house/?tradetype=3";
							}
							else
							{
								url = "/house/?tradetype=4";
							}
						}
					}
					else
					{
						url = url.Replace("\\", "");
					}
					if (CurrentHouseData.DataType == HouseDataType.Sale)
					{
						url = "/house/sale/?htype=2";
					}
					else
					{
						url = "/house/rent?htype=2";
					}
					url = GetContextUrl(CurUrl, url + "&propertype=&sinaid=&price=&keyword=&search=&order=7");
					ret = PostHelper.DownloadString(url, url);
					var doc = HtmlDocument.Create(ret);
					string detailUrl = string.Empty;
					string id = string.Empty;
					// The first try reads window.open targets in onclick attributes and takes the
					// id after the last slash; the fallback reads href links to /detail/ and takes
					// the id query parameter.
					foreach (var a in doc.GetElementsByTagName("a"))
					{
						var temp = a.GetAttributeString("onclick", string.Empty);
						if (temp.Contains("/detail/") && temp.Contains("window.open("))
						{
							CrawlHelper.TrySubString(temp, "window.open('", "'", ref detailUrl);
							var index = detailUrl.LastIndexOf("/");
							id = detailUrl.Substring(index + 1);
							break;
						}
					}
					if (string.IsNullOrEmpty(id))
					{
						foreach (var a in doc.GetElementsByTagName("a"))
						{
							var temp = a.GetAttributeString("href", string.Empty);
							if (temp.Contains("/detail/"))
							{
								detailUrl = GetContextUrl(CurUrl, temp);
								id = HouseHelper.Instance.GetUrlParamByName(detailUrl, "id");
								break;
							}
						}
					}
					// Protocol-relative links get an http: prefix.
					if (detailUrl.StartsWith("//"))
					{
						detailUrl = "http:" + detailUrl;
					}
					// The new listing id is posted to /house/up with act=1 before success is
					// reported with the detail URL and id.
					var upUrl = GetContextUrl(CurUrl, "/house/up");
					HousePostWebPage page = new HousePostWebPage();
					page.SetValue("houseid", id);
					page.SetValue("act", "1");
					PostHelper.PostForm(upUrl, page, ref ret);
					ItemPostStop(HousePostStatus.Create(true, detailUrl, id));
				}
				else if (ret.Contains("参数非法"))
				{
					curPage.SetValue("house_desc", CurrentHouseData.ContentText.Replace("\n", "<br />"));
					PostHelper.UploadData(postUrl, CurUrl, curPage, null, ref ret);
					if (!string.IsNullOrEmpty(ret))
					{
						if (ret.Contains("发布房源图片"))
						{
							CurUrl = PostHelper.Url;
							curPage = HousePostWebPage.Create(ret);
							if (string.IsNullOrEmpty(uploadPath))
							{
								if (CrawlHelper.TrySubString(ret, "'action':'/", "&pictype=", ref uploadPath))
								{
									uploadPath = "/" + uploadPath.Replace("'", "").Trim();
									CityId = HouseHelper.Instance.GetUrlParamByName(uploadPath, "client_citycode");
								}
							}
							curHtml = ret;
							UploadImages(true);
						}
						else
						{
							PostNextHouse(ret, "WriteForm 3");
						}
					}
					else
					{
						DoNext();
					}
				}
				else
				{
					// Any other reply is logged and turned into a user message by PostNextHouse.
					PostNextHouse(ret, "WriteForm");
				}
			}
			else
			{
				DoNext();
			}
		}

		/// <summary>
		/// Sets a radio group drawn as span elements, each holding an i element whose data-v
		/// attribute is the value to submit. An exact trimmed text match is tried first, then
		/// CrawlHelper.ContainsString, then the span at defIndex, where -1 means the last one; the
		/// chosen data-v is written to the row's first input.
		/// </summary>
		private void SelectRadio(HtmlElement li, string value, int defIndex)
		{
			var spans = li.GetElementsByTagName("span");
			string val = string.Empty;
			foreach (var span in spans)
			{
				if (span.Text.Trim() == value)
				{
					val = span.GetElementsByTagName("i")[0].GetAttributeString("data-v", string.Empty);
					break;
				}
			}
			if (string.IsNullOrEmpty(val))
			{
				foreach (var span in spans)
				{
					if (CrawlHelper.ContainsString(span.Text.Trim(), value))
					{
						val = span.GetElementsByTagName("i")[0].GetAttributeString("data-v", string.Empty);
						break;
					}
				}
			}
			if (string.IsNullOrEmpty(val))
			{
				var index = defIndex;
				if (index == -1)
				{
					index = spans.Count - 1;
				}
				val = spans[index].GetElementsByTagName("i")[0].GetAttributeString("data-v", string.Empty);
			}
			curPage.SetFieldValue(li.GetElementsByTagName("input")[0], val);
		}

		/// <summary>
		/// Removes a fixed set of domain fragments, the word select in any case, exact-case return
		/// and none, a full-width select, and every anchor element along with its text, so 'see
		/// &lt;a href="x"&gt;here&lt;/a&gt; now' becomes 'see  now'. The patterns are regular
		/// expressions, so each unescaped dot matches any single character.
		/// </summary>
		private string ClearErrorLink(string text)
		{
			Regex reg = new Regex(@".58.com", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@".ganji.com", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@".sina.com", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@".taobao.com", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@".anjuke.com", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@".sylerio.", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@".soufun.", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			reg = new Regex(@"select", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "").Replace("return", "").Replace("none", "").Replace("ｓｅｌｅｃｔ", string.Empty);
			reg = new Regex(@"(<a ([^>]*?)>)(.*?)(</a>)", RegexOptions.IgnoreCase);
			text = reg.Replace(text, "");
			return text;
		}

		/// <summary>
		/// Posts the picture page form to its action, or to the default release URL when the action
		/// is "#", after a 20-second pause. On success the first link whose href contains the view
		/// path, or whose text contains 查看房源 whatever its href (&amp;&amp; binds tighter than ||),
		/// gives the detail URL and the id after its last slash.
		/// </summary>
		private void PostImageInfo()
		{
			string body = null;
			var url = curPage.Form.GetAttributeString("action", string.Empty);
			if (url == "#")
			{
				url = "/house/release/?rz=0&rztype=&pub=1";
			}
			url = GetContextUrl(CurUrl, url);
			Thread.Sleep(20000);
			PostHelper.PostForm(url, CurUrl, curPage, null, ref body);
			if (!string.IsNullOrEmpty(body))
			{
				if (body.Contains("房源发布成功"))
				{
					curDoc = HtmlDocument.Create(body);
					string detailUrl = string.Empty;
					string id = string.Empty;
					foreach (var a in curDoc.GetElementsByTagName("a"))
					{
						var href = a.GetAttributeString("href", string.Empty);
						if (!string.IsNullOrEmpty(href) && href.IndexOf(".eju.com/view/", StringComparison.InvariantCultureIgnoreCase) > -1
							|| a.Text.Contains("查看房源"))
						{
							detailUrl = href;
							id = href.Substring(href.LastIndexOf('/') + 1);
							break;
						}
					}
					// "/opt." is replaced by "/" in the reported detail URL.
					ItemPostStop(HousePostStatus.Create(true, detailUrl.Replace("/opt.", "/"), id));
				}
				else
				{
					PostNextHouse(body, "PostImageInfo");
				}
			}
			else
			{
				PostNext("请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		/// <summary>
		/// Looks for the error text in the des value first, then in msg (decoded once more), then
		/// through GetValueByParamName; the first one found wins.
		/// </summary>
		private string GetErrorMsg(string body)
		{
			string result = null;
			body = CrawlHelper.ConvertUnionToGB2312(body);
			if (!CrawlHelper.TrySubString1(body, "\"des\":\"", "\"", ref result))
			{
				if (CrawlHelper.TrySubString1(body, "\"msg\":\"", "\"", ref result))
				{
					result = CrawlHelper.ConvertUnionToGB2312(result);
				}
				else
				{
					result= HouseHelper.Instance.GetValueByParamName(body, "msg", string.Empty);
				}
			}
			return result;
		}

		/// <summary>
		/// When the reply has no message, or one that mentions 修改个人, the text of the first p with
		/// class p1 or, failing that, the first div with class info is used; the reply is logged
		/// with the caller's label either way.
		/// </summary>
		private void PostNextHouse(string body, string index)
		{
			var message = GetErrorMsg(body);
			if (string.IsNullOrEmpty(message) || message.Contains("修改个人"))
			{
				HtmlDocument doc = HtmlDocument.Create(body);
				foreach (var p in doc.GetElementsByTagName("p"))
				{
					if (p.CssClass == "p1")
					{
						message = p.Text.Trim();
						break;
					}
				}
				if (string.IsNullOrEmpty(message))
				{
					foreach (var d in doc.GetElementsByTagName("div"))
					{
						if (d.CssClass == "info")
						{
							message = d.Text.Trim();
							break;
						}
					}
				}
			}
			LogManager.Error(Tag + "WriteForm " + index + ":" + body);
			PostNext(message);
		}

		public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
		{
			// The callback is stored for SubmitLogin, which calls and clears it once the login
			// outcome is known.
			InputImageCodeCallbackHandler = callback;
			SubmitLogin(imageCode);
		}

		private void GetAreaInfo()
		{
			curAreaName = CurrentHouseData.AreaName;
			GetAreaInfo(curAreaName);
		}

		/// <summary>
		/// Queries the community search with the typed name, the propertype of CurUrl, a random
		/// cache-busting value and tradetype=1 for both trade types. Rows in data can be arrays or
		/// objects keyed "0" to "11"; an exact name match is used, otherwise the first row. The two
		/// shapes map columns differently: array rows take district, block and site from 3, 4 and 2
		/// and the id from 0, object rows from "2", "3" and "1" with the id from "4". Any exception
		/// ends the item with StringResource.AreaError without filling the form.
		/// </summary>
		private void GetAreaInfo(string areaName)
		{
			var fromUrl = CurUrl;
			var areaUrl = GetContextUrl(fromUrl, "/ajax/getcommunity?tradetype=1&propertype=" + HouseHelper.Instance.GetUrlParamByName(CurUrl, "propertype")
				+ "&_=" + _ran.Next().ToString() + "&key=" + areaName);
			var body = PostHelper.DownloadString(areaUrl, CurUrl);
			var matched = false;
			if (!string.IsNullOrEmpty(body))
			{
				try
				{
					body = CrawlHelper.ConvertUnionToGB2312(body);
					// A reply that does not decode to a Hashtable makes ht null, and the resulting
					// exception is handled by the catch below.
					Hashtable ht = JSON.JsonDecode(body) as Hashtable;
					ArrayList list = null;
					if (ht.ContainsKey("data"))
					{
						list = ht["data"] as ArrayList;
					}
					if (list != null && list.Count > 0)
					{
						ArrayList para = list[0] as ArrayList;
						if (para != null)
						{
							foreach (object o in list)
							{
								ArrayList itm = o as ArrayList;
								if (itm[0].ToString() == CurrentHouseData.AreaName)
								{
									matched = true;
									WriteAreaInfo(itm[0].ToString(), itm[3].ToString(), itm[4].ToString(), itm[2].ToString(),
												itm[0].ToString(), itm[5].ToString(), itm[8].ToString(),
												itm[9].ToString(), itm[10].ToString(), itm[11].ToString(), itm[6].ToString());
									break;
								}
							}
							if (!matched)
							{
								WriteAreaInfo(para[0].ToString(), para[3].ToString(), para[4].ToString(), para[2].ToString(),
											para[0].ToString(), para[5].ToString(), para[8].ToString(),
											para[9].ToString(), para[10].ToString(), para[11].ToString(), para[6].ToString());
								matched = true;
							}
						}
						else
						{
							Hashtable ht1 = list[0] as Hashtable;
							if (ht1 != null)
							{
								foreach (object o in list)
								{
									ht1 = o as Hashtable;
									if (ht1["0"].ToString() == CurrentHouseData.AreaName)
									{
										WriteAreaInfo(ht1["0"].ToString(), ht1["2"].ToString(), ht1["3"].ToString(), ht1["1"].ToString(),
													ht1["4"].ToString(), ht1["5"].ToString(), ht1["8"].ToString(),
													ht1["9"].ToString(), ht1["10"].ToString(), ht1["11"].ToString(), ht1["6"].ToString());
										matched = true;
										break;
									}
								}
								if (!matched)
								{
									ht1 = list[0] as Hashtable;
									WriteAreaInfo(ht1["0"].ToString(), ht1["2"].ToString(), ht1["3"].ToString(), ht1["1"].ToString(),
													ht1["4"].ToString(), ht1["5"].ToString(), ht1["8"].ToString(),
													ht1["9"].ToString(), ht1["10"].ToString(), ht1["11"].ToString(), ht1["6"].ToString());
									matched = true;
								}
							}
						}
					}
				}
				catch (Exception ex)
				{//无查找结果
					LogManager.Error("SinaSylerioAreaInfo.GetArea", ex, body);
					PostNext(StringResource.AreaError);
					return;
				}
			}

			if (!matched)
			{
				// With no usable rows, the house's own data is written: name cut to 25 characters,
				// zero prices and empty id and ranges.
				WriteAreaInfo(CrawlHelper.SubString(CurrentHouseData.AreaName, 25), CurrentHouseData.Wymc, CurrentHouseData.CommName, CurrentHouseData.Address, "", "", "0", "0", "", "", "");
			}
			// WriteForm runs only after the community fields are in place, because its price retry
			// reads minPrice and AvgPrice.
			WriteForm();
		}

		/// <summary>
		/// Writes the community fields (district and block under two names each) and keeps the
		/// average price and the lowest unit price for WriteForm.
		/// </summary>
		private void WriteAreaInfo(string communityname, string viewdistrict, string viewblock, string housesite, string communityid,
			string sinaId, string communityPrice, string avgprice, string upPriceRange, string downPriceRange, string complete)
		{
			curPage.SetValue("communityname", communityname);
			curPage.SetValue("district", viewdistrict);
			curPage.SetValue("block", viewblock);
			curPage.SetValue("district1", viewdistrict);
			curPage.SetValue("block1", viewblock);
			curPage.SetValue("housesite", housesite);
			curPage.SetValue("sina_id", sinaId);
			curPage.SetValue("communityPrice", communityPrice);
			curPage.SetValue("avgprice", avgprice);
			float.TryParse(avgprice, out AvgPrice);
			// The lowest price is the first part of upPriceRange split on '|': "1.5|3.0" gives
			// 1.5, and an empty range gives 0.
			string[] sourceStrArray = upPriceRange.Split('|');
			
			float.TryParse(sourceStrArray[0], out minPrice);
			curPage.SetValue("upPriceRange", upPriceRange);
			curPage.SetValue("downPriceRange", downPriceRange);
			curPage.SetValue("complete", complete);
		}

		/// <summary>
		/// Collects at most 8 ordinary pictures, all floor-plan pictures and at most 5 community
		/// pictures; 10, 2 and 7 give 8 + 2 + 5 = 15 uploads. When none are collected, AllImages is
		/// used instead. With isPost true, PostImageInfo submits the form after the uploads.
		/// </summary>
		private void UploadImages(bool isPost)
		{
			var images = new List<HouseImage>();
			if (CurrentHouseData.Images != null && CurrentHouseData.Images.Count > 0)
			{
				if (CurrentHouseData.Images.Count > 8)
				{
					images = CurrentHouseData.Images.GetRange(0, 8);
				}
				else
				{
					images.AddRange(CurrentHouseData.Images);
				}
			}
			if (CurrentHouseData.HouseTypeImages != null && CurrentHouseData.HouseTypeImages.Count > 0)
			{
				images.AddRange(CurrentHouseData.HouseTypeImages);
			}
			if (CurrentHouseData.AreaImages != null && CurrentHouseData.AreaImages.Count > 0)
			{
				if (CurrentHouseData.AreaImages.Count > 5)
				{
					images.AddRange(CurrentHouseData.AreaImages.GetRange(0, 5));
				}
				else
				{
					images.AddRange(CurrentHouseData.AreaImages);
				}
			}

			// The user id is looked up once from the cuid, agentid or u field, in that order.
			if (string.IsNullOrEmpty(userId))
			{
				var cuid = curPage.GetFieldByName("cuid");
				if (cuid != null)
				{
					userId = cuid.FieldValue;
				}
				else
				{
					var agentid = curPage.GetFieldByName("agentid");
					if (agentid != null)
					{
						userId = agentid.FieldValue;
					}
					else
					{
						var u = curPage.GetFieldByName("u");
						if (u != null)
						{
							userId = u.FieldValue;
						}
					}
				}
			}
			if (images.Count == 0)
			{
				images = CurrentHouseData.AllImages;
			}
			foreach (var img in images)
			{
				UploadImage(img);
			}
			if (isPost)
			{
				PostImageInfo();
			}
		}

		/// <summary>
		/// Keeps letters, digits, '-', '_', '\' and '.', and replaces every other character with
		/// Uri.HexEscape, so "a b" becomes "a%20b"; null gives an empty string.
		/// </summary>
		private string Escape(string str)
		{
			if (str == null) return string.Empty;

			StringBuilder sb = new StringBuilder();
			int len = str.Length;
			for (int i = 0; i != len; ++i)
			{
				char ch = str[i];
				if (Char.IsLetterOrDigit(ch) || ch == '-' || ch == '_' || ch == '\\' || ch == '.')
					sb.Append(ch);
				else
					sb.Append(Uri.HexEscape(ch));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Uploads one picture to /upload/index and, on success, adds the picture's fields to
		/// curPage. pictype is "xq" for community pictures, "fx" for floor plans and "sn" for
		/// ordinary ones; any other type leaves it null.
		/// </summary>
		private void UploadImage(HouseImage img)
		{
			var url = GetContextUrl(CurUrl, "/upload/index");
			string pictype = null;
			switch (img.ImageType)
			{
				case HouseImageEnum.Area:
					pictype = "xq";
					break;
				case HouseImageEnum.HouseType:
					pictype = "fx";
					break;
				case HouseImageEnum.Normal:
					pictype = "sn";
					break;
			}

			string pkey = string.Empty;
			string userid = string.Empty;
			string sign = string.Empty;
			string city = string.Empty;
			// The pkey, sign and c tokens are read from curHtml in both the spaced and unspaced
			// quoting styles, falling back to the form fields of the same purpose; the user id
			// comes from 'u' in the script or the u field.
			if (CrawlHelper.TrySubString(curHtml, "'pkey' : '", "'", ref pkey))
			{
			}
			else if (CrawlHelper.TrySubString(curHtml, "'pkey':'", "'", ref pkey))
			{
			}
			else
			{
				pkey = curPage.GetFieldByName("pkey").FieldValue;
			}
			if (string.IsNullOrEmpty(pkey))
			{
				pkey = curPage.GetFieldByName("pkey").FieldValue;
			}
			if (CrawlHelper.TrySubString(curHtml, "'sign' : '", "'", ref sign))
			{
			}
			else if (CrawlHelper.TrySubString(curHtml, "'sign':'", "'", ref sign))
			{
			}
			else
			{
				sign = curPage.GetFieldByName("sign").FieldValue;
			}
			if (CrawlHelper.TrySubString(curHtml, "'c' : '", "'", ref city))
			{
			}
			else if (CrawlHelper.TrySubString(curHtml, "'c':'", "'", ref city))
			{
			}
			else
			{
				city = curPage.GetFieldByName("citycode").FieldValue;
			}
			if (string.IsNullOrEmpty(sign))
			{
				sign = curPage.GetFieldByName("sign").FieldValue;
			}
			CrawlHelper.TrySubString(curHtml, "'u':'", "'", ref userid);
			if (string.IsNullOrEmpty(userid))
			{
				userid = curPage.GetFieldByName("u").FieldValue;
			}
			var fileformData = new Dictionary<string, string>();
			
			fileformData["Filename"] = Path.GetFileName(img.LocalImage);
			// The upload name is a fixed prefix plus the first 21 characters of a GUID in "N"
			// format, which has 32 hex digits and no hyphens.
			fileformData["name"] = "o_1atnfn" + Guid.NewGuid().ToString("N").Substring(0, 21) + ".jpg";
			fileformData["pictype"] = pictype;
			fileformData["pkey"] = pkey;
			fileformData["u"] = userid;
			fileformData["c"] = city;
			fileformData["id"] = "WU_FILE_1";
			fileformData["sign"] = sign;
			fileformData["type"] = "image/jpeg";
			fileformData["fileext"] = "*.jpg;*.png";
			fileformData["Upload"] = "Submit Query";
			
			var fileInfo = new FileInfo(img.LocalImage);
			// size is the byte length of the local file, read from disk.
			fileformData["size"] = fileInfo.Length.ToString();
			fileformData["lastModifiedDate"] = "Tue Feb 27 2018 12:07:33 GMT+0800 (中国标准时间)";
			
			string fileElement = "file";
			// The file goes under the form field "file" with an image/jpeg content type, CurUrl as
			// referer.
			string ret = UploadImage(img, fileformData, null, url, CurUrl, fileElement, "image/jpeg");
			if (!string.IsNullOrEmpty(ret))
			{
				try
				{

					// A reply counts as success with code 100 or success true; the picture data
					// may sit directly in the reply or under msg.
					if (ret.Contains("\"code\":100") || ret.Contains("success\":true"))
					{
						Hashtable ht = JSON.JsonDecode(ret) as Hashtable;
						if (ht.ContainsKey("msg"))
						{
							ht = ht["msg"] as Hashtable;
						}

						var newUrl = ht["url"].ToString();
						string picId = string.Empty;
						if (ht.ContainsKey("picid"))
						{
							picId = ht["picid"].ToString();
						}

						// Each upload appends one entry per field name, so several pictures of a
						// type produce repeated array fields; WriteForm removes earlier entries
						// before uploading on the publish page.
						TextField temp = new TextField("pixdata_" + pictype + "[picid][]", picId);
						curPage.AddField(temp);
						temp = new TextField("pixdata_" + pictype + "[fromtype][]", "4");
						curPage.AddField(temp);
						temp = new TextField("pixdata_" + pictype + "[pictype][]", pictype);
						curPage.AddField(temp);
						temp = new TextField("pixdata_" + pictype + "[picmd5][]", ht["md5"].ToString());
						curPage.AddField(temp);
						temp = new TextField("pixdata_" + pictype + "[picext][]", ht["ext"].ToString());
						curPage.AddField(temp);
						string h = string.Empty;
						if (ht.ContainsKey("h"))
						{
							h = ht["h"].ToString();
						}
						temp = new TextField("pixdata_" + pictype + "[h][]", h);
						curPage.AddField(temp);
						temp = new TextField("pixdata_" + pictype + "[s][]", "0");
						curPage.AddField(temp);
					}
				}
				catch (Exception ex)
				{
					LogManager.Error("SinaSylerioFreePost.error", ex, ret);
				}
			}
		}

		/// <summary>
		/// Frees quota by deleting one listing from the sale list and one from the rent list; these
		/// locals hide the fields of the same name, while DeleteHouse still uses the sellUrl field.
		/// </summary>
		void AutoDelete()
		{
			var sellUrl = "http://j.esf.sylerio.com/house/sale/?htype=2";
			var rentUrl = "http://j.esf.sylerio.com/house/rent?htype=2";
			DeleteOnePage(sellUrl);
			DeleteOnePage(rentUrl);
		}

		/// <summary>
		/// Moves to the last list page through the link just before the 尾页 text or, failing that,
		/// the last "&amp;page=" link, then deletes the listing with the last data-id on that page.
		/// An href starting with "?" replaces the query: ".../house/rent?htype=2" with
		/// "?htype=2&amp;page=5" becomes ".../house/rent?htype=2&amp;page=5".
		/// </summary>
		void DeleteOnePage(string url)
		{
			string body = PostHelper.DownloadString(url);
			int pos = body.LastIndexOf("尾页");
			string temp = "href=\"";
			int index;
			string newUrl;
			int endPoint;
			if (pos > 0)
			{
				index = body.LastIndexOf(temp, pos);
				if (index > 0)
				{
					index += temp.Length;
					endPoint = body.IndexOf("\"", index);
					newUrl = body.Substring(index, endPoint - index);
					if (newUrl.StartsWith("?"))
					{
						endPoint = url.IndexOf("?");
						url = url.Substring(0, endPoint);
						url += newUrl;
					}
					else
					{
						url = GetContextUrl(url, newUrl);
					}
					body = PostHelper.DownloadString(url);
				}
			}
			else
			{
				pos = body.LastIndexOf("&page=");
				if (pos > 0)
				{
					index = body.LastIndexOf(temp, pos);
					if (index > 0)
					{
						index += temp.Length;
						endPoint = body.IndexOf("\"", index);
						newUrl = body.Substring(index, endPoint - index);
						if (newUrl.StartsWith("?"))
						{
							endPoint = url.IndexOf("?");
							url = url.Substring(0, endPoint);
							url += newUrl;
						}
						else
						{
							url = GetContextUrl(url, newUrl);
						}
						body = PostHelper.DownloadString(url);
					}
				}
			}
			temp = "data-id=\"";
			index = body.LastIndexOf(temp);
			if (index > 0)
			{
				index += temp.Length;
				endPoint = body.IndexOf("\"", index);
				var id = body.Substring(index, endPoint - index);
				DeleteHouse(id);
			}
		}

		/// <summary>
		/// Sends two posts to /house/delhouse resolved against sellUrl: status -1 with orderflag 0,
		/// then status -2 without orderflag; the replies are not checked.
		/// </summary>
		void DeleteHouse(string id)
		{
			var url = GetContextUrl(sellUrl, "/house/delhouse");
			var data = new HousePostWebPage();
			data.SetValue("status", "-1");
			data.SetValue("houseid", id);
			data.SetValue("orderflag", "0");
			string body = null;
			PostHelper.PostForm(url, sellUrl, data, innerAjaxHeader, ref body);
			data.Remove("orderflag");
			data.SetValue("status", "-2");
			PostHelper.PostForm(url, sellUrl, data, innerAjaxHeader, ref body);
		}

		protected override bool RemoteDeleteHouseData()
		{
			// Always reports true, whatever the site answered.
			DeleteHouse(CurDataRefId);
			return true;
		}

		protected override void DeleteHouseData()
		{
			// Because RemoteDeleteHouseData always returns true, deletion always ends in the
			// success status.
			if (RemoteDeleteHouseData())
			{
				ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
			}
			else
			{
				PostNext("请确认网络连接是否正确，并且检查服务是否打开");
			}
		}

		protected override void RefreshHouseData()
		{
			// Refreshes the listing by its id through the ajax refresh URL resolved against
			// sellUrl, and reports success without checking the reply.
			var url = GetContextUrl(sellUrl, "/ajax/refresh/?ids=" + CurDataRefId + "&t=0.9408221750054508");
			PostHelper.DownloadString(url, sellUrl);
			ItemPostStop(HousePostStatus.Create(true, string.Empty, string.Empty));
		}
		#endregion
	}
}
