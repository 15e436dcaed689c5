/*
 * Posts sale or rental house listings to one classifieds site by driving its web forms through
 * PostHelper. LoginProc first fetches the login page over a raw socket to capture a cookie from
 * the response headers. It then submits the login form and either reports success, reports an
 * error, or asks the user for an image code that InputImageCodeCallback checks. PostHouseData
 * downloads the add-listing form, fills each table row by matching its label text against the
 * current house data, and hands the page to SubmitPost, which reads the item id from the result.
 * LoginProc must run before PostHouseData, because it fills the district table the form filling
 * reads, and both share curPage and formhash.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using Openlab.Utils.Html;
using System.Threading;
using HouseClient;
using System.Net.Sockets;

namespace HouseClient
{
  public class AqLifeZjPost : HousePostBase
  {
    /// <summary>
    /// Login page URL; also the referer for image code, check and script requests, and the URL used
    /// to look up existing cookies.
    /// </summary>
    string loginUrl = "http://www.aqlife.com/member.php?mod=logging&action=login";
    /// <summary>
    /// Prefix for log entries, joined with the method or step name.
    /// </summary>
    string Tag = "AqLifePost.";

    /// <summary>
    /// Form currently being filled; it is replaced by the login form, then the image code form,
    /// then the listing form, so each step reads only the page set by the step before it.
    /// </summary>
    HousePostWebPage curPage = null;

    /// <summary>
    /// Add-listing form for sale listings; also the page CheckLogin probes.
    /// </summary>
    string sellUrl = @"http://www.aqlife.com/plugin.php?id=handynasty_house&mod=myhouse&ac=ershoufang&op=add";
    string rentUrl = @"http://www.aqlife.com/plugin.php?id=handynasty_house&mod=myhouse&ac=zufang&op=add";

    /// <summary>
    /// Holds the sechash value read from the image code form; ReGetImageCode and
    /// InputImageCodeCallback both send it as idhash, so it must be set before either is called.
    /// </summary>
    string formhash = null;
    string loginhash = null;

    /// <summary>
    /// Maps district names to the option values the listing form's district select expects; filled
    /// during LoginProc and read in PostHouseData.
    /// </summary>
    Dictionary<string, string> areaDict = new Dictionary<string, string>();
    /// <summary>
    /// Set while a re-login started by PostHouseData is in progress, so a second "not logged in"
    /// reply goes to PostNext instead of logging in again in a loop; cleared once the listing form
    /// is reached.
    /// </summary>
    bool isAutoLogin = false;

    /// <summary>
    /// The site's pages are handled as gb2312 through the base class.
    /// </summary>
    public AqLifeZjPost()
       : base(Encoding.GetEncoding("gb2312"))
    {
    }

    /// <summary>
    /// Sends a bare HTTP/1.1 GET over a TcpClient and returns the whole raw response, status line
    /// and headers included, so the caller can search header text such as Set-Cookie values.
    /// </summary>
    private string GetHTMLTCP(string URL)
    {

      string vbReturn = "";
      TcpClient tclient = new TcpClient();
      Uri uri = new Uri(URL);
      tclient.Connect(uri.Host, uri.Port);

      StringBuilder request = new StringBuilder();

      request.AppendFormat("{0} {1} HTTP/1.1\r\n", "GET", uri.PathAndQuery);
      // Connection close makes the server end the stream after one response, which is what lets
      // ReadToEnd below return.
      request.AppendFormat("Connection:close\r\n");
      request.AppendFormat("Host:{0}\r\n", uri.Host);
      request.AppendFormat("Accept:*/*\r\n");
      request.AppendFormat("Accept-Language:zh-cn\r\n");
      request.AppendFormat("User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)\r\n\r\n");

      byte[] ssend = PostHelper.HtmEncoding.GetBytes(request.ToString());
      tclient.Client.Send(ssend);
      Stream stream = tclient.GetStream();
      // Reads until the server closes the connection; the text is decoded with the system default
      // encoding, not gb2312.
      StreamReader read = new StreamReader(stream, Encoding.Default);
      vbReturn = read.ReadToEnd();

      stream.Close();
      tclient.Close();

      return vbReturn;
    }

    protected override void LoginProc()
    {
      PostHelper.BrowseModel.Redirect = false;
      string data = GetHTMLTCP(loginUrl);
      string cookieString = null;
      // The raw text includes headers, so the text between CCFW= and the next semicolon is the
      // cookie value; it is stored for the whole domain so the following PostHelper requests send
      // it.
      if (CrawlHelper.TrySubString(data, "CCFW=", ";", ref cookieString))
      {
        PostHelper.SetCookie(new Cookie("CCFW", cookieString.Trim(), "/", ".aqlife.com"));
      }
      PostHelper.BrowseModel.Redirect = true;
      string html = PostHelper.DownloadString(loginUrl);

      // The login form is taken as form index 3 of the page; its fields are then overwritten with
      // the account and the fixed values the ajax login expects.
      string formHtml = HousePostWebPage.GetFormHtmlByIndex(html, 3);
      curPage = HousePostWebPage.Create(formHtml);
      curPage.SetValue("username", CurrentSiteUser.UserName);
      curPage.SetValue("password", CurrentSiteUser.Password);
      curPage.SetValue("mod", "logging");
      curPage.SetValue("action", "login");
      curPage.SetValue("loginsubmit", "yes");
      curPage.SetValue("handlekey", "login");

      // The form's action attribute is resolved against loginUrl to give an absolute post address.
      string postUrl = GetContextUrl(loginUrl, curPage.Form.GetAttributeString("action", string.Empty));

      // District option values for the listing form; a house whose CommName contains none of these
      // names falls back to the first entry enumerated in PostHouseData.
      areaDict["市区"] = "0";
      areaDict["迎江"] = "2";
      areaDict["大观"] = "3";
      areaDict["开发"] = "13";
      areaDict["宜秀"] = "4";
      areaDict["桐城"] = "5";
      areaDict["怀宁"] = "6";
      areaDict["枞阳"] = "7";
      areaDict["潜山"] = "8";
      areaDict["太湖"] = "9";
      areaDict["宿松"] = "10";
      areaDict["望江"] = "11";
      areaDict["岳西"] = "12";


      // The reply is read as a fragment whose content sits inside CDATA, as the checks below
      // expect.
      PostHelper.PostForm(postUrl+"&inajax=1", curPage, ref html);

      if (!string.IsNullOrEmpty(html))
      {
        string location = null;
        // Success is recognised by either the welcome text or a link back to the site root in the
        // reply.
        if (html.Contains("欢迎您回来") || html.Contains("aqlife.com/./"))
        {
          // Keeps only the CDATA content when found, so the script tags can be parsed; each
          // absolute http script src in it is requested with loginUrl as referer before success is
          // reported.
          CrawlHelper.TrySubString(html, "[CDATA[", "]]", ref html);
          HtmlDocument doc = HtmlDocument.Create(html);

          foreach (HtmlElement script in doc.GetElementsByTagName("script"))
          {
            string srcUrl = script.GetAttributeString("src", string.Empty);
            if (srcUrl.StartsWith("http://"))
            {
              PostHelper.DownloadString(srcUrl, loginUrl);
            }
          }

          LoginCallback(true, string.Empty);
        }
        else
        {
          string errorMsg = null;

          // The error text is the part between CDATA[ and the first <script; when that pattern is
          // missing, the reply is logged and a generic form error is used.
          if(!CrawlHelper.TrySubString(html, "CDATA[", "<script", ref errorMsg))
          {
            LogManager.Error(Tag + "LoginProc", null, html);
            errorMsg = StringResource.FormError;
          }

          // The image code path takes its URL from the 'login', '...' call in the reply and loads
          // it. Only a page showing the code prompt is read, taking sechash from its form index 2.
          // Every other branch ends with LoginCallback(false, errorMsg).
          if (html.Contains("'type':'1'"))//需要验证码
          {
            string callBack = null;
            if (CrawlHelper.TrySubString(html, "'login', '", "'", ref callBack))
            {
              callBack = GetContextUrl(loginUrl, callBack);

              html = PostHelper.DownloadString(callBack, loginUrl);

              if (html.Contains("验证码:"))
              {
                string codeHtml = HousePostWebPage.GetFormHtmlByIndex(html, 2);
                curPage = HousePostWebPage.Create(codeHtml);
                formhash = curPage.GetFieldByName("sechash").FieldValue;

                // Login is not reported here; the outcome waits for the user's code, which
                // InputImageCodeCallback checks.
                this.UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), "请输入登录验证码"));
              }
              else
              {
                LogManager.Error(Tag + "LoginProc 2", null, html);
                LoginCallback(false, errorMsg);
              }
            }
            else
            {
              LoginCallback(false, errorMsg);
            }
          }
          else
          {
            LoginCallback(false, errorMsg);
          }
        }
      }
      else
      {
        // An empty reply is treated as a network or service problem.
        LoginCallback(false, "请确认网络连接是否正确，并且检查服务是否打开");
      }
    }

    /// <summary>
    /// Chooses the sale form for SellHouse data and the rental form for every other data type.
    /// </summary>
    private string GetPostUrl()
    {
      string postUrl = null;

      if (CurrentHouseData.DataType == HouseDataType.SellHouse)
      {
        postUrl = sellUrl;
      }
      else
      {
        postUrl = rentUrl;
      }

      return postUrl;
    }

    /// <summary>
    /// For each cookie in the response's Set-Cookie header, updates the value of a cookie already
    /// held for loginUrl with the same name, or adds a new one with path "/".
    /// </summary>
    private void GetCookie(WebResponse res)
    {
      System.Net.CookieCollection cookies = PostHelper.GetCookiesFromReponseHead(res.Headers["Set-Cookie"], this.PostHelper.BrowseModel.Response.ResponseUri.Host);
      foreach (Cookie ck in cookies)
      {
        Cookie hasCookie = PostHelper.FindCookie(loginUrl, ck.Name);

        if (hasCookie == null)
        {
          PostHelper.SetCookie(new Cookie(ck.Name, ck.Value, "/", ".aqlife.net"));
        }
        else
        {
          hasCookie.Value = ck.Value;
        }
      }
    }

    /// <summary>
    /// Requests a fresh image code tied to formhash, with a random update value in the query, then
    /// makes active the frame of the image that is shown longest.
    /// </summary>
    public override System.Drawing.Image ReGetImageCode()
    {
      string url = string.Format("http://www.aqlife.com/misc.php?mod=seccode&update={0}&idhash={1}", _ran.Next(), formhash);
      Image codeImage = this.PostHelper.GetImage(url, loginUrl, null);


      // Frames are counted along the last frame dimension the image lists.
      FrameDimension f = new FrameDimension(codeImage.FrameDimensionsList[codeImage.FrameDimensionsList.Length - 1]);
      int maxnum = 0;
      int bestframe = 0;
      int framecount = codeImage.GetFrameCount(f);
      for (int i = 0; i < framecount; i++)
      {
        codeImage.SelectActiveFrame(f, i);
        for (int j = 0; j < codeImage.PropertyIdList.Length; j++)
        {
          // Property 0x5100 is read as an array of four-byte values, one per frame at offset i*4;
          // each is scaled by 10 before comparing.
          if ((int)codeImage.PropertyIdList.GetValue(j) == 0x5100)
          {
            PropertyItem curProp = (PropertyItem)codeImage.PropertyItems.GetValue(j);
            byte[] bDelay = new byte[4];
            bDelay[0] = curProp.Value[i * 4];
            bDelay[1] = curProp.Value[1 + i * 4];
            bDelay[2] = curProp.Value[2 + i * 4];
            bDelay[3] = curProp.Value[3 + i * 4];
            int delay = BitConverter.ToInt32(bDelay, 0) * 10;
            // Strict comparison keeps the earliest frame on ties. Example: stored values 5, 50, 50
            // give 50, 500, 500, so frame 1 wins; an image without the property stays at frame 0.
            if (maxnum < delay)
            {
              maxnum = delay;
              bestframe = i;
            }
          }
        }
      }
      codeImage.SelectActiveFrame(f, bestframe);

      return codeImage;
    }

    /// <summary>
    /// Login is judged by whether the sale form page shows the category-selection text, via the
    /// base overload.
    /// </summary>
    public override bool CheckLogin()
    {
      return this.CheckLogin(sellUrl, "选择三级分类");
    }

    public override void ReGetImageCode(Action<Image> callback)
    {
      callback(this.ReGetImageCode());
    }

    /// <summary>
    /// Checks the code against the site with the same idhash as the displayed image; only a reply
    /// containing CDATA[succeed] counts as correct, and anything else reports a wrong code.
    /// </summary>
    public override void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
    {
      string url = "http://www.aqlife.com/misc.php?mod=seccode&action=check&inajax=1&" + "&idhash=" + formhash + "&secverify=" + imageCode;

      string codeResult = this.PostHelper.DownloadString(url, loginUrl);

      if (codeResult.Contains("CDATA[succeed]"))
      {
        callback(true, string.Empty);
      }
      else
      {
        callback(false, "验证码错误");
      }
    }

    /// <summary>
    /// Walks forward through the siblings of tr, skipping text nodes, and returns the first element
    /// whose name contains "dd", or null when the siblings run out.
    /// </summary>
    private HtmlElement GetNextNode(HtmlElement tr)
    {
      HtmlNode node = tr.Next;
      while (node != null)
      {
        if (!node.IsText())
        {
          HtmlElement el = node as HtmlElement;
          if (CrawlHelper.ContainsString(el.Name, "dd"))
          {
            return el;
          }
        }
        node = node.Next;
      }
      return null;
    }

    protected override void PostHouseData()
    {
      // Each posting starts with a fixed one-minute wait, which also applies when it is re-entered
      // after an automatic login.
      System.Threading.Thread.Sleep(60 * 1000);

      this.CurUrl = GetPostUrl();
      string downHtml = PostHelper.DownloadString(this.CurUrl, this.CurUrl);
      if (!string.IsNullOrEmpty(downHtml))
      {
        // The district label marks the real add-listing form; any other page is treated as an
        // error or login page.
        if (downHtml.Contains("所属区域"))
        {
          isAutoLogin = false;
          // The listing form is form index 2 of the page.
          string formHtml = HousePostWebPage.GetFormHtmlByIndex(downHtml, 2);
          curPage = HousePostWebPage.Create(formHtml.ToString());

          // Each row is identified by its first th text, or by the whole row text when it has
          // none. Checks run in order and the first matching label fragment wins, so a label
          // containing several fragments is handled only by the earliest check.
          foreach (HtmlElement tr in curPage.Form.GetElementsByTagName("tr"))
          {
            string txt = tr.Text;
            List<HtmlElement> ths = tr.GetElementsByTagName("th");
            if (ths.Count > 0)
            {
              txt = ths[0].Text;
            }
            HtmlElement el = tr;
            List<HtmlElement> inputs;
            if (txt.Contains("标题"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.Title);
              continue;
            }

            if (txt.Contains("选择身份"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SelectRadioByNextText(inputs[0], "经纪人", -1);
              continue;
            }

            if (txt.Contains("小区名称"))
            {
              inputs = el.GetElementsByTagName("input");
              continue;
            }

            if (txt.Contains("所属区域"))
            {
              inputs = el.GetElementsByTagName("select");
              // city is fixed to "1" and street to "0"; only district comes from areaDict.
              curPage.SetValue("city", "1");

              string districtv = string.Empty;
              // districtv starts as the first entry's value and is replaced by the first entry
              // whose name appears in CommName. Example: a CommName containing 怀宁 gives "6"; one
              // matching nothing keeps the first entry's value.
              foreach (var item in areaDict)
              {
                if (string.IsNullOrEmpty(districtv))
                {
                  districtv = item.Value;
                }

                if (CrawlHelper.ContainsString(CurrentHouseData.CommName, item.Key))
                {
                  districtv = item.Value;
                  break;
                }
              }
              
              curPage.SetValue("district", districtv);
              curPage.SetValue("street", "0");
              continue;
            }

            if (txt.Contains("详细地址"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.Address);
              continue;
            }

            if (txt.Contains("房屋户型"))
            {
              inputs = el.GetElementsByTagName("input");
              // The four inputs get room, office, toilet and balcony counts in that order, so the
              // row must hold at least four inputs.
              HouseType houseTypeStruct = CurrentHouseData.HouseType;
              curPage.SetFieldValue(inputs[0], houseTypeStruct.RoomCount.ToString());
              curPage.SetFieldValue(inputs[1], houseTypeStruct.OfficeCount.ToString());
              curPage.SetFieldValue(inputs[2], houseTypeStruct.ToiletCount.ToString());
              curPage.SetFieldValue(inputs[3], houseTypeStruct.BalconyCount.ToString());
              
              continue;
            }

            if (txt.Contains("面积"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.BuildArea.ToString());
              continue;
            }

            if (txt.Contains("楼层"))
            {
              inputs = el.GetElementsByTagName("input");
              // ProFloor goes to the first input and FloorNum to the second.
              curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseFloor.ProFloor.ToString());
              curPage.SetFieldValue(inputs[1], CurrentHouseData.HouseFloor.FloorNum.ToString());
              continue;
            }

            if (txt.Contains("类型"))
            {
              // The row's three selects take orientation, fitment and subtype text in that order.
              inputs = el.GetElementsByTagName("select");
              curPage.SetSelectByText(inputs[0], CurrentHouseData.ShortHouseOri, 1);
              curPage.SetSelectByText(inputs[1], CurrentHouseData.ShortGanjiFitmentType, 1);
              curPage.SetSelectByText(inputs[2], CurrentHouseData.SubTypeName, 1);
              continue;
            }

            if (txt.Contains("房屋配置"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SelectedCheckboxByParentText(inputs[0], CurrentHouseData.RentData.HouseHave, false);
              continue;
            }

            // The sale price row and the rent row both write CurrentHouseData.Price; the rent row
            // also picks the payment select by text.
            if (txt.Contains("总价"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
              continue;
            }

            if (txt.Contains("租金"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.Price.ToString());
              inputs = el.GetElementsByTagName("select");
              curPage.SetSelectByText(inputs[0], CurrentHouseData.RentData.Payment.To58String(), 1);
              continue;
            }

            if (txt.Contains("产权"))
            {
              inputs = el.GetElementsByTagName("select");
              curPage.SetSelectByText(inputs[0], CurrentHouseData.PrivilegeYear, 1);
              continue;
            }

            if (txt.Contains("建筑年代"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.HouseAge.ToString());
              continue;
            }

            if (txt.Contains("联系人"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], this.DisplayName);
              continue;
            }

            if (txt.Contains("联系电话"))
            {
              inputs = el.GetElementsByTagName("input");
              curPage.SetFieldValue(inputs[0], this.MobileNo);
              continue;
            }

            if (txt.Contains("房源描述"))
            {
              inputs = el.GetElementsByTagName("textarea");
              curPage.SetFieldValue(inputs[0], CurrentHouseData.Content);
              continue;
            }
          }

          // Sets the submit button field so the post carries it.
          curPage.SetValue("infoeditsubmitbtn", "true");
          SubmitPost(string.Empty);
        }
        else
        {
          string errorMsg = GetErrorMessage(downHtml, "PostHouseData");

          // A "not logged in" message triggers one automatic login. Cookies are cleared, and
          // LoginCallback is replaced so success re-runs PostHouseData and failure passes the
          // message to PostNext. LoginProc is then started.
          if (errorMsg.Contains("尚未登录") && !isAutoLogin)
          {
            isAutoLogin = true;
            PostHelper.BrowseModel.Cookies = new System.Net.CookieContainer();
            LoginCallback = new Action<bool, string>((loginEd, loginMsg) =>
            {
              if (loginEd)
              {
                PostHouseData();
              }
              else
              {
                PostNext(loginMsg);
              }
            });
            this.LoginProc();
          }
          else
          {
            PostNext(errorMsg);
          }
        }
      }
      else
      {
        PostNext("请确认网络连接是否正确，并且检查服务是否打开");
      }
    }

    /// <summary>
    /// Posts the filled listing form to its action, resolved against CurUrl, and reports success
    /// with a list URL and item id, or an error through PostNext.
    /// </summary>
    private void SubmitPost(string question)
    {
      string downHtml = null;

      string postUrl = GetContextUrl(this.CurUrl, curPage.Form.GetAttributeString("action", string.Empty));
      this.PostHelper.PostForm(postUrl, this.CurUrl, curPage, null, ref downHtml);

      if (!string.IsNullOrEmpty(downHtml))
      {
        string itemId = null;
        string listUrl = null;

        // Success is recognised by success or review text, or a thread view link, in the reply.
        if (downHtml.Contains("信息成功") || downHtml.Contains("需要审核") || CrawlHelper.ContainsString(downHtml, "mod=view&tid="))
        {
          HtmlDocument doc = HtmlDocument.Create(downHtml);
          string gotoUrl = string.Empty;
          foreach (HtmlElement a in doc.GetElementsByTagName("a"))
          {
            if (a.Text.Contains("请点击此链接"))
            {
              gotoUrl = a.GetAttributeString("href", string.Empty);
              break;
            }
          }

          // When a follow-up link is found, the page it leads to is searched for the first href
          // with &item=, whose item parameter becomes the id; without such a link, success is
          // still reported with null URL and id.
          if (!string.IsNullOrEmpty(gotoUrl))
          {
            gotoUrl = GetContextUrl(CurUrl, gotoUrl);
            downHtml = this.PostHelper.DownloadString(gotoUrl, gotoUrl);
            doc = HtmlDocument.Create(downHtml);

            foreach (HtmlElement a in doc.GetElementsByTagName("a"))
            {
              string href = a.GetAttributeString("href", string.Empty);
              if (href.Contains("&item="))
              {
                listUrl = GetContextUrl(gotoUrl, href);
                itemId = HouseHelper.Instance.GetUrlParamByName(listUrl, "item");
                break;
              }
            }
          }
          this.ItemPostStop(HousePostStatus.Create(true, listUrl, itemId));
        }
        else if (this.PostHelper.Url.Contains("mod=viewthread") && this.PostHelper.Url.Contains("&tid="))
        {
          // When the post ended on a thread view URL, that URL and its tid parameter are used
          // instead.
          listUrl = this.PostHelper.Url;
          itemId = HouseHelper.Instance.GetUrlParamByName(this.PostHelper.Url, "tid");
          this.ItemPostStop(HousePostStatus.Create(true, listUrl, itemId));
        }
        else
        {
          string errorMsg = GetErrorMessage(downHtml, "PostHouseData 2");
          this.PostNext(errorMsg);
        }
      }
      else
      {
        this.PostNext("请确认网络连接是否正确，并且检查服务是否打开");
      }

    }


    /// <summary>
    /// Logs the body, then takes the first message found in this order: the text of an alert('...')
    /// or alert("...") call, the whole body when it is under 50 characters, the first p (or trimmed
    /// text) of the first div with class alert_error or alert_info, and the text of a table with
    /// class tabmain without its heading. If none of these is found, it falls back to the generic
    /// form error.
    /// </summary>
    private string GetErrorMessage(string body, string flag)
    {
      string errorMsg = null;
      LogManager.Error(Tag + flag + ":" + body);
      CrawlHelper.TrySubString(body, "alert('", "'", ref errorMsg);
      if (string.IsNullOrEmpty(errorMsg))
      {
        CrawlHelper.TrySubString(body, "alert(\"", "\"", ref errorMsg);
      }

      if (string.IsNullOrEmpty(errorMsg))
      {
        if (body.Length < 50)
        {
          errorMsg = body;
        }
        else
        {
          HtmlDocument doc = HtmlDocument.Create(body);

          var divs = doc.GetElementsByTagName("div");
          foreach (HtmlElement div in divs)
          {
            if (div.CssClass == "alert_error" || div.CssClass == "alert_info")
            {
              List<HtmlElement> ps = div.GetElementsByTagName("p");
              if (ps.Count > 0)
              {
                errorMsg = ps[0].Text;
              }
              else
              {
                errorMsg = div.Text.Trim();
              }
              break;
            }
          }

          if (string.IsNullOrEmpty(errorMsg))
          {
            divs = doc.GetElementsByTagName("table");
            foreach (HtmlElement div in divs)
            {
              if (div.CssClass == "tabmain")
              {
                errorMsg = div.Text.Replace("提示信息", "").Trim();
                break;
              }
            }
          }

          if (string.IsNullOrEmpty(errorMsg))
          {
            errorMsg = StringResource.FormError;
          }
        }
      }

      return errorMsg;
    }

  }
}
