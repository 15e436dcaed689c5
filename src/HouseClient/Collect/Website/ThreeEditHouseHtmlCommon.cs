/*
 * Turns a house-listing edit page fetched by the import pipeline into a HouseData record.
 * Threeweb_EditHouse.GetData picks a template by URL and by the page's h1 title. The chosen
 * template reads form fields from context.HtmlDocument, which GetData_Hug and GetData_Website
 * rebuild from context.Html before they dispatch. After the template runs, GetData fills a missing
 * community name through a remote search, rewrites image URLs and may move one image into the
 * house-type list, fetches a video URL through an AJAX post, and reads a verification code from a
 * page named in the import item's URL. Failures in the area, video and verification steps are
 * swallowed and leave those fields untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Web;

using Object = System.Object;

using Openlab.Utils.Html;


using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;


namespace HouseClient.Collect.Website
{
	public class ThreewebUtility
	{
		/// <summary>
		/// Replaces every occurrence of tfts[i] with the digit i, working through the array in
		/// index order; a null array leaves str unchanged. Example: tfts = {"A","B"} turns "BA"
		/// into "10".
		/// </summary>
		public static string Jiemi(string[] tfts, string str)
		{
			if (tfts != null)
				for (int i = 0; i < tfts.Length; i++)
				{
					str = str.Replace(tfts[i], i.ToString());
				}
			return str;
		}

		/// <summary>
		/// 从字体文件获取数字对应的字符
		/// </summary>
		/// <param name="base64"></param>
		/// <returns></returns>
		public static string[] GetTtfNumber(string base64)
		{
			// Ten entity strings whose order is rearranged below by the font bytes; the same array
			// is reused as the result.
			string[] arrays = new string[]{ 
				"&#x9476;",
				"&#x958f;",
				"&#x993c;",
				"&#x9a4b;",
				"&#x9e3a;",
				"&#x9ea3;",
				"&#x9f64;",
				"&#x9f92;",
				"&#x9fa4;",
				"&#x9fa5;"
			};

			// Invalid base64 makes Convert.FromBase64String throw FormatException, which is not
			// caught here.
			byte[] b = System.Convert.FromBase64String(base64);
			Dictionary<int, string> hasht = new Dictionary<int, string>();
			for (int i = 0; i < 10; i++)
			{
				// For i = 0..9, the byte at offset 669 + 2i minus one gives the slot that entity i
				// belongs in. The array must be at least 688 bytes long, or an
				// IndexOutOfRangeException is thrown.
				int x = b[669 + i + i] - 1;
				hasht[x] = arrays[i];
			}

			// Writes the entities back in slot order, so arrays[d] ends up as the entity mapped to
			// digit d, the index-to-digit shape Jiemi uses. If any slot 0..9 was never hit, for
			// example because two bytes gave the same slot, hasht[i] throws KeyNotFoundException.
			for (int i = 0; i < 10; i++)
			{
				arrays[i] = hasht[i];
			}

			return arrays;
		}

		/// <summary>
		/// 清除Html代码，并替换换行符号
		/// </summary>
		/// <param name="html"></param>
		/// <returns></returns>
		public static string ClearHtmlAndReplaceBrToRN(string html)
		{
			// Lowercases the whole text first, so the output is all lowercase and "<br/>" in any
			// letter case becomes a newline; any literal "*r*n" already in the input also turns
			// into CRLF.
			html = html.ToLower().Replace("<br/>", "*r*n");
			html = FFHelper.ClearHTML(html);
			html = html.Replace("*r*n", "\r\n");
			return html;
		}

		/// <summary>
		/// 重装视频Url
		/// </summary>
		/// <param name="data"></param>
		public static void ReSetVideoUrl(HouseData data)
		{
			if (!string.IsNullOrEmpty(data.VideoUrl))
			{

			}
		}

		#region Method: UrlIsExist, GetInfo, GetHtmlElementByName
		#region Mothod: UrlIsExist
		/// <summary>
		/// 判断指定地址是否存在
		/// </summary>
		/// <param name="url"></param>
		public static bool UrlIsExist(string url)
		{
			bool rel = false;
			
			try
			{
				// A malformed url makes the Uri constructor throw UriFormatException, which the
				// WebException handler below does not catch.
				Uri imgurl = new Uri(url);
				System.Net.HttpWebRequest req = System.Net.WebRequest.Create(imgurl) as System.Net.HttpWebRequest;
				// HEAD asks only for the status and headers, so no body is downloaded.
				req.Method = "HEAD";
				using (System.Net.HttpWebResponse rsp = req.GetResponse() as System.Net.HttpWebResponse)
				{
					// Only 200 counts as success here; any other status that GetResponse returns
					// without throwing leaves rel false.
					if (rsp.StatusCode == System.Net.HttpStatusCode.OK)
					{
						rel = true;
					}
				}
			}
			catch (System.Net.WebException ex)
			{
				try
				{
					// An error that carries an HTTP response counts as existing unless the status
					// is 404, so a 403 or a 500 still returns true.
					rel = ((ex.Response as System.Net.HttpWebResponse).StatusCode != System.Net.HttpStatusCode.NotFound);
				}
				catch
				{
					// Reached when there is no HTTP response: the cast yields null and the
					// property access throws. The result is then true only for
					// WebExceptionStatus.Success.
					rel = (ex.Status == System.Net.WebExceptionStatus.Success);
				}
			}
			return rel;
		}
		#endregion

		/// <summary>
		/// 判断HTML节点中是否有指定的属性与值
		/// </summary>
		/// <param name="htmlDoc"></param>
		/// <param name="tagName"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool TryGetHtmlElementByName(HtmlDocument htmlDoc, string tagName, string key, out List<HtmlElement> list)
		{
			list = new List<HtmlElement>();
			// Returns false with an empty list when htmlDoc is null, key is empty or tagName is
			// empty. Otherwise it collects every element of that tag whose name attribute matches
			// key according to CrawlHelper.EqualsString.
			if (htmlDoc != null && !string.IsNullOrEmpty(key))
			{
				if (!string.IsNullOrEmpty(tagName))
				{
					List<HtmlElement> c = htmlDoc.GetElementsByTagName(tagName);
					if (c != null)
					{
						foreach (HtmlElement he in c)
						{
							string s = he.GetAttributeString("name", "");
							if (CrawlHelper.EqualsString(s, key))
							{
								list.Add(he);
							}
						}
					}
				}
			}
			return list.Count > 0;
		}

		/// <summary>
		/// 判断HTML节点中是否有指定的属性与值
		/// </summary>
		/// <param name="htmlDoc"></param>
		/// <param name="tagName"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool TryGetHtmlElementByName(HtmlDocument htmlDoc, string tagName, string key, out HtmlElement he)
		{
			// Returns the first element of the tag whose name attribute matches key under
			// FFHelper.EqualsString; htmlDoc must not be null.
			he = null;
			List<HtmlElement> c = htmlDoc.GetElementsByTagName(tagName);
			if (c != null)
			{
				foreach (HtmlElement he2 in c)
				{
					string s = he2.GetAttributeString("name", "");
					if (FFHelper.EqualsString(s, key))
					{
						he = he2;
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// 判断HTML节点中是否有指定的属性与值
		/// </summary>
		/// <param name="htmlDoc"></param>
		/// <param name="tagName"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool TryGetHtmlElementByAttribute(HtmlDocument htmlDoc, string tagName, string attribute, string key, out HtmlElement he)
		{
			// The same first-match search as the name overload, but it compares the given
			// attribute instead of name.
			he = null;
			List<HtmlElement> c = htmlDoc.GetElementsByTagName(tagName);
			if (c != null)
			{
				foreach (HtmlElement he2 in c)
				{
					string s = he2.GetAttributeString(attribute, "");
					if (FFHelper.EqualsString(s, key))
					{
						he = he2;
						return true;
					}
				}
			}
			return false;
		}

		public static bool TryGetHtmlElementListByName(HtmlDocument htmlDoc, string tagName, string key, out List<HtmlElement> list)
		{
			// Collects all matches rather than the first. It compares with FFHelper.EqualsString
			// and, unlike the guarded list overload above, does no null or empty checks.
			list = new List<HtmlElement>();
			List<HtmlElement> c = htmlDoc.GetElementsByTagName(tagName);
			if (c != null)
			{
				foreach (HtmlElement he in c)
				{
					string s = he.GetAttributeString("name", "");
					if (FFHelper.EqualsString(s, key))
					{
						list.Add(he);
					}
				}
			}
			return list.Count > 0;
		}

		public static bool TryGetHtmlElementListByInnerHtml(HtmlDocument htmlDoc, string tagName, string key, out List<HtmlElement> list)
		{
			// Selects elements whose HTML contains key according to CrawlHelper.ContainsString,
			// instead of comparing an attribute.
			list = new List<HtmlElement>();
			List<HtmlElement> c = htmlDoc.GetElementsByTagName(tagName);
			if (c != null)
			{
				foreach (HtmlElement he in c)
				{
					if (CrawlHelper.ContainsString(he.HTML, key))
					{
						list.Add(he);
					}
				}
			}
			return list.Count > 0;
		}
		#endregion
	}

	public class Threeweb_EditHouse
	{
		public static void GetData(WebInfoImportBase importBase, CollectContext context, ref HouseData houseData)
		{
			// The post helper's URL is checked before the page URL, so a "/venus/" session always
			// takes Template5, whatever the page URL contains.
			if (FFHelper.ContainsString(importBase.HousePost.PostHelper.Url, "/venus/"))
			{
				Threeweb_EditHouse_Template5.GetDetailResult(importBase, context, ref houseData);
			}
			else if (FFHelper.ContainsString(context.PageUrl, "/sydcpublish/xzlPublish"))
			{
				TemplateOffice.GetDetailResult(importBase, context, houseData);
			}
			else if (FFHelper.ContainsString(context.PageUrl, "/hug/"))
			{
				GetData_Hug(importBase, context, ref houseData);
			}
			else
			{
				GetData_Website(importBase, context, ref houseData);
			}

			// Enrichment runs after the template so it sees what the template filled in: GetArea
			// acts only while CommName is still empty, and ReSetImageUrl rewrites the URLs the
			// template added.
			GetArea(importBase, context, ref houseData);

			ReSetImageUrl(ref houseData);

			GetVideoUrl(importBase, context, ref houseData);

			ThreewebUtility.ReSetVideoUrl(houseData);
			
			//获取验证码
			try
			{
				// verificationUrl is a query parameter of the current import item's view URL. It
				// is URL-decoded and downloaded, and inputs on the returned page are read. Any
				// failure, including a missing import item, is swallowed.
				string verificationUrl = ThreeeAnjukeImport.GetQueryString(importBase.ImportData.CurrImportItem.ViewData.Url, "verificationUrl");
				if (!string.IsNullOrEmpty(verificationUrl))
				{
					verificationUrl = HttpUtility.UrlDecode(verificationUrl);
					string 验证请求返回数据 = importBase.HousePost.PostHelper.DownloadString(verificationUrl);
					HtmlDocument htmlDoc验证请求返回数据 = HtmlDocument.Create(验证请求返回数据);
					HtmlElement input = null;
					if (ThreewebUtility.TryGetHtmlElementByName(htmlDoc验证请求返回数据, "input", "verificationCode", out input))
					{
						houseData.CheckCode = input.GetAttributeString("value", "");
					}
					HtmlElement input2 = null;
					if (ThreewebUtility.TryGetHtmlElementByName(htmlDoc验证请求返回数据, "input", "saleNumber", out input2))
					{
						// The saleNumber input's value is stored in RentData.YjhTitle, while
						// verificationCode above goes to CheckCode.
						houseData.RentData.YjhTitle = input2.GetAttributeString("value", "");
					}
				}
			}
			catch
			{
			}
		}

		public static void GetData_Hug(WebInfoImportBase importBase, CollectContext context, ref HouseData houseData)
		{
			// Parses context.Html into context.HtmlDocument, which every template reads, so this
			// must run before dispatch.
			context.HtmlDocument = HtmlDocument.Create(context.Html);

			HtmlElement he = null;
			// The h1 whose id contains "ui-title" picks the template. "商铺" means shop, "写字楼"
			// office and "厂房" factory, checked in that order, so a title with several keywords
			// takes the first. Every branch, including the one with no h1, records a sale.
			if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.IdContains, "h1", "ui-title", ref he))
			{
				if (FFHelper.ContainsString(he.HTML, "商铺"))
				{
					houseData.SubType = HouseDataSubType.Shop;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template_hug_shop.GetDetailResult(context, ref houseData);
				}
				else if (FFHelper.ContainsString(he.HTML, "写字楼"))
				{
					houseData.SubType = HouseDataSubType.Office;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template_hug_office.GetDetailResult(context, ref houseData);
				}
				else if (FFHelper.ContainsString(he.HTML, "厂房"))
				{
					houseData.SubType = HouseDataSubType.Factory;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template_hug_factory.GetDetailResult(context, ref houseData);
				}
				else
				{
					houseData.SubType = HouseDataSubType.Ordinary;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template_hug.GetDetailResult(context, ref houseData);
				}
			}
			else
			{
				houseData.SubType = HouseDataSubType.Ordinary;
				houseData.DataType = HouseDataType.Sale;
				Threeweb_EditHouse_Template_hug.GetDetailResult(context, ref houseData);
			}
		}

		
		
		/// <summary>
		/// 通过Hml计算
		/// </summary>
		/// <param name="importBase"></param>
		/// <param name="context"></param>
		/// <param name="houseData"></param>
		public static void GetData_Website(WebInfoImportBase importBase, CollectContext context, ref HouseData houseData)
		{
			context.HtmlDocument = HtmlDocument.Create(context.Html);

			HtmlElement he = null;
			// Unlike GetData_Hug, when there is no such h1 no template runs and houseData keeps
			// only what it already had.
			if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.IdContains, "h1", "ui-title", ref he))
			{
				//新房-厂房、新房-住宅、新房-写字楼、二手房、新房-商铺
				if (FFHelper.ContainsString(he.HTML, "商铺"))
				{
					houseData.SubType = HouseDataSubType.Shop;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template3.GetDetailResult(context, ref houseData);
				}
				else if (FFHelper.ContainsString(he.HTML, "写字楼"))
				{
					houseData.SubType = HouseDataSubType.Office;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template3.GetDetailResult(context, ref houseData);
				}
				else if (FFHelper.ContainsString(he.HTML, "二手房"))
				{
					houseData.SubType = HouseDataSubType.Ordinary;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_Template1.GetDetailResult(context, ref houseData);
				}
				else if (FFHelper.ContainsString(he.HTML, "厂房"))
				{
					houseData.SubType = HouseDataSubType.Factory;
					houseData.DataType = HouseDataType.Sale;
					Threeweb_EditHouse_TemplateFactory.GetDetailResult(context, ref houseData);
				}
				else
				{
					houseData.SubType = HouseDataSubType.Ordinary;
					houseData.DataType = HouseDataType.Rent;
					Threeweb_EditHouse_Template4.GetDetailResult(context, ref houseData);
				}
			}
		}

		#region Method: GetVideoUrl, GetArea
		/// <summary>
		/// 取视频地址
		/// </summary>
		/// <param name="importBase"></param>
		/// <param name="context"></param>
		/// <param name="houseData"></param>
		private static void GetVideoUrl(WebInfoImportBase importBase, CollectContext context, ref HouseData houseData)
		{
			try
			{
				string id = string.Empty;
				string s0 = string.Empty;
				// Takes the argument text of the page's VideoPlayerClass(...) call, then its
				// mediaId and type values. Without a mediaId no request is made; a missing type is
				// still posted as an empty value.
				if (FFHelper.TrySubString1(context.Html, ".VideoPlayerClass(", ");", out s0))
				{
					if (FFHelper.TrySubString1(s0, "mediaId : '", "'", out id))
					{
						string t = string.Empty;
						if (FFHelper.TrySubString1(s0, "type : '", "'", out t))
						{
						}
						
						string html = string.Empty;
						// The form is built from the page itself with mediaId and type set, then
						// posted to /ajax/house/houseMediaPlay resolved against the current URL.
						// The JSON reply's data.url becomes VideoUrl, and a reply without these
						// keys throws into the empty catch.
						HousePostWebPage pw = HousePostWebPage.Create(context.Html);
						pw.SetValue("mediaId", id);
						pw.SetValue("type", t);
						string url = HousePostBase.GetContextUrl(importBase.HousePost.CurUrl, "/ajax/house/houseMediaPlay");
						importBase.HousePost.PostHelper.PostForm(url, pw, ref html);
						Hashtable ht = (JSON.JsonDecode(html) as Hashtable);
						Hashtable data = (Hashtable)ht["data"];
						houseData.VideoUrl = data["url"].ToString();
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// 取小区地址
		/// </summary>
		/// <param name="importBase"></param>
		/// <param name="context"></param>
		/// <param name="houseData"></param>
		private static void GetArea(WebInfoImportBase importBase, CollectContext context, ref HouseData houseData)
		{
			try
			{
				// Runs the lookup only when CommName is empty, and on success overwrites Wymc and
				// CommName together.
				if (string.IsNullOrEmpty(houseData.CommName))
				{
					string wymc = string.Empty;
					string common = string.Empty;
					if (TryGetArea_Anjuke(importBase, houseData.AreaName, out wymc, out common))
					{
						houseData.Wymc = wymc;
						houseData.CommName = common;
					}
				}
			}
			catch
			{ }
		}


		/// <summary>
		/// 取可能的小区名称（58web的小区）
		/// </summary>
		/// <param name="importBase"></param>
		/// <param name="areaname"></param>
		/// <returns></returns>
		private static bool TryGetArea_58(WebInfoImportBase importBase, string areaname, out string common)
		{
			// Searches communities by area name and goes on only when exactly one matches. That
			// match's districtId feeds a business search, and the value of the first entry becomes
			// common. Success means common is non-empty, and any exception, including a missing
			// key, yields false.
			common = string.Empty;
			if (!string.IsNullOrEmpty(areaname))
			{
				try
				{
					string url = "http://vip.anjuke.com/ajax/community/58search/?type=esf&q=" + HttpUtility.HtmlEncode(areaname);
					string sjson = importBase.HousePost.PostHelper.DownloadString(url);
					Hashtable hdata1 = (JSON.JsonDecode(sjson) as Hashtable);
					ArrayList arr1 = (ArrayList)hdata1["data"];
					if (arr1.Count == 1)
					{
						Hashtable area = arr1[0] as Hashtable;
						string districtId = area["districtId"].ToString();
		
						string url2 = string.Format("http://vip.anjuke.com/ajax/search/business/?site=58&districtId={0}", districtId);
						string sjson2 = importBase.HousePost.PostHelper.DownloadString(url2);
						Hashtable hdata2 = (JSON.JsonDecode(sjson2) as Hashtable);
						ArrayList arr2 = (ArrayList)hdata2["data"];
						if (arr2.Count > 0)
						{
							Hashtable business = arr2[0] as Hashtable;
							common = business["value"].ToString();
						}
					}
				}
				catch
				{
				}
			}
			return (!string.IsNullOrEmpty(common));
		}

		/// <summary>
		/// 取小区名称
		/// </summary>
		/// <param name="importBase"></param>
		/// <param name="areaname"></param>
		/// <returns></returns>
		private static bool TryGetArea_Anjuke(WebInfoImportBase importBase, string areaname, out string wymc, out string common)
		{
			wymc = string.Empty;
			common = string.Empty;
			if (!string.IsNullOrEmpty(areaname))
			{
				try
				{
					string url = "http://vip.anjuke.com/ajax/community/search/?q=" + HttpUtility.HtmlEncode(areaname);
					string sjson = importBase.HousePost.PostHelper.DownloadString(url);
					Hashtable hdata1 = (JSON.JsonDecode(sjson) as Hashtable);
					ArrayList arr1 = (ArrayList)hdata1["data"];
					// Takes the first hit however many there are: area_string goes to wymc and
					// sub_area_string to common. Success is judged on wymc alone, so a hit with an
					// empty sub-area still returns true with common empty.
					if (arr1.Count > 0)
					{
						Hashtable area = arr1[0] as Hashtable;
						wymc = area["area_string"].ToString();
						common = area["sub_area_string"].ToString();
					}
				}
				catch
				{ }
			}
			return (!string.IsNullOrEmpty(wymc));
		}
		#endregion
		
		#region Method: ReSetImageUrl
		public static void ReSetImageUrl(ref HouseData data)
		{
			HouseImage img;
			// Rewrites every URL in the three image lists through GetImageUrl20052311.
			foreach (HouseImage img2 in data.Images)
			{
				img = img2;
				img.Image = GetImageUrl20052311(img.Image);
			}
			foreach (HouseImage img2 in data.HouseTypeImages)
			{
				img = img2;
				img.Image = GetImageUrl20052311(img.Image);
			}
			foreach (HouseImage img2 in data.AreaImages)
			{
				img = img2;
				img.Image = GetImageUrl20052311(img.Image);
			}
			
			// When the page gave no house-type images and the gallery holds more than two, the
			// last gallery image moves to HouseTypeImages with ImageType Default. For example, 5
			// gallery images and 0 house-type images become 4 and 1; with two or fewer gallery
			// images nothing moves.
			if (data.HouseTypeImages.Count == 0)
			{
				if (data.Images.Count > 2)
				{
					img = data.Images[data.Images.Count - 1];
					data.Images.RemoveAt(data.Images.Count - 1);
					img.ImageType = HouseImageEnum.Default;
					data.HouseTypeImages.Add(img);
				}
			}
		}

		/// <summary>
		/// 获得正常图地址
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string GetImageUrl20052311(string url)
		{
			string result = url;
			// Null or empty input is returned unchanged.
			if (string.IsNullOrEmpty(result))
			{
			}
			else
			{
				string s;
				// For URLs containing "-599x" or "-600x", every "/segment" copy of the segment
				// after "/anjuke/" is removed, then every "-" becomes "/". Example:
				// "x/p/a-600x450.jpg" becomes "x/p/a/600x450.jpg", and the last branch below then
				// gives "x/p/a/2000x2000a.jpg".
				if (result.Contains("-599x") || result.Contains("-600x"))
				{
					s = string.Empty;
					FFHelper.TrySubString1(result, "/anjuke/", "/", out s);
					if (!string.IsNullOrEmpty(s)) result = result.Replace("/" + s, "");
					result = result.Replace("-", "/");
				}
				
				int i;
				if (result.Contains("/wuba/"))
				{
					// Keeps everything before the last slash and appends "/2000x2000c.jpg"; with
					// no slash, the suffix is appended to the whole string.
					i = result.LastIndexOf("/");
					if (i < 0) i = result.Length;
					result = result.Substring(0, i) + "/2000x2000c.jpg";
				}
				else if (result.Contains("/vip/"))
				{
					// This case reads from the original url, not the rewritten result. The segment
					// after "/vip/" and the text before "/vip/" are combined as
					// prefix/58ajk/segment/800x600.jpg.
					string s1 = string.Empty;
					FFHelper.TrySubString1(url, "/vip/", "/", out s1);
					string s2 = string.Empty;
					FFHelper.TrySubString1(url, "", "/vip/", out s2);
					result = string.Format("{0}/58ajk/{1}/800x600.jpg", s2, s1);
				}
				else
				{
					// Every other URL has its last segment replaced, so "a/b/c.jpg" becomes
					// "a/b/2000x2000a.jpg".
					i = result.LastIndexOf("/");
					if (i < 0) i = result.Length;
					result = result.Substring(0, i) + "/2000x2000a.jpg";
				}
			}
			return result;
		}
		#endregion
	}

	/// <summary>
	/// 工业厂房信息(测试)
	/// </summary>
	public class Threeweb_EditHouse_TemplateFactory
	{
		public static void GetDetailResult(CollectContext context, ref HouseData data)
		{
			HtmlElement he = null;
			// The h2 found by TryGetTopHtmlElement decides the deal type: "出租" means rent and
			// anything else means sale, overriding the caller's Sale. With no h2, the caller's
			// value stays.
			if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h2", ref he))
			{
				if (FFHelper.ContainsString(he.HTML, "出租"))
				{
					data.DataType = HouseDataType.Rent;
				}
				else
				{
					data.DataType = HouseDataType.Sale;
				}
			}

			//获取区域
			HtmlElement selectarea = null;
			// Region and community come from the first option whose HTML contains "selected". For
			// the community, block58 is tried only when there is no biz58 select.
			if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.IdEquals, "select", "zone58", ref selectarea))
			{
				foreach (var option in selectarea.GetElementsByTagName("option"))
				{
					if (FFHelper.ContainsString(option.HTML, "selected"))
					{
						var areastr = option.Text;
						data.Wymc = areastr;
						break;
					}
				}
			}
			//获取小区===>block58
			HtmlElement selectblock = null;
			if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.IdEquals, "select", "biz58", ref selectblock) || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.IdEquals, "select", "block58", ref selectblock))
			{
				foreach (var option in selectblock.GetElementsByTagName("option"))
				{
					if (FFHelper.ContainsString(option.HTML, "selected"))
					{
						var areastr = option.Text;
						data.CommName = areastr;
						break;
					}
				}
			}
			//获取详细地址
			HtmlElement address = null;
			if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "address58", out address))
			{
				data.Address = address.GetAttributeString("value", "").Trim();
			}
			//获取物业类别
			HtmlElement plantType = null;
			// Maps the selected plantType option to a subtype; an option that matches none of the
			// four keywords leaves SubType as the caller set it, Factory.
			if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.IdEquals, "select", "plantType", ref plantType))
			{
				foreach (var option in plantType.GetElementsByTagName("option"))
				{
					if (FFHelper.ContainsString(option.HTML, "selected"))
					{
						if (FFHelper.ContainsString(option.HTML, "厂房"))
						{
							data.SubType = HouseDataSubType.Factory;
						}
						else if (FFHelper.ContainsString(option.HTML, "仓库"))
						{
							data.SubType = HouseDataSubType.Warehouse;
						}
						else if (FFHelper.ContainsString(option.HTML, "车位"))
						{
							data.SubType = HouseDataSubType.ParkingSpace;
						}
						else if (FFHelper.ContainsString(option.HTML, "土地"))
						{
							data.SubType = HouseDataSubType.Place;
						}
						break;
					}
				}
			}
			//获取面积
			HtmlElement mianji = null;
			// Input names are tried in the order written and the first one found wins. Its trimmed
			// value is parsed by PerDataExtracter straight into data; the price inputs below work
			// the same way.
			if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out mianji)
			    || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allArea", out mianji)
			    || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "area", out mianji))
			{
				var mianji2 = mianji.GetAttributeString("value", "").Trim();
				PerDataExtracter.TryParseBuildArea(mianji2, ref data);
			}
			//获取价格
			HtmlElement jiage = null;
			if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "jiaGe", out jiage)
			    || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentprice", out jiage)
			    || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "salePrice", out jiage))
			{
				var jg2 = jiage.GetAttributeString("value", "").Trim();
				PerDataExtracter.TryParsePrice(jg2, ref data);
			}
			//获取标题
			HtmlElement biaoti = null;
			if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out biaoti))
			{
				data.Title = biaoti.GetAttributeString("value", "").Trim();
			}
			//获取描述
			HtmlElement desc = null;
			if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.NameEquals, "textarea", "kdedit", ref desc))
			{
				// Keeps the textarea's inner HTML rather than plain text.
				data.Content = desc.InnerHtml.Trim();
			}
			//获取图片
			string images = string.Empty;
			// Images come from the script text after "var roomImages " up to ";". With "="
			// cleared, that text is decoded as a JSON array and each item's src is added. An item
			// that is not an object or has no src throws, and nothing here catches it.
			if (FFHelper.TrySubString1(context.Html, "var roomImages ", ";", out images))
			{
				images = FFHelper.ClearStrings(images, new string[] { "=" });
				ArrayList list = JSON.JsonDecode(images) as ArrayList;
				if (list != null)
				{
					foreach (object o in list)
					{
						Hashtable img = o as Hashtable;
						string image = img["src"].ToString();
						HouseImage hi = new HouseImage();
						hi.Image = image;
						data.AddPictureByHouseImage(hi);
					}
				}
			}
		}
	}
}
