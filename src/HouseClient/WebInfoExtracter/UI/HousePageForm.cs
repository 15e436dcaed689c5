/*
 * Shows a house-listing detail page in a browser window at the bottom-right of the screen and lets
 * the user capture its data. Static Show gets a form from Create, which adds it to a shared list
 * and then trims that list so no more than six live forms remain, disposing the oldest first. Show
 * then checks the url against the site's rules to decide whether capture is enabled, sets ViewUrl
 * and calls Nav. Nav chooses how to load the page: it may open the site's home page first and
 * redirect later, inject HTML from the DddTC58 or DddGanji helpers, inject a gb2312 download, or
 * navigate directly. The browser's navigating, navigated and completed events all end in ClearTag,
 * and closing the window disposes the browser and hides the form instead of closing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 房源明细Form
    /// </summary>
    public class HousePageForm : HouseListForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Address of the detail page. Show sets it through ViewUrl before calling Nav, and
        /// ClearTag uses it when removing the browser tag.
        /// </summary>
        private string _viewUrl;

        /// <summary>
        /// Pending target for a redirect. When it is non-empty, the next DocumentCompleted
        /// navigates to it and resets it to empty, so the redirect happens only once.
        /// </summary>
        private string _finalUrl = string.Empty;

        /// <summary>
        /// Helpers that Nav asks for ready-made page HTML and a current url. dddTC58 is also used
        /// by ClearTag to attach page events.
        /// </summary>
        private DddTC58 dddTC58 = new DddTC58();
        private DddGanji dddGanji = new DddGanji();

        /// <summary>
        /// Called by the capture button. Show assigns it only when the url passes the site check,
        /// so otherwise a click does nothing.
        /// </summary>
        public EventHandler CaptureEventHandler = null;

        public const int ClientSizeWidth = 750;
        public const int ClientSizeHeight = 520;

        #region Control

        private ImageButton btnCapture;

        #endregion Control

        private static string _CollTempPath = "collinfopagetemp";

        // 最多同时开启6个窗口
        private static int _MaxCount = 6;

        /// <summary>
        /// Every form made by Create, oldest first. Clear drops entries whose webBrowser is null,
        /// then disposes the oldest ones beyond _MaxCount.
        /// </summary>
        private static List<HousePageForm> _List = new List<HousePageForm>();

        /// <summary>
        /// Static callback that reads house data from a form. The capture handler built in Show
        /// logs any exception it raises, including the one raised when this is unset.
        /// </summary>
        public static System.Action<HousePageForm> GetHouseInfoFromBrowserHandler = null;

        public HousePageForm()
        {
            InitializeComponent();

            // 窗口图标
            this.Icon = ResourceManager.Icon;

            // 捕获按钮:照相机icon
            this.btnCapture.Image = ResourceManager.GetImage("Images.Toolbar.006.png");
            this.btnCapture.Click += this.btnCapture_Click;

            // 由于CommonBrowser基类的事件是模板方法处理的，因此这边需要根据具体业务增加各自处理
            this.Browser.DocumentCompletedHandler = DocumentCompleted;
            this.Browser.NavigatedHandler = Navigated;
            this.Browser.NavigatingHandler = Browser_Navigating;

            this.ClientSize = new Size(ClientSizeWidth, ClientSizeHeight);

            // 屏幕右下角显示
            this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 10;
            this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height - 30;
        }

        private void btnCapture_Click(object sender, EventArgs e)
        {
            if (this.CaptureEventHandler != null)
            {
                this.CaptureEventHandler.Invoke(sender, e);
            }
        }

        public void SetRemindText(string info)
        {
            this.label2.Text = info;
        }

        private Regex co;
        /// <summary>
        /// Pattern returned by the site's url check in Show. It stays null when that check is not
        /// passed.
        /// </summary>
        public Regex CurrentReg
        {
            get { return co; }
            set { co = value; }
        }

        public override void Nav()
        {
            try
            {
                string result = string.Empty;
                // For 0595qz urls that contain "info", Nav loads the site home page first and
                // saves the detail url in _finalUrl, which DocumentCompleted opens afterwards.
                if (FFHelper.TrySubString1(this._viewUrl, ".", ".", out result))
                {
                    if (FFHelper.EqualsString(result, "0595qz") && FFHelper.ContainsString(this._viewUrl, "info"))
                    {
                        _finalUrl = this._viewUrl;

                        this.webBrowser.Nav("http://www.0595qz.com/");

                        return;
                    }
                }
            }
            catch
            {
            }

            // Fetches off the UI thread and updates the browser on it. Any exception is swallowed,
            // so a failed load leaves the page empty with no message.
            SynchronizationContext uiContext = SynchronizationContext.Current;
            // Nav must run on the UI thread so that uiContext is the form's context. The worker
            // posts every browser change back through it.
            ThreadPool.QueueUserWorkItem(b =>
            {
                try
                {
                    // The branches are tried in order and the first match wins. The three
                    // HTML-injecting branches need the kernel to be a WinForms WebBrowser;
                    // otherwise the plain navigation branch runs.
                    WebBrowser webBrow = this.webBrowser.Kernel as WebBrowser;
                    if (webBrow != null && dddTC58.TryUseInfoPage(this._viewUrl))
                    {
                        // The values are read into locals before posting, so the callback that
                        // runs later uses the results of this TryUseInfoPage call.
                        string html58 = dddTC58.DDDHTML;
                        string url58 = this.dddTC58.CurrUrl;
                        PostToUi(uiContext, () =>
                        {
                            webBrow.DocumentText = html58;
                            // Tag records the url that the injected HTML came from.
                            this.webBrowser.Tag = url58;
                        });
                    }
                    else if (webBrow != null && dddGanji.TryUseInfoPage(this._viewUrl))
                    {
                        string htmlGanji = dddGanji.DDDHTML;
                        string urlGanji = this.dddGanji.CurrUrl;
                        PostToUi(uiContext, () =>
                        {
                            webBrow.DocumentText = htmlGanji;
                            this.webBrowser.Tag = urlGanji;
                        });
                    }
                    else if (webBrow != null && FFHelper.ContainsString(this._viewUrl, ".fccs."))
                    {
                        // fccs pages are downloaded as gb2312 text and injected as DocumentText
                        // instead of being navigated to.
                        HousePostData hpd = new HousePostData(System.Text.Encoding.GetEncoding("gb2312"), new HttpClient());
                        string html = hpd.DownloadString(this._viewUrl);
                        string viewUrl = this._viewUrl;

                        PostToUi(uiContext, () =>
                        {
                            webBrow.DocumentText = html;

                            this.webBrowser.Tag = viewUrl;
                        });
                    }
                    else
                    {
                        string viewUrl = this._viewUrl;
                        PostToUi(uiContext, () => this.webBrowser.Nav(viewUrl));
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// Runs action asynchronously on the context's thread. Exceptions from action are swallowed
        /// there, so a failed UI update never reaches the message loop.
        /// </summary>
        private static void PostToUi(SynchronizationContext context, Action action)
        {
            context.Post(s =>
            {
                try
                {
                    action();
                }
                catch (Exception)
                {
                }
            }, null);
        }

        private void DocumentCompleted()
        {
            // Second step of the 0595qz redirect: once the home page has loaded, the saved detail
            // url is opened a single time.
            if (!string.IsNullOrEmpty(this._finalUrl))
            {
                this.webBrowser.Nav(this._finalUrl);
                this._finalUrl = string.Empty;
            }
            ClearTag();
        }

        private void Browser_Navigating(string url, IDddWebBrowser web)
        {
            ClearTag();
        }

        private void Navigated()
        {
            ClearTag();
        }

        /// <summary>
        /// When dddTC58 attaches events to the current page, nothing more is done. Otherwise the
        /// tag for _viewUrl is removed from the WinForms browser, if the kernel is one.
        /// </summary>
        private void ClearTag()
        {
            if (dddTC58.TryBuildInfoPageEvent(this.webBrowser))
            {
            }
            else
            {
                Object webBrower = this.Browser.Kernel;
                WebBrowser wbs = webBrower as WebBrowser;
                if (wbs != null)
                {
                    HouseListForm.RemoveWebBrowserTag(this._viewUrl, wbs);
                }
            }
        }

        public string ViewUrl
        {
            get { return _viewUrl; }
            set { this._viewUrl = value; }
        }

        /// <summary>
        /// Each step has its own guard, so a failure in one does not skip the next. Setting
        /// webBrowser to null is what makes Clear remove this form from _List.
        /// </summary>
        private void Dispose1()
        {
            try
            {
                this.webBrowser.Dispose();
            }
            catch
            {
            }

            try
            {
                this.webBrowser = null;
            }
            catch
            {
            }

            try
            {
                this.Dispose();
            }
            catch
            {
            }
        }

        #region Show & Clear

        /// <summary>
        /// Resolves the site by English name and delegates. If no name matches, GetSiteUrl returns
        /// null.
        /// </summary>
        public static void Show(string websiteKey, WebSiteType webSiteType, string url, string parentUrl, string title, int showType)
        {
            WebSiteUrl webSiteUrl = HousePageForm.GetSiteUrl(websiteKey, webSiteType);
            HousePageForm.Show(webSiteUrl, url, parentUrl, title, showType);
        }

        public static void Show(WebSiteUrl webSiteUrl, string url, string parentUrl, string title, int showType)
        {
            HousePageForm viewForm = HousePageForm.Create();

            Regex reg = null;
            var obj = new HouseListStatusObject(viewForm, webSiteUrl);
            // obj is never null after new, so this branch depends on CurrentUrl. When CurrentUrl
            // is null, the hint label and the capture button are hidden; when the url fails the
            // check, both stay visible but no handler is set.
            if (obj != null && obj.CurrentUrl != null)
            {
                if (obj.CurrentUrl.WebSite.CheckIsRightUrl(url, obj.CurrentUrl.WebSiteType, ref reg))
                {
                    viewForm.CurrentReg = reg;
                    viewForm.CaptureEventHandler = (sender1, e1) =>
                        {
                            try
                            {
                                GetHouseInfoFromBrowserHandler(viewForm);
                            }
                            catch (Exception ex)
                            {
                                RemindLogManager.Error(ex.ToString());
                            }
                        };
                }
            }
            else
            {
                viewForm.label2.Visible = false;
                viewForm.btnCapture.Visible = false;
            }

            // A showType of 0 gives "个人房源"; any other value gives "采集房源".
            viewForm.Text = string.Format("{0} - 查看房源明细 - {1}", showType == 0 ? "个人房源" : "采集房源", title);
            viewForm.Tag = obj;
            viewForm.ViewUrl = url;
            viewForm.CurUrl = parentUrl;

            viewForm.StartChangeBgColor(viewForm.label2, HouseHelper.GetColor(0xffe396));
            // Nav starts loading asynchronously before the form is shown, so the page may still be
            // loading when the window first appears.
            viewForm.Nav();

            viewForm.Show();
        }

        public static WebSiteUrl GetSiteUrl(string websiteKey, WebSiteType webSiteType)
        {
            // Returns the first entry whose EnName equals websiteKey using case-sensitive string
            // equality, or null if none matches.
            WebSiteUrl webSiteUrl = null;
            List<WebSiteUrl> webSiteUrls = WebSiteManager.Instance.QueryWebSiteUrl(webSiteType);
            foreach (WebSiteUrl currentWebSiteUrl in webSiteUrls)
            {
                if (currentWebSiteUrl.WebSite.EnName == websiteKey)
                {
                    webSiteUrl = currentWebSiteUrl;
                    break;
                }
            }
            return webSiteUrl;
        }

        private static void Clear()
        {
            var delOperates = new List<HousePageForm>();

            foreach (var item in _List)
            {
                if (item.webBrowser == null)
                {
                    delOperates.Add(item);
                }
            }

            foreach (var item in delOperates)
            {
                _List.Remove(item);
            }

            // For example, 8 remaining forms give beRemoves = 2, so the oldest two are disposed. A
            // value of zero or less skips the loop.
            var beRemoves = _List.Count - HousePageForm._MaxCount;
            for (int i = 0; i < beRemoves; i++)
            {
                // Index 0 is used on every pass because RemoveAt shifts the list down.
                _List[0].Dispose1();
                _List.RemoveAt(0);
            }

            System.GC.Collect();
        }

        public static HousePageForm Create()
        {
            var viewForm = new HousePageForm();

            try
            {
                // Adding and trimming happen under one lock, so the new form counts toward the
                // limit in this Clear.
                lock (_List)
                {
                    _List.Add(viewForm);

                    Clear();
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }

            return viewForm;
        }
        #endregion

        private void HousePageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The browser is disposed, the close is cancelled and the form is hidden. Clear then
            // drops this form from _List because its webBrowser is now null.
            Dispose1();

            e.Cancel = true;

            this.Hide();

            Clear();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCapture = new HouseClient.ImageButton();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.btnCapture);
            this.pnlMain.Size = new System.Drawing.Size(752, 524);
            this.pnlMain.Controls.SetChildIndex(this.label2, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnCapture, 0);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(550, 4);
            this.label2.Size = new System.Drawing.Size(183, 22);
            this.label2.Text = "第二步：点击按钮获取房源数据";
            //
            // btnCapture
            //
            this.btnCapture.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnCapture.BackColor = System.Drawing.Color.White;
            this.btnCapture.Checked = false;
            this.btnCapture.EnableChecked = true;
            this.btnCapture.FlatAppearance.BorderSize = 0;
            this.btnCapture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCapture.IsGray = true;
            this.btnCapture.Location = new System.Drawing.Point(670, 29);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(60, 60);
            this.btnCapture.TabIndex = 2;
            this.btnCapture.Text = "抓取房源";
            this.btnCapture.UseVisualStyleBackColor = false;
            //
            // HousePageForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 524);
            this.Name = "HouseViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "HouseViewForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HousePageForm_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
