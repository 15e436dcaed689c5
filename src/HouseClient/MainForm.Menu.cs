/*
 * Handles the main window's menu commands: MenuClicked switches on the menu item's key and opens a
 * modal dialog, navigates to a web page, or creates and selects a tab page in mainTab. Tabs built
 * on demand are cached in _houseTabList under a key (the menu key, a fixed name or the list URL),
 * so a repeat click reselects the tab instead of rebuilding it. Posting starts in the "PostHouse"
 * case, which stores the chosen sites in curPostForm and the houses in _tempPostList; BeginPost
 * then checks for earlier posts, queues work in PostHouseDataManager and calls DoPost, and
 * AdvanceRefresh queues refresh jobs the same way. The lock-screen members hide the main form
 * behind the tray icon and bring the login form back to unlock it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using HouseClient.Updater;
using HouseClient.WebInfoExtracter.UI;
using HouseClient.WebInfoExtracter.UI.Collection;
using HouseClientUIControls;
using HouseCommon;
using HouseClientHelper;
using HouseClientHelper.Ui;
using HouseClient.WebInfoExtracter;
using HouseClient.DravoRa;
using System.Web.UI.WebControls;
using DiskCommon;
using System.Net.NetworkInformation;
using Gipmis.Client.Controls;
using HouseClient;
using HouseClient.UI.Controls;

namespace HouseClient
{
    public partial class MainForm : Form
    {
        public static string NotifyCode = string.Empty;

        public static MainForm Instance = null;

        public static bool EnabledProxy = false;

        #region 系统菜单

        /// <summary>
        /// Dispatches purely on menuItem.Key, so a key with no matching case does nothing. Several
        /// cases read mainTab.SelectedIndex and treat index 0 as the sale list and index 1 as the
        /// rent list, so these cases depend on the order of the fixed tabs.
        /// </summary>
        private void MenuClicked(HouseMenuItem menuItem)
        {
            switch (menuItem.Key)
            {
                case "UserUnRegister":
                    {
                        // The logout flags are reset and the keep-alive is stopped before Close,
                        // so they already hold these values when the form's closing handlers run.
                        isCloseAll = false;
                        LoginForm.IsLoginExit = false;
                        LoginForm.IsClose = false;
                        LoginForm.StopKeepAlive();
                        this.Close();
                    }
                    break;

                case "LockScreen":
                    {
                        // LockScreen calls members of LoginForm, so locking is skipped when no
                        // login form exists.
                        if (LoginForm != null)
                        {
                            LockScreen();
                        }
                    }
                    break;
                case "Jianyi":
                    {
                        GotoWebSite(StringResource.ServerHost + "help/jianyi.aspx");
                    }
                    break;
                case "UserAccountManager":
                    {
                        ShowPostDataDetail.GotoEditMyAccount();
                    }
                    break;
                case "OnlinePay"://在线续费
                    {
                        AddPage("在线续费", "user/userpay.aspx");
                    }
                    break;
                case "EditPassword":
                    {
                        GotoWebSite("user/UpdatePwd.aspx");
                    }
                    break;
                case "EditUserInfo":
                    {
                        GotoWebSite("user/Updateuserinfo.aspx");
                    }
                    break;
                case "SetHouseDefaultPic":
                    {
                        GotoWebSite("user/sethousepic.aspx");
                    }
                    break;
                case "MyStore":
                    {
                        // The company list is modal; a store tab opens only when the dialog left a
                        // selection in SelectedJoinCompanyInfo, and the dialog is disposed after
                        // that value has been read.
                        var companyForm = new Evsaria.House.Erp.CompanyListForm(this);
                        companyForm.ShowDialog();
                        if (companyForm.SelectedJoinCompanyInfo != null)
                        {
                            ShowStorePageForm(companyForm.SelectedJoinCompanyInfo);
                        }
                        companyForm.Dispose();
                        break;
                    }
                    
                case "UserHelper":
                    {
                        GotoWebSite(StringResource.ServerHost + "/help/index.aspx");
                    }
                    break;
                case "RefreshSetting":
                    {
                        SelectPostSite.ShowRefreshSetting(this);
                    }
                    break;
                case "WaterSetting":
                    {
                        // The using block disposes the watermark dialog even if ShowDialog throws.
                        using (var SettingWater = new WaterForm())
                        {
                            SettingWater.Icon = this.Icon;
                            SettingWater.ShowDialog();

                        }
                    }
                    break;
                case "OpenLogDialog":
                    {
                        ProcessStart(Path.Combine(CityManager.UserPath, "log"));
                    }
                    break;
                case "OpenLogDialog1":
                    {
                        ProcessStart(HouseAreaManager.GetCurrentPath); //打开房客通安装目录
                    }
                    break;
                case "OpenLogDialog2":
                    {
                        // Two Combine calls build <current path>\fktoo\log.
                        string folder = Path.Combine(HouseCommon.HouseAreaManager.GetCurrentPath, "fktoo");
                        folder = Path.Combine(folder, "log");
                        ProcessStart(folder);
                    }
                    break;
                case "OpenLogDialog3":
                    {
                        ProcessStart(CityManager.UserPath); //打开房客通用户数据文件夹
                    }
                    break;
                case "OpenLogDialog4":
                    {
                        ProcessStart(Path.Combine(CityManager.UserPath, "log")); //打开房客通用户错误日志文件夹
                    }
                    break;
                case "CheckUpgrade":
                    {
                        // Modal update check; the form is disposed only after ShowDialog returns
                        // normally.
                        CheckUpdaterForm form = new CheckUpdaterForm();
                        form.ShowDialog();
                        form.Dispose();
                    }
                    break;
                case "LoginWebSite":
                    {
                        BaseForm form = new BaseForm();
                        TabPage tab = null;
                        AutoLoginForm loginWebForm = null;
                        // The login tab is cached under the menu key itself. On first use an
                        // AutoLoginForm is created, its "pnlMain" panel is moved into a new tab,
                        // and the form is kept in tab.Tag so later clicks reuse the same instance.
                        if (_houseTabList.TryGetValue(menuItem.Key, out tab) == false)
                        {
                            loginWebForm = new AutoLoginForm();
                            loginWebForm.InvokeControl = this;
                            form = loginWebForm;
                            form.CurrentTab = mainTab;
                            tab = new TabPage(menuItem.Text);
                            tab.BackColor = this.BackColor;
                            form.Icon = this.Icon;
                            // Find with searchAllChildren false looks only at direct children; if
                            // no "pnlMain" exists the tab is added without content.
                            var controls = form.Controls.Find("pnlMain", false);
                            if (controls.Length > 0)
                            {
                                tab.Controls.Add(controls[0]);
                            }
                            tab.Tag = loginWebForm;
                            mainTab.TabPages.Add(tab);
                            _houseTabList[menuItem.Key] = tab;
                        }
                        else
                        {
                            loginWebForm = tab.Tag as AutoLoginForm;
                        }
                        {
                            // Initial runs on every click, for a new tab and for a cached one
                            // alike, before the tab is selected.
                            loginWebForm.Initial();
                            mainTab.SelectedTab = tab;
                        }
                    }
                    break;
                case "CaptureInnerData":
                    {
                        TabPage tab = null;
                        // The capture tool is cached under the fixed key "CaptureMainForm", so
                        // only one instance ever exists.
                        if (_houseTabList.TryGetValue("CaptureMainForm", out tab) == false)
                        {
                            var form = new CaptureMainForm();
                            form.Icon = this.Icon;
                            form.InvokeControl = this;
                            form.ShowTipHandler = ShowTip;
                            form.AddHouseDataHandler = AddDataToGrid;

                            tab = new TabPage();
                            // The controls are copied into an array first because adding a control
                            // to the tab removes it from form.Controls, and moving them while
                            // walking the live collection would skip every second control.
                            var controls = new System.Windows.Forms.Control[form.Controls.Count];
                            for (int i = 0; i < form.Controls.Count; i++)
                            {
                                controls[i] = form.Controls[i];
                            }
                            tab.Controls.AddRange(controls);
                            _houseTabList["CaptureMainForm"] = tab;
                            mainTab.TabPages.Add(tab);
                            tab.Text = "内网抓取工具";
                            mainTab.SelectedTab = tab;
                            // Unlike the login tab, Initial runs only when the capture form is
                            // first created.
                            form.Initial();
                        }
                        mainTab.SelectedTab = tab;
                    }
                    break;
                case "HasRentedHouse":
                    {
                        ShowHasRentedHouseListForm();
                    }
                    break;
                case "RentedHouseManager":
                    {
                        RentedHouseManager();
                    }
                    break;
                case "StoresHouseData":
                    {
                        ShowStoresHouseDataForm();
                    }
                    break;
                case "SaveSetting":
                    {
                        ShowSaveMode();
                    }
                    break;
                case "ImportSoufunHouse":
                    {
                        ShowImportWebsiteHouseForm();
                    }
                    break;
                case "ExportSelectHouse":
                    {
                        // Exports the current selection; BackupAllHouse passes null instead of a
                        // selection.
                        HouseMainHelper.ShowExportDialog(CurSelectList, this.Icon);
                    }
                    break;
                case "BackupAllHouse":
                    {
                        HouseMainHelper.ShowExportDialog(null, this.Icon);
                    }
                    break;
                case "ImportHouse":
                    {
                        //选择备份文件导入
                        HouseMainHelper.Import(this.Icon, this, btnSearch_Click);
                    }
                    break;
                case "DeleteListHouse":
                    {
                        using (DelHouseManage mgr = new DelHouseManage())
                        {
                            // The delete dialog also receives the search handler, and the using
                            // block disposes it after the modal closes.
                            mgr.Initial(this, btnSearch_Click);
                            mgr.Icon = this.Icon;
                            mgr.ShowDialog();
                        }
                    }
                    break;
                case "DiskSetting":
                    {
                        ShowDiskInfo(string.Empty);
                    }
                    break;
                case "CaptureSetting":
                    {
                        using (var frm = new CaptureSetting())
                        {
                            frm.Icon = Icon;
                            frm.ShowDialog();
                        }
                    }
                    break;
                case "ObleTixSetting":
                    {
                        // Calls the personal list form's click handler directly, with null sender
                        // and event arguments.
                        personalHouseListForm.SpiderConfig_Click(null, null);
                    }
                    break;
                case "Coohouse":
                    {
                        AddCoohouse();
                    }
                    break;
                case "WorkerRemind":
                    {
                        ShowWorderRemindForm();
                    }
                    break;
                case "SelectHouseList":
                    {
                        //获取列表
                        var selHouseList = new WebInfoExtracter.UI.SelectHouseList();
                        selHouseList.Text = menuItem.Text;
                        selHouseList.Icon = this.Icon;
                        // The list dialog is configured from the current sub-type, and switched to
                        // rent lists when the rent tab (index 1) is active.
                        selHouseList.SubType = (HouseDataSubType)CurHouseSubType;
                        if (this.mainTab.SelectedIndex == 1)
                        {
                            selHouseList.SetRent();
                        }

                        selHouseList.ShowDialog();
                        selHouseList.Dispose();
                        // A list tab is opened only when the dialog reports a selection and a
                        // current item.
                        if (selHouseList.IsSelected && selHouseList.CurrentItem != null)
                        {
                            TabPage tab = null;
                            // WebSiteType.佣金 maps to the "出租" label and any other type to "二手房".
                            string rentType = (selHouseList.CurrentItem.WebSiteType == WebSiteType.佣金) ? "出租" : "二手房";
                            string webName = string.IsNullOrEmpty(selHouseList.CurrentItem.ListName) ? selHouseList.CurrentItem.WebSite.Name : selHouseList.CurrentItem.ListName;
                            // For example, an empty ListName, a WebSite.Name of "A", a non-佣金 type
                            // and city "X" give the tab name "[A]-二手房-X".
                            var tabName = string.Concat("[", webName, "]-", rentType, "-", HouseGlobal.CurrentUser.City);
                            string citySite = null;
                            // CheckSite outputs the site's code for the user's city, which
                            // replaces {0} in the item's URL template; the resulting URL is the
                            // cache key, so the same list in another city gets its own tab.
                            CityManager.Instance.CheckSite(selHouseList.CurrentItem.WebSite.EnName, HouseGlobal.CurrentUser.City, out citySite);
                            var url = string.Format(selHouseList.CurrentItem.Url, citySite);
                            HouseListPageForm houseListPage = null;
                            if (_houseTabList.TryGetValue(url, out tab) == false)
                            {
                                // A new list page is wired to this form and to the detail-view
                                // handler, then its "pnlMain" panel is hosted in the tab and the
                                // page itself kept in tab.Tag.
                                houseListPage = new HouseListPageForm(url);
                                houseListPage.InvokeControl = this;
                                houseListPage.WebSiteUrl = selHouseList.CurrentItem;
                                houseListPage.ShowHouseViewDetailHandler += new ShowHouseViewDetail(house_ShowHouseViewDetailHandler);
                                houseListPage.CurUrl = url;
                                tab = new TabPage(tabName);
                                tab.Controls.Add(houseListPage.Controls.Find("pnlMain", false)[0]);
                                tab.Tag = houseListPage;
                                mainTab.TabPages.Add(tab);
                                _houseTabList[url] = tab;
                            }
                            else
                            {
                                // A cached tab can have been removed from mainTab (the "Close"
                                // case removes pages but leaves _houseTabList untouched), so it is
                                // added back; its title is refreshed because the city may have
                                // changed.
                                if (mainTab.TabPages.IndexOf(tab) == -1)
                                {
                                    mainTab.TabPages.Add(tab);
                                }
                                houseListPage = tab.Tag as HouseListPageForm;
                                tab.Text = tabName;
                            }
                            if (mainTab.SelectedTab != tab)
                            {
                                mainTab.SelectedTab = tab;
                            }
                        }
                    }
                    break;
                case "DeleteHouseData":
                    {
                        // Only switches to the first tab.
                        mainTab.SelectedIndex = 0;
                    }
                    break;
                case "HouseEdit":
                    {
                        var houseEdit = new HouseEdit();
                        houseEdit.Icon = this.Icon;
                        // The new house uses the editor's default data type unless the rent tab is
                        // active, in which case it is created as 出租.
                        if (this.mainTab.SelectedIndex == 1)
                        {
                            houseEdit.DataType = HouseDataType.出租;
                        }
                        houseEdit.Text = "新增房源";
                        houseEdit.ShowDialog();
                        // The grid is updated only when the editor saved and produced data.
                        if (houseEdit.CurrentData != null && houseEdit.IsSave)
                        {
                            AddDataToGrid(houseEdit.CurrentData);
                        }
                        houseEdit.Dispose();
                    }
                    break;
                case "Close":
                    {
                        // Under Mono the tab control may paint while the selected tab is removed,
                        // with its selection still past the end: move the selection first.
                        TabPage closing = mainTab.SelectedTab;
                        // For example, closing the tab at index 3 selects index 2; closing index 0
                        // keeps the selection at 0 while that page is removed.
                        mainTab.SelectedIndex = Math.Max(0, mainTab.SelectedIndex - 1);
                        mainTab.TabPages.Remove(closing);
                    }
                    break;
                case "GetCurrentData":
                    {
                        GetCurrentData();
                    }
                    break;
                case "PostHouse":
                    {
                        // Posting works only from the sale or rent tab; from any other tab the
                        // case switches to tab 0 and returns without posting.
                        if (mainTab.SelectedIndex <= 1)
                        {
                            var hList = CurSelectList;
                            if (hList.Count > 0)
                            {
                                var postForm = CreateSelectPostDialog(PostAction.发布);
                                // Nothing happens if the post dialog was not confirmed; a
                                // confirmed dialog with no sites shows a tip instead.
                                if (postForm.IsSave)
                                {
                                    if (postForm.SelectSiteList.Count > 0)
                                    {
                                        // curPostForm is stored because BeginPost reads the chosen
                                        // sites, accounts, AutoDelete and PostTime from it.
                                        this.curPostForm = postForm;                                        
                                        // In cloud-save mode the houses are downloaded first: the
                                        // callback stores the downloaded list and starts posting,
                                        // or shows a failure tip when the list comes back empty.
                                        // Otherwise the selected list is posted as is.
                                        if (HouseGlobal.CurrentUser.SaveModel == HouseCommon.HouseSaveMode.CloudSave)
                                        {
                                            //还原下载
                                            ShowTip("正在准备下载房源，请等待...");
                                            Action<List<HouseData>> act = (dList) =>
                                                {
                                                    this._tempPostList = dList;
                                                    if (dList.Count > 0)
                                                    {
                                                        BeginPost();
                                                    }
                                                    else
                                                    {
                                                        ShowTip("下载房源失败");
                                                    }
                                                };
                                            CouldHelper.DownloadList(hList, act);
                                        }
                                        else
                                        {
                                            this._tempPostList = hList;
                                            BeginPost();
                                        }
                                    }
                                    else
                                    {
                                        ShowTip("您没有配置当前网站的用户");
                                    }
                                }
                            }
                            else
                            {
                                ShowTip("请选择要 [发布] 的房源，红色的数据不能发布");
                            }
                        }
                        else
                        {
                            mainTab.SelectedIndex = 0;
                            return;
                        }
                    }
                    break;
                case "ShowPostDataDetail":
                    {
                        ShowPostDetail();
                    }
                    break;
                case "ShowPersonHouseSrc":
                    {
                        ShowPersonalHouseListForm();
                    }
                    break;
                case "CustomerManage":
                    {
                        AddCustomerManage();
                    }
                    break;
                case "ApplyAgent":
                    {
                        // The city parameter is "City-CityArea" URL-encoded; for example city "A"
                        // and area "B" give "A-B".
                        var url = StringResource.ServerHost + "agent.aspx?city=" + HttpUtility.UrlEncode(HouseGlobal.CurrentUser.City + "-" + HouseGlobal.CurrentUser.CityArea);
                        GotoWebSite(url);
                    }
                    break;
                case "RecommendReward":
                    {
                        GotoWebSite("user/invite/RecommendReward.aspx");
                    }
                    break;
                case "About"://关于单多多
                    {
                        Form frm = null;
                        {
                            frm = new AboutForm();
                        }
                        frm.Icon = this.Icon;
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                    break;
                case "Fangkebangbang":
                    {
                        // Finds a tab by its fixed text; only the first match is selected, and
                        // nothing changes if no tab matches.
                        foreach (TabPage tab in mainTab.TabPages)
                        {
                            if (tab.Text == "房客帮帮")
                            {
                                mainTab.SelectedTab = tab;
                                break;
                            }
                        }
                    }
                    break;
                case "HouseSellList":
                    {
                        // Same lookup as above but by the tab's Name rather than its text.
                        foreach (TabPage tab in mainTab.TabPages)
                        {
                            if (tab.Name == "mainSellPage")
                            {
                                mainTab.SelectedTab = tab;
                                break;
                            }
                        }
                    }
                    break;
                case "MyWeStore":
                    {
                        AddPage("我的微店", "westore/MyWeStore.aspx");
                    }
                    break;
                case "HouseRentist":
                    {
                        foreach (TabPage tab in mainTab.TabPages)
                        {
                            if (tab.Name == "mainRentPage")
                            {
                                mainTab.SelectedTab = tab;
                                break;
                            }
                        }
                    }
                    break;
                case "Tool_LoanCalculator":
                    {
                        GotoWebSite("http://www.anjuke.com/calculator/loan");
                    }
                    break;
                case "Tool_PaintingRoomChart":
                    {
                        GotoWebSite(StringResource.ServerHost + "draw");
                    }
                    break;
                case "ViewShareHouse":
                    {
                        ViewShareHouse();
                    }
                    break;

                case "AdvanceHouse":
                    {
                        AdvanceRefresh();
                    }
                    break;
                case "RefreshWebSiteHouse":
                    {
                        RefreshWebSiteHouse();
                    }
                    break;
                case "DeleteWebSiteHouse":
                    {
                        DeleteWebSiteHouse();
                    }
                    break;
                case "HouseStatistics":
                    {
                        // The statistics dialog is modal and disposed by the using block.
                        using (var dlg = new HouseStatisticsForm())
                        {
                            dlg.Icon = this.Icon;
                            dlg.ShowDialog();
                        }
                    }
                    break;

            }

        }
        
        #endregion 系统菜单

        /// <summary>
        /// Opens the refresh dialog, with its settings button wired to ShowRefreshSetting. If the
        /// dialog returns houses, it builds the account list for the one chosen site and account,
        /// drops houses already queued for that site, and queues the rest for refresh.
        /// </summary>
        private void AdvanceRefresh()
        {
            AdvanceRefreshForm frm = new AdvanceRefreshForm();
            frm.Icon = this.Icon;
            frm.ShowInTaskbar = true;

            frm.OpenSettingProc = SelectPostSite.ShowRefreshSetting;
            frm.ShowDialog();
            frm.Dispose();
            if (frm.RefreshList.Count > 0)
            {
                // The account index within the site's Users list selects which account
                // GetSiteUserListByPostUser returns.
                var idx = frm.WebSite.Users.IndexOf(frm.WebSiteUser);
                var webSiteList = new List<PostWebSite>(new PostWebSite[] { frm.WebSite });
                var userList = GetSiteUserListByPostUser(webSiteList, new List<int> { idx });
                var siteList = frm.RefreshList;
                List<string> ids = null;
                // _dictAdvList keeps, per SiteKeyName, the RefreshIds already queued, so a house
                // queued earlier for the same site is skipped even if another account is chosen.
                if (_dictAdvList.TryGetValue(frm.WebSite.SiteKeyName, out ids) ==false)
                {
                    ids = new List<string>();
                    _dictAdvList[frm.WebSite.SiteKeyName] = ids;
                }
                // Walks backwards so RemoveAt does not shift the items still to be visited.
                for (int i = siteList.Count - 1; i > -1; i--)
                {
                    HouseData item = siteList[i];
                    if (ids.Contains(item.RefreshId) == false)
                    {
                        ids.Add(item.RefreshId);
                        // Each new item takes the current advMaxId as its DbId and the counter
                        // then drops by one; for example a counter of 100 gives the ids 100, 99,
                        // 98.
                        item.DbId = advMaxId;
                        advMaxId--;
                    }
                    else
                    {
                        siteList.RemoveAt(i);
                    }
                }
                // If every item was a duplicate nothing is queued and DoPost is not called.
                if (siteList.Count > 0)
                {
                    PostHouseDataManager.Instance.AddRefreshInfo(userList, siteList, DateTime.MinValue);
                    DoPost();
                }
            }
        }

        /// <summary>
        /// Posts _tempPostList to the accounts chosen in curPostForm, so the "PostHouse" case must
        /// set both before calling. It first reports houses already posted on a chosen site and
        /// lets the user cancel, skip those site/house pairs, or post everything.
        /// </summary>
        private void BeginPost()
        {
            var list = this._tempPostList;
            Dictionary<int, List<int>> dpList = new Dictionary<int, List<int>>(list.Count);
            StringBuilder hresult = new StringBuilder(128);
            var hexists = new List<HouseData>(8);
            var userList = GetSiteUserListByPostUser(this.curPostForm.SelectSiteList, this.curPostForm.SelectedAccountsIndex);
            // For the three site keys in this list only the first account (in userList order) is
            // kept; for example such a site with accounts u1 and u2 keeps only u1. Accounts of
            // other sites are all kept.
            var postIgnoreList = new List<string>() { "ganjiagent", "58agent", "baixin" };//只发一次
            var postedList = new List<string>(postIgnoreList.Count);
            var hasPostSiteList = new List<SiteUserInfo>(userList.Count);
            bool isAutoDelete = curPostForm.AutoDelete;
            foreach (var item in userList)
            {
                if (postIgnoreList.Contains(item.SiteName))
                {
                    if (!postedList.Contains(item.SiteName))
                    {
                        postedList.Add(item.SiteName);
                        hasPostSiteList.Add(item);
                    }
                }
                else
                {
                    hasPostSiteList.Add(item);
                }
            }
            userList = hasPostSiteList;

            #region 发布时间
            DateTime? postTime = null;
            // The post time is the dialog's time if one was set; otherwise the server time when
            // PostEnableSiteManage.PostMinute is above zero; otherwise it stays null.
            if (curPostForm.PostTime != null || PostEnableSiteManage.Instance.PostMinute > 0)
            {
                if (curPostForm.PostTime != null)
                {
                    postTime = curPostForm.PostTime;
                }
                else
                {
                    postTime = HouseGlobal.SrvDateTime;
                }
            }
            #endregion
            // Maps each account to the houses not yet posted there: each list starts as a full
            // copy of the houses, and a house is removed when CheckIsPost reports it was already
            // posted with that account.
            var errMeaage = new Dictionary<SiteUserInfo, List<HouseData>>();
            StringBuilder htext;
            string pad;
            int findex = 0;
            foreach (var item in list)
            {
                item.IsAutoDelete = isAutoDelete;
                htext = new StringBuilder(128);
                pad = string.Empty;
                // Every house block after the first gets a top padding to separate it in the
                // confirmation HTML.
                if (findex > 0)
                {
                    pad = "padding-top:15px;";
                }
                htext.Append("<div style='font-size:14px;line-height:20px;" + pad + "'>房源：<span style='color:red;font-weight:bold;'>" + item.Title + "</span></div><br>");
                findex++;
                bool boo = false;
                bool iscorrect = false;
                bool isHasPosted = false;
                foreach (SiteUserInfo userItem in userList)
                {
                    boo = HouseDbHelper.CheckIsPost(item.DbId, userItem.WebSite.SiteId, item.Title, userItem.UserName, ref iscorrect);
                    List<HouseData> errlist = null;
                    if (errMeaage.TryGetValue(userItem, out errlist) == false)
                    {
                        errlist = new List<HouseData>(list.ToArray());
                        errMeaage[userItem] = errlist;
                    }
                    if (boo)
                    {
                        errlist.Remove(item);
                        isHasPosted = true;

                        List<int> errSiteList = null;
                        // dpList is keyed by DbId; the first site a house was posted on opens the
                        // "在以下网站" span and later sites are appended after a comma. For example a
                        // house posted on sites S1 and S2 reads "在以下网站：S1,S2 已发布过".
                        if (dpList.TryGetValue(item.DbId, out errSiteList) == false)
                        {
                            errSiteList = new List<int>(8);
                            dpList[item.DbId] = errSiteList;
                            htext.Append("<div style='font-size:14px;line-height:20px; padding-top:3px;'>在以下网站：<span style='color:blue;font-weight:bold;'>");
                        }
                        else
                        {
                            htext.Append(",");
                        }
                        htext.Append(userItem.WebSite.SiteName);
                        errSiteList.Add(userItem.WebSite.SiteId);
                    }
                    if (iscorrect)
                    {
                        hexists.Add(item);
                    }
                }
                // Only houses posted on at least one chosen site add their block to hresult.
                if (isHasPosted)
                {
                    htext.Append("</span> 已发布过</div><br>");
                    hresult.Append(htext);
                }
            }
            // The confirmation dialog appears only when some house was posted before; closing it
            // without clicking returns before anything is queued or DoPost is called.
            if (dpList.Count > 0 && hresult.Length > 0)
            {
                var pcf = new ShowPostConfirm();
                pcf.Icon = this.Icon;
                pcf.ShowInTaskbar = true;
                pcf.SetHtml("<div style='font-size:14px;line-height:20px;color:gray;'>建议您修改标题，内容后再进行发布</div><br>" + hresult.ToString());
                pcf.ShowDialog();
                pcf.Dispose();
                if (!pcf.IsClick)
                {
                    return;
                }
                else
                {
                    // Skipping already-posted pairs queues each account separately with its
                    // remaining houses. For example with houses H1 and H2 and accounts A and B,
                    // where H1 was posted with A, A gets [H2] and B gets [H1, H2].
                    if (pcf.IsPostNotPost)
                    {
                        foreach (var item in errMeaage)
                        {
                            if (item.Value.Count > 0)
                            {
                                PostHouseDataManager.Instance.AddPostInfo(new List<SiteUserInfo>() { item.Key }, item.Value, postTime);
                            }
                        }
                    }
                    else
                    {
                        PostHouseDataManager.Instance.AddPostInfo(userList, list, postTime);
                    }
                }
            }
            else
            {
                PostHouseDataManager.Instance.AddPostInfo(userList, list, postTime);
            }

            DoPost();
            ShowTip("正在发布，请等待...");
        }

        #region 显示门店信息页面
        /// <summary>
        /// Keeps at most one store tab: tabs holding a CompanyPageForm for a different company are
        /// passed to mainTab_RemoveTabPage, and a tab for the same CompanyId is reused instead of
        /// opening a second one.
        /// </summary>
        private void ShowStorePageForm(Evsaria.House.Erp.Common.JoinCompanyInfo joinStoreInfo)
        {
            TabPage htab = null;
            //判断是否存在门店，避免重复进入。
            foreach (TabPage tab in mainTab.TabPages)
            {
                Evsaria.House.Erp.CompanyPageForm resultItem = tab.Tag as Evsaria.House.Erp.CompanyPageForm;

                if (resultItem != null)
                {
                    if (resultItem.JoinCompanyInfo.CompanyInfo.CompanyId == joinStoreInfo.CompanyInfo.CompanyId)
                    {
                        htab = tab;
                    }
                    else
                    {
                        mainTab_RemoveTabPage(tab);
                    }
                }
            }

            if (htab == null)
            {
                // A new store page is hosted by moving its PanelMain into the tab, and the page is
                // kept in tab.Tag so the loop above can recognise it later.
                var editCompany = new Evsaria.House.Erp.CompanyPageForm(this, joinStoreInfo);
                htab = new TabPage("门店-" + joinStoreInfo.CompanyInfo.DisplayName);
                htab.Font = new Font("宋体", 9);
                htab.Tag = editCompany;
                htab.Controls.Add(editCompany.PanelMain);
                mainTab.TabPages.Add(htab);
            }

            mainTab.SelectedTab = htab;
            // The main window is brought forward, located by its title text.
            Program.ShowWindowForAnycase(this.Text);
        } 
        #endregion

        #region 锁屏代码
        /// <summary>
        /// Prepares the tray icon used while locked: it stays hidden until LockScreen, shows a
        /// greeting with the user's name in its balloon, and tracks the balloon through the shown
        /// and closed events.
        /// </summary>
        private void LockInit()
        {
            pnlMarquee.InvokeControl = this;
            niTip.Icon = this.Icon;
            niTip.Visible = false;
            niTip.BalloonTipIcon = ToolTipIcon.Info;
            niTip.BalloonTipTitle = "亲爱的 " + HouseGlobal.CurrentUser.UserName + " 您好";
            niTip.BalloonTipText = "您的单多多已经锁定，请 双击此图标 或 点击鼠标右键 重新登录";
            niTip.MouseMove += new MouseEventHandler(niTip_MouseMove);
            niTip.BalloonTipShown += new EventHandler(niTip_BalloonTipShown);
            niTip.BalloonTipClosed += new EventHandler(niTip_BalloonTipClosed);
            this.VisibleChanged += new EventHandler(MainForm_VisibleChanged);
        }
        /// <summary>
        /// Loads the marquee notices and share information from the login form.
        /// </summary>
        private void LockLoad()
        {
            this.pnlMarquee.ReSetList(LoginForm.SystemNotify);
            this._ShareMesage = this.LoginForm.GetShareInfo;
            NotifyShareHouse();
            if (LoginForm != null)
            {
                LoginForm.Visible = true;
                LoginForm.Visible = false;
            }
            // The handler is removed before it is added so repeated calls leave exactly one
            // subscription.
            LoginForm.FormClosing -= new FormClosingEventHandler(LoginForm_FormClosing);
            LoginForm.FormClosing += new FormClosingEventHandler(LoginForm_FormClosing);
        }
        void niTip_BalloonTipShown(object sender, EventArgs e)
        {
            // _isShow is true while the balloon is on screen and is cleared by BalloonTipClosed.
            _isShow = true;
        }

        void niTip_BalloonTipClosed(object sender, EventArgs e)
        {
            _isShow = false;
        } 

        //鼠标移动 隐藏通告栏
        void niTip_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving the mouse over the tray icon shows the balloon for 5000 ms only when none is
            // showing, so repeated moves do not restart it.
            if (!_isShow)
            {
                niTip.ShowBalloonTip(5000);
            }
        }

        /// <summary>
        /// The tray icon is hidden only when the login form's close was not cancelled, but the post
        /// thread queue and cloud helper are cleared in both cases; any exception is logged and not
        /// rethrown.
        /// </summary>
        void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    this.niTip.Visible = false;
                }
                HouseClient.PostThreadManager.Instace.Clear();
                HouseClient.DravoRa.CouldHelper.Clear();
            }
            catch (System.Exception ero)
            {
                LogManager.Error("LoginForm_FormClosing", ero);
            }
        }

        //锁屏
        private void LockScreen()
        {
            // Locks by hiding the main form from the taskbar and screen, locking the login form
            // and clearing its password, making this form its RootForm, and showing the tray icon;
            // unlocking goes through the tray icon's login actions.
            this.ShowInTaskbar = false;
            LoginForm.Lock();
            LoginForm.ClearPassword();
            this.Visible = false;
            LoginForm.RootForm = this;
            niTip.Visible = true;
        }

        public void ShowTaskIcon()
        {
            niTip.Visible = true;
        }
        /// <summary>
        /// 打开登录窗口
        /// </summary>
        private void cmNotifyIconLogin_Click(object sender, EventArgs e)
        {
            // Swaps the tray icon for the login form, with IsClose set to true and IsLoginExit to
            // false.
            LoginForm.Visible = true;
            niTip.Visible = false;
            LoginForm.IsClose = true;
            LoginForm.IsLoginExit = false;
        }
        /// <summary>
        /// 双击
        /// </summary>
        private void niTip_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            cmNotifyIconLogin_Click(sender, e);
        }
        /// <summary>
        /// 当验证登录窗口打开时系统窗口不能打开
        /// </summary>
        private void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            // Whenever the main form becomes visible the login form is hidden, so the two windows
            // are not shown together.
            if (this.Visible)
            {
                if (LoginForm.Visible)
                {
                    LoginForm.Visible = false;
                }
            }
        }
        private void cmNotifyIconExit_Click(object sender, EventArgs e)
        {
            cmNotifyIconLogin_Click(sender, e);
            // Reuses the login action, then overrides the IsLoginExit value it just set to false.
            LoginForm.IsLoginExit = true;
        }
        #endregion

        /// <summary>
        /// 刷新当前列表
        /// </summary>
        /// <param name="upload">0不累加</param>
        /// <param name="download">0不累加</param>
        /// <param name="isRrefresh">是否刷新grid</param>
        private void RefreshCurList(int upload, int download, bool isRrefresh)
        {
            string msg = null;
            if (upload > 0)
            {
                msg = "有 " + upload.ToString() + " 条数据等待上传网盘";
            }
            if (download > 0)
            {
                string dmsg = "有 " + download.ToString() + " 条数据等待下载";
                if (!string.IsNullOrEmpty(msg))
                {
                    msg = msg + "，" + dmsg;
                }
                else
                {
                    msg = dmsg;
                }
            }
            if (string.IsNullOrEmpty(msg))
            {
                msg = "数据同步已完成";
            }
            ShowTip(msg);
            if (isRrefresh)
            {
                this.btnSearch_Click(null, EventArgs.Empty);
            }
        }

        private void ShowDiskInfo(string msg)
        {
        }

        /// <summary>
        /// Forwards the message to ShowDiskInfo only when Disk115Helper.Enabled is set.
        /// </summary>
        private void BindCloudUser(string msg)
        {
            if (Disk115Helper.Enabled)
            {
                this.ShowDiskInfo(msg);
            }
        }
    }
}
