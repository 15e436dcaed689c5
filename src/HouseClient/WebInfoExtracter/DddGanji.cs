/*
 * Downloads listing and detail pages for URLs accepted by Use. Rebuilds a trimmed HTML page from
 * chosen parts of each, then rewires the rebuilt list page inside a WinForms WebBrowser so that
 * filter, paging and search clicks load the next page through this class. LoadListPage and
 * LoadInfoPage parse the download, copy head tags and selected blocks into DDDHTML, and turn links
 * into href="#" with the real target kept in a dddhref attribute. Once DDDHTML is shown in a
 * browser, TryBuildListPageEvent copies those targets into pvalue and attaches click handlers. The
 * handlers resolve the target against CurrUrl and call ListPageSearch, which reloads the page and
 * hands the new HTML to ListPageSearchHandler.
 */
using System;
using System.Linq;
using System.Text;
using Gipmis.Client.Controls;
using Openlab.Utils.Html;
using System.Web;
using System.Windows.Forms;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// One instance holds the last parsed page, the rebuilt HTML, the URL history and the search
    /// keyword, so loading, event wiring and click handling must all go through the same instance.
    /// </summary>
    public class DddGanji
    {
        #region 预览内容
        /// <summary>
        /// Parsed tree of the most recently downloaded page, replaced by each LoadListPage or
        /// LoadInfoPage call.
        /// </summary>
        public HtmlDocument HtmlDocument;
        /// <summary>
        /// Rebuilt HTML from the last load; it keeps its previous value (null before any load) when
        /// a URL is rejected.
        /// </summary>
        public string DDDHTML;
        #endregion

        #region 打开页内容
        /// <summary>
        /// URL that was current before the last LoadListPage call; LoadInfoPage does not move it.
        /// </summary>
        public string PrevUrl = "";
        /// <summary>
        /// URL of the page last loaded, against which relative link targets are resolved; for
        /// detail pages it is the address HousePostData reports after the download, not the one
        /// requested.
        /// </summary>
        public string CurrUrl = "";
        #endregion

        #region 搜索结构
        /// <summary>
        /// Written into the search box each time events are wired, and updated from that box when
        /// the search button is clicked.
        /// </summary>
        public string KeyWord = "";
        /// <summary>
        /// 搜索列表后调用此方法将内容显示在右边
        /// </summary>
        public Action<string> ListPageSearchHandler;
        /// <summary>
        /// Browser passed to the last TryBuildListPageEvent call that got past its checks;
        /// SelectionButton_Click reads the search box from it, so that handler depends on this
        /// being set first.
        /// </summary>
        private WebBrowser _webBrowser;
        public void ListPageSearch(string url)
        {
            TryUseListPage(url);
            // Runs even when TryUseListPage rejects the URL, in which case the handler receives
            // the previous DDDHTML; a null handler throws here.
            ListPageSearchHandler(DDDHTML);
        }
        /// <summary>
        /// Accepts a URL only when it contains the host fragment, one of the fang5 or fang1
        /// markers, and at least one of the two capture-clearing options in PostEnableSiteManage is
        /// on; every other URL gives false.
        /// </summary>
        public static bool Use(string url)
        {
            if (url.Contains(".ganji."))
            {
                if (url.Contains("fang5") || url.Contains("fang1"))
                {
                    if (PostEnableSiteManage.Instance.IsCaptureClearGanjiJs || PostEnableSiteManage.Instance.IsCaptureClearGanjiIframe)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Loads and rebuilds the page only for URLs that pass Use; a rejected URL leaves every
        /// field unchanged.
        /// </summary>
        public bool TryUseListPage(string url)
        {
            if (Use(url))
            {
                LoadListPage(url);
                return true;
            }
            return false;
        }
        private void LoadListPage(string url)
        {
            // The history shifts before downloading, so PrevUrl and CurrUrl change even if the
            // download or parse below throws.
            PrevUrl = CurrUrl;
            CurrUrl = url;

            var hpd = new HousePostData(Encoding.UTF8, new HttpClient());
            var html = hpd.DownloadString(CurrUrl);
            HtmlDocument = HtmlDocument.Create(html);

            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>");
            sb.Append("<html lang=\"zh\">");
            sb.Append("<head>");
            // Re-parses only the head's markup, so AllElements below walks head elements alone.
            var headDocument = HtmlDocument.Create(HtmlDocument.HeadElement.HTML);
            // Four passes emit title, then meta, then link, then script elements, so the output
            // groups tags by kind while keeping document order within each kind.
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "title"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "meta"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "link"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "script"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            sb.Append("</head>");
            sb.Append("<body style=\"padding-left: 60px;\">");
            // Only one branch applies and the fang markers are checked first, so a URL containing
            // both fang1 and zhaozu is built as the first kind.
            if (CurrUrl.ContainsString("fang5") || CurrUrl.ContainsString("fang1"))
            {
                sb.Append("<div id=\"wrapper\">");

                HtmlElement crumbsHE = null;
                // Each block is optional: when TryGetHtmlElement finds nothing, that block is
                // skipped and the rest of the page is still built.
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClassType, "div", "crumbs clearfix", ref crumbsHE))
                {
                    sb.Append(crumbsHE.HTML);
                }
                HtmlElement townHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "div", "seltion", ref townHE))
                {
                    var html2 = townHE.HTML;
                    // Plain text replace of every href, so href="/a/" becomes href="#"
                    // dddhref="/a/"; the link no longer navigates, and TryBuildListPageEvent later
                    // reads the target back from dddhref.
                    html2 = html2.Replace("href", "href=\"#\" dddhref");
                    // Adds inline mouse handlers so the first ul inside each box matching this
                    // exact quoted class string is shown on hover and hidden when the pointer
                    // leaves.
                    html2 = html2.Replace("\"moreitem-box clearfix\"", "\"moreitem-box clearfix\" onmouseover=\"this.getElementsByTagName('ul')[0].style.display='block'\" onmouseout=\"this.getElementsByTagName('ul')[0].style.display='none'\"");
                    sb.Append(html2);
                }
                HtmlElement listHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "ul", "list", ref listHE))
                {
                    // Moves each link target into dddhref and sets href to #, editing the parsed
                    // tree in place; the list's own HTML is not appended here, so the change shows
                    // only in markup serialized later from an ancestor such as the leftBox block,
                    // if the list lies inside it.
                    foreach (HtmlElement element in listHE.GetElementsByTagName("a"))
                    {
                        element.SetAttribute("dddhref", element.GetAttributeString("href"));
                        element.SetAttribute("href", "#");
                    }
                }
                HtmlElement leftHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClassType, "div", "leftBox", ref leftHE))
                {
                    var html2 = leftHE.HTML;
                    sb.Append(html2);
                }
                sb.Append("</div>");
            }
            else if (CurrUrl.ContainsString("zhaozu"))
            {
                HtmlElement townHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "div", "selection", ref townHE))
                {
                    var html2 = townHE.HTML;
                    // Text replace turns submit buttons into plain buttons so they no longer post
                    // a form, then links get the same href-to-dddhref rewrite.
                    html2 = html2.Replace("submit", "button");
                    html2 = html2.Replace("href", "href=\"#\" dddhref");
                    sb.Append(html2);
                }
                HtmlElement mainHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "div", "main", ref mainHE))
                {
                    // Each image with a lazy_src value gets it as src so the picture shows
                    // directly; images without lazy_src keep their src.
                    foreach (HtmlElement element in mainHE.GetElementsByTagName("img"))
                    {
                        var imgElement = element;
                        var value = imgElement.GetAttributeString("lazy_src");
                        if (!String.IsNullOrEmpty(value))
                        {
                            imgElement.SetAttribute("src", value);
                        }
                    }
                    sb.Append(mainHE.HTML);
                }
            }
            else if (CurrUrl.ContainsString("shangpu"))
            {
                // Static keyword box and search button, appended after the filter block; it has no
                // form or handler of its own.
                var sbTown = new StringBuilder();
                sbTown.Append("<div id=\"SearchForm\" stye=\"overflow:hidden;position:relative;padding:5px 0 5px 100px;width:900px\">");
                sbTown.Append(" <input type=\"text\" value=\"\" class=\"keyword\" fdv=\"\" id=\"keyword1\" name=\"b_q\" para=\"key\" autocomplete=\"off\" />");
                sbTown.Append(" <span class=\"sbtn\" onmouseover=\"this.className='sbtn hover'\" onmouseout=\"this.className='sbtn'\">");
                sbTown.Append("     <input type=\"button\" id=\"searchbtn1\" class=\"atcate\" value=\"搜本类\" />");
                sbTown.Append(" </span>");
                sbTown.Append("</div>");

                HtmlElement townHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "div", "selection", ref townHE))
                {
                    var html2 = townHE.HTML;
                    // Removes every closing table tag and puts one back right after the last
                    // </tr>, so anything after the last row falls outside the table; with no
                    // </tr>, LastIndexOf gives -1 and the tag is inserted at index 4.
                    html2 = html2.Replace("</table>", "");
                    var position = html2.LastIndexOf("</tr>");
                    html2 = html2.Insert(position + "</tr>".Length,"</table>");
                    html2 = html2.Replace("submit", "button");
                    html2 = html2.Replace("href", "href=\"#\" dddhref");
                    sb.Append(html2);
                }
                sb.Append(sbTown.ToString());
                HtmlElement mainHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "div", "main", ref mainHE))
                {
                    foreach (HtmlElement element in mainHE.GetElementsByTagName("img"))
                    {
                        var imgElement = element;
                        var value = imgElement.GetAttributeString("lazy_src");
                        if (!String.IsNullOrEmpty(value))
                        {
                            imgElement.SetAttribute("src", value);
                        }
                    }
                    sb.Append(mainHE.HTML);
                }
            }
            sb.Append("</body>");
            sb.Append("</html>");
            // The previous preview is replaced only after the whole page has been built.
            DDDHTML = sb.ToString();
        }
        #endregion

        #region 房源页内容
        /// <summary>
        /// URLs containing jump, in any letter case, are downloaded first and judged by the address
        /// HousePostData ends at; others are judged before downloading. On the jump path, a false
        /// result still leaves CurrUrl, HtmlDocument and DDDHTML replaced.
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
            else
            {
                if (Use(url))
                {
                    LoadInfoPage(url);
                    return true;
                }
            }
            return false;
        }
        private void LoadInfoPage(string url)
        {
            var hpd = new HousePostData(Encoding.UTF8, new HttpClient());
            var html = hpd.DownloadString(url);
            // TryUseInfoPage checks this post-download address with Use for jump links.
            CurrUrl = hpd.Url;
            HtmlDocument = HtmlDocument.Create(html);
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>");
            sb.Append("<html lang=\"zh\">");
            sb.Append("<head>");
            // Same head copy as the list page, except that script tags are left out.
            var headDocument = HtmlDocument.Create(HtmlDocument.HeadElement.HTML);
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "title"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "meta"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            foreach (HtmlElement element in headDocument.AllElements)
            {
                var tmp = element;
                if (FFHelper.ContainsString(tmp.Name, "link"))
                {
                    sb.Append(tmp.HTML);
                }
            }
            sb.Append("</head>");
            sb.Append("<body class=\"b-detail housing-detail\">");
            // Marker element carrying the requested URL, not the resolved CurrUrl,
            // attribute-encoded so quotes or ampersands in it cannot break the tag.
            sb.Append($"<evsaria id=\"dd\" pageurl=\"{HttpUtility.HtmlAttributeEncode(url)}\"></evsaria>");
            HtmlElement searchHE = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByClassType, "div", "h-search", ref searchHE))
            {
                var html2 = searchHE.HTML;
                html2 = html2.Replace("href", "href=\"#\" dddhref");
                sb.Append(html2);
            }

            HtmlElement wrapperHE = null;
            // The wrapper block is copied unchanged, links included.
            if (OpenlabHtmlHelper.TryGetHtmlElement(HtmlDocument, TryGetHEByTagEnum.ByIdType, "div", "wrapper", ref wrapperHE))
            {
                sb.Append(wrapperHE.HTML);
            }
            sb.Append("</body>");
            sb.Append("</html>");
            DDDHTML = sb.ToString();
        }
        #endregion

        /// <summary>
        /// Meant to run after the browser has loaded a rebuilt list page. Returns false for a
        /// missing browser or document or a CurrUrl that Use rejects; any exception is logged and
        /// also gives false.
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

                System.Windows.Forms.HtmlElement selection = null;
                // Filter links: the target LoadListPage saved in dddhref moves to pvalue, which
                // Selection_Click reads.
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "seltion-cont", ref selection))
                {
                    foreach (var element in selection.GetElementsByTagName("a"))
                    {
                        var ele = (System.Windows.Forms.HtmlElement)element;
                        ele.SetAttribute("pvalue", ele.GetAttribute("dddhref"));
                        ele.SetAttribute("href", "#");
                        ele.Click += Selection_Click;
                    }
                }
                var saveHE = webBrowser.Document.GetElementById("save-filter");
                if (saveHE != null)
                {
                    foreach (var element in saveHE.GetElementsByTagName("a"))
                    {
                        var ele = (System.Windows.Forms.HtmlElement)element;
                        ele.SetAttribute("pvalue", ele.GetAttribute("dddhref"));
                        ele.SetAttribute("href", "#");
                        ele.Click += Selection_Click;
                    }
                }
                System.Windows.Forms.HtmlElement searchHE = null;
                foreach (var element in _webBrowser.Document.GetElementsByTagName("input"))
                {
                    // The WebBrowser DOM reports the class attribute under the name classname; the
                    // first input whose class contains l-search-input is taken.
                    if (((System.Windows.Forms.HtmlElement) element).GetAttribute("classname").ContainsString("l-search-input"))
                    {
                        searchHE = (System.Windows.Forms.HtmlElement)element;
                        break;
                    }
                }
                if (searchHE != null)
                {
                    // Restores the last keyword so the box shows what the current page was
                    // searched for.
                    searchHE.SetAttribute("value", KeyWord);
                }
                System.Windows.Forms.HtmlElement searchButton = null;
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "a", "btn-s", ref searchButton))
                {
                    searchButton.Click += SelectionButton_Click;
                }
                // href is not reset for these links; only pvalue is copied from dddhref.
                var listID = webBrowser.Document.GetElementById("list");
                if (listID != null)
                {
                    foreach (var element in listID.GetElementsByTagName("a"))
                    {
                        var ele = (System.Windows.Forms.HtmlElement)element;
                        ele.SetAttribute("pvalue", ele.GetAttribute("dddhref"));
                        ele.Click += Selection_Click;
                    }
                }
                System.Windows.Forms.HtmlElement housesHE = null;
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "listBox", ref housesHE))
                {
                    foreach (var element in housesHE.GetElementsByTagName("img"))
                    {
                        var imgElement = (System.Windows.Forms.HtmlElement)element;
                        // Each house image with a data-original value shows that address as its
                        // src.
                        var dataoriginal = imgElement.GetAttribute("data-original");
                        if (!String.IsNullOrEmpty(dataoriginal))
                        {
                            imgElement.SetAttribute("src",dataoriginal);
                        }
                    }
                    foreach (var element in housesHE.GetElementsByTagName("a"))
                    {
                        var ele = (System.Windows.Forms.HtmlElement)element;
                        // Only anchors whose whole class string equals one of these two values are
                        // touched; relative targets are made absolute against CurrUrl, and values
                        // already containing http are left alone.
                        if (Equals(ele.GetAttribute("classname"), "img-box") || Equals(ele.GetAttribute("classname"), "list-info-title js-title"))
                        {
                            var value = ele.GetAttribute("href");
                            value = value.ClearStrings("about:");
                            if (!value.ContainsString("http"))
                            {
                                ele.SetAttribute("href", value.GetAbsoluteUrl(CurrUrl));
                            }
                        }
                    }
                }
                System.Windows.Forms.HtmlElement nextPageHE = null;
                if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "pageBox", ref nextPageHE))
                {
                    foreach (var element in nextPageHE.GetElementsByTagName("a"))
                    {
                        var ele = (System.Windows.Forms.HtmlElement)element;
                        // Paging links were not rewritten when the page was built, so their target
                        // is read from href instead of dddhref.
                        ele.SetAttribute("pvalue", ele.GetAttribute("href"));
                        ele.SetAttribute("href", "#");
                        ele.Click += Selection_Click;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Error("webbrowser_BuildEvent error", ex);
            }
            return false;
        }
        /// <summary>
        /// Turns a wired link's pvalue into an absolute URL against CurrUrl and loads it as the
        /// next list page; any exception, including one from a null sender, is swallowed without
        /// logging.
        /// </summary>
        private void Selection_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                var element = sender as System.Windows.Forms.HtmlElement;
                var value = element.GetAttribute("pvalue");
                value = value.ClearStrings("about:");
                value = value.GetAbsoluteUrl(CurrUrl);
                ListPageSearch(value);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Rebuilds the list URL from the search box text and loads it. If _webBrowser or the
        /// search input is missing, the exception is swallowed and nothing loads.
        /// </summary>
        private void SelectionButton_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                System.Windows.Forms.HtmlElement searchHE = null;
                foreach (var element in _webBrowser.Document.GetElementsByTagName("input"))
                {
                    if (((System.Windows.Forms.HtmlElement)element).GetAttribute("classname").ContainsString("l-search-input"))
                    {
                        searchHE = (System.Windows.Forms.HtmlElement)element;
                        break;
                    }
                }
                var value = searchHE.GetAttribute("value");
                KeyWord = value;
                // A /_ marks a keyword segment this method appended earlier; CurrUrl is replaced
                // with what TrySubString1 extracts around that marker before a new one is added.
                if (CurrUrl.Contains("/_"))
                {
                    CurrUrl.TrySubString1("", "/_", out CurrUrl);
                }
                if (!CurrUrl.EndsWith("/"))
                {
                    CurrUrl += "/";
                }
                // Example: CurrUrl .../fang1/ with keyword a b becomes .../fang1/_a+b, since
                // UrlEncode writes a space as +; an empty keyword leaves the URL ending in the
                // slash.
                if (!string.IsNullOrEmpty(KeyWord))
                {
                    CurrUrl += string.Format("_{0}", HttpUtility.UrlEncode(KeyWord));
                }
                ListPageSearch(CurrUrl);
            }
            catch (Exception)
            {

            }
        }

    }
}
