/*
 * Opens a house-listing page in an embedded browser window and lets the user trigger one capture
 * of that page. Forms are made through Create, which adds each new form to a shared static list
 * and disposes the oldest once more than three are open. The constructor picks a browser kind from
 * the page URL and the site's settings. It then hooks the browser's document-completed and
 * HTML-loaded callbacks, which re-enable the capture buttons once the page looks fully loaded for
 * the current site key. Both capture buttons go through Crawl, which calls the static
 * GetHouseInfoFromBrowserHandler at most once per form. When an expired private-listing page is
 * detected, the server is asked to delete that record.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using HouseClient.WebInfoExtracter;
using HouseClientHelper;
using HouseClient.Collect.Website;
using Partner.Common;
using HouseClient.WebInfoExtracter.UI;

namespace HouseClient.WebInfoExtracter.UI
{
    public partial class HouseViewForm : BaseForm
    {
        /// <summary>
        /// The constructor sets ClientSize to these two values and then places the form near the
        /// bottom-right corner of the primary screen's working area.
        /// </summary>
        public const int ClientSizeWidth = 750;//网页显示宽度
        public const int ClientSizeHeight = 520;//网页显示高度

        #region 静态模块

        /// <summary>
        /// 打开多少个查看房源窗体
        /// </summary>
        private static int _MaxCount = 3;

        /// <summary>
        /// 查看房源窗体集合
        /// </summary>
        private static List<HouseViewForm> _List = new List<HouseViewForm>();

        /// <summary>
        /// 清除多余的窗体
        /// </summary>
        private static void Clear()
        {
            //做一个线程锁
            lock (_List)
            {
                //超过数量的窗体全部关闭
                for (int qq = 0; qq < (_List.Count - _MaxCount); qq++)
                {
                    // A failure in Dispose is ignored on purpose, so the entry is still removed
                    // below and the list keeps shrinking.
                    try
                    {
                        // Index 0 is always the oldest form, because Create appends at the end.
                        // Forms the user closed are not removed anywhere else, so they still count
                        // toward the limit. Example: with three forms listed, Create adds a
                        // fourth, Count minus _MaxCount is 1, and one pass disposes the oldest.
                        // The next check is qq 1 < 3 - 3, which is false, so the loop stops.
                        _List[0].Dispose();
                    }
                    catch
                    { }

                    _List.RemoveAt(0);
                }

                // Runs on every Create, inside the lock, even when no form was removed.
                GC.Collect();
            }
        }

        /// <summary>
        /// 新建窗体
        /// </summary>
        /// <returns></returns>
        public static HouseViewForm Create(HousePageFormArgs args)
        {
            // The form is fully built, browser included, before it is registered. A constructor
            // exception therefore never reaches the list.
            HouseViewForm form = new HouseViewForm(args);

            try
            {
                //做一个线程锁
                lock (_List)
                {
                    // Clear takes the same lock again. Monitor locks are re-entrant on the same
                    // thread, so this nested lock cannot deadlock.
                    _List.Add(form);
                    //清除多余的查房源窗体
                    Clear();
                }
            }
            catch (Exception ex)
            {
                // An error while registering or trimming is only logged, and the new form is still
                // returned to the caller.
                RemindLogManager.Error(ex.ToString());
            }
            return form;
        }

        #endregion

        /// <summary>
        /// This is filled only by the CurUrl setter. See CurUrl for how the value is captured.
        /// </summary>
        private string _firstNavUrl;//第一次访问的网址

         /// <summary>
         /// This holds the page URL, site, title, source type and private-listing ids. Every later
         /// step in the form reads from it.
         /// </summary>
         private HousePageFormArgs _args = null;//窗体属性

        /// <summary>
        /// 是否已经抓取了
        /// </summary>
        private bool _crawl = false;

        //当前所访问网页的网址
        private string _curUrl = null;

        /// <summary>
        /// 获取第一次访问的网址的方法
        /// </summary>
        private string FisrtNavUrl
        {
            // This falls back to the current URL until a first URL has been recorded. The first
            // assignment to CurUrl is only recorded once CurUrl is set a second time.
            get 
            {
                if (string.IsNullOrEmpty(_firstNavUrl))
                {
                    return _curUrl;
                }
                else {
                    return _firstNavUrl; 
                }
            }
        }

        /// <summary>
        /// 当前网址
        /// </summary>
        public string CurUrl {
            get { return _curUrl; }
            set {
                // This saves the previous value, not the new one. Example: set "A" while both
                // fields are null, and _firstNavUrl stays null while _curUrl becomes "A". Set "B",
                // and _firstNavUrl becomes "A" and _curUrl becomes "B". FisrtNavUrl returns "A" in
                // both cases.
                if (string.IsNullOrEmpty(_firstNavUrl))
                {
                    _firstNavUrl = _curUrl;
                }
                _curUrl = value;
            }
        }

        /// <summary>
        /// 当前浏览的网站
        /// </summary>
        private WebSite WebSite = null;

        /// <summary>
        /// 后台线程
        /// </summary>
        private BackgroundWorker backgroundWorker = new BackgroundWorker();

        /// <summary>
        /// 更改背景颜色回调
        /// </summary>
        private HouseClient.Action ChangeBgColorHandler = null;

        #region 基础变量

        //解析网页用
        private IDddWebBrowser browser = null;

        /// <summary>
        /// This static delegate is shared by all forms. It must be assigned before a capture is
        /// triggered. If it is still null, the call in CaptureEventHandler throws, and that catch
        /// only logs the error.
        /// </summary>
        public static Action<HouseViewForm> GetHouseInfoFromBrowserHandler;

        /// <summary>
        /// 获取浏览器实例
        /// </summary>
        public IDddWebBrowser Browser
        {
            // The browser is null until the constructor has created it. Every callback and
            // SetTitle dereference it without a check.
            get { return browser; ; }
        }
        /// <summary>
        /// Both helpers are created lazily inside the document-completed callback and kept for the
        /// life of the form. This lets their own once-only flags persist across reloads.
        /// </summary>
        private AnjukeIEShowImage20180302 _anjukeIEShowImage20180302=null;
        private FangIE20190524 _fangIE20190524 = null;

        /// <summary>
        /// 查看子窗体的最终地址
        /// </summary>
        private string _finalUrl = string.Empty;
        /// <summary>
        /// Backing field for ViewUrl. It is set through the property, so the URL text box stays in
        /// sync.
        /// </summary>
        private string _viewUrl;

        /// <summary>
        /// 正则
        /// </summary>
        public Regex CurrentReg { get; set; }

        /// <summary>
        /// This stays null unless the constructor found that the page URL matches the site's URL
        /// rule. In that case Crawl does nothing.
        /// </summary>
        public EventHandler CaptureEventHandler = null; 

        #endregion

        /// <summary>
        /// Attached as the browser's new-window handler. It leaves the cancel flag at whatever
        /// value it was given.
        /// </summary>
        private static void DelNetNewWindow(string openUrl, string parentUrl, ref bool cancel)
        {
        }
        
        /// <summary>
        /// The order of steps matters. InitializeComponent must run before ViewUrl is assigned,
        /// because the setter writes to textBox_Url. WebSite must be set before StartChangeBgColor
        /// and the browser choice read it. The title must be built before SetTitle appends to it.
        /// </summary>
        public HouseViewForm(HousePageFormArgs args)
        {
            InitializeComponent();

            //图标
            this.Icon = ResourceManager.Icon;

            #region 判断按钮

            this.btnCapture.Image = ResourceManager.GetImage("Images.Toolbar.006.png");
            this.btnCapture.Click += btnCapture_Click;

            #endregion

            this.ClientSize = new Size(ClientSizeWidth, ClientSizeHeight);
            // Example: with a 1920-pixel-wide working area and a 766-pixel-wide form, Left is 1920
            // - 766 - 10 = 1144.
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width - 10;
            this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height - 30;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ShowInTaskbar = true;

            //个人房源详情的值从页面参数中获得
            this._args = args;
            // URLs containing this host fragment are rewritten to a standard form before they are
            // shown or loaded.
            if (_args.Url.ContainsString(".58."))
            {
                this._args.Url = TC58SpiderGlobal.GetStandardUrlForCallBack(_args.Url);
            }
            ViewUrl = this._args.Url;
            this.WebSite = this._args.WebSiteUrl.WebSite;

            Regex reg = null;
            HouseInfoStatusObject configObj = new HouseInfoStatusObject(this._args.WebSiteUrl);
            // The configObj null test always passes right after new. Only CurrentUrl decides
            // whether capture is possible.
            if (configObj != null && configObj.CurrentUrl != null)
            {
                // CheckIsRightUrl fills reg by reference. On a match, the regex is kept in
                // CurrentReg and the capture callback is installed.
                if (configObj.CurrentUrl.WebSite.CheckIsRightUrl(this._args.Url, configObj.CurrentUrl.WebSiteType, ref reg))
                {
                    CurrentReg = reg;
                    CaptureEventHandler = (sender1, e1) =>
                    {
                        //抓取房源
                        try
                        {
                            LogManager.Error("download page:" + this._args.Url);
                            // This passes the whole form, so the static handler can read Browser,
                            // CurrentReg and Tag.
                            GetHouseInfoFromBrowserHandler(this);

                           
                        }
                        catch (Exception ex)
                        {
                            RemindLogManager.Error(ex.ToString());
                        }
                    };
                }
            }

            // The first label is used for the private-listing source type and the second for every
            // other source type. SetTitle later appends the browser version mark to this text.
            this.Text = string.Format("{0} - 查看房源明细 - {1}",
                this._args.SourceType == HousePageFormSourceEnum.Obletix ? "个人房源" : "采集房源",
                this._args.Title);
            // The status object is kept in Tag for other code to read from the form.
            this.Tag = configObj;
            // This assigns the parent page as the current URL. Because _curUrl is still null here,
            // _firstNavUrl stays empty.
            this.CurUrl = this._args.ParentUrl;

            //开始显示背景色
            StartChangeBgColor(label_anjuke,HouseHelper.GetColor(0xffe396));

            // This host fragment always gets the Win browser and shows the hint panel telling the
            // user to wait for the page before capturing.
            if (this.ViewUrl.ContainsString(".fang.com"))
            {
                this.panel_Alert11.Visible = true;
                browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.Win, this.ViewUrl);
            }
            else if (this.ViewUrl.ContainsString(".guilinlife.com"))
            {
                browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.Winform, this.ViewUrl);
            }
            else
            {
                // For other hosts, the site's SupportChrome flag chooses between the Win and the
                // Winform browser. The browser is placed inside pnlMain.
                if (WebSite.SupportChrome)
                {
                    browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.Win, this.ViewUrl);
                }
                else
                {
                    browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.Winform, this.ViewUrl);
                }
            }

            
            // The customer phone number is handed to the browser context before any page callback
            // can run.
            this.Browser.Context.CustomerTel = this._args.CustomerTel;
            //解析网页完成后的触发方法
            //浏览器加载页面后做一些调整


            Browser.DocumentCompletedHandler += () => 
            {
                // For the first site key, image insertion is attempted on every document
                // completion. The helper stops itself once it has succeeded.
                if (WebSite.EnName == "anjuke")
                {
                    //安居的图片显示不了-加载的时候创建一个img
                    if (this._anjukeIEShowImage20180302 == null)
                    {
                        this._anjukeIEShowImage20180302 = new AnjukeIEShowImage20180302();
                    }
                    this._anjukeIEShowImage20180302.Show(browser);
                 
                    // With the Win browser version, a URL containing the verification marker
                    // disables capture. The HTML-loaded callback only re-enables it on a later
                    // page without that marker.
                    if (DddWebbrowserManager.ChromeVersion == ChromeVersionEnum.Win)
                    {
                        if (browser.Url.ContainsString("captcha-verify"))
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                SetCollectionEnabled(false);
                            }));

                        }
                    }

                   
                }

                //实现搜房网采集页面未完全加载完成就执行js代码错误问题
                if (WebSite.EnName == "soufun")
                {
                   // The script helper is created and run only once, and only for the Winform
                   // browser. After that, capture is enabled on every completion.
                   if(browser.BrowserType == BrowserType.Winform)
                    {
                        if (_fangIE20190524 == null)
                        {
                            _fangIE20190524 = new FangIE20190524();

                            _fangIE20190524.Browser = browser;
                            _fangIE20190524.Do();
                        }
                        SetCollectionEnabled(true);
                    }
                    
                }

                // A failed update of the URL box is swallowed, so it cannot break the completion
                // callback.
                try
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        //显示当前网址
                        textBox_Url.Text = browser.Url;
                    }));
                }
                catch
                { }
            };

            //解析网页的过程中出现新窗体的触发方法
            browser.NewWindowHander += DelNetNewWindow;
        

            //解析网页的触发方法
            browser.LoadHtmlCompletedHandler += () =>
            {
                // The whole HTML-loaded callback only acts when the Win browser version is in use.
                // Any exception is swallowed.
                try
                {
                    
                    #region 控制显示与隐藏抓取按钮

                    if (DddWebbrowserManager.ChromeVersion == ChromeVersionEnum.Win)
                    {

                        //安居客的处理
                        //58的安居客采集延迟问题处理
                        if (WebSite.EnName == "anjuke")
                        {
                            // Capture is enabled only off the verification page and once the HTML
                            // is longer than 30000 characters. Example: an HTML string of 29000
                            // characters keeps the buttons showing the loading text.
                            if (!browser.Url.ContainsString("captcha-verify"))
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    try
                                    {
                                        if (!button_Collection.Enabled)
                                        {

                                            if (!string.IsNullOrEmpty(browser.Html) && browser.Html.Length > 30000)
                                            {
                                                SetCollectionEnabled(true);

                                            }
                                        }
                                    }
                                    catch
                                    { }
                                }));
                            }
                           
                        }
                        else if (WebSite.EnName == "58agent" || WebSite.EnName == "ganjiagent")
                        {
                            // For the two agent site keys, the same 30000-character threshold
                            // applies. It is used only when B returns true for the URL and the URL
                            // does not contain "callback".
                            if (TC58_Ganji_CallBack.B(browser.Url))
                            {
                                if (!browser.Url.ContainsString("callback"))
                                {
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        try
                                        {
                                            if (!button_Collection.Enabled)
                                            {

                                                if (!string.IsNullOrEmpty(browser.Html) && browser.Html.Length > 30000)
                                                {
                                                    SetCollectionEnabled(true);
                                                }
                                            }
                                        }
                                        catch
                                        { }
                                    }));
                                }
                            }
                        }
                        else if (WebSite.EnName == "mg517")
                        {
                            // This site key is disabled in the constructor and is re-enabled on
                            // the first HTML load, with no check on the content.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                try
                                {
                                    SetCollectionEnabled(true);
                                }
                                catch
                                { }
                            }));
                        }
                        else if (WebSite.EnName == "soufun")
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                try
                                {
                                    // This site key needs only more than 99 characters of HTML
                                    // before capture is enabled.
                                    if (!string.IsNullOrEmpty(browser.Html) && browser.Html.Length > 99)
                                    {
                                        
                                        SetCollectionEnabled(true);
                                    }
                                }
                                catch
                                { }
                            }));
                        }

                        // This runs for every site key on each HTML load under the Win version.
                        // DeleteObletix itself narrows the check to private listings on one site.
                        DeleteObletix(browser.Html);
                    }

                    #endregion

                }
                catch
                { }

            };


            //后台线程
            backgroundWorker.DoWork += (sender, e) =>
            {
            };
             
            #region 58和赶集采集按钮显示与隐藏问题

            // These are the initial button states. For the agent keys, Init must see the start URL
            // before B is asked about it. Capture is disabled only when B returns true.
            if (WebSite.EnName == "58agent" || WebSite.EnName == "ganjiagent")
            {
                //58和赶集采集按钮显示与隐藏问题
                TC58_Ganji_CallBack.Init(args.Url);
                if (TC58_Ganji_CallBack.B(args.Url))
                {
                    SetCollectionEnabled(false);
                }
            }
            else if (WebSite.EnName == "mg517")
            {
                //美个抓取判断
                SetCollectionEnabled(false);
            }
            else if (WebSite.EnName == "soufun")
            {
                //搜房抓取判断

                if (SouFunSpiderForBrowser.GetHtmlFromBrowser)
                {
                    // For this site key, capture starts disabled only when the spider reads HTML
                    // from the browser. The HTML-loaded callback enables it later.
                    SetCollectionEnabled(false);
                }
            }

            #endregion

            //显示要不要修改系统时间
            this.ShowTimeError();

            // 设置Title显示的内核信息
            this.SetTitle();
        }


        /// <summary>
        /// Both capture buttons always change together, and the top button's text switches between
        /// the capture label and the loading label.
        /// </summary>
        private void SetCollectionEnabled(bool enabled)
        {
            try
            {
                if (enabled)
                {
                    this.button_Collection.Enabled = true;
                    button_Collection.Text = "抓取";
                    this.btnCapture.Enabled = true;
                }
                else
                {
                    this.button_Collection.Enabled = false;
                    button_Collection.Text = "加载中.";
                    this.btnCapture.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// 抓取房源底部按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCapture_Click(object sender, EventArgs e)
        {
            // Both capture buttons share Crawl, so they share its once-only flag.
            Crawl(sender, e);
        }

        /// <summary>
        /// 抓取房源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Crawl(object sender, EventArgs e)
        {
            // The flag is set before the handler runs. A capture that fails is therefore not
            // repeated on this form, and later clicks do nothing.
            if (!_crawl)
            {
                _crawl = true;

                if (CaptureEventHandler != null)
                {
                    CaptureEventHandler(sender, e);
                }
            }
        }

        /// <summary>
        /// Item -复制地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Copy_Click(object sender, EventArgs e)
        {
            try
            {
                // This copies the opened page URL, not the browser's current URL. Clipboard errors
                // are ignored.
                Clipboard.SetDataObject(ViewUrl);
            }
            catch
            { }
        }

        /// <summary>
        /// Item -在我的浏览器中打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_MyIE_Click(object sender, EventArgs e)
        {
            HouseGlobal.OpenUrl(ViewUrl);
        }

        /// <summary>
        /// 采集此房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Collection_Click(object sender, EventArgs e)
        {
            Crawl(sender, e);
        }

        #region 公共方法

        /// <summary>
        /// 设置抓取框标题
        /// </summary>
        public void SetTitle()
        {
            // This appends to whatever Text holds, so calling it again would add the mark a second
            // time. The constructor calls it once, after the title is built.
            this.Text = this.Text + "   " + DddWebbrowserManager.GetBrowserVersionMark(browser.BrowserType);
        }

        /// <summary>
        /// 停止采集按钮背景色渐变
        /// </summary>
        public void StopChangeBgColor()
        {
        }

        /// <summary>
        /// 开始采集按钮背景色渐变
        /// </summary>
        public void StartChangeBgColor(Control con, Color changeColor)
        {
            // Despite its name and parameters, this only shows label_anjuke for the first site
            // key, and only when the configured view browser type is Winform. Otherwise the label
            // is hidden.
            if (WebSite.EnName == "anjuke")
            {
                if (TempConfig.AnjukeViewBrowserType == BrowserType.Winform)
                {
                    label_anjuke.Visible = true;
                }
                else
                {
                    label_anjuke.Visible = false;

                }
            }
            else
            {
                label_anjuke.Visible = false;
            }
        }

        #endregion


        #region 外部调用方法

        /// <summary>
        /// 全局属性-当前打开窗体的网页地址
        /// </summary>
        public string ViewUrl
        {
            get
            {
                return _viewUrl;
            }
            set
            {
                _viewUrl = value;
                // This writes to the text box directly, so it must be set on the UI thread after
                // InitializeComponent.
                textBox_Url.Text = value;
            }
        }

        [Obsolete()]
        public static void Show(string websiteKey, WebSiteType webSiteType, string url, string parentUrl, string title, int showType, string customerTel)
        {
            // If no site entry matches the key, siteUrl is null and is passed on as the args'
            // WebSiteUrl.
            WebSiteUrl siteUrl = GetSiteUrl(websiteKey, webSiteType);
            Show(siteUrl, url, parentUrl, title, showType, customerTel, null);
        }

        [Obsolete()]
        public static void Show(WebSiteUrl webSiteUrl, string url, string parentUrl, string title, int showType, Control invokeControl)
        {
            Show(webSiteUrl, url, parentUrl, title, showType, string.Empty, invokeControl);
        }


        [Obsolete()]
        public static void Show(WebSiteUrl webSiteUrl, string url, string parentUrl, string title, int showType, string customerTel, Control invokeControl)
        {

            HousePageFormArgs args = new HousePageFormArgs() { WebSiteUrl = webSiteUrl, Url = url, ParentUrl = parentUrl, Title = title };
            // A showType of 0 maps to the private-listing source type, and any other value maps to
            // Normal.
            args.SourceType = showType != 0 ? HousePageFormSourceEnum.Normal : HousePageFormSourceEnum.Obletix;
            args.CustomerTel = customerTel;
            Show(args, invokeControl);
        }

        public static void Show(HousePageFormArgs args)
        {
            Show(args, null);
        }
        public static void Show(HousePageFormArgs args, System.Windows.Forms.Control invokeControl)
        {
            // Without an invoke control, the form is created and shown on the calling thread.
            // Otherwise creation is marshalled to the control's thread and runs synchronously.
            if (invokeControl == null)
            {
                HouseViewForm form = HouseViewForm.Create(args);
                form.Show();
            }
            else
            {
                invokeControl.Invoke(new MethodInvoker(() =>
                {
                    HouseViewForm form = HouseViewForm.Create(args);
                    form.Show();
                }));
            }
        }

        /// <summary>
        /// 根据网站标识获取网站地址
        /// </summary>
        public static WebSiteUrl GetSiteUrl(string websiteKey, WebSiteType webSiteType)
        {
            WebSiteUrl siteUrl = null;
            // This returns the first entry whose site EnName equals the key exactly, or null when
            // the list has no match.
            List<WebSiteUrl> list = WebSiteManager.Instance.QueryWebSiteUrl(webSiteType);
            foreach (WebSiteUrl item in list)
            {
                if (item.WebSite.EnName == websiteKey)
                {
                    siteUrl = item;
                    break;
                }
            }
            return siteUrl;
        }

        #endregion

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HouseViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 采集设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_CollentSetting_Click(object sender, EventArgs e)
        {
            // The settings dialog is modal and is disposed when it closes.
            using (var f = new HouseClientHelper.Ui.CaptureSetting())
            {
                f.Icon = this.Icon;
                f.ShowDialog();
            }
        }

        #region 过期个人房源处理

        /// <summary>
        /// 过期个人房源处理
        /// </summary>
        /// <param name="html">网页高代内容</param>
        private void DeleteObletix(string html)
        {
            try
            {
                bool ok = false;

                // Only private listings are checked, and only on the first agent site key. Either
                // of the two marker phrases in the HTML triggers the server delete.
                if (_args.SourceType == HousePageFormSourceEnum.Obletix)
                {
                    if (_args.WebSiteUrl.WebSite.EnName.EqualsString("58agent"))
                    {
                        if (html.ContainsString("抱歉，该房源已过期") || html.ContainsString("你要找的页面不在这个星球上"))
                        {
                            ok = true;
                        }
                    }
                    else if (_args.WebSiteUrl.WebSite.EnName.EqualsString("ganjiagent"))
                    {
                    }
                }

                if (ok)
                {
                    // Any exception from the check or the server call is caught below and logged
                    // with the method name.
                    CallServer_DeleteObletix();
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("DeleteObletix", ex);
            }
        }

        /// <summary>
        /// 通知服务器删除本地房源
        /// </summary>
        private void CallServer_DeleteObletix()
        {
            /*
             * /handler/operhandler.ashx?c=缓存键值&o=del&v=客户端版本号
             */
            string url = FFHelper.CombineUrl1(Partner.Obletix.Task.Common.PSVManager.Host.ServerHost,
                 string.Format("handler/operhandler.ashx?c={0}&o={1}&v={2}",
                 HouseClientHelper.CredentialV2.Encode(HouseClient.HouseGlobal.CurrentUser),
                 "del",
                 HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion)
                 );

            // The record is identified by the year, spider type and id carried in the form args.
            // The URL carries the encoded current user, the "del" operation and the client
            // version.
            Partner.Obletix.Task.Common.ObletixDeleteArgs args = new Partner.Obletix.Task.Common.ObletixDeleteArgs();
            args.ClientInfo = Partner.Obletix.Task.Common.PSVManager.ClientInfo;
            args.Year = _args.ObleTixDataYear;
            args.SpiderType = _args.ObleTixSpiderType;
            args.HouseId = _args.ObleTixId;

            // The call is synchronous with 300 as its timeout argument. The returned value is not
            // examined.
            int ok = Partner.Common.ProtobufHttpHelper.Post<Partner.Obletix.Task.Common.ObletixDeleteArgs, int>(url, args, 300);
        }
       
        #endregion

        /// <summary>
        /// 显示电脑时间错误提示
        /// </summary>
        private void ShowTimeError()
        {
            TimeSpan timeSpan = HouseGlobal.SrvDateTime - DateTime.Now;
            double totalHours = timeSpan.TotalHours < 0 ? timeSpan.TotalHours * -1 : timeSpan.TotalHours;
            // The threshold is 720 hours. Example: a clock 40 days behind gives 960 hours, and the
            // label shows the current local time in its {0} placeholder. A clock 10 days off gives
            // 240 hours, and the label stays hidden.
            if (totalHours >= 30 * 24)
            {
                // The format call replaces the placeholder in the label's own text, so it only
                // works the first time. The constructor calls this once.
                label_TimeError.Text = string.Format(label_TimeError.Text, DateTime.Now);
                this.label_TimeError.Visible = true;
            }
            else
            {
                this.label_TimeError.Visible = false;
            }
        }

        #region 窗口显示调试模块

        class AnjukeIEShowImage20180302
        {
            /// <summary>
            /// This is set only after the target div has been found. Earlier completions without
            /// that div retry on the next document-completed event.
            /// </summary>
            bool hasShow = false;//是否已经展示
            public void Show(IDddWebBrowser browser)
            {
                if (hasShow)
                {
                    return;
                }

                try
                {
                    // Only the Winform browser is handled. Its kernel is cast to a WinForms
                    // WebBrowser so that its HTML document can be changed.
                    if (browser.BrowserType == BrowserType.Winform)
                    {
                        WinWebbrowser win = browser as WinWebbrowser;
                        WebBrowser web = (WebBrowser)(win.Kernel);

                        HtmlElement element = null;
                        foreach (HtmlElement el in web.Document.GetElementsByTagName("div"))
                        {
                            // The first div whose class attribute contains this text becomes the
                            // container for the inserted images.
                            if (el.GetAttribute("classname").ContainsString("houseInfo-detail"))
                            {
                                element = el;
                                break;
                            }
                        }

                        if (element != null)
                        {
                            hasShow = true;

                            //获取房源照片
                            AnjukeSpiderForBrowser sp = new AnjukeSpiderForBrowser();
                            // The spider parses the current document's URL and HTML to collect
                            // listing photos and floor-plan images, in that order.
                            sp.SetData(browser.Url, web.DocumentText);

                            //图片集合
                            List<HouseImage> list = new List<HouseImage>();
                            list.AddRange(sp.Images);
                            list.AddRange(sp.HouseTypeImages);

                            foreach (HouseImage img1 in list)
                            {
                                // Each image is appended at a fixed 400 by 300 size, followed by
                                // two line breaks.
                                HtmlElement img = web.Document.CreateElement("img");
                                img.SetAttribute("src", img1.Image);
                                img.SetAttribute("width", "400");
                                img.SetAttribute("height", "300");

                                element.AppendChild(img);

                                HtmlElement br = web.Document.CreateElement("br");
                                element.AppendChild(br);

                                HtmlElement br1 = web.Document.CreateElement("br");
                                element.AppendChild(br1);
                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        class FangIE20190524
        {
            public IDddWebBrowser Browser;

            public void Do()
            {
                // The flag makes the script run at most once per helper instance, even if Do is
                // called again.
                if (_Fang_Clear20190524)
                {
                    _Fang_Clear20190524= false;

                    try
                    {
                        // This is a case-sensitive string Contains on the current browser URL.
                        // Only pages on this host get the script.
                        if (Browser.Url.Contains(".fang.com"))
                        {
                            // The script checks the page every 1000 ms. It hides each div whose
                            // inline style contains "bh1" at a position after the first character.
                            // It stops polling once at least one div has been hidden.
                            string js2 = @"

            function clear20190524()
            {
                var b=false;


                try {
                    var divs = document.getElementsByTagName('div');

                    for (var i = 0; i < divs.length; i++) {

                        var style = divs[i].getAttribute('style');
                        if (typeof style == 'undefined' || style == null || style == '') {

                        }
                        else {
                            var bh1 = style.indexOf('bh1');
                            if (bh1 > 0) {
                                //                    alert($(this).prop('outerHTML'));
                                divs[i].style.display = 'none';
                                b = true;
                            }
                        }
                    }
                }
                catch (err) {
                    //alert('err:' + err.message);
                }

                if(b)
                {

                }
                else
                {
                    setTimeout('clear20190524()', 1000);
                }
            }


            setTimeout('clear20190524()', 1000);

";

                            // Any script or browser error is logged under the callback name.
                            Browser.ExecuteScript(js2);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Error("FangIE20190524.LoadHtmlCompletedHandler", ex);
                    }
                }
    }
            /// <summary>
            /// This starts as true, so the first call to Do runs the script.
            /// </summary>
            bool _Fang_Clear20190524 = true;//是否执行清空.fang.com乱码
        }
        #endregion
    }
}
