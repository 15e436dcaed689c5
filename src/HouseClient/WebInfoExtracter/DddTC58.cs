/*
 * Downloads listing and detail pages, rebuilds each one as a trimmed HTML document stored in
 * DDDHTML, and then rewires the rendered WinForms WebBrowser page so that navigation comes back
 * through this class. For list pages the path is ListPageSearch, then TryUseListPage, then
 * LoadListPage. For detail pages it is TryUseInfoPage, then LoadInfoPage. While rebuilding, the
 * code moves real link targets out of href into dddhref or pvalue attributes and sets href to "#".
 * TryBuildListPageEvent later reads those attributes and hooks Click handlers that call
 * ListPageSearch again. The Try*Event methods must run after the browser has loaded the matching
 * DDDHTML, and like every entry point they check Use against the shared CurrUrl.
 */
using System;
using Openlab.Utils.Html;
using System.Windows.Forms;
using HouseClient;
using System.Web;
using System.Text;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.WebInfoExtracter
{
    public class DddTC58
    {
        /// <summary>
        /// LoadListPage moves the old CurrUrl here before replacing it; LoadInfoPage leaves it
        /// unchanged.
        /// </summary>
        public string PrevUrl = "";
        /// <summary>
        /// Base for resolving relative links in the click handlers. LoadListPage sets it to the
        /// requested url, LoadInfoPage sets it to the address HousePostData reports after the
        /// download, and SelectionButton_Click cuts its query off.
        /// </summary>
        public string CurrUrl = "";

        /// <summary>
        /// Last search text read from the keyword1 input; TryBuildListPageEvent writes it back into
        /// that input so the box keeps the text after the page is rebuilt.
        /// </summary>
        public string KeyWord = "";
        /// <summary>
        /// Parsed source of the most recently downloaded page, list or detail.
        /// </summary>
        public HtmlDocument HtmlDocument;
        /// <summary>
        /// Rebuilt markup, replaced only when a Load method reaches its end; if a download or parse
        /// throws, the previous value stays.
        /// </summary>
        public string DDDHTML;
        /// <summary>
        /// Invoked with no null check by ListPageSearch, so it must be assigned before any list
        /// search or link click.
        /// </summary>
        public Action<string> ListPageSearchHandler;
        /// <summary>
        /// Assigned by the Try*Event methods; SelectionButton_Click and the thumbnail handler read
        /// the live document through it.
        /// </summary>
        private WebBrowser _webBrowser;


        /// <summary>
        /// The bool from TryUseListPage is ignored, so a url that Use rejects still triggers the
        /// handler, which then gets the previous DDDHTML, or null if nothing has been loaded yet.
        /// </summary>
        public void ListPageSearch(string url)
        {
            TryUseListPage(url);
            //加载
            ListPageSearchHandler(DDDHTML);
        }

        #region Handle

        /// <summary>
        /// Returns false without downloading when Use rejects the url.
        /// </summary>
        public bool TryUseListPage(string url)
        {
            if (!Use(url))
            {
                return false;
            }
            LoadListPage(url);
            return true;
        }

        /// <summary>
        /// Downloads synchronously as UTF-8 and builds a fixed head plus a body: the page header,
        /// then blocks chosen by the first category word found in CurrUrl, tested in the order
        /// ershoufang, zufang, zhaozu, shangpu. A url that contains none of them gets only the
        /// header.
        /// </summary>
        private void LoadListPage(string url)
        {
            PrevUrl = CurrUrl;
            CurrUrl = url;
            HousePostData postData = new HousePostData(Encoding.UTF8, new HttpClient());
            string source = postData.DownloadString(CurrUrl);
            HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(source);

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            html.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            html.Append("<head>");
            // Re-parsing the head markup on its own limits AllElements to head elements. The three
            // passes group tags as titles, then metas, then links, whatever their order in the
            // source. The match is on the name containing the word.
            HtmlDocument headDocument = Openlab.Utils.Html.HtmlDocument.Create(HtmlDocument.HeadElement.HTML);
            foreach (HtmlElement element in headDocument.AllElements)
            {
                if (FFHelper.ContainsString(element.Name, "title"))
                {
                    html.Append(element.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                if (FFHelper.ContainsString(element.Name, "meta"))
                {
                    html.Append(element.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                if (FFHelper.ContainsString(element.Name, "link"))
                {
                    html.Append(element.HTML);
                }
            }
            html.Append("<script type=\"text/javascript\" src=\"http://pic2.58.com/js/require_jquery_load.js\"></script>");
            html.Append("<script type=\"text/javascript\" src='http://j1.58cdn.com.cn/js/v8/boot/boot_house_v20151225110215.js'></script>");
            html.Append("</head>");
            html.Append("<body youdao=\"bind\" style=\"padding-left: 60px;\">");

            HtmlElement elheader = null;
            // The header is copied as-is here; TryBuildListPageEvent later sets its anchors to "#"
            // in the live page.
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "header", ref elheader))
            {
                html.Append(elheader.HTML);
            }

            if (FFHelper.ContainsString(CurrUrl, "ershoufang"))
            {
                HtmlElement elrelative = null;
                // The price div is changed on the parsed tree before elrelative.HTML is read, so
                // the display:block shows up in the copy only if that div lies inside the filter
                // block.
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "relative relative_show", ref elrelative))
                {
                    HtmlElement elprice = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "price_secitem1", ref elprice))
                    {
                        elprice.SetAttribute("style", "display:block");
                    }
                    string selectionHtml = elrelative.HTML;
                    // Plain text replacement. Every "submit" becomes "button", so submit inputs
                    // stop posting the form. Every "href" becomes href="#" dddhref, so <a
                    // href="/x/"> turns into <a href="#" dddhref="/x/">, keeping the target for
                    // TryBuildListPageEvent to copy into pvalue.
                    selectionHtml = selectionHtml.Replace("submit", "button");
                    selectionHtml = selectionHtml.Replace("href", "href=\"#\" dddhref");
                    // The wrapper carries id selection, so TryBuildListPageEvent finds this block
                    // by id just as it finds the native selection div of the other categories.
                    html.Append("<div id=\"selection\" style=\"z-index: 8;\">");
                    html.Append(selectionHtml);
                    html.Append("<div class=\"line-x\"></div>");
                    html.Append("</div>");
                }
                HtmlElement elmain = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "main", ref elmain))
                {
                    // Copies lazy_src into src so images show without the page's lazy loader;
                    // images without lazy_src keep their src.
                    foreach (HtmlElement image in elmain.GetElementsByTagName("img"))
                    {
                        string lazySrc = image.GetAttributeString("lazy_src", "");
                        if (!string.IsNullOrEmpty(lazySrc))
                        {
                            image.SetAttribute("src", lazySrc);
                        }
                    }
                    HtmlElement elpager = null;
                    // The pager is searched in the whole document, and its edits reach the output
                    // only through elmain.HTML, that is, only if the pager sits inside main.
                    // pvalue keeps the original href for Selection_Click.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "pager", ref elpager))
                    {
                        foreach (HtmlElement link in elpager.GetElementsByTagName("a"))
                        {
                            link.SetAttribute("pvalue", link.GetAttributeString("href", ""));
                            link.SetAttribute("href", "#");
                        }
                    }
                    html.Append(elmain.HTML);
                }
            }
            else if (FFHelper.ContainsString(CurrUrl, "zufang"))
            {
                // Rental listings: the selection div gets the same text rewrites, and the list
                // content comes from the category div instead of main.
                HtmlElement elselection = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "selection", ref elselection))
                {
                    string selectionHtml = elselection.HTML;
                    selectionHtml = selectionHtml.Replace("submit", "button");
                    selectionHtml = selectionHtml.Replace("href", "href=\"#\" dddhref");
                    html.Append(selectionHtml);
                }
                HtmlElement elcategory = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "category", ref elcategory))
                {
                    HtmlElement eltabs = null;
                    // Tab links keep their target in dddhref rather than pvalue;
                    // TryBuildListPageEvent copies it into pvalue later.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "list-tabs", ref eltabs))
                    {
                        foreach (HtmlElement link in eltabs.GetElementsByTagName("a"))
                        {
                            link.SetAttribute("dddhref", link.GetAttributeString("href", ""));
                            link.SetAttribute("href", "#");
                        }
                    }
                    foreach (HtmlElement image in elcategory.GetElementsByTagName("img"))
                    {
                        string lazySrc = image.GetAttributeString("lazy_src", "");
                        if (!string.IsNullOrEmpty(lazySrc))
                        {
                            image.SetAttribute("src", lazySrc);
                        }
                    }
                    HtmlElement elpager = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "pager", ref elpager))
                    {
                        foreach (HtmlElement link in elpager.GetElementsByTagName("a"))
                        {
                            link.SetAttribute("pvalue", link.GetAttributeString("href", ""));
                            link.SetAttribute("href", "#");
                        }
                    }
                    html.Append(elcategory.HTML);
                }
            }
            else if (FFHelper.ContainsString(CurrUrl, "zhaozu"))
            {
                // Same selection handling as the zufang branch, followed by the main handling of
                // the ershoufang branch.
                HtmlElement elselection = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "selection", ref elselection))
                {
                    string selectionHtml = elselection.HTML;
                    selectionHtml = selectionHtml.Replace("submit", "button");
                    selectionHtml = selectionHtml.Replace("href", "href=\"#\" dddhref");
                    html.Append(selectionHtml);
                }
                HtmlElement elmain = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "main", ref elmain))
                {
                    foreach (HtmlElement image in elmain.GetElementsByTagName("img"))
                    {
                        string lazySrc = image.GetAttributeString("lazy_src", "");
                        if (!string.IsNullOrEmpty(lazySrc))
                        {
                            image.SetAttribute("src", lazySrc);
                        }
                    }
                    HtmlElement elpager = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "pager", ref elpager))
                    {
                        foreach (HtmlElement link in elpager.GetElementsByTagName("a"))
                        {
                            link.SetAttribute("pvalue", link.GetAttributeString("href", ""));
                            link.SetAttribute("href", "#");
                        }
                    }
                    html.Append(elmain.HTML);
                }
            }
            else if (FFHelper.ContainsString(CurrUrl, "shangpu"))
            {
                // A search box built here, because TryBuildListPageEvent looks up the keyword1
                // input and the searchbtn1 button by id and SelectionButton_Click reads the input.
                StringBuilder searchForm = new StringBuilder();
                searchForm.Append("<div id=\"SearchForm\" stye=\"overflow:hidden;position:relative;padding:5px 0 5px 100px;width:900px\">");
                searchForm.Append(" <input type=\"text\" value=\"\" class=\"keyword\" fdv=\"\" id=\"keyword1\" name=\"b_q\" para=\"key\" autocomplete=\"off\" />");
                searchForm.Append(" <span class=\"sbtn\" onmouseover=\"this.className='sbtn hover'\" onmouseout=\"this.className='sbtn'\">");
                searchForm.Append("     <input type=\"button\" id=\"searchbtn1\" class=\"atcate\" value=\"搜本类\" />");
                searchForm.Append(" </span>");
                searchForm.Append("</div>");

                HtmlElement elselection = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "selection", ref elselection))
                {
                    string selectionHtml = elselection.HTML;
                    // Removes every </table> and puts one back right after the last </tr>. For
                    // example, <table><tr>a</tr></table><table><tr>b</tr></table> becomes
                    // <table><tr>a</tr><table><tr>b</tr></table>. With no </tr>, LastIndexOf gives
                    // -1 and the tag is inserted at index 4.
                    selectionHtml = selectionHtml.Replace("</table>", "");
                    int lastRowEnd = selectionHtml.LastIndexOf("</tr>");
                    selectionHtml = selectionHtml.Insert(lastRowEnd + "</tr>".Length, "</table>");
                    selectionHtml = selectionHtml.Replace("submit", "button");
                    selectionHtml = selectionHtml.Replace("href", "href=\"#\" dddhref");
                    html.Append(selectionHtml);
                }
                // The search box is placed between the selection and the listing block.
                html.Append(searchForm.ToString());

                HtmlElement elmain = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "main", ref elmain))
                {
                    foreach (HtmlElement image in elmain.GetElementsByTagName("img"))
                    {
                        string lazySrc = image.GetAttributeString("lazy_src", "");
                        if (!string.IsNullOrEmpty(lazySrc))
                        {
                            image.SetAttribute("src", lazySrc);
                        }
                    }
                    HtmlElement elpager = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "pager", ref elpager))
                    {
                        foreach (HtmlElement link in elpager.GetElementsByTagName("a"))
                        {
                            link.SetAttribute("pvalue", link.GetAttributeString("href", ""));
                            link.SetAttribute("href", "#");
                        }
                    }
                    html.Append(elmain.HTML);
                }
            }

            html.Append("</body>");
            html.Append("</html>");
            DDDHTML = html.ToString();
        }

        /// <summary>
        /// Urls containing "jump", in any case, are downloaded first, and Use is then checked
        /// against the address the download reports. When that check fails, the method returns
        /// false even though CurrUrl, HtmlDocument and DDDHTML have already been replaced. All
        /// other urls are checked before downloading.
        /// </summary>
        public bool TryUseInfoPage(string url)
        {
            if (url.ToLower().Contains("jump"))
            {
                LoadInfoPage(url);
                if (Use(CurrUrl))
                {
                    return true;
                }
            }
            else if (Use(url))
            {
                LoadInfoPage(url);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike LoadListPage, CurrUrl comes from postData.Url after the download and PrevUrl is
        /// left unchanged. The body holds a marker element, the header blocks with href rewritten,
        /// the detail blocks in a fixed order, and then a gallery built from the page's inline
        /// image script.
        /// </summary>
        private void LoadInfoPage(string url)
        {
            HousePostData postData = new HousePostData(Encoding.UTF8, new HttpClient());
            string source = postData.DownloadString(url);
            CurrUrl = postData.Url;
            HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(source);

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            html.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            html.Append("<head>");
            HtmlDocument headDocument = Openlab.Utils.Html.HtmlDocument.Create(HtmlDocument.HeadElement.HTML);
            foreach (HtmlElement element in headDocument.AllElements)
            {
                if (FFHelper.ContainsString(element.Name, "title"))
                {
                    html.Append(element.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                if (FFHelper.ContainsString(element.Name, "meta"))
                {
                    html.Append(element.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                if (FFHelper.ContainsString(element.Name, "link"))
                {
                    html.Append(element.HTML);
                }
            }
            html.Append("<script type=\"text/javascript\" src=\"http://pic2.58.com/js/require_jquery_load.js\"></script>");
            html.Append("<script type=\"text/javascript\" src='http://j1.58cdn.com.cn/js/v8/boot/boot_house_v20151225110215.js'></script>");
            html.Append("</head>");
            html.Append("<body youdao=\"bind\" style=\"padding-left: 60px;\">");
            // Carries the requested url rather than the resolved one; HtmlAttributeEncode keeps
            // quotes in it from breaking the attribute.
            html.Append("<evsaria id=\"dd\" pageurl=\"" + HttpUtility.HtmlAttributeEncode(url) + "\"></evsaria>");

            HtmlElement elheader = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ById, "div", "header", ref elheader))
            {
                string headerHtml = elheader.HTML;
                headerHtml = headerHtml.Replace("href", "href=\"#\" dddhref");
                html.Append(headerHtml);
            }

            // This offset wrapper is always written, even when the primary block is not found.
            html.Append("<div style=\"margin-top:90px;\">");
            HtmlElement elprimary = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "col detailPrimary mb15", ref elprimary))
            {
                html.Append(elprimary.HTML);
            }
            html.Append("</div>");

            HtmlElement elheaderWrap = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "headerWrap", ref elheaderWrap))
            {
                string headerWrapHtml = elheaderWrap.HTML;
                headerWrapHtml = headerWrapHtml.Replace("href", "href=\"#\" dddhref");
                html.Append(headerWrapHtml);
            }

            HtmlElement elmain = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "main", ref elmain))
            {
                html.Append(elmain.HTML);
            }

            HtmlElement elheadline = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "w headline", ref elheadline))
            {
                html.Append(elheadline.HTML);
            }

            HtmlElement elinfocs = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "w infocs", ref elinfocs))
            {
                html.Append(elinfocs.HTML);
            }

            HtmlElement elmaincon = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "maincon", ref elmaincon))
            {
                html.Append(elmaincon.HTML);
            }

            string imageScript = string.Empty;
            // Takes the text between the array declaration and the next </script>. For
            // img_list.push("a/tiny/1.jpg");img_list.push("b/tiny/2.jpg"); the replacements give
            // a/tiny/1.jpg;b/tiny/2.jpg;, and the split yields two entries, written out as
            // a/big/1.jpg and b/big/2.jpg. Any other statements in that span also become entries.
            if (FFHelper.TrySubString1(source, "var img_list = new Array();", "</script>", out imageScript))
            {
                imageScript = imageScript.Replace("img_list.push(\"", "");
                imageScript = imageScript.Replace("\");", ";");
                string[] imageUrls = imageScript.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                html.Append("<div id=\"img_player\">");
                foreach (string imageUrl in imageUrls)
                {
                    html.Append("<img src=\"" + HttpUtility.HtmlAttributeEncode(imageUrl.Replace("tiny", "big").Trim()) + "\" /><br/><br/>");
                }
                html.Append("</div>");
            }

            html.Append("</body>");
            html.Append("</html>");
            DDDHTML = html.ToString();
        }
        #endregion    
        #region 把不满足的url抛出来----------------------------
        /// <summary>
        /// True only when the url contains the site marker, one of the four category words and
        /// either capture flag is on. The matches are case-sensitive substring tests, and a null
        /// url throws.
        /// </summary>
        public static bool Use(string url)
        {
            if (url.Contains(".58."))
            {
                if (url.Contains("ershoufang") || url.Contains("zufang") || url.Contains("zhaozu") || url.Contains("shangpu"))
                {
                    if (PostEnableSiteManage.Instance.IsCaptureClear58Js || PostEnableSiteManage.Instance.IsCaptureClear58Iframe)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion---------------------------------------------

        #region Event

        /// <summary>
        /// Reads the target stored in pvalue, removes "about:" text, resolves the result against
        /// CurrUrl and reloads through ListPageSearch. All exceptions are swallowed, so a failing
        /// click does nothing visible.
        /// </summary>
        private void Selection_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                System.Windows.Forms.HtmlElement element = sender as System.Windows.Forms.HtmlElement;
                string url = element.GetAttribute("pvalue");
                url = FFHelper.ClearStrings(url, new string[] { "about:" });
                url = FFHelper.GetAbsoluteUrl(url, CurrUrl);
                ListPageSearch(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the typed keyword, cuts the query off CurrUrl, then appends ?&amp;key= plus the
        /// UrlEncoded text; "a b" becomes ?&amp;key=a+b. The cut CurrUrl stays in place for later
        /// clicks.
        /// </summary>
        private void SelectionButton_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                System.Windows.Forms.HtmlElement keywordInput = _webBrowser.Document.GetElementById("keyword1");
                string keyWord = keywordInput.GetAttribute("value");
                KeyWord = keyWord;
                if (CurrUrl.Contains("?"))
                {
                    FFHelper.TrySubString1(CurrUrl, "", 0, "?", out CurrUrl);
                }
                string url = string.Format("?&key={0}", HttpUtility.UrlEncode(keyWord));
                url = FFHelper.GetAbsoluteUrl(url, CurrUrl);
                ListPageSearch(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Call this after the browser has rendered DDDHTML from LoadListPage. The header lookup
        /// has no null check, so a page without a header element throws before any handler is
        /// hooked, and the method then logs and returns false.
        /// </summary>
        public bool TryBuildListPageEvent(WebBrowser webBrowser)
        {
            try
            {
                if (webBrowser == null || webBrowser.Document == null)
                {
                    return false;
                }
                if (!Use(CurrUrl))
                {
                    return false;
                }
                _webBrowser = webBrowser;

                System.Windows.Forms.HtmlElement elheader = webBrowser.Document.GetElementById("header");
                foreach (System.Windows.Forms.HtmlElement link in elheader.GetElementsByTagName("a"))
                {
                    link.SetAttribute("href", "#");
                }

                System.Windows.Forms.HtmlElement elkeyword = _webBrowser.Document.GetElementById("keyword1");
                if (elkeyword != null)
                {
                    elkeyword.SetAttribute("value", KeyWord);
                }

                System.Windows.Forms.HtmlElement elrelative = null;
                // These dddhref values exist only because of the text rewrite in LoadListPage;
                // pvalue is what Selection_Click reads.
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "relative relative_show", ref elrelative))
                {
                    foreach (System.Windows.Forms.HtmlElement link in elrelative.GetElementsByTagName("a"))
                    {
                        link.SetAttribute("pvalue", link.GetAttribute("dddhref"));
                        link.SetAttribute("href", "#");
                        link.Click += new HtmlElementEventHandler(Selection_Click);
                    }
                }

                // Setting type to button stops a form submit, so only SelectionButton_Click
                // handles the search.
                System.Windows.Forms.HtmlElement elsearchbtn = webBrowser.Document.GetElementById("searchbtn1");
                if (elsearchbtn != null)
                {
                    elsearchbtn.SetAttribute("type", "button");
                    elsearchbtn.Click += new HtmlElementEventHandler(SelectionButton_Click);
                }

                System.Windows.Forms.HtmlElement eltabs = null;
                // Tab hrefs were already set to "#" during the rebuild, so only pvalue is filled
                // here.
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "list-tabs", ref eltabs))
                {
                    foreach (System.Windows.Forms.HtmlElement link in eltabs.GetElementsByTagName("a"))
                    {
                        link.SetAttribute("pvalue", link.GetAttribute("dddhref"));
                        link.Click += new HtmlElementEventHandler(Selection_Click);
                    }
                }

                System.Windows.Forms.HtmlElement elpager = null;
                // Pager links already received pvalue and href "#" in LoadListPage, so only the
                // handler is added.
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "pager", ref elpager))
                {
                    foreach (System.Windows.Forms.HtmlElement link in elpager.GetElementsByTagName("a"))
                    {
                        link.Click += new HtmlElementEventHandler(Selection_Click);
                    }
                }

                System.Windows.Forms.HtmlElement elselection = webBrowser.Document.GetElementById("selection");
                if (elselection != null)
                {
                    foreach (System.Windows.Forms.HtmlElement link in elselection.GetElementsByTagName("a"))
                    {
                        link.SetAttribute("pvalue", link.GetAttribute("dddhref"));
                        link.SetAttribute("href", "#");
                        // Removes any Selection_Click already added before adding it again; in
                        // ershoufang pages the filter block sits inside this wrapper and was
                        // hooked above.
                        link.Click -= new HtmlElementEventHandler(Selection_Click);
                        link.Click += new HtmlElementEventHandler(Selection_Click);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Error("webbrowser_BuildEvent error", ex);
                return false;
            }
        }

        /// <summary>
        /// Acts only when Kernel is a WinForms WebBrowser and returns false for any other kernel.
        /// Call it after the browser has rendered DDDHTML from LoadInfoPage.
        /// </summary>
        public bool TryBuildInfoPageEvent(IDddWebBrowser webBrowser)
        {
            try
            {
                if (webBrowser == null)
                {
                    return false;
                }
                WebBrowser browser = webBrowser.Kernel as WebBrowser;
                if (browser != null)
                {
                    if (browser.Document == null)
                    {
                        return false;
                    }
                    if (!Use(CurrUrl))
                    {
                        return false;
                    }
                    _webBrowser = browser;

                    System.Windows.Forms.HtmlElement elimages = _webBrowser.Document.GetElementById("leftImg");
                    if (elimages != null)
                    {
                        // One handler shared by all thumbnails: it finds smainPic on each click
                        // and copies the clicked image's src into it.
                        HtmlElementEventHandler thumbnailClick = (sender, e) =>
                        {
                            System.Windows.Forms.HtmlElement mainPic = _webBrowser.Document.GetElementById("smainPic");
                            if (mainPic != null)
                            {
                                System.Windows.Forms.HtmlElement thumbnail = sender as System.Windows.Forms.HtmlElement;
                                mainPic.SetAttribute("src", thumbnail.GetAttribute("src"));
                            }
                        };
                        foreach (System.Windows.Forms.HtmlElement image in elimages.GetElementsByTagName("img"))
                        {
                            // lazy_src is copied without a check, so an image lacking it ends up
                            // with an empty src.
                            image.SetAttribute("src", image.GetAttribute("lazy_src"));
                            image.Click += thumbnailClick;
                        }
                    }

                    // Reuses elimages as the ref target; any thumbnail list found above is
                    // replaced here.
                    if (DotNetHtmlHelper.TryGetTopElementByClass(browser.Document, "ul", "house-images-list", ref elimages))
                    {
                        foreach (System.Windows.Forms.HtmlElement image in elimages.GetElementsByTagName("img"))
                        {
                            image.SetAttribute("src", image.GetAttribute("lazy_src"));
                        }
                    }

                    System.Windows.Forms.HtmlElement eltel = null;
                    // When the number text is masked with "****", the span is swapped for an img
                    // whose src is the phone-img value read from the raw document text.
                    if (DotNetHtmlHelper.TryGetTopElementByClass(browser.Document, "span", "tel-num tel-num-geren pl30 f30", ref eltel))
                    {
                        if (FFHelper.ContainsString(eltel.InnerText, "****"))
                        {
                            string phoneImage = string.Empty;
                            if (FFHelper.TrySubString1(browser.DocumentText, "\"phone-img\":\"", "\"", out phoneImage))
                            {
                                eltel.OuterHtml = "<img src=\"" + HttpUtility.HtmlAttributeEncode(phoneImage) + "\" class=\"person-phone-img\">";
                            }
                        }
                    }
                    // Returns true as long as the checks passed, even if none of the elements were
                    // found.
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("webbrowser_BuildEvent error", ex);
            }
            return false;
        }
        #endregion
    }
}
