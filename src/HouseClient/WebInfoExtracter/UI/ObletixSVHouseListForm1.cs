/*
 * Shows a filterable listing search page inside an embedded WebBrowser, on a borderless form that
 * is not top level so it can be hosted as a child control. The constructor builds search arguments
 * for the user's city and calls ShowData. ShowData shows a waiting overlay and runs LoadData on a
 * thread-pool thread. There CallServer downloads one result page and cuts out the city, district
 * lists, year options, data table and page count, and LoadData wraps them with the locally
 * rendered filter and pager HTML into a full page set as DocumentText on the UI thread. When that
 * document completes, handlers are attached to filters, selects, pager links and buttons; each
 * handler changes _pvalue or the page index and calls ShowData again. A static key pair makes sure
 * handlers are attached once per rendered page.
 */
using mshtml;
using Partner.Obletix.Entity;
using Partner.Obletix.Task.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using HouseClient;
using HouseClientHelper;
using HouseCommon;
using HouseClient.WebInfoExtracter.UI.Obletix;
using System.Security.Policy;

namespace HouseClient.WebInfoExtracter.UI
{
    public partial class ObletixSVHouseListForm1 : Form
    {
        #region components

        private IContainer components = null;

        private Panel mainPanel;
        private WebBrowser webBrowser;
        private Panel pnlWaiting;
        private Label label89;
        private PictureBox pbWaiting;
        private Panel webBrowserPanel;
        private Panel panel_Error;
        private Label label_msg;

        /// <summary>
        /// City entry for the current user's city, looked up once in the constructor and used only
        /// to build _searchArgs.
        /// </summary>
        private CityItem _cityItem = null;
        /// <summary>
        /// Keeps filter, pager, spider type and data-year state across reloads. LoadData refills
        /// its option lists from each response and renders the filter and pager HTML from it, and
        /// the handlers read or reset its pager.
        /// </summary>
        private ObletixSearchArgs _searchArgs = null;
        /// <summary>
        /// Query fragment from the last filter action. CallServer appends it to the request URL and
        /// LoadData passes it to _searchArgs.ReSet. It starts empty, so the first request carries
        /// only city, page, order and credential.
        /// </summary>
        private string _pvalue = String.Empty;
        /// <summary>
        /// Control whose Invoke carries work from the thread-pool thread onto the UI thread. It is
        /// supplied by the host and also handed to the private-phone dialog.
        /// </summary>
        private Control _invokeControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.webBrowserPanel = new System.Windows.Forms.Panel();
            this.panel_Error = new System.Windows.Forms.Panel();
            this.label_msg = new System.Windows.Forms.Label();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.label89 = new System.Windows.Forms.Label();
            this.pbWaiting = new System.Windows.Forms.PictureBox();
            this.mainPanel.SuspendLayout();
            this.webBrowserPanel.SuspendLayout();
            this.panel_Error.SuspendLayout();
            this.pnlWaiting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaiting)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.webBrowserPanel);
            this.mainPanel.Controls.Add(this.pnlWaiting);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1259, 724);
            this.mainPanel.TabIndex = 0;
            this.mainPanel.Controls.Add(this.panel_Error);
            // 
            // webBrowserPanel
            // 
            this.webBrowserPanel.Controls.Add(this.webBrowser);
            this.webBrowserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserPanel.Location = new System.Drawing.Point(0, 0);
            this.webBrowserPanel.Margin = new System.Windows.Forms.Padding(4);
            this.webBrowserPanel.Name = "webBrowserPanel";
            this.webBrowserPanel.Size = new System.Drawing.Size(1259, 724);
            this.webBrowserPanel.TabIndex = 295;
            // 
            // panel_Error
            // 
            this.panel_Error.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel_Error.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_Error.Controls.Add(this.label_msg);
            this.panel_Error.Location = new System.Drawing.Point(488, 302);
            this.panel_Error.Name = "panel_Error";
            this.panel_Error.Size = new System.Drawing.Size(323, 102);
            this.panel_Error.TabIndex = 1;
            // 
            // label_msg
            // 
            this.label_msg.AutoSize = true;
            this.label_msg.ForeColor = System.Drawing.Color.Red;
            this.label_msg.Location = new System.Drawing.Point(42, 37);
            this.label_msg.Name = "label_msg";
            this.label_msg.Size = new System.Drawing.Size(55, 15);
            this.label_msg.TabIndex = 0;
            this.label_msg.Text = "......";
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(4);
            this.webBrowser.MinimumSize = new System.Drawing.Size(27, 25);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1259, 724);
            this.webBrowser.TabIndex = 0;
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlWaiting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWaiting.Controls.Add(this.label89);
            this.pnlWaiting.Controls.Add(this.pbWaiting);
            this.pnlWaiting.Location = new System.Drawing.Point(471, 329);
            this.pnlWaiting.Margin = new System.Windows.Forms.Padding(4);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(318, 64);
            this.pnlWaiting.TabIndex = 294;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(75, 40);
            this.label89.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(166, 15);
            this.label89.TabIndex = 1;
            this.label89.Text = "正在加载中，请稍等...";
            // 
            // pbWaiting
            // 
            this.pbWaiting.Location = new System.Drawing.Point(9, 6);
            this.pbWaiting.Margin = new System.Windows.Forms.Padding(4);
            this.pbWaiting.Name = "pbWaiting";
            this.pbWaiting.Size = new System.Drawing.Size(301, 25);
            this.pbWaiting.TabIndex = 0;
            this.pbWaiting.TabStop = false;
            // 
            // ObletixSVHouseListForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1259, 724);
            this.Controls.Add(this.mainPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ObletixSVHouseListForm1";
            this.Text = "ObletixSVHouseListForm1";
            this.mainPanel.ResumeLayout(false);
            this.webBrowserPanel.ResumeLayout(false);
            this.panel_Error.ResumeLayout(false);
            this.panel_Error.PerformLayout();
            this.pnlWaiting.ResumeLayout(false);
            this.pnlWaiting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaiting)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Exposes the fill-docked panel that holds the browser, waiting and error panels.
        /// </summary>
        public Panel MainPanel
        {
            get { return this.mainPanel; }
        }

        #endregion

        #region ctor

        /// <summary>
        /// The order of steps matters. InitializeComponent must create the child controls before
        /// they are touched, and WebBrowserInit must hook DocumentCompleted before ShowData renders
        /// the first page, or that page would get no handlers.
        /// </summary>
        public ObletixSVHouseListForm1(Control invokeControl)
        {
            InitializeComponent();
            // Alerts raised through this static event call PSVNewHouseDataChange, which marks the
            // matching spider-type tabs red on the current page.
            PSVNewHouseData.PSVNewHouseDataPageAlertHandler += PSVNewHouseDataChange;
            this.pnlWaiting.Visible = false;
            this.pbWaiting.Image = ResourceManager.GetImage("Images.Loading.gif");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // A form with TopLevel true cannot be added to another control's Controls collection;
            // turning it off lets the host embed this form.
            this.TopLevel = false;

            this._invokeControl = invokeControl;
            _cityItem = HouseCommon.CityManager.Instance.GetCityItem(HouseGlobal.CurrentUser.City);
            // Search arguments start from the user's city entry and the client region; later
            // reloads only change their pager and _pvalue state.
            _searchArgs = ObletixSearchArgs.Create(_cityItem, PSVManager.ClientInfo.Region);
            this.WebBrowserInit();

            this.ShowData();
        }

        #endregion

        #region 显示

        /// <summary>
        /// Single entry point for every reload: the constructor, F5 and every filter, pager and
        /// search handler call it. It shows the overlay synchronously through Invoke, queues
        /// LoadData and returns at once. The overlay is hidden again either in the finally of
        /// webbrowser_DocumentCompleted or in the worker's catch below.
        /// </summary>
        public void ShowData()
        {
            try
            {
                this.SetControlForLoadData(true);
                System.Threading.ThreadPool.QueueUserWorkItem(
                    delegate(object b)
                    {
                        try
                        {
                            // Waits half a second on the worker thread before the server call; the
                            // overlay is already visible by then.
                            System.Threading.Thread.Sleep(500);
                            this.LoadData();
                        }
                        catch (Exception ex)
                        {
                            // A failure in CallServer, including its empty-city check, means no
                            // new document and so no DocumentCompleted. The overlay must therefore
                            // be hidden here, and the error panel shown instead.
                            LogManager.Error("LoadData error", ex);
                            this.SetControlForLoadData(false);
                            this.SetControlForMsg(true, "访问服务器异常,请稍后再试.");
                        }
                    });
            }
            catch (Exception ex)
            {
                // Covers only failures while showing the overlay or queuing the work item; errors
                // inside LoadData are handled by the worker's own catch.
                this.SetControlForLoadData(false);
                LogManager.Error("ShowData error", ex);
                this.SetControlForMsg(true, "未知错误,请稍后再试.");
            }
        }

        /// <summary>
        /// Runs on the worker thread. It makes the blocking server call, pushes the parsed option
        /// lists and page count into _searchArgs, renders the page and marshals only the final
        /// DocumentText assignment to the UI thread.
        /// </summary>
        private void LoadData()
        {
            // Hides any message left by an earlier load or export before the new request.
            this.SetControlForMsg(false, String.Empty);
            string city = string.Empty;
            List<string> wymcList = new List<string>();
            List<string> commonList = new List<string>();
            List<OtherArgsItem> houseOfDataYearArgsargs = new List<OtherArgsItem>();
            string dataHtml = string.Empty;
            int dataCount = 0;
            int pageCount = 0;
            this.CallServer(out city, out wymcList, out commonList, out houseOfDataYearArgsargs, out dataHtml, out dataCount, out pageCount);

            // The district and year option lists come from this response, so they are stored
            // before _pvalue is applied and before the filter HTML is rendered from them.
            _searchArgs.HouseOfWymcArgs.SetData(wymcList, commonList);
            _searchArgs.HouseOfDataYearArgs.SetData(houseOfDataYearArgsargs);
            _searchArgs.ReSet(_pvalue);
            // Total page count parsed from the server's pager text; it is 0 when that text is
            // missing or not numeric.
            _searchArgs.PagerArgs.TotalPage = pageCount;

            string txt = _searchArgs.OutputHtml();
            string pager = _searchArgs.PagerArgs.ToHtml();

            // This is a String.Format template, so every CSS and script brace is doubled. The
            // stylesheet host is concatenated in before formatting. {0} is the city, {1} the
            // filter HTML, {2} the server table and {3} the pager. setbackgroundColor saves a
            // row's previous color in the global bc, and showImg puts each image into its own
            // iframe by way of a window variable img_N built from a counter.
            string html = String.Format(@"
                <!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
                <html xmlns=""http://www.w3.org/1999/xhtml"">
                    <head>
                        <link href=""" + PSVManager.Host.ServerHost + @"/images/gj.css"" rel=""stylesheet"" type=""text/css""/>
                        <style>
                            .datalisttable
                            {{
                                border: 1px solid #dddddd;
                                table-layout: fixed;
                            }}
                            .datalisttable td
                            {{
                                height: 28px;
                                border: 1px solid #dddddd;
                                text-overflow: ellipsis;
                                overflow: hidden;
                                white-space: nowrap;
                                padding: 2px;
                            }}
                        </style>
                        <script language=""javascript"">
                            var bc = null;
                            function setbackgroundColor(tr, c) {{
                                bc = tr.style.backgroundColor;
                                tr.style.backgroundColor = c;
                            }}

                            var index = 0;
                            function showImg(url) {{
                                index++;
                                var r = index;
                                var imgid = ""img_"" + r;
                                var frameid = ""frameimg_"" + r;
                                eval(""window."" + imgid + "" = \""<img id='"" + imgid + ""' src='"" + url + ""' width='110' height='15' />\"";"");
                                document.write(""<iframe id=\"""" + frameid + ""\"" src=\""javascript:parent."" + imgid + ""\"" frameBorder=\""0\"" scrolling=\""no\"" width=\""100%\"" height=\""100%\""></iframe>"");
                            }}
                        </script>
                    </head>
                    <body class=""lg-screen"">
                        <div id=""wrapper"">
                            <div style=""padding: 5px 0 5px 0"">
                                <span>所在城市：{0}</span>
                            </div>
                            <div class=""seltion clearfix"">
                                {1}
                            </div>
                            <div>
                                {2}
                                <div class=""pageBox"">
                                    <ul class=""pageLink clearfix"">
                                        <li>
                                            {3}
                                        </li>
                                    </ul>
                                </div>
                            </div>
                        <div>
                    </body>
                </html>
                                ", city, txt, dataHtml, pager);

            // DocumentText must be set on the UI thread. Invoke blocks the worker until
            // webbrowser_SetHtml has returned.
            _invokeControl.Invoke(
                new MethodInvoker(
                () =>
                    {
                        this.webbrowser_SetHtml(html);
                    }));
        }

        /// <summary>
        /// Opens the URL through HouseGlobal.OpenUrl; any error is logged and not rethrown.
        /// </summary>
        private void CheckAgent(string url)
        {
            try
            {
                HouseGlobal.OpenUrl(url);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("CheckAgent error.", ex);
            }
        }

        /// <summary>
        /// Finds the first anchor whose href equals url and reads its houseid and websitekey
        /// attributes. It then opens HouseViewForm with the current spider type and data year and
        /// marks the row as read. If no anchor matches, nothing opens. A non-numeric houseid leaves
        /// obleTixId at 0, and that 0 is what gets recorded as read.
        /// </summary>
        private void ViewHouseData(string url, string customerTel)
        {
            try
            {
                HtmlElementCollection nodes = webBrowser.Document.GetElementsByTagName("a");
                foreach (HtmlElement node in nodes)
                {
                    if (FFHelper.EqualsString(node.GetAttribute("href"), url))
                    {
                        string str_obletixId = node.GetAttribute("houseid");
                        int obleTixId = 0;
                        int.TryParse(str_obletixId, out obleTixId);
                        HouseViewForm.Show(new HousePageFormArgs
                        {
                            WebSiteUrl = HouseViewForm.GetSiteUrl(node.GetAttribute("websitekey"), WebSiteType.聚合),
                            Url = url,
                            ParentUrl = string.Empty,
                            Title = node.InnerText,
                            SourceType = HousePageFormSourceEnum.Obletix,
                            CustomerTel = customerTel,
                            ObleTixId = obleTixId,
                            ObleTixSpiderType = _searchArgs.SpiderTypeArgs.SpiderType,
                            ObleTixDataYear = _searchArgs.HouseOfDataYearArgs.Year
                        });
                        // Runs only after the view form has been opened for the matching anchor;
                        // break then stops at the first match.
                        this.SetHadRead(obleTixId);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("ViewHouseData error.", ex);
            }
        }

        /// <summary>
        /// true disables the browser panel and brings the waiting overlay to the front; false
        /// re-enables the panel and hides the overlay. Nothing happens once _invokeControl is
        /// disposed. Invoke also runs directly when called from the UI thread.
        /// </summary>
        private void SetControlForLoadData(bool bOre)
        {
            if (_invokeControl.IsDisposed == false)
            {
                _invokeControl.Invoke(
                    new MethodInvoker(
                    () =>
                    {
                        if (bOre)
                        {
                            this.webBrowserPanel.Enabled = false;
                            this.pnlWaiting.Visible = true;
                            this.pnlWaiting.BringToFront();
                        }
                        else
                        {
                            this.webBrowserPanel.Enabled = true;
                            this.pnlWaiting.Visible = false;
                        }
                    }));
            }
        }

        /// <summary>
        /// true shows the centred panel with msg in red; false hides it. LoadData calls false with
        /// an empty string to clear old text. The export handler reuses the same panel for its
        /// success message.
        /// </summary>
        private void SetControlForMsg(bool bOre, string msg)
        {
            if (_invokeControl.IsDisposed == false)
            {
                _invokeControl.Invoke(
                    new MethodInvoker(
                    () =>
                    {
                        if (bOre)
                        {
                            this.panel_Error.Visible = true;
                            this.panel_Error.BringToFront();
                            this.label_msg.Text = msg;
                        }
                        else
                        {
                            this.panel_Error.Enabled = true;
                            this.panel_Error.Visible = false;
                            this.label_msg.Text = msg;
                        }
                    }));
            }
        }

        #endregion

        #region Viewed

        /// <summary>
        /// Reports the spider type currently shown as viewed after each render; failures are only
        /// logged.
        /// </summary>
        private void SetCurrSpiderTypeViewed()
        {
            try
            {
                SpiderType spiderType = _searchArgs.SpiderTypeArgs.SpiderType;
                PSVNewHouseData.Viewed(spiderType);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("SetViewed error.", ex);
            }
        }

        /// <summary>
        /// Pulls the four change flags and passes them to the alert handler. Each new DocumentText
        /// drops earlier inline styles, so the highlights must be reapplied on every freshly
        /// rendered page.
        /// </summary>
        private void SetOtherSpiderTypeViewed()
        {
            try
            {
                bool isRentChange = false;
                bool isSellChange = false;
                bool isToHireChange = false;
                bool isToBuyChange = false;

                PSVNewHouseData.GetChange(out isRentChange, out isSellChange, out isToHireChange, out isToBuyChange);
                this.PSVNewHouseDataChange(isRentChange, isSellChange, isToHireChange, isToBuyChange);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("SetChange error.", ex);
            }
        }

        /// <summary>
        /// Turns each true flag into the element id SpiderTypeArgs_N and appends a red bold inline
        /// style to that element, unless its style already mentions red, so repeated alerts do not
        /// stack the style. For example, isSellChange true maps 二手房 to index 1 and styles
        /// "SpiderTypeArgs_1". A null document or a missing element is skipped.
        /// </summary>
        private void PSVNewHouseDataChange(bool isRentChange, bool isSellChange, bool isToHireChange, bool isToBuyChange)
        {
            try
            {
                List<string> items = new List<string>();
                if (isRentChange)
                {
                    items.Add(this.GetSpiderTypeArgsName(SpiderType.出租房));
                }
                if (isSellChange)
                {
                    items.Add(this.GetSpiderTypeArgsName(SpiderType.二手房));
                }
                if (isToHireChange)
                {
                    items.Add(this.GetSpiderTypeArgsName(SpiderType.求租房));
                }
                if (isToBuyChange)
                {
                    items.Add(this.GetSpiderTypeArgsName(SpiderType.求购房));
                }

                foreach (string item in items)
                {
                    // Each style change is marshalled through the browser control, since this
                    // method is also reached from the static alert event.
                    this.webBrowser.Invoke(
                    new MethodInvoker(
                    () =>
                        {
                            if (this.webBrowser.Document != null)
                            {
                                HtmlElement node = this.webBrowser.Document.GetElementById(item);
                                if (node != null)
                                {
                                    if (!FFHelper.ContainsString(node.Style, "red"))
                                    {
                                        node.Style = node.Style + ";color:red;font-weight:bold";
                                    }
                                }
                            }
                        })
                        );
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("PSVNewHouseDataChange error.", ex);
            }
        }

        /// <summary>
        /// Builds the tab element id from the fixed index; for example, 求租房 gives
        /// "SpiderTypeArgs_2".
        /// </summary>
        private string GetSpiderTypeArgsName(SpiderType spiderType)
        {
            int index = this.GetIndex(spiderType);
            return System.String.Format("SpiderTypeArgs_{0}", index);
        }

        /// <summary>
        /// Fixed mapping 出租房=0, 二手房=1, 求租房=2, 求购房=3. Any other SpiderType value falls through with
        /// 0, the same as 出租房.
        /// </summary>
        private int GetIndex(SpiderType spiderType)
        {
            int index = 0;
            switch (spiderType)
            {
                case SpiderType.出租房:
                    index = 0;
                    break;
                case SpiderType.二手房:
                    index = 1;
                    break;
                case SpiderType.求租房:
                    index = 2;
                    break;
                case SpiderType.求购房:
                    index = 3;
                    break;
            }
            return index;
        }

        /// <summary>
        /// Runs after each render. It walks every table row, takes the number after the "tr_hd_"
        /// prefix in the row id and asks DataAccess whether that id was read; matching rows are
        /// greyed. This makes one database lookup per row. A lookup error is logged for that row
        /// only and the loop goes on.
        /// </summary>
        private void SetHasRead()
        {
            try
            {
                HtmlElementCollection nodes = webBrowser.Document.GetElementsByTagName("tr");
                foreach (HtmlElement node in nodes)
                {
                    int obletixId = 0;
                    string str_obletixId = string.Empty;

                    // Only rows for which TrySubString1 yields text after "tr_hd_" that parses as
                    // an int are looked up; all other rows are left alone.
                    if (FFHelper.TrySubString1(node.Id, "tr_hd_", "", out str_obletixId))
                    {
                        if (int.TryParse(str_obletixId, out obletixId))
                        {
                            try
                            {
                                bool exists = DataAccess.PSV_HasReadHouseId_Exists(obletixId);
                                if (exists)
                                {
                                    SetHadRead(node);
                                }
                            }
                            catch (Exception ex)
                            {
                                RemindLogManager.Error("PSV_HasReadHouseId_Exists error.", ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("SetHasRead error.", ex);
            }
        }

        /// <summary>
        /// Marks one listing as read. First the page script's bc, the variable setbackgroundColor
        /// keeps a row's previous color in, is set to the read color, so a later restore from bc
        /// gives grey. A script failure there is ignored. Then the id is stored and the row
        /// tr_hd_{id} is greyed; if that row is absent, only the stored record changes.
        /// </summary>
        private void SetHadRead(int houseId)
        {
            try
            {
                try
                {
                    IHTMLDocument2 doc = webBrowser.Document.DomDocument as IHTMLDocument2;
                    IHTMLWindow2 win = doc.parentWindow as IHTMLWindow2;
                    win.execScript("bc='#CECACA';", "JavaScript");
                }
                catch { }
                DataAccess.PSV_HasReadHouseId_UpdateHouseId(houseId);

                HtmlElement node = webBrowser.Document.GetElementById(string.Format("tr_hd_{0}", houseId));
                SetHadRead(node);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("PSV_HasReadHouseId_UpdateHouseId error.", ex);
            }
        }

        private void SetHadRead(HtmlElement tr)
        {
            if (tr != null)
            {
                // Appends to the inline style rather than replacing it; a repeated call appends
                // the same declaration again, and the last background wins.
                tr.Style += ";BACKGROUND: #CECACA";
            }
        }

        #endregion

        #region wb

        /// <summary>
        /// Script errors in the generated page are suppressed. F5 is routed to ShowData, and every
        /// new-window request goes to webbrowser_NewWindow3Handler. The NewWindow event carries no
        /// target URL, so the browser's StatusText is passed as the URL.
        /// </summary>
        private void WebBrowserInit()
        {
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.DocumentCompleted += this.webbrowser_DocumentCompleted;
            this.webBrowser.PreviewKeyDown += this.webBrowser_PreviewKeyDown;
            this.webBrowser.NewWindow += delegate(object sender, CancelEventArgs e)
            {
                object ppDisp = null;
                bool cancel = false;
                this.webbrowser_NewWindow3Handler(ref ppDisp, ref cancel, 0, string.Empty, this.webBrowser.StatusText);
                // The handler always sets cancel to true, so no separate browser window is ever
                // opened from this page.
                e.Cancel = cancel;
            };
        }

        private void webbrowser_SetHtml(string html)
        {
            // Assigning DocumentText loads an about:blank document whose DocumentCompleted arrives
            // later on the UI thread. Change() is called right after, still inside this Invoke
            // call, so the new build key is in place before that completion is handled.
            webBrowser.DocumentText = html;
            WebbrowserBuildEventManager.Change();
        }

        private void webbrowser_DocumentCompleted(object sender, EventArgs e)
        {
            // Only documents loaded through DocumentText (about:blank) are handled. Build() then
            // returns true just once per Change(). For example, if Change sets the current key to
            // G1 while the last key is G0, the first completion sees G1≠G0 and builds, and later
            // completions, such as those from the showImg iframes, see G1=G1 and skip. This stops
            // handlers being attached twice.
            if (FFHelper.EqualsString(this.webBrowser.Url.ToString(), "about:blank"))
            {
                if (WebbrowserBuildEventManager.Build())
                {
                    try
                    {
                        // Handlers are attached first. Then the viewed state, the tab highlights
                        // and the read rows are applied. The finally block hides the overlay even
                        // if one of these throws.
                        this.webbrowser_BuildEvent();
                        this.SetCurrSpiderTypeViewed();
                        this.SetOtherSpiderTypeViewed();
                        this.SetHasRead();
                    }
                    catch (Exception ex)
                    {
                        LogManager.Error("webbrowser_DocumentCompleted error", ex);                        
                    }
                    finally
                    {
                        this.SetControlForLoadData(false);
                    }
                }
            }
        }

        /// <summary>
        /// Walks every element and dispatches on its name attribute. Click-style filters share
        /// HouseOfArgs_Click, which reads the clicked element's pvalue. Select-style filters use
        /// onchange handlers that look the select up by id again, and the pager and private-phone
        /// links get their own handlers. After that come the id-based buttons and the title and
        /// refresh anchors.
        /// </summary>
        private void webbrowser_BuildEvent()
        {
            try
            {
                foreach (HtmlElement el in webBrowser.Document.All)
                {
                    string name = el.GetAttribute("name");

                    switch (name)
                    {
                        case "HouseOfRef":
                        case "HouseOfSpiderTypeArgs":
                        case "HouseOfSellPriceArgs":
                        case "HouseOfRentPriceArgs":
                        case "HouseOfWymcArgs":
                        case "HouseOfCommonArgs":
                        case "HouseOfAreaArgs":
                        case "HouseOfOrderArgs":
                        case "A_SelectValue":

                            // All these names share one handler that needs only the clicked
                            // element's pvalue attribute.
                            el.Click += HouseOfArgs_Click;

                            break;
                        case "HouseOfSubTypeArgs":
                            // The onchange handlers receive no element reference, so each passes
                            // its own name string as an id to HouseOfArgs_Click(string); the
                            // select's id must therefore equal its name.
                            el.AttachEventHandler("onchange", HouseOfSubTypeArgs_Change);
                            break;

                        case "HouseOfTypeArgs":
                            el.AttachEventHandler("onchange", HouseOfTypeArgs_Change);
                            break;

                        case "HouseOfFloorArgs":
                            el.AttachEventHandler("onchange", HouseOfFloorArgs_Change);
                            break;

                        case "HouseOfFitmentTypeArgs":
                            el.AttachEventHandler("onchange", HouseOfFitmentTypeArgs_Change);
                            break;

                        case "HouseOfWebsiteArgs":
                            el.AttachEventHandler("onchange", HouseOfWebsiteArgs_Change);
                            break;

                        case "HouseOfDataYearArgs":
                            el.AttachEventHandler("onchange", HouseOfDataYearArgs_Change);
                            break;
                        case "Pager":
                            el.Click += Pager_Click;
                            break;
                        case "privatetel":
                            el.Click += PrivateTel_Click;
                            break;
                            

                    }
                }

                // The three custom range buttons are optional; each one gets a handler only if it
                // is present in the rendered filter HTML.
                HtmlElement my_sell_price_btn = webBrowser.Document.GetElementById("my_sell_price_btn");
                if (my_sell_price_btn != null)
                {
                    my_sell_price_btn.Click += My_sell_price_btn_Click;
                }

                HtmlElement my_rent_price_btn = webBrowser.Document.GetElementById("my_rent_price_btn");
                if (my_rent_price_btn != null)
                {
                    my_rent_price_btn.Click += My_rent_price_btn_Click;
                }

                HtmlElement my_area_btn = webBrowser.Document.GetElementById("my_area_btn");
                if (my_area_btn != null)
                {
                    my_area_btn.Click += My_area_btn_Click;
                }

                // a_search and a_ExportCurrPageObletixData must exist. A null here throws into
                // the catch below, and the title and refresh links then get no handlers.
                HtmlElement a_search = webBrowser.Document.GetElementById("a_search");
                a_search.Click += A_search_Click;

                HtmlElement a_ExportCurrPageObletixData = webBrowser.Document.GetElementById("a_ExportCurrPageObletixData");
                a_ExportCurrPageObletixData.Click += A_ExportCurrPageObletixData_Click;

                // Anchors are classified by their tag attribute: "title" opens the listing view,
                // and "refresh" opens the refresh dialog.
                HtmlElementCollection nodesA = webBrowser.Document.GetElementsByTagName("a");
                foreach (HtmlElement a in nodesA)
                {
                    string tag = a.GetAttribute("tag");
                    if (FFHelper.EqualsString(tag, "title"))
                    {
                        a.Click += Title_Click;
                    }
                    else if (FFHelper.EqualsString(tag, "refresh"))
                    {
                        a.Click += Time_Click;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("webbrowser_BuildEvent error", ex);
            }
        }

        /// <summary>
        /// 阻止F5
        /// </summary>
        private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                Keys kc = e.KeyCode;
                switch (kc)
                {
                    // F5 reloads through ShowData, requesting the server again with the current
                    // _pvalue and page index. Every other key passes through unchanged.
                    case Keys.F5:
                        e.IsInputKey = true;
                        this.ShowData();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("webBrowser_PreviewKeyDown error", ex);
            }
        }

        /// <summary>
        /// NewWindow3事件
        /// </summary>
        private void webbrowser_NewWindow3Handler(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
            // Cancel is set before the try, so the window is blocked even if the check throws.
            // Only URLs containing baidu.com are opened, through CheckAgent; every other popup is
            // simply dropped.
            Cancel = true;
            try
            {
                if (FFHelper.ContainsString(bstrUrl, "baidu.com"))
                {
                    this.CheckAgent(bstrUrl);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("NewWindow3Handler error.", ex);
            }
        }

        #endregion

        #region event handler

        /// <summary>
        /// Opens the modal refresh dialog for a listing. The href is prefixed with the server host,
        /// and FFHelper.ClearStrings is then applied with "about:", since hrefs read from this
        /// about:blank document can carry that scheme.
        /// </summary>
        private void Time_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement node = sender as HtmlElement;
                string href = node.GetAttribute("href");
                href = PSVManager.Host.ServerHost + href;
                href = FFHelper.ClearStrings(href, "about:");
                ObleTix.RefreshInfoForm f = new ObleTix.RefreshInfoForm(href);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " Time_Click error ", ex);
            }
        }

        /// <summary>
        /// Finds the row tr_hd_{houseid} and takes the text of its first cell whose HTML contains
        /// baidu_s.png as the customer phone; the phone stays empty when no row or cell matches. It
        /// then opens the listing by its href.
        /// </summary>
        private void Title_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement node = sender as HtmlElement;
                string obleTixId = node.GetAttribute("houseid");
                string url = node.GetAttribute("href");
                string customerTel = string.Empty;
                HtmlElementCollection nodes = webBrowser.Document.GetElementsByTagName("tr");
                foreach (HtmlElement item in nodes)
                {
                    if (FFHelper.EqualsString(item.GetAttribute("id"), string.Format("tr_hd_{0}",obleTixId)))
                    {
                        HtmlElementCollection tds = item.GetElementsByTagName("td");
                        foreach (HtmlElement td in tds)
                        {
                            if (FFHelper.ContainsString(td.InnerHtml, "baidu_s.png"))
                            {
                                customerTel = td.InnerText;
                                break;
                            }
                        }
                        break;
                    }
                }


                this.ViewHouseData(url, customerTel);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " HouseOfArgs_Click error ", ex);
            }
        }

        /// <summary>
        /// Replaces the whole filter fragment with the element's pvalue and resets the pager before
        /// reloading, so a filter change does not keep the old page index.
        /// </summary>
        private void HouseOfArgs_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement node = sender as HtmlElement;
                _pvalue = node.GetAttribute("pvalue");
                _searchArgs.PagerArgs.ReSet();
                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " HouseOfArgs_Click error ", ex);
            }
        }

        private void HouseOfSubTypeArgs_Change(object sender, EventArgs e)
        {
            HouseOfArgs_Click("HouseOfSubTypeArgs");
        }

        private void HouseOfTypeArgs_Change(object sender, EventArgs e)
        {
            HouseOfArgs_Click("HouseOfTypeArgs");
        }

        private void HouseOfFloorArgs_Change(object sender, EventArgs e)
        {
            HouseOfArgs_Click("HouseOfFloorArgs");
        }

        private void HouseOfFitmentTypeArgs_Change(object sender, EventArgs e)
        {
            HouseOfArgs_Click("HouseOfFitmentTypeArgs");
        }

        private void HouseOfWebsiteArgs_Change(object sender, EventArgs e)
        {
            HouseOfArgs_Click("HouseOfWebsiteArgs");
        }

        /// <summary>
        /// VIP users reload with the chosen year. For anyone else, the select is put back on its
        /// first option, which does not trigger a reload, and a payment prompt is shown. Pressing
        /// OK opens the payment page. A failure while restoring the selection is ignored.
        /// </summary>
        private void HouseOfDataYearArgs_Change(object sender, EventArgs e)
        {
            if (HouseClientHelper.CredentialV2.IsVipUser(HouseGlobal.CurrentUser))
            {
                HouseOfArgs_Click("HouseOfDataYearArgs");
            }
            else
            {
                try
                {
                    HtmlElement o = webBrowser.Document.GetElementById("HouseOfDataYearArgs");
                    o.Children[0].SetAttribute("selected", "true");
                }
                catch { }

                if (MessageBox.Show("抱歉，免费用户不能选择\r\n\r\n\r\n点击 [确定] 立刻充值\r\n", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    IEHelper.OpenUrl(FFHelper.CombineUrl1(StringResource.ServerHost, "user/userpay.aspx"), true);
                }
            }
        }

        /// <summary>
        /// 刷新页面数据 「条件选择项」
        /// </summary>
        /// <param name="id">选择项节点ID</param>
        private void HouseOfArgs_Click(string id)
        {
            try
            {
                // The selected option's value becomes the new filter fragment; for example,
                // selectedIndex "2" picks the third option's value. A missing element or bad index
                // throws, which is only logged, and no reload happens.
                HtmlElement o = webBrowser.Document.GetElementById(id);
                int si = Convert.ToInt32(o.GetAttribute("selectedIndex"));
                _pvalue = o.GetElementsByTagName("option")[si].GetAttribute("value");
                _searchArgs.PagerArgs.ReSet();
                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " HouseOfSpiderTypeArgs_Click error ", ex);
            }
        }

        /// <summary>
        /// 刷新页面数据 「售价区间输入框」
        /// </summary>
        private void My_sell_price_btn_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Reads the two range inputs; an empty or non-numeric input becomes 0. The values
                // replace {b} and {e} in the button's searchargsurlformat. For example, inputs
                // "100" and "abc" with format "p={b}-{e}" give "p=100-0". The pager is not reset
                // here, unlike the filter handlers.
                HtmlElement b = webBrowser.Document.GetElementById("txt_sell_price_my_b");
                HtmlElement em = webBrowser.Document.GetElementById("txt_sell_price_my_e");
                int beiginValue = 0;
                int.TryParse(b.GetAttribute("value").Trim(), out beiginValue);
                int endValue = 0;
                int.TryParse(em.GetAttribute("value").Trim(), out endValue);

                string searchArgsUrlFormat = (sender as HtmlElement).GetAttribute("searchargsurlformat");

                _pvalue = searchArgsUrlFormat;
                _pvalue = _pvalue.Replace("{b}", beiginValue.ToString());
                _pvalue = _pvalue.Replace("{e}", endValue.ToString());

                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " My_sell_price_btn_Click error ", ex);
            }
        }

        private void My_rent_price_btn_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Same steps as the sell-price range, but with the rent inputs and the rent
                // button's format.
                HtmlElement b = webBrowser.Document.GetElementById("txt_rent_price_my_b");
                HtmlElement em = webBrowser.Document.GetElementById("txt_rent_price_my_e");

                int beiginValue = 0;
                int.TryParse(b.GetAttribute("value").Trim(), out beiginValue);
                int endValue = 0;
                int.TryParse(em.GetAttribute("value").Trim(), out endValue);

                string searchArgsUrlFormat = (sender as HtmlElement).GetAttribute("searchargsurlformat");

                _pvalue = searchArgsUrlFormat;
                _pvalue = _pvalue.Replace("{b}", beiginValue.ToString());
                _pvalue = _pvalue.Replace("{e}", endValue.ToString());

                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " My_rent_price_btn_Click error ", ex);
            }
        }

        private void My_area_btn_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Same steps as the sell-price range, but with the area inputs and the area
                // button's format.
                HtmlElement b = webBrowser.Document.GetElementById("txt_area_my_b");
                HtmlElement em = webBrowser.Document.GetElementById("txt_area_my_e");

                int beiginValue = 0;
                int.TryParse(b.GetAttribute("value").Trim(), out beiginValue);
                int endValue = 0;
                int.TryParse(em.GetAttribute("value").Trim(), out endValue);

                string searchArgsUrlFormat = (sender as HtmlElement).GetAttribute("searchargsurlformat");

                _pvalue = searchArgsUrlFormat;
                _pvalue = _pvalue.Replace("{b}", beiginValue.ToString());
                _pvalue = _pvalue.Replace("{e}", endValue.ToString());

                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " My_area_btn_Click error ", ex);
            }
        }

        /// <summary>
        /// 刷新页面数据 「搜索按钮」
        /// </summary>
        private void A_search_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement txt_keyword = webBrowser.Document.GetElementById("txt_keyword");
                string k = txt_keyword.GetAttribute("value").Trim();

                string searchArgsUrlFormat = (sender as HtmlElement).GetAttribute("searchargsurlformat");

                // The trimmed keyword is URL-encoded before it is substituted, so spaces and
                // non-ASCII text survive in the query; "a b" becomes "a+b".
                _pvalue = searchArgsUrlFormat.Replace("{keyword}", System.Web.HttpUtility.UrlEncode(k));

                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " ButSearch_Click error ", ex);
            }
        }

        /// <summary>
        /// Saves the whole generated page, its script and styles included, as a UTF-8 HTML file. An
        /// existing file of the same name is deleted first. The success message reuses the error
        /// panel, and Explorer is opened on the target folder.
        /// </summary>
        private void A_ExportCurrPageObletixData_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                using (SaveFileDialog fileDialog = new SaveFileDialog())
                {
                    fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    fileDialog.RestoreDirectory = true;
                    // The default name joins the year, month, day and hour of the server time with
                    // no zero padding; month 3 and hour 9 appear as "3" and "9".
                    fileDialog.FileName = string.Format("个人房源导出文件_{0}{1}{2}{3}", HouseClient.HouseGlobal.SrvDateTime.Year, HouseClient.HouseGlobal.SrvDateTime.Month, HouseClient.HouseGlobal.SrvDateTime.Day, HouseClient.HouseGlobal.SrvDateTime.Hour);
                    fileDialog.Filter = "html文件|*.html";

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string html = webBrowser.DocumentText;
                        if (File.Exists(fileDialog.FileName))
                        {
                            File.Delete(fileDialog.FileName);
                        }
                        File.WriteAllText(fileDialog.FileName, html, Encoding.UTF8);

                        this.SetControlForMsg(true, "已导出.");

                        string path = Path.GetDirectoryName(fileDialog.FileName);
                        Process.Start("explorer.exe", path);
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " ButSearch_Click error ", ex);
            }
        }

        private void PrivateTel_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // The pageurl attribute and the current user's mobile number go to the dialog.
                // ShowTel is called before ShowDialog, and using disposes the dialog when it
                // closes.
                HtmlElement node = sender as HtmlElement;
                string pageUrl = node.GetAttribute("pageurl");
                using (ObleTix.ShowTC58PrivatePhoneForm f = new ObleTix.ShowTC58PrivatePhoneForm(_invokeControl))
                {
                    f.PageUrl = pageUrl;
                    f.Tel = HouseGlobal.CurrentUser.MobileNO;
                    f.ShowTel();

                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " PrivateTel_Click error ", ex);
            }
        }

        private void Pager_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement node = sender as HtmlElement;
                // int.Parse throws on a missing or non-numeric pageindex; that error is only
                // logged and no reload happens. _pvalue is kept, so paging keeps the current
                // filters.
                _searchArgs.PagerArgs.PageIndex = int.Parse(node.GetAttribute("pageindex"));
                this.ShowData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(this.ToString() + " Pager_Click error ", ex);
            }
        }

        #endregion        

        #region private

        /// <summary>
        /// Returns the text of the selected option in the year select; it throws if that select is
        /// absent.
        /// </summary>
        private string GetYear()
        {
            string year = string.Empty;
            HtmlElement o = webBrowser.Document.GetElementById("HouseOfDataYearArgs");
            int si = Convert.ToInt32(o.GetAttribute("selectedIndex"));
            year = o.GetElementsByTagName("option")[si].InnerText;
            return year;
        }

        /// <summary>
        /// Makes one request and slices the response by text markers. The URL is
        /// host/default.aspx?city={provinceKey}-{cityKey}&amp;page={index}&amp;order=1, followed by
        /// "&amp;" plus _pvalue and "&amp;c=" plus the encoded credential. With an empty _pvalue
        /// this gives "&amp;&amp;" in the middle. Each out value keeps its empty default when its
        /// marker is missing.
        /// </summary>
        private void CallServer(out string city, out List<string> wymcList, out List<string> commonList, out List<OtherArgsItem> houseOfDataYearArgsargs, out string dataHtml, out int dataCount, out int pageCount)
        {
            city = string.Empty;
            wymcList = new List<string>();
            commonList = new List<string>();
            houseOfDataYearArgsargs = new List<OtherArgsItem>();
            dataHtml = string.Empty;
            dataCount = 0;
            pageCount = 0;

            string cityPY = string.Format("{0}-{1}", PSVManager.ClientInfo.Region.Province.Key, PSVManager.ClientInfo.Region.City.Key);
            string searchArgsUrl = FFHelper.CombineUrl1(PSVManager.Host.ServerHost, string.Format("default.aspx?city={0}&page={1}&order=1", cityPY, _searchArgs.PagerArgs.PageIndex));
            searchArgsUrl = string.Format("{0}&{1}&c={2}", searchArgsUrl, _pvalue,  HouseClientHelper.CredentialV2.Encode(HouseGlobal.CurrentUser));

            HousePostData postData = new HousePostData(Encoding.UTF8, new HttpClient());
            postData.HtmEncoding = Encoding.UTF8;
            string postYear = postData.DownloadString(searchArgsUrl);

            // The city is the text after "所在城市：" up to the next "<"; it doubles as the only check
            // that the response is a valid page.
            FFHelper.TrySubString1(postYear, "所在城市：", "<", out city);

            string wymcCommonHtml = string.Empty;
            // Only the block between the 区域 label and the next </dl> is parsed for the district
            // lists.
            FFHelper.TrySubString1(postYear, "<dt>区域:</dt>", "</dl>", out wymcCommonHtml);
            this.GetWymcCommonFromHtml(wymcCommonHtml, out wymcList, out commonList);

            OtherArgsItem.GetArgs(postYear, "HouseOfDataYearArgs", out houseOfDataYearArgsargs); ;

            // Only the first table is taken, and it is wrapped back into a table element around
            // the extracted text.
            FFHelper.TrySubString1(postYear, "<table", "</table>", out dataHtml);
            dataHtml = String.Format("<table {0}</table>", dataHtml);
            // The relative baidu_s.png path would not resolve inside an about:blank document, so
            // it is rewritten against the server host. Title_Click also finds the phone cell by
            // this image name.
            dataHtml = dataHtml.Replace("\"images/baidu_s.png\"", string.Format("\"{0}images/baidu_s.png\"", PSVManager.Host.ServerHost, "images/baidu_s.png"));

            string pagerHtml = string.Empty;
            // The page count is read from the pager block's text between 共 and 页; for example,
            // "共12页" gives 12, and anything that does not parse leaves 0.
            FFHelper.TrySubString1(postYear, @"""pageBox""", @"</li>", out pagerHtml);
            FFHelper.TrySubString1(pagerHtml, "共", "页", out pagerHtml);
            int.TryParse(pagerHtml, out pageCount);

            // Thrown only after all parsing is done; the worker's catch in ShowData turns it into
            // the server error message.
            if (string.IsNullOrEmpty(city))
            {
                throw new Exception("call server error.");
            }

        }

        /// <summary>
        /// Parses the fragment and collects the anchor texts of the div with class "area clearfix"
        /// into wymcList and those of "subarea clearfix" into commonList. A missing div leaves its
        /// list empty rather than null.
        /// </summary>
        private void GetWymcCommonFromHtml(string html, out List<string> wymcList, out List<string> commonList)
        {
            wymcList = new List<string>();
            commonList = new List<string>();

            Openlab.Utils.Html.HtmlDocument doc = Openlab.Utils.Html.HtmlDocument.Create(html);
            Openlab.Utils.Html.HtmlElement wymcElement = null;
            Openlab.Utils.Html.HtmlElement commonElement = null;
            OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.ByClass, "div", "area clearfix", ref wymcElement);
            OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.ByClass, "div", "subarea clearfix", ref commonElement);
            if (wymcElement != null)
            {
                foreach (Openlab.Utils.Html.HtmlElement e in wymcElement.GetElementsByTagName("a"))
                {
                    wymcList.Add(e.Text);
                }
            }
            if (commonElement != null)
            {
                foreach (Openlab.Utils.Html.HtmlElement e in commonElement.GetElementsByTagName("a"))
                {
                    commonList.Add(e.Text);
                }
            }

        }

        #endregion

        #region WebbrowserBuildEventManager

        /// <summary>
        /// wb 构建事件管理
        /// </summary>
        /// <remarks>
        /// 避免重复初始化：
        /// 显示内容时调用Change()，在DocumentCompleted中通过Build()判断是否需要重新构建事件
        /// </remarks>
        private class WebbrowserBuildEventManager
        {
            /// <summary>
            /// Key of the most recently rendered content, a new GUID on each Change(). It is
            /// static, so every instance of this form in the process shares it.
            /// </summary>
            public static string CurrentBuildKey;

            /// <summary>
            /// 渲染内容变更
            /// </summary>
            public static void Change()
            {
                // The previous key is copied to LastBuildKey first, and then a fresh GUID is
                // issued; the next Build() therefore always sees a difference.
                WebbrowserBuildEventManager.LastBuildKey = WebbrowserBuildEventManager.CurrentBuildKey;
                WebbrowserBuildEventManager.CurrentBuildKey = Guid.NewGuid().ToString();
            }

            /// <summary>
            /// 是否重新构建
            /// </summary>
            public static bool Build()
            {
                // Returns true exactly once per Change(): it compares the two keys and then makes
                // them equal. Before any Change() the null current key differs from "-", so the
                // first call also returns true.
                bool b = WebbrowserBuildEventManager.CurrentBuildKey == WebbrowserBuildEventManager.LastBuildKey;
                WebbrowserBuildEventManager.LastBuildKey = WebbrowserBuildEventManager.CurrentBuildKey;
                return !b;
            }

            /// <summary>
            /// Starts as "-" so that it never equals a current key that is null or a GUID.
            /// </summary>
            private static string LastBuildKey = "-";
        }

        #endregion
    }
}
