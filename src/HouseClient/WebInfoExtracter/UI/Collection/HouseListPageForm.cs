/*
 * Hosts a browser inside pnlMain that loads a listing page and turns the page's requests to open a
 * window into events for the caller. The constructor first rewrites the URL. Then it either builds
 * a static download notice, when Chrome files are missing, or picks a browser kernel for the host
 * and wires the browser's completed, navigating and new-window events. On those events the browser
 * is handed to three nested per-site patchers. They restore lazy images, make title links open new
 * windows, or hook search buttons. TC5820180427 keeps one static list root shared by every form,
 * so each form resets it through Hit before calling Do.
 */
using HouseCommon;
using HouseClient;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter;
using System.Threading;
using System.IO;
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.Collection
{
    /// <summary>
    /// NewWindow invokes this with FisrtNavUrl and the URL the page asked to open; cancel is the
    /// same by-reference flag handed in by the browser's new-window event.
    /// </summary>
    public delegate void ShowHouseViewDetail(string parentUrl, string childUrl, ref bool cancel);
    /// <summary>
    /// Like ShowHouseViewDetail but also passes the form; NewWindow calls it only when
    /// ShowHouseViewDetailHandler has no subscriber.
    /// </summary>
    public delegate void ShowHouseViewPageErpDelegate(HouseClient.BaseForm form, string parentUrl, string childUrl, ref bool cancel);
    public class HouseListPageForm : HouseClient.BaseForm
    {
        /// <summary>
        /// 表示调用该Form的控件，主要是为了使用Invoke
        /// </summary>
        public Control InvokeControl = null;
        /// <summary>
        /// 注意：本事件只适用于58
        /// 只有在点击 58信息【无中介费】的区域，才产生事件
        /// 点击页面上其他区域，不产生事件
        /// </summary>
        public event ShowHouseViewDetail ShowHouseViewDetailHandler = null;
        /// <summary>
        /// Second choice in NewWindow; if neither event has a subscriber, the new window is
        /// cancelled.
        /// </summary>
        public event ShowHouseViewPageErpDelegate ShowHouseViewPageErpHandler = null;
        /// <summary>
        /// Stays null until CurUrl's setter first runs, then holds the URL that was current before
        /// that first assignment.
        /// </summary>
        private string _firstNavUrl = null;
        /// <summary>
        /// Falls back to _curUrl while no first URL is recorded; e.g. constructed with A then
        /// Nav(B), it returns A, but before any Nav it returns whatever _curUrl holds.
        /// </summary>
        private string FisrtNavUrl
        {
            get
            {
                if (string.IsNullOrEmpty(_firstNavUrl))
                {
                    return _curUrl;
                }
                return _firstNavUrl;
            }
        }
        public WebSiteUrl WebSiteUrl = null;
        /// <summary>
        /// Stays null on the Chrome-missing path, because that branch of the constructor only
        /// builds the notice.
        /// </summary>
        private IDddWebBrowser browser = null;
        public IDddWebBrowser Browser { get { return browser; } }
        /// <summary>
        /// Assigned ChangeBgColorProc in the constructor, on the path that creates a browser.
        /// </summary>
        private HouseClient.Action ChangeBgColorHandler = null;
        private Color _changeColor = default(Color);
        private Color _oldBgColor = default(Color);
        private Control _changeCon = null;
        private Thread _curThread = null;
        private int _changeCount = 0;
        private int count = 0;
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button but_ref;
        private System.Windows.Forms.Panel panel_Alert11;
        private System.Windows.Forms.Button button_Alert11_Download;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_Alert11_Close;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Shows panel_Alert11 only when the Access browser's version mark equals "1.1" and the
        /// static _V11 flag is still true; any other mark hides it.
        /// </summary>
        public void V11()
        {
            string test = DddWebbrowserManager.GetBrowserVersionMark(BrowserType.Access);
            if (FFHelper.EqualsString(test, "1.1"))
            {
                if (_V11 == true)
                {
                    panel_Alert11.Visible = true;
                }
                else
                {
                    panel_Alert11.Visible = false;
                }
            }
            else
            {
                panel_Alert11.Visible = false;
            }
        }
        /// <summary>
        /// Steps run in order: URL rewrites, the Chrome check, then _curUrl is set before the
        /// browser is created, since kernel choice and Hit both read _curUrl.
        /// </summary>
        public HouseListPageForm(string url)
        {
            this.InitializeComponent();
            // Adapter may rewrite url in place, so every host check below sees the adapted value.
            SiteListPageRedirectConfig.Adapter(ref url);
            if (FFHelper.ContainsString(url, ".fang.com"))
            {
                // On one listing host, collapses a "//." sequence into "//".
                url = url.Replace("//.", "//");
            }
            // Logs the final URL at error level on every construction.
            HouseClient.LogManager.Error("HouseListPageForm:" + url);
            if (DddWebbrowserManager.ContainsChromeFiles == false)
            {
                #region 如果不是Chrome内核，就显示下载chrome分布版
                // Captured by both button handlers below, so the open and copy buttons always use
                // the same address.
                string downloadurl = StringResource.ServerHost + "download/index.aspx";
                this.pnlMain.BackColor = Color.White;
                //去下载最新版的单多多
                Label ala = new Label();
                ala.Text = "1. 您当前的单多多非官方版本，请把当前版本关闭、卸载。\r\n\r\n2. 点击按钮 [下载官方版本] ，在打开的网页下载普通版第一个，重新安装一下。";
                ala.ForeColor = Color.Red;
                ala.Location = new Point(50, 70);
                ala.Size = new Size(600, 50);
                this.pnlMain.Controls.Add(ala);

                //下载最新版的单多多
                Button b1 = new Button();
                b1.Text = "下载官方版本";
                b1.BackColor = Color.Beige;
                b1.Location = new Point(50, 130);
                b1.Size = new Size(120, 27);
                b1.Click += delegate(object sender, EventArgs e)
                {
                    IEHelper.OpenUrl(downloadurl, true);
                };
                this.pnlMain.Controls.Add(b1);
                //下载地址
                Label alb = new Label();
                alb.Text = "如果下载页面没有打开,您也可以复制下载地址在浏览器中打开";
                alb.ForeColor = Color.Black;
                alb.Location = new Point(50, 220);
                alb.Size = new Size(360, 20);
                this.pnlMain.Controls.Add(alb);
                //下载地址
                TextBox link = new TextBox();
                link.Text = downloadurl;
                link.Location = new Point(50, 250);
                link.Size = new Size(300, 20);
                link.ReadOnly = true;
                this.pnlMain.Controls.Add(link);
                //下载最新版的单多多
                Button b2 = new Button();
                b2.Text = "复制";
                b2.BackColor = Color.Beige;
                b2.Location = new Point(360, 250);
                b2.Size = new Size(50, 22);
                b2.Click += delegate(object sender, EventArgs e)
                {
                    // Puts the address on the clipboard and shows a short confirmation anchored at
                    // the copy button.
                    Clipboard.SetDataObject(downloadurl);
                    this.ShowErrorEx("已复制", b2);
                };
                this.pnlMain.Controls.Add(b2);
                #endregion
                
            }
            else
            {
                // Decides whether the version alert panel shows before the browser is added to
                // pnlMain.
                this.V11();
                // Only forms that get a browser are registered with OpenWindowManager.
                OpenWindowManager.Instance.AddForm(this);
                // Shortens one city prefix on two listing paths; only the first matching case is
                // applied.
                if (FFHelper.ContainsString(url, "nanchong.xzl.anjuke"))
                {
                    url = url.Replace("nanchong.xzl.anjuke", "nan.xzl.anjuke");
                }
                else if (FFHelper.ContainsString(url, "nanchong.sp.anjuke"))
                {
                    url = url.Replace("nanchong.sp.anjuke", "nan.sp.anjuke");
                }
                // Assigned to the field, not through CurUrl, so _firstNavUrl stays null and
                // FisrtNavUrl returns this URL until the first Nav(url).
                this._curUrl = url;
                ChangeBgColorHandler = ChangeBgColorProc;

                // Three listing hosts get WebBrowser when Hit matches and Access otherwise. One
                // site's rental paths always get WebBrowser, and any other URL gets the manager's
                // default kernel.
                if (this._curUrl.ContainsString(".anjuke.com", ".fang.com", ".58.com"))
                {
                    // On 58 rental lists Hit also records the list root URL, when the URL is not
                    // under the recorded root. It uses the WebBrowser kernel because TC5820180427.Do only patches
                    // pages loaded in WebBrowser.
                    if (TC5820180427.Hit(_curUrl))
                    {
                        browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.WebBrowser, _curUrl);
                    }
                    else
                    {
                        browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.Access, _curUrl);
                    }
                }
                else if (this._curUrl.ContainsString("zpb365.com/rent", "zpb365.com/EsfRent"))
                {
                    browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.WebBrowser, _curUrl);
                }
                else
                {
                    browser = DddWebbrowserManager.Create(this.pnlMain, _curUrl);
                }
                // Every completed load goes through DocumentCompleted, which reapplies the site
                // patches.
                browser.DocumentCompletedHandler += delegate()
                {
                    this.DocumentCompleted();
                };
                // Patches run again on each navigation, and the static Ke20190120.ListRootUrl is
                // overwritten with this form's current URL, so the last form to navigate sets it
                // for all forms.
                browser.NavigatingHandler += delegate(string navUrl, IDddWebBrowser web)
                {
                    Zpb36520180712.Do(browser);
                    Ke20190120.Do(browser);
                    Ke20190120.ListRootUrl = this._curUrl;
                };
                // NewWindow decides which event receives the request and may set cancel.
                browser.NewWindowHander += delegate(string openUrl, string parentUrl, ref bool cancel)
                {
                    this.NewWindow(openUrl, parentUrl, ref cancel);
                };
            }
        }
        /// <summary>
        /// Does nothing when no thread is stored; an exception thrown by Abort is logged and not
        /// rethrown.
        /// </summary>
        public void StopChangeBgColor()
        {
            try
            {
                if (this._curThread != null)
                {
                    this._curThread.Abort();
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("StopChangeBgColor.Error", ex);
            }
        }
        /// <summary>
        /// 设置颜色交替效果
        /// </summary>
        /// <param name="changeColor"></param>
        public void StartChangeBgColor(System.Windows.Forms.Control con, System.Drawing.Color changeColor)
        {


        }
        /// <summary>
        /// Each call flips the color: odd counts apply _changeColor and even counts restore
        /// _oldBgColor, e.g. calls 1, 2, 3 give change, old, change. The counter still advances
        /// when _changeCon is null.
        /// </summary>
        private void ChangeBgColorProc()
        {
            this._changeCount++;
            Color testColor = this._changeCount % 2 == 1 ? this._changeColor : this._oldBgColor;
            if (this._changeCon != null)
            {
                this._changeCon.BackColor = testColor;
            }
        }
        /// <summary>
        /// 获取或者设置当前所访问的Url
        /// </summary>
        protected string _curUrl = null;
        /// <summary>
        /// The setter saves the previous _curUrl as the first URL only once; e.g. constructed with
        /// A, then set to B and C, _firstNavUrl stays A while _curUrl ends as C.
        /// </summary>
        public string CurUrl
        {
            get { return this._curUrl; }
            set
            {
                if (string.IsNullOrEmpty(this._firstNavUrl))
                {
                    this._firstNavUrl = this._curUrl;
                }
                this._curUrl = value;
            }
        }

        /// <summary>
        /// 当前加载页面
        /// </summary>
        public virtual void Nav()
        {
        }
        /// <summary>
        /// CurUrl is updated even when no browser exists; only the navigation itself needs one.
        /// </summary>
        public virtual void Nav(string url)
        {
            this.CurUrl = url;
            if (this.browser != null)
            {
                this.browser.Nav(this.CurUrl);
            }
        }
        private void DocumentCompleted()
        {
            // The list root is shared by all list forms, so each form records its own again
            // before its page is patched.
            TC5820180427.Hit(this.FisrtNavUrl);
            // Do passes the stored root back to Hit, which leaves it unchanged because a string
            // always starts with itself; the patch applies only if that root is a rental URL under
            // WebBrowser.
            TC5820180427.Do(this.browser);
            Zpb36520180712.Do(this.browser);
            Ke20190120.Do(this.browser);
        }
        /// <summary>
        /// A request whose URL contains the fixed prefix below is left alone, and cancel keeps its
        /// incoming value. Otherwise the detail event wins over the ERP event, and with neither
        /// subscribed the window is cancelled.
        /// </summary>
        private void NewWindow(string openUrl, string parentUrl, ref bool cancel)
        {
            if (CrawlHelper.ContainsString(openUrl, "http://www.baidu.com/cpro.php?"))
            {
            }
            else if (this.ShowHouseViewDetailHandler != null)
            {
                this.ShowHouseViewDetailHandler(this.FisrtNavUrl, openUrl, ref cancel);
            }
            else if(this.ShowHouseViewPageErpHandler!=null)
            {
                this.ShowHouseViewPageErpHandler(this, this.FisrtNavUrl, openUrl, ref cancel);
            }
            else
            {
                cancel = true;
            }
        }
        /// <summary>
        /// Reload is marshalled through InvokeControl.Invoke onto that control's thread; any
        /// exception from Invoke or Reload is swallowed.
        /// </summary>
        private void but_ref_Click(object sender, EventArgs e)
        {
            try
            {
                this.InvokeControl.Invoke((MethodInvoker)delegate
                {
                    this.browser.Reload();
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Static, so pressing close on one form's alert keeps the alert hidden for every form
        /// shown afterwards in the process.
        /// </summary>
        private static bool _V11 = true;
        //设置user-agent类
        public class WebBrowserHelper
        {
            //声明API函数
            private const int URLMON_OPTION_USERAGENT = 0X10000001;
            [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
            private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

            /// <summary>
            /// 修改WebBrowser的UserAgent
            /// </summary>
            /// <param name="userAgent">浏览器类型</param>
            public static void ChangeUserAgent(string userAgent)
            {
                // Passes the string's character count as the buffer length and 0 for the reserved
                // argument.
                UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, userAgent, userAgent.Length, 0);
            }

        }

        private void button_Alert11_Download_Click(object sender, EventArgs e)
        {
            IEHelper.OpenUrl("http://www.ralvimex.com/download/index.aspx?v=win7");
        }

        /// <summary>
        /// The flag is cleared before V11 runs so that V11 hides the panel.
        /// </summary>
        private void button_Alert11_Close_Click(object sender, EventArgs e)
        {
            _V11 = false;
            this.V11();
        }

        /// <summary>
        /// Disposes designer components, then the base form, then the browser if one was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (this.browser != null)
            {
                this.browser.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel_Alert11 = new System.Windows.Forms.Panel();
            this.button_Alert11_Download = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.but_ref = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button_Alert11_Close = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.panel_Alert11.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel_Alert11);
            this.pnlMain.Controls.Add(this.but_ref);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1070, 599);
            this.pnlMain.TabIndex = 0;
            // 
            // panel_Alert11
            // 
            this.panel_Alert11.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.panel_Alert11.Controls.Add(this.button_Alert11_Close);
            this.panel_Alert11.Controls.Add(this.label3);
            this.panel_Alert11.Controls.Add(this.label2);
            this.panel_Alert11.Controls.Add(this.button_Alert11_Download);
            this.panel_Alert11.Controls.Add(this.label1);
            this.panel_Alert11.Location = new System.Drawing.Point(37, 26);
            this.panel_Alert11.Name = "panel_Alert11";
            this.panel_Alert11.Size = new System.Drawing.Size(698, 231);
            this.panel_Alert11.TabIndex = 1;
            this.panel_Alert11.Visible = false;
            // 
            // button_Alert11_Download
            // 
            this.button_Alert11_Download.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Alert11_Download.BackColor = System.Drawing.Color.White;
            this.button_Alert11_Download.ForeColor = System.Drawing.Color.Black;
            this.button_Alert11_Download.Location = new System.Drawing.Point(496, 182);
            this.button_Alert11_Download.Name = "button_Alert11_Download";
            this.button_Alert11_Download.Size = new System.Drawing.Size(88, 35);
            this.button_Alert11_Download.TabIndex = 2;
            this.button_Alert11_Download.Text = "下载";
            this.button_Alert11_Download.UseVisualStyleBackColor = false;
            this.button_Alert11_Download.Click += new System.EventHandler(this.button_Alert11_Download_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(29, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(547, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "您当前的单多多版本内核过低，为了获得更好的支持，请您在官网下载最新版本。";
            // 
            // but_ref
            // 
            this.but_ref.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.but_ref.Location = new System.Drawing.Point(946, 13);
            this.but_ref.Name = "but_ref";
            this.but_ref.Size = new System.Drawing.Size(88, 35);
            this.but_ref.TabIndex = 0;
            this.but_ref.Text = "刷新";
            this.but_ref.UseVisualStyleBackColor = true;
            this.but_ref.Click += new System.EventHandler(this.but_ref_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(60, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(302, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "1. 点击[下载]，在弹出的页面下载最新版。";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(60, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(286, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "2. 下载完成后，关闭单多多，重新安装。";
            // 
            // button_Alert11_Close
            // 
            this.button_Alert11_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Alert11_Close.BackColor = System.Drawing.Color.White;
            this.button_Alert11_Close.ForeColor = System.Drawing.Color.Black;
            this.button_Alert11_Close.Location = new System.Drawing.Point(590, 182);
            this.button_Alert11_Close.Name = "button_Alert11_Close";
            this.button_Alert11_Close.Size = new System.Drawing.Size(88, 35);
            this.button_Alert11_Close.TabIndex = 5;
            this.button_Alert11_Close.Text = "关闭";
            this.button_Alert11_Close.UseVisualStyleBackColor = false;
            this.button_Alert11_Close.Click += new System.EventHandler(this.button_Alert11_Close_Click);
            // 
            // HouseListPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1070, 599);
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HouseListPageForm";
            this.Text = "HouseListForm";
            this.pnlMain.ResumeLayout(false);
            this.panel_Alert11.ResumeLayout(false);
            this.panel_Alert11.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// TC5820180313  
        /// 1.兼容在任务链接中，添加搜索
        ///   搜索时，类似下面的模式：
        ///   由于以下后面，正常时存在随机字符串，并不是定值。
        ///   所以当前，笨方法写了适配。
        ///   
        ///   下面是正常的url
        ///   http://qichengxi.58.com/zufang/39841599168464x/?key=%E6%B1%89%E6%98%A5&from=as&fb002=58ad_itt_comb_rs&final=1
        ///   
        ///   下面是采集时有问题的url
        ///   http://qichengxi.58.com/zufang/j7/?key=%E6%B1%89%E6%98%A5&from=as&fb002=58ad_itt_comb_hs&final=1
        ///   http://qichengxi.58.com/zufang/x/?key=%E6%B1%89%E6%98%A5&from=as&fb002=58ad_itt_comb_sl&final=1
        /// </summary>
        private class TC5820180427
        {
            /// <summary>
            /// Shared by every form: the last matched rental URL cut at its final slash.
            /// </summary>
            static string rooturl = "";
            /// <summary>
            /// A static initializer reads the config once, when the class is first used, so later
            /// changes to TempConfig.TC58ListBrowserType are not seen.
            /// </summary>
            static bool TC58RentUseIE = TempConfig.TC58ListBrowserType == BrowserType.WebBrowser;
            /// <summary>
            /// Returns true only when the configured list kernel is WebBrowser and the URL contains
            /// one of the rental paths. The root is replaced unless the URL already starts with it,
            /// ignoring case. For example, ".../zufang/x/?key=a" gives ".../zufang/x", since the
            /// last slash is the one before the query.
            /// </summary>
            public static bool Hit(string url)
            {
                bool result = false;
                if (TC58RentUseIE)
                {
                    result = url.ContainsString("58.com/chuzu", "58.com/zufang", "58.com/duanzu","58.com/hezu");
                    if (result)
                    {
                        if (string.IsNullOrEmpty(rooturl) || !url.StartsWith(rooturl, StringComparison.OrdinalIgnoreCase))
                        {
                            rooturl = url;
                            // Every matched path contains a slash, so LastIndexOf finds one and
                            // Substring gets a valid length.
                            int root = rooturl.LastIndexOf("/");
                            rooturl = rooturl.Substring(0, root);
                        }
                    }
                }
                return result;
            }
            public static void Do(IDddWebBrowser browser)
            {
                if (Hit(rooturl) && browser.BrowserType == BrowserType.WebBrowser)
                {
                   
                    WebBrowser webBrowser;
                    try
                    {
                        //将延迟加载的图片还原。
                        webBrowser = (WebBrowser)browser.Kernel;
                        // Images whose src has the placeholder name get lazy_src copied into src;
                        // images without a lazy_src keep the placeholder.
                        foreach (HtmlElement el in webBrowser.Document.GetElementsByTagName("img"))
                        {
                            string src = el.GetAttribute("src");
                            string lazy_src = el.GetAttribute("lazy_src");
                            if (src.ContainsString("lazy_pic.png") && !string.IsNullOrEmpty(lazy_src))
                            {
                                el.SetAttribute("src", lazy_src);
                            }
                        }
                    }
                    catch
                    { 
                    }

                    HtmlElement element;
                    try
                    {
                        webBrowser = (WebBrowser)browser.Kernel;
                        // Captured by the click handler below, which reads the element's value at
                        // click time.
                        HtmlElement keyword1 = webBrowser.Document.GetElementById("keyword1");
                        //由于58的搜索按钮，是js添加的，所以得延迟添加js事件
                        element = null;
                        if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "a", "searchbtn", ref element))
                        {
                            // The dd attribute marks a button already hooked, so repeated Do calls
                            // on one page don't attach a second handler.
                            if (element.GetAttribute("dd").ContainsString("ok"))
                            {
                                //说明已经添加过了
                            }
                            else
                            {
                                element.SetAttribute("dd", "ok");
                                // Copied when the handler is attached, so later changes to the
                                // shared rooturl by other forms don't change where this button
                                // searches.
                                string listRoot = rooturl;
                                element.Click += delegate(object sender, HtmlElementEventArgs e)
                                {
                                    string value = keyword1.GetAttribute("value");
                                    if (string.IsNullOrEmpty(value))
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        // Builds the search URL from the copied root, e.g. root
                                        // ".../zufang" and keyword "ab" give ".../zufang/?key=ab",
                                        // with the keyword URL-encoded.
                                        string navUrl = listRoot + "/?key=" + HttpUtility.UrlEncode(value);
                                        webBrowser.Navigate(navUrl);
                                    }
                                };
                            }
                        }
                    }
                    catch
                    { 
                    }
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// For one site's rental and resale list paths under WebBrowser, sets target _blank on the
        /// first link in each h2 of the top blistbox div, so title links ask for a new window.
        /// </summary>
        private class Zpb36520180712
        {
            public static void Do(IDddWebBrowser browser)
            {
                if (browser.Url.ContainsString("zpb365.com/rent","zpb365.com/EsfRent") && browser.BrowserType == BrowserType.WebBrowser)
                {
                    WebBrowser webBrowser;
                    try
                    {
                        webBrowser = (WebBrowser)browser.Kernel;
                        HtmlElement element = null;
                        if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "div", "blistbox", ref element))
                        {
                            foreach (HtmlElement el in element.GetElementsByTagName("h2"))
                            {
                                HtmlElementCollection elac = el.GetElementsByTagName("a");
                                if (elac != null && elac.Count > 0)
                                {
                                    elac[0].SetAttribute("target", "_blank");
                                }
                            }
                        }
                    }
                    catch
                     {
                     }
                }
            }
        }
        /// <summary>
        /// For one host under WebBrowser, restores lazy images from data-original, then hooks the
        /// top searchButton once; on each click its handler appends the search input's value to the
        /// search form's action, e.g. action ".../rs" with "ab" becomes ".../rsab".
        /// </summary>
        private class Ke20190120
        {
            public static string ListRootUrl = string.Empty;
            public static void Do(IDddWebBrowser browser)
            {
                if (browser.Url.ContainsString(".ke.com") && browser.BrowserType == BrowserType.WebBrowser)
                {
                    WebBrowser webBrowser;
                    try
                    {
                        webBrowser = (WebBrowser)browser.Kernel;
                        foreach (HtmlElement el in webBrowser.Document.GetElementsByTagName("img"))
                        {
                            // Only images whose class attribute matches "lj-lazy" under
                            // EqualsString are restored; those without data-original are left as
                            // they are.
                            if (el.GetAttribute("classname").EqualsString("lj-lazy"))
                            {
                                string data_original = el.GetAttribute("data-original");
                                if (!string.IsNullOrEmpty(data_original))
                                {
                                    el.SetAttribute("src", data_original);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    HtmlElement element;
                    try
                    {
                        webBrowser = (WebBrowser)browser.Kernel;
                        element = null;
                        if (DotNetHtmlHelper.TryGetTopElementByClass(webBrowser.Document, "button", "searchButton", ref element))
                        {
                            string ddclick = element.GetAttribute("ddclick");
                            if (string.IsNullOrEmpty(ddclick))
                            {
                                element.Click += delegate(object sender, HtmlElementEventArgs e)
                                {
                                    try
                                    {
                                        HtmlElement searchInput = webBrowser.Document.GetElementById("searchInput");
                                        HtmlElement searchForm = webBrowser.Document.GetElementById("searchForm");
                                        string actionUrl = searchForm.GetAttribute("action");
                                        actionUrl += searchInput.GetAttribute("value");
                                        searchForm.SetAttribute("action", actionUrl);
                                    }
                                    catch
                                    {
                                    }
                                };
                                // Set after the handler is attached; the empty check above skips
                                // any button that already has it, so the append happens once per
                                // click, not once per hook.
                                element.SetAttribute("ddclick", "1");
                                //ddclick=1; 表示已添加过点击事件
                            }
                        }
                    }
                    catch
                    {
                    }

                }
            }
        }
    }
}
