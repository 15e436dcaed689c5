/*
 * Hosts one company's workspace as a child form: a left menu built from the user's permissions
 * beside a tab control whose pages hold other forms. The constructor lays out the designer
 * controls and runs Init, which registers this instance's tab operations in ErpMainFormShell. The
 * Load event then calls LoadData, which fetches stores, users, configuration and roles on a worker
 * thread through AsynCall and CallServer, and then, back on the UI thread, builds the menu and
 * opens the sell list. Menu clicks go through Menu_Click, which creates or reuses a page form and
 * hands it to a tab handler. Closing a tab calls Menu_Click again with isClose set, which clears
 * the cached form. The lookup helpers read CompanyUserDic, StoreList and PermissionRoleList, so
 * they depend on the load having finished.
 */
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using Evsaria.House.Erp.ErpControl;
using Evsaria.House.Erp.ErpControl.LeftMenu;
using Evsaria.House.Erp.Ui;
using Evsaria.House.Erp.Ui.Remind;
using Evsaria.House.Erp.Ui.StoreManager;
using Evsaria.House.Erp.Ui.Todo;
using HouseClient;
using PridaRel.Common.WinForm.Controls;
using PridaRel.Entity.Permission;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using UserManager = Evsaria.House.Erp.Ui.UserManager;
using SpiderType = HouseClient.WebInfoExtracter.SpiderType;

namespace Evsaria.House.Erp
{
    public partial class CompanyPageForm : Ui.ErpBaseForm
    {
        /// <summary>
        /// 当前的门店
        /// </summary>
        public JoinCompanyInfo JoinCompanyInfo;

        /// <summary>
        /// 系统权限角色表
        /// </summary>
        public List<PermissionRole> PermissionRoleList;

        /// <summary>
        /// Filled by LoadPermissionRole from the static SystemPermission.List rather than from the
        /// server, so it holds the same entries for every company.
        /// </summary>
        public List<SystemPermission> SystemPermissionList;

        /// <summary>
        /// 门店信息;
        /// </summary>
        public CompanyHouseConfig CompanyHouseConfig;

        /// <summary>
        /// 门店下的人员;
        /// </summary>
        public Dictionary<int, CompanyUserInfo> CompanyUserDic;

        /// <summary>
        /// 门店列表;
        /// </summary>
        public List<StoreInfo> StoreList;

        /// <summary>
        /// 系统配置
        /// </summary>
        public SystemConfig SystemConfig;

        /// <summary>
        /// 用户自定义配置
        /// </summary>
        public CompanyUserConfig CompanyUserConfig;

        #region 系统全局服务
        /// <summary>
        /// Started only in LoadData's success callback, after the menu is built. It is stopped by
        /// the panel_Main Disposed handler that the constructor attaches.
        /// </summary>
        public ClientSeqThreadManager ClientSeqThreadManager = new ClientSeqThreadManager();
        /// <summary>
        /// 主页面的主panel;
        /// </summary>
        public Panel PanelMain
        {
            get
            {
                // This is the panel that ComputerUnauthorized empties and refills, and that
                // LoadData covers with the loading overlay.
                return panel_Main;
            }
        }
        /// <summary>
        /// All UI work started from worker threads is marshalled through this control's Invoke: the
        /// overlay, success and error callbacks in AsynCall, LoadData's error text and
        /// ComputerUnauthorized. It must therefore have a created handle before LoadData runs.
        /// </summary>
        public Control InvokeControl = null;
        #endregion

        #region 页面对象
        /// <summary>
        /// Stays null until InitMenu runs, so Menu_ShowTodo only works after the first successful
        /// load.
        /// </summary>
        private MenuG1Control _g1_todo;
        public TodoForm _todoForm = null;
        public ForthwithForm _forthwithForm = new ForthwithForm();
        /// <summary>
        /// Created the first time it is needed by Menu_Click_button_HouseManage and then reused. It
        /// is set back to null when its tab closes, so the next click builds a new one.
        /// </summary>
        public Body_HouseListForm _houseListForm_Rent = null;
        public Body_HouseListForm _houseListForm_Sell = null;
        public Body_HouseInfoForm _houseInfoForm = null;
        /// <summary>
        /// Unlike the sell and rent lists, Menu_Click builds a new follow-up form on every click
        /// instead of reusing this one.
        /// </summary>
        public Body_HouseFollowListForm _Body_HouseFollowListForm = null;
        public Body_RecycleForm _houseRecycleForm = null;
        /// <summary>
        /// The three rented forms are created on first use by their Menu_Click_button_Rented*
        /// helpers and kept until their tab closes.
        /// </summary>
        public Ui.Rented.HouseListForm _rented_houseListForm = null;
        public Ui.Rented.ItemListForm _rented_itemListForm = null;
        public Ui.Rented.ItemChargeListForm _rented_itemChargeListForm = null;
        public Ui.Rented.DefaultForm _rented_defaultForm = null;
        /// <summary>
        /// These two customer lists are kept apart by SpiderType, Rent for to-hire and Sales for
        /// to-buy, and are created lazily in Menu_Click_button_CustomerManage.
        /// </summary>
        public Ui.CustomerManager.ListForm _customerListForm_ToHire = null;
        public Ui.CustomerManager.ListForm _customerListForm_ToBuy = null;
        /// <summary>
        /// Most of the fields from here on are rebuilt on every click of their menu entry. They are
        /// set back to null when the tab is closed.
        /// </summary>
        public Ui.Task.TaskListForm _taskListForm = null;
        public Ui.Remind.RemindListForm _remindListForm = null;
        public Ui.HKey.HKListForm _hkeyListForm = null;
        public Ui.CompanyManager.CompanyInfoMainForm _companyInfoMainForm = null;
        public Ui.CompanyManager.UpdateCompanyInfoForm _updateCompanyInfoForm = null;
        public Ui.CompanyManager.UpdateCompanyConfigForm _updateCompanyConfigForm = null;
        public Ui.CompanyManager.DeleteCompanyForm _deleteCompanyForm = null;
        public StoreListForm _storeListForm = null;
        public Ui.Permission.PermissionMainForm _permissionMainForm = null;
        public UserManager.UserListForm _userListForm = null;
        public UserManager.AddressListForm _addressListForm = null;
        public Ui.CompanyManager.CompAuthManagerForm _compAuthManagerForm = null;
        public Ui.Weidian.WeidianMainForm _weidianMainForm = null;
        /// <summary>
        /// Groups handed to MenuControl.Create. ReLoad clears the list before InitMenu runs again,
        /// so the groups are not appended a second time.
        /// </summary>
        private List<MenuG1Control> _menuG1List = new List<MenuG1Control>();
        /// <summary>
        /// Set after the first Init binds the close and double-click handlers. Without it, each
        /// later Init would add another copy, and one close would call TabPage_Remove several
        /// times.
        /// </summary>
        private bool _tabEventsBound = false;
        #endregion

        /// <summary>
        /// The order matters here. InitializeComponent must run before Init because Init touches
        /// mainTab, panel_Main and label_FirstShow. No data is fetched here; that starts in the
        /// Load handler.
        /// </summary>
        public CompanyPageForm(Control invokeControl, JoinCompanyInfo joinCompanyInfo)
        {
            InitializeComponent();
            this.InvokeControl = invokeControl;
            this.JoinCompanyInfo = joinCompanyInfo;
            Init();
            // AsynCall's error path calls CompanyClientGlobal.Root.ComputerUnauthorized, so Root
            // must point at this instance before any server call runs.
            CompanyClientGlobal.Root = this;
            // The background manager's lifetime is tied to the designer panel, which is disposed
            // together with the form.
            panel_Main.Disposed += delegate
            {
                ClientSeqThreadManager.Stop();
            };
        }
        /// <summary>
        /// 切换角色时重新加载信息;
        /// </summary>
        public void ReLoad()
        {
            // Refreshes the global list of joined companies, then picks out the entry for the same
            // CompanyId.
            CompanyClientGlobal.InitJoinCompanyList();
            foreach (JoinCompanyInfo item in CompanyClientGlobal.JoinCompanyList)
            {
                // The loop has no break, so the last matching entry wins. If none matches, the old
                // JoinCompanyInfo is kept.
                if (item.CompanyInfo.CompanyId == JoinCompanyInfo.CompanyInfo.CompanyId)
                {
                    JoinCompanyInfo = item;
                }
            }

            // Init is called a second time here, and it adds its tab-control handlers only once.
            // _menuG1List and the old menu panels are cleared, so InitMenu in LoadData rebuilds the
            // groups.
            _menuG1List.Clear();
            // Removes the old menu controls. MenuControl.Create in InitMenu fills this panel again
            // with the rebuilt groups.
            panel_Menu.Controls.Clear();
            // Init shows the loading label again and hides the menu and tabs. Open tab pages are
            // not touched by ReLoad.
            Init();
            LoadData();
        }


        #region 初使化
        /// <summary>
        /// 初使化
        /// </summary>
        private void Init()
        {
            if (!_tabEventsBound)
            {
                // The close event passes the TabPage itself as sender, which is why the cast to
                // TabPage is made here.
                mainTab.DD_TabPageClosedEvent += delegate(object sender, EventArgs e)
                {
                    TabPage_Remove((TabPage)sender);
                };
                mainTab.MouseDoubleClick += new MouseEventHandler(TabPage_MouseDoubleClick);
                _tabEventsBound = true;
            }
            // MainBackColor comes from the ErpBaseForm base class.
            panel_Main.BackColor = MainBackColor;
            // Shows only the "initializing" label until LoadData's success callback calls
            // FistShow(false).
            FistShow(true);
            this.Dock = DockStyle.Fill;
            this.Visible = true;
            // The form is not top level, so it can be embedded as a child control and fill its
            // container.
            this.TopLevel = false;
            // These handlers are static hooks, so each Init points them at this instance. The
            // instance initialized last receives every add, replace, close, select and lookup
            // request made through ErpMainFormShell.
            ErpMainFormShell.MainForm = this;
            ErpMainFormShell.AddTabPageHandler = TabPage_Add;
            ErpMainFormShell.ReplaceTabPageHandler = TabPage_Replace;
            ErpMainFormShell.CloseTabPageHandler = TabPage_Closed;
            ErpMainFormShell.SelectTabPageHandler = TabPage_Selecte;
            ErpMainFormShell.TryGetTabPageHandler = TabPage_TryGetTabPageTag;

            _todoForm = new TodoForm();
        }

        private void FistShow(bool b)
        {
            // Passing true gives the loading view: the menu and tabs are hidden and the label is
            // shown. Passing false gives the reverse.
            panel_Menu.Visible = !b;
            mainTab.Visible = !b;
            label_FirstShow.Visible = b;
            // The label sits over the area of panel_Menu inside panel_Main, so it is raised to
            // stay on top when shown.
            label_FirstShow.BringToFront();
        }


        private void SetButtonSelected(Button SelectedButton)
        {
            ErpWinFormStyle.SetMenuButtonSelected(SelectedButton);
        }
        /// <summary>
        /// 加载数据;
        /// </summary>
        private void LoadData()
        {
            // panel_Main is the shaded body, so the whole workspace is covered by the opaque layer
            // during the fetch. The last argument, overAction, is null.
            AsynCall(this, panel_Main,
              () =>
              {
                  // Runs on the worker thread given by CallServer, so the two-second wait does not
                  // block the UI.
                  Thread.Sleep(2000);
                  ReLoadDataFromServer();
              },
              () =>
              {
                  // InitMenu reads CurrentUserRole, which needs both CompanyUserDic and
                  // PermissionRoleList. That is why it runs only after ReLoadDataFromServer has
                  // succeeded.
                  InitMenu();
                  //显示首页(出售管理);
                  _menuControl.MenuClick("House", "button_SellManage", false);
                  FistShow(false);
                  // The sequence manager starts only after a successful first load. On the error
                  // path it stays stopped.
                  ClientSeqThreadManager.Start();
              },
              (ex) =>
              {
                  // On failure the loading view stays up and its label shows the exception text,
                  // so the menu and tabs remain hidden.
                  InvokeControl.Invoke(new MethodInvoker(() =>
                  {
                      label_FirstShow.Text = ex.Message;
                  }));
              }, null);
        }

        /// <summary>
        /// 重新加载数据(不安全,不要调用异步);
        /// </summary>
        public void ReLoadDataFromServer()
        {
            // Each step is a synchronous call, and the steps run in this order. An exception in
            // any step skips the rest and is sent to the caller's error path.
            LoadStoreUnSafe();
            LoadCompanyUserUnSafe();
            LoadCompanyHouseConfigUnSafe();
            LoadPermissionRole();
            LoadSystemConfig();
            LoadUserColumnList();
        }
        #endregion

        #region 菜单相关
        /// <summary>
        /// 初使化菜单数据;
        /// </summary>
        private void InitMenu()
        {
            MenuG1Control menuG1;
            //待办
            this._g1_todo = MenuG1Control.Create("Todo", "待办", "");
            this._menuG1List.Add(this._g1_todo);

            //房源
            menuG1 = MenuG1Control.Create("House", "房源", "");
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_AddHouse", "登记房源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_RentManage", "出租房源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_SellManage", "出售房源"));
            // CurrentUserRole is looked up again on each access, so each permission check here
            // walks PermissionRoleList once.
            if (CurrentUserRole.ContainsPermissions(SystemPermissionEnum.房源跟进管理))
            {
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_FollowUp", "跟进管理"));
            }
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Recycle", "回收站"));
            this._menuG1List.Add(menuG1);


            //出租房源
            menuG1 = MenuG1Control.Create("Rented", "出租", "");
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Rented_AddHouse", "登记出租房源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Rented_HouseManage", "出租房源管理"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Rented_ItemManage", "已出租管理"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Rented_ItemChargeManage", "收租管理"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Rented_Default", "出租统计"));
            this._menuG1List.Add(menuG1);

            //客源
            menuG1 = MenuG1Control.Create("Customer", "客源", "l");
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_AddCustomer", "登记客源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_CustomerManage_ToHire", "求租客源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_CustomerManage_ToBuy", "求购客源"));
            this._menuG1List.Add(menuG1);

            //微店菜单
            menuG1 = MenuG1Control.Create("Weidian", "微店", "");
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_RentManage_Weidian", "微店出租房源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_SellManage_Weidian", "微店出售房源"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_Weidian", "进入微店"));
            this._menuG1List.Add(menuG1);

            //业务
            menuG1 = MenuG1Control.Create("Business", "业务", "");
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_TaskManage", "任务管理"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_RemindManage", "工作提醒"));
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_HKeyManage", "钥匙管理"));
            this._menuG1List.Add(menuG1);

            //OA
            menuG1 = MenuG1Control.Create("OA", "OA", "");
            menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_AddressList", "通讯录"));
            this._menuG1List.Add(menuG1);


            // The company group is added only for roles that hold the company-management
            // permission. The check goes through CurrentUserRole, not HavePermission, so the
            // creator gets no automatic bypass here.
            if (CurrentUserRole.ContainsPermissions(SystemPermissionEnum.公司管理))
            {
                //公司管理菜单
                menuG1 = MenuG1Control.Create("Company", "公司", "leftmenu.g1_company.png");
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_CompanyInfo", "公司管理"));
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_StoreManager", "门店管理"));
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_UserManage", "员工管理"));
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_PermissionManager", "权限管理"));
                this._menuG1List.Add(menuG1);
            }

            if (CurrentUserRole.ContainsPermissions(SystemPermissionEnum.系统配置))
            {
                //系统菜单
                menuG1 = MenuG1Control.Create("System", "系统", "leftmenu.g1_system.png");
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_UpdateCompanyConfig", "系统设置"));
                // No Menu_Click case exists for "separate", so clicking it falls through to
                // default and does nothing.
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "separate", "----------"));
                menuG1.G2List.Add(MenuG2Control.Create(menuG1, "button_ComputerAuthorize", "电脑授权"));
                this._menuG1List.Add(menuG1);
            }

            // Builds the menu inside panel_Menu from the collected groups. The callbacks below are
            // set before Bind.
            this._menuControl = MenuControl.Create(this.panel_Menu, this._menuG1List);

            this._menuControl.OnMenuG1Click = (g1, args) => this.Mend_G1_Click(g1);
            // The click arguments are stored on g2 before dispatch, because the rented cases in
            // Menu_Click read g2.EventArgs ("NO" and the date keys).
            this._menuControl.OnMenuG2Click = (g2, args) => { g2.EventArgs = args; this.Menu_Click(g2); };
            //布局大小发生变化后的处理
            this._menuControl.OnSizeChange += (point) =>
            {
                // Example with the designer sizes: panel_Main width 727 and panel_Menu width 148
                // give a tab width of 727 − 148 − 10 = 569, placed 10 pixels to the right of the
                // reported point.
                mainTab.Left = point.X + 10;
                mainTab.Width = panel_Main.Width - panel_Menu.Width - 10;
            };

            this._menuControl.Bind();
        }
        /// <summary>
        /// 菜单点击;
        /// </summary>
        /// <param name="defSelG1Id"></param>
        /// <param name="defSelG2Id"></param>
        public void MenuClick(string defSelG1Id, string defSelG2Id)
        {
            this._menuControl.MenuClick(defSelG1Id, defSelG2Id, false);
        }
        /// <summary>
        /// g2事件
        /// </summary>
        /// <param name="g2"></param>
        public void Menu_Click(MenuG2Control g2)
        {
            Menu_Click(g2, false);
        }
        /// <summary>
        /// g2事件
        /// </summary>
        /// <param name="g2"></param>
        public void Menu_Click(MenuG2Control g2, bool isClose)
        {
            // A new tag is built on every call. MenuG2 is stored in it so that TabPage_Remove can
            // later call Menu_Click(tp.MenuG2, true) and clear the matching cached form.
            ErpTabPageTag tag = new ErpTabPageTag();
            tag.Id = g2.Id;
            tag.Title = g2.Text;
            tag.MenuG2 = g2;

            switch (g2.Id)
            {
                case "button_AddHouse":
                    // The callback captures tag. On success it rewrites Id and Title to those of
                    // the rent or sell list, so the result opens in that list's tab rather than in
                    // a tab named after "button_AddHouse".
                    Body_HouseInfoForm.ShowAdd(this, (result, houseData) =>
                    {
                        if (result == UpdateResultEnum.UpdateSuccess)
                        {
                            // Set before the list opens, so the list it opens can use the new
                            // house's DbId.
                            Body_HouseListForm.UpdateMarkupHouseId = houseData.HouseData.DbId;
                            if (houseData.HouseData.DataType == HouseDataType.RentType)
                            {
                                tag.Id = "button_RentManage";
                                tag.Title = "出租房源";
                                Menu_Click_button_HouseManage(tag, HouseDataType.RentType, false);
                            }
                            else
                            {
                                tag.Id = "button_SellManage";
                                tag.Title = "出售房源";
                                Menu_Click_button_HouseManage(tag, HouseDataType.SellType, false);
                            }
                        }
                    }, HouseDataType.SellType);
                    break;
                #region 房源管理模块
                // The Id is rewritten to "button_SellManage", so the shop variant and the normal
                // sell list share one tab and one cached form. Only isShowWd differs.
                case "button_SellManage_Weidian":
                    if (isClose)
                    {
                        this._houseListForm_Sell = null;
                    }
                    else
                    {
                        tag.Id = "button_SellManage";
                        // If the sell tab is already open, ReplaceTabPageHandler swaps its body
                        // for this form's panel and updates the title from tag.Title.
                        Menu_Click_button_HouseManage(tag, HouseDataType.SellType, true);
                    }
                    break;
                case "button_SellManage":
                    if (isClose)
                    {
                        this._houseListForm_Sell = null;
                    }
                    else
                    {
                        Menu_Click_button_HouseManage(tag, HouseDataType.SellType, false);
                    }
                    break;
                case "button_RentManage_Weidian":
                    if (isClose)
                    {
                        this._houseListForm_Rent = null;
                    }
                    else
                    {
                        tag.Id = "button_RentManage";
                        Menu_Click_button_HouseManage(tag, HouseDataType.RentType, true);
                    }
                    break;
                case "button_RentManage":
                    if (isClose)
                    {
                        this._houseListForm_Rent = null;
                    }
                    else
                    {
                        Menu_Click_button_HouseManage(tag, HouseDataType.RentType, false);
                    }
                    break;
                case "button_FollowUp":
                    if (isClose)
                    {
                        this._Body_HouseFollowListForm = null;
                    }
                    else
                    {
                        // A new form is built and loaded on each click. The replace handler puts
                        // its panel into an existing tab's body instead of leaving the old one.
                        _Body_HouseFollowListForm = new Body_HouseFollowListForm(this);
                        _Body_HouseFollowListForm.LoadData();
                        tag.Form = this._Body_HouseFollowListForm;
                        ErpMainFormShell.ReplaceTabPageHandler(tag, this._Body_HouseFollowListForm.MainPanel);
                    }
                    break;
                case "button_Recycle":
                    if (isClose)
                    {
                        this._houseRecycleForm = null;
                    }
                    else
                    {
                        // Reused across clicks and reloaded each time. The add handler, called
                        // without replace, only retitles and selects an existing tab.
                        if (_houseRecycleForm == null)
                        {
                            _houseRecycleForm = new Body_RecycleForm(this);
                        }
                        _houseRecycleForm.LoadData();
                        tag.Form = _houseRecycleForm;
                        ErpMainFormShell.AddTabPageHandler(tag, _houseRecycleForm.MainPanel);
                    }
                    break;
                #endregion
                case "button_Rented_AddHouse":
                    Body_HouseInfoForm.ShowAdd(this, (result, houseData) =>
                    {
                        if (result == UpdateResultEnum.UpdateSuccess)
                        {
                            Body_HouseListForm.UpdateMarkupHouseId = houseData.HouseData.DbId;
                            {
                                // The Id and Title are set to the rented house-management entry so
                                // the new house appears in that tab. The list is then reloaded
                                // with its default arguments.
                                tag.Id = "button_Rented_HouseManage";
                                tag.Title = "出租房源管理";
                                Menu_Click_button_RentedManage(tag);
                                _rented_houseListForm.LoadDataByInitArgs();
                            }
                        }
                    }, HouseDataType.RentType);
                    break;
                #region 出租
                case "button_Rented_HouseManage":
                    if (isClose)
                    {
                        this._rented_houseListForm = null;
                    }
                    else
                    {
                        Menu_Click_button_RentedManage(tag);
                        // An "NO" value of -1 or 0 selects the default load, and 1 loads with the
                        // IsRentedFull flag. Any other value opens the tab without loading.
                        // g2.EventArgs must be set, which OnMenuG2Click does.
                        if (g2.EventArgs.GetInt("NO") == -1 || g2.EventArgs.GetInt("NO") == 0)
                        {
                            _rented_houseListForm.LoadDataByInitArgs();
                        }
                        else if (g2.EventArgs.GetInt("NO") == 1)
                        {
                            bool IsRentedFull =g2.EventArgs.GetBool("IsRentedFull");
                            _rented_houseListForm.LoadDataByInitArgs(IsRentedFull);
                        }
                    }
                    break;
                case "button_Rented_ItemManage":
                    if (isClose)
                    {
                        this._rented_itemListForm = null;
                    }
                    else
                    {
                        Menu_Click_button_RentedItemManage(tag);
                        // The same "NO" rule as above. Value 1 reads the EndTime_B and EndTime_E
                        // range from the click arguments.
                        if (g2.EventArgs.GetInt("NO") == -1 || g2.EventArgs.GetInt("NO") == 0)
                        {
                            _rented_itemListForm.LoadData();
                        }
                        else if (g2.EventArgs.GetInt("NO") == 1)
                        {
                            DateTime EndTime_B = g2.EventArgs.GetDateTime("EndTime_B");
                            DateTime EndTime_E = g2.EventArgs.GetDateTime("EndTime_E");
                            _rented_itemListForm.LoadDataByInitArgs(EndTime_B, EndTime_E);
                        }
                    }
                    break;
                case "button_Rented_ItemChargeManage":
                    if (isClose)
                    {
                        this._rented_itemChargeListForm = null;
                    }
                    else
                    {
                        Menu_Click_button_RentedItemChargeManage(tag);
                        // The same "NO" rule, using the ChargeTime_B and ChargeTime_E range.
                        if (g2.EventArgs.GetInt("NO") == -1 || g2.EventArgs.GetInt("NO") == 0)
                        {
                            _rented_itemChargeListForm.LoadData();
                        }
                        else if (g2.EventArgs.GetInt("NO") == 1)
                        {
                            DateTime ChargeTime_B = g2.EventArgs.GetDateTime("ChargeTime_B");
                            DateTime ChargeTime_E = g2.EventArgs.GetDateTime("ChargeTime_E");
                            _rented_itemChargeListForm.LoadDataByInitArgs(ChargeTime_B, ChargeTime_E);
                        }
                    }
                    break;
                case "button_Rented_Default":
                    if (isClose)
                    {
                        this._rented_defaultForm = null;
                    }
                    else
                    {
                        // Created once and reloaded on each click, like the recycle bin.
                        if (_rented_defaultForm == null)
                        {
                            _rented_defaultForm = new Ui.Rented.DefaultForm(this);
                        }
                        _rented_defaultForm.LoadData();
                        tag.Form = _rented_defaultForm;
                        ErpMainFormShell.AddTabPageHandler(tag, _rented_defaultForm.MainPanel);
                    }
                    break;
                #endregion
                #region 客源管理模块
                case "button_AddCustomer":
                    // On success the new customer's SpiderType picks the to-hire list (Rent) or
                    // the to-buy list (any other value) and retitles the tag to match.
                    global::Evsaria.House.Erp.Ui.CustomerManager.InfoMainForm.ShowAdd((result, customerInfo) =>
                    {
                        if (result == UpdateResultEnum.UpdateSuccess)
                        {
                            if (customerInfo.SpiderType == SpiderType.Rent)
                            {
                                tag.Id = "button_CustomerManage_ToHire";
                                tag.Title = "求租客源";
                                Menu_Click_button_CustomerManage(tag, SpiderType.Rent);

                            }
                            else
                            {
                                tag.Id = "button_CustomerManage_ToBuy";
                                tag.Title = "求购客源";
                                Menu_Click_button_CustomerManage(tag, SpiderType.Sales);
                            }
                        }
                    });
                    break;
                case "button_CustomerManage_ToBuy":
                    if (isClose)
                    {
                        this._customerListForm_ToBuy = null;
                    }
                    else
                    {
                        Menu_Click_button_CustomerManage(tag, SpiderType.Sales);
                    }
                    break;
                case "button_CustomerManage_ToHire":
                    if (isClose)
                    {
                        this._customerListForm_ToHire = null;
                    }
                    else
                    {
                        Menu_Click_button_CustomerManage(tag, SpiderType.Rent);
                    }
                    break;
                #endregion

                #region 业务
                case "button_TaskManage":
                    if (isClose)
                    {
                        this._taskListForm = null;
                    }
                    else
                    {
                        // A new task list is built on every click, unlike the lazily cached lists
                        // above.
                        this._taskListForm = new Evsaria.House.Erp.Ui.Task.TaskListForm();
                        tag.Form = this._taskListForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._taskListForm.MainPanel);
                    }
                    break;
                case "button_RemindManage":
                    if (isClose)
                    {
                        this._remindListForm = null;
                    }
                    else
                    {
                        this._remindListForm = new Evsaria.House.Erp.Ui.Remind.RemindListForm();
                        tag.Form = this._remindListForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._remindListForm.MainPanel);
                    }
                    break;
                case "button_HKeyManage":
                    if (isClose)
                    {
                        this._hkeyListForm = null;
                    }
                    else
                    {
                        this._hkeyListForm = new Evsaria.House.Erp.Ui.HKey.HKListForm();
                        tag.Form = this._hkeyListForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._hkeyListForm.MainPanel);
                    }
                    break;
                    #endregion

                #region 公司与人员权限管理
                case "button_CompanyInfo":
                    if (isClose)
                    {
                        this._companyInfoMainForm = null;
                    }
                    else
                    {
                        this._companyInfoMainForm = new Evsaria.House.Erp.Ui.CompanyManager.CompanyInfoMainForm(this);
                        tag.Form = this._companyInfoMainForm;
                        // The form itself is passed as the body control, whereas every other case
                        // passes its MainPanel.
                        ErpMainFormShell.AddTabPageHandler(tag, this._companyInfoMainForm);
                    }
                    break;
                // This Id is accepted but does nothing.
                case "button_AddUser":
                    break;
                case "button_AddressList":
                    if (isClose)
                    {
                        this._addressListForm = null;
                    }
                    else
                    {
                        this._addressListForm = new UserManager.AddressListForm(this);
                        tag.Form = this._addressListForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._addressListForm.MainPanel);
                    }
                    break;
                case "button_UserManage":
                    if (isClose)
                    {
                        this._userListForm = null;
                    }
                    else
                    {
                        this._userListForm = new UserManager.UserListForm(this);
                        tag.Form = this._userListForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._userListForm.MainPanel);
                    }
                    break;
                case "button_UpdateCompanyConfig":
                    if (isClose)
                    {
                        this._updateCompanyConfigForm = null;
                    }
                    else
                    {
                        this._updateCompanyConfigForm = new Evsaria.House.Erp.Ui.CompanyManager.UpdateCompanyConfigForm(this);
                        tag.Form = this._updateCompanyConfigForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._updateCompanyConfigForm.MainPanel);
                    }
                    break;
                case "button_PermissionManager":
                    if (isClose)
                    {
                        this._permissionMainForm = null;
                    }
                    else
                    {
                        this._permissionMainForm = new Ui.Permission.PermissionMainForm(this);
                        tag.Form = this._permissionMainForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._permissionMainForm.MainPanel);
                    }
                    break;
                case "button_StoreManager":
                    if (isClose)
                    {
                        this._storeListForm = null;
                    }
                    else
                    {
                        this._storeListForm = new StoreListForm(this);
                        tag.Form = this._storeListForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._storeListForm.MainPanel);
                    }
                    break;
                #endregion

                #region 系统配置
                case "button_ComputerAuthorize":
                    if (isClose)
                    {
                        this._compAuthManagerForm = null;
                    }
                    else
                    {
                        this._compAuthManagerForm = new Ui.CompanyManager.CompAuthManagerForm(this);
                        tag.Form = this._compAuthManagerForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._compAuthManagerForm.MainPanel);
                    }
                    break;
                #endregion

                #region 微店
                case "button_Weidian":
                    if (isClose)
                    {
                        this._weidianMainForm = null;
                    }
                    else
                    {
                        this._weidianMainForm = new Ui.Weidian.WeidianMainForm(this);
                        tag.Form = this._weidianMainForm;
                        ErpMainFormShell.AddTabPageHandler(tag, this._weidianMainForm.MainPanel);
                    }
                    break;
                #endregion

                // Unknown Ids, the "separate" entry included, are ignored for both open and close.
                default:
                    break;
            }
        }
        /// <summary>
        /// 菜单1事件
        /// </summary>
        /// <param name="g1"></param>
        public void Mend_G1_Click(MenuG1Control g1)
        {
            switch (g1.Id)
            {
                case "Todo":
                    _todoForm.ShowDialog();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 加载出租出售单页面
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="houseDataType"></param>
        public void Menu_Click_button_HouseManage(ErpTabPageTag tag, HouseDataType houseDataType, bool isShowWd)
        {
            // Rent and sell each keep their own list form. Any value other than RentType goes to
            // the sell branch. The list is reloaded on every call and placed with the replace
            // handler, so its panel becomes the tab body even when the tab already exists.
            if (houseDataType == HouseDataType.RentType)
            {
                if (_houseListForm_Rent == null)
                {
                    _houseListForm_Rent = new Body_HouseListForm(this);
                }
                _houseListForm_Rent.LoadDataByInitArgs(houseDataType, isShowWd);
                tag.Form = _houseListForm_Rent;
                ErpMainFormShell.ReplaceTabPageHandler(tag, _houseListForm_Rent.MainPanel);
            }
            else
            {
                if (_houseListForm_Sell == null)
                {
                    _houseListForm_Sell = new Body_HouseListForm(this);
                }
                _houseListForm_Sell.LoadDataByInitArgs(houseDataType, isShowWd);
                tag.Form = _houseListForm_Sell;
                ErpMainFormShell.ReplaceTabPageHandler(tag, _houseListForm_Sell.MainPanel);
            }
        }
        #region 菜单跳转
        /// <summary>
        /// 菜单跳转
        /// </summary>
        public void MenuClick_RentedManage(MenuControlEventArgs args)
        {
            // The jump goes through the menu control, so args reach g2.EventArgs and the
            // "button_Rented_HouseManage" case can read "NO" and its filters.
            this._menuControl.MenuClick("Rented", "button_Rented_HouseManage", args);
        }
        private void Menu_Click_button_RentedManage(ErpTabPageTag tag)
        {
            // Only creates and shows the form. Loading is left to the Menu_Click case that calls
            // this.
            if (_rented_houseListForm == null)
            {
                _rented_houseListForm = new Ui.Rented.HouseListForm(this);
            }
            tag.Form = _rented_houseListForm;
            ErpMainFormShell.AddTabPageHandler(tag, _rented_houseListForm.MainPanel);
        }

        /// <summary>
        /// 菜单跳转
        /// </summary>
        public void MenuClick_RentedItemManage(MenuControlEventArgs args)
        {
            this._menuControl.MenuClick("Rented", "button_Rented_ItemManage", args);
        }
        private void Menu_Click_button_RentedItemManage(ErpTabPageTag tag)
        {
            if (_rented_itemListForm == null)
            {
                _rented_itemListForm = new Ui.Rented.ItemListForm(this);
            }
            tag.Form = _rented_itemListForm;
            ErpMainFormShell.AddTabPageHandler(tag, _rented_itemListForm.MainPanel);
        }

        /// <summary>
        /// 菜单跳转
        /// </summary>
        public void MenuClick_RentedItemChargeManage(MenuControlEventArgs args)
        {
            this._menuControl.MenuClick("Rented", "button_Rented_ItemChargeManage", args);
        }
        private void Menu_Click_button_RentedItemChargeManage(ErpTabPageTag tag)
        {
            if (_rented_itemChargeListForm == null)
            {
                _rented_itemChargeListForm = new Ui.Rented.ItemChargeListForm(this);
            }
            tag.Form = _rented_itemChargeListForm;
            ErpMainFormShell.AddTabPageHandler(tag, _rented_itemChargeListForm.MainPanel);
        }
        #endregion

        /// <summary>
        /// 加载求租求购客源页面
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="spiderType"></param>
        public void Menu_Click_button_CustomerManage(ErpTabPageTag tag, SpiderType spiderType)
        {
            // Rent maps to the to-hire list and anything else to the to-buy list. Either form is
            // reloaded on every call.
            if (spiderType == SpiderType.Rent)
            {
                if (_customerListForm_ToHire == null)
                {
                    _customerListForm_ToHire = new Evsaria.House.Erp.Ui.CustomerManager.ListForm(this, SpiderType.Rent);
                }
                _customerListForm_ToHire.LoadData();
                tag.Form = _customerListForm_ToHire;
                ErpMainFormShell.AddTabPageHandler(tag, _customerListForm_ToHire.MainPanel);
            }
            else
            {
                if (_customerListForm_ToBuy == null)
                {
                    _customerListForm_ToBuy = new Evsaria.House.Erp.Ui.CustomerManager.ListForm(this, SpiderType.Sales);
                }
                _customerListForm_ToBuy.LoadData();
                tag.Form = _customerListForm_ToBuy;
                ErpMainFormShell.AddTabPageHandler(tag, _customerListForm_ToBuy.MainPanel);
            }
        }


        public void Menu_ShowTodo(bool show)
        {
            // Throws if called before InitMenu has created _g1_todo.
            _g1_todo.ShowTodo(show);
        }
        #endregion

        #region 加载门店,人员等.....不安全的;请在异步里调用...
        /// <summary>
        /// 加载门店数据;
        /// </summary>
        public void LoadStoreUnSafe()
        {
            this.StoreList = ErpService.Store_GetList(JoinCompanyInfo, true);
        }
        /// <summary>
        /// 加载人员数据;
        /// </summary>
        public void LoadCompanyUserUnSafe()
        {
            // The dictionary is rebuilt from scratch, so users missing from the new list
            // disappear. If the list repeats a UserId, the indexer keeps the later entry.
            List<CompanyUserInfo> comUserTempList = ErpService.User_GetList(JoinCompanyInfo, true);
            CompanyUserDic = new Dictionary<int, CompanyUserInfo>();
            foreach (CompanyUserInfo item in comUserTempList)
            {
                CompanyUserDic[item.UserInfo.UserId] = item;
            }
        }
        /// <summary>
        /// 加载系统门店配置;
        /// </summary>
        public void LoadCompanyHouseConfigUnSafe()
        {
            this.CompanyHouseConfig = ErpService.CompConfig_Get(JoinCompanyInfo);
        }
        /// <summary>
        /// 加载权限表;
        /// </summary>
        public void LoadPermissionRole()
        {
            // The roles come from the server, while the system permission names come from a static
            // list.
            this.PermissionRoleList = ErpService.Permission_Get(JoinCompanyInfo);
            //加载系统权限名称;
            this.SystemPermissionList = SystemPermission.List;
        }
        /// <summary>
        /// 加载系统配置
        /// </summary>
        public void LoadSystemConfig()
        {
            // Built locally with no server call. It maps column keys to their header text.
            // Dictionary.Add throws on a repeated key, so each key must stay unique.
            this.SystemConfig = new SystemConfig();
            SystemConfig.SystemColumnList = new Dictionary<string, string>();
            SystemConfig.SystemColumnList.Add("Col_HouseId", "编号");
            SystemConfig.SystemColumnList.Add("Col_HouseDataType", "类型");
            SystemConfig.SystemColumnList.Add("Col_FollowUp", "跟进");
            SystemConfig.SystemColumnList.Add("Col_PubPrivStatus", "盘");
            SystemConfig.SystemColumnList.Add("Col_HouseLevel", "级");
            SystemConfig.SystemColumnList.Add("Col_IsHaveKey", "匙");
            SystemConfig.SystemColumnList.Add("Col_IsMorePic", "图");
            SystemConfig.SystemColumnList.Add("Col_RootType", "用途");
            SystemConfig.SystemColumnList.Add("Col_AreaName", "小区");
            SystemConfig.SystemColumnList.Add("Col_BuildArea", "面积");
            SystemConfig.SystemColumnList.Add("Col_HouseType", "房型");
            SystemConfig.SystemColumnList.Add("Col_FitmentType", "装修");
            SystemConfig.SystemColumnList.Add("Col_Price", "售价");
            SystemConfig.SystemColumnList.Add("Col_UnitPrice", "单价");
            SystemConfig.SystemColumnList.Add("Col_Floor", "楼层");
            SystemConfig.SystemColumnList.Add("Col_Building", "门牌");
            SystemConfig.SystemColumnList.Add("Col_HouseCreateDate", "登记时间");
            SystemConfig.SystemColumnList.Add("Col_HouseUpdateDate", "修改时间");
            SystemConfig.SystemColumnList.Add("Col_Store", "所属门店");
            SystemConfig.SystemColumnList.Add("Col_AgentUserId", "业务员 ");
            SystemConfig.SystemColumnList.Add("Col_HouseStatus", "状态");
            SystemConfig.SystemColumnList.Add("Col_WeidianStatus", "微店");
        }
        /// <summary>
        /// 加载字段list;
        /// </summary>
        public void LoadUserColumnList()
        {
            // The last step of ReLoadDataFromServer, and a failure here still leaves the earlier
            // fields already replaced.
            this.CompanyUserConfig = ErpService.UserConfig_Get(JoinCompanyInfo);
        }
        /// <summary>
        /// 加载权限;
        /// </summary>
        private void PermissionSettings()
        {
        }
        #endregion

        #region 获取门店信息;
        /// <summary>
        /// 获取当前用户
        /// </summary>
        public CompanyUserInfo CurrentCompanyUserInfo
        {
            get
            {
                // This uses HouseGlobal.CurrentUser, while CurrentUserRole uses
                // JoinCompanyInfo.CompanyUserIndex.UserId.
                return GetCompanyUserInfo(HouseGlobal.CurrentUser.UserId);
            }
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public CompanyUserInfo GetCompanyUserInfo(int userId)
        {
            CompanyUserInfo comUserInfo = null;
            // Returns null when the id is not in CompanyUserDic.
            CompanyUserDic.TryGetValue(userId, out comUserInfo);
            return comUserInfo;
        }
        /// <summary>
        /// 获取启用状态下的门店人员;
        /// </summary>
        /// <returns></returns>
        public List<CompanyUserInfo> GetActiveCompanyUserInfoList()
        {
            List<CompanyUserInfo> comUserList = new List<CompanyUserInfo>();
            foreach (KeyValuePair<int, CompanyUserInfo> item in this.CompanyUserDic)
            {
                // Keeps only users whose UserStatus is Active, in the dictionary's enumeration
                // order.
                if (item.Value.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.Active)
                {
                    comUserList.Add(item.Value);
                }
            }
            return comUserList;
        }
        /// <summary>
        /// 获取当前门店下的可用人些;
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public List<CompanyUserInfo> GetActiveCompanyUserInfoListByStoreId(int storeId)
        {
            List<CompanyUserInfo> comUserList = new List<CompanyUserInfo>();
            // CurrManager is put first whatever its store, and it is null when the creator is not
            // among the active users.
            comUserList.Add(this.CurrManager);
            List<CompanyUserInfo> tempList = GetActiveCompanyUserInfoList();

            foreach (CompanyUserInfo comUser in tempList)
            {
                if (comUser.UserRelation.StoreId == storeId)
                {
                    comUserList.Add(comUser);
                }
            }
            return comUserList;
        }
        /// <summary>
        /// 获取用户节点信息:
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCompanyUserDiaplayName(int userId)
        {
            string result = string.Empty;
            CompanyUserInfo comUserInfo = null;
            // Unknown ids get the fixed "已删除" text instead of null.
            if (CompanyUserDic.TryGetValue(userId, out comUserInfo))
            {
                result = comUserInfo.UserInfo.DisplayName;
            }
            else
            {
                result = "已删除";
            }
            return result;
        }
        /// <summary>
        /// 获取用户节点信息:
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public CompanyUserRelation GetCompanyUserRelation(int userId)
        {
            // The indexer throws KeyNotFoundException for an unknown id, so callers such as
            // GetOwnStoreInfo and GetUserPermissionRole throw as well.
            CompanyUserInfo comUserInfo = CompanyUserDic[userId];
            return comUserInfo.UserRelation;
        }

        /// <summary>
        /// 通过Id获取门店信息;
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public StoreInfo GetStoreInfo(int storeId)
        {
            // A store id of 0 is looked up as 1. The result is null when StoreList has no match.
            if (storeId == 0)
                storeId = 1;
            StoreInfo storeInfo = null;
            foreach (StoreInfo tempStoreInfo in StoreList)
            {
                if (tempStoreInfo.StoreId == storeId)
                {
                    storeInfo = tempStoreInfo;
                    break;
                }
            }
            return storeInfo;
        }
        /// <summary>
        /// 通过用户id获取所在分店
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public StoreInfo GetOwnStoreInfo(int userId)
        {
            CompanyUserRelation comUserRalation = GetCompanyUserRelation(userId);
            StoreInfo storeInfo = GetStoreInfo(comUserRalation.StoreId);
            return storeInfo;
        }
        /// <summary>
        /// 获取门店管理员
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="sManager"></param>
        /// <returns></returns>
        public bool TryGetStoreManager(int storeId, out CompanyUserInfo sManager)
        {
            sManager = null;
            List<CompanyUserInfo> comUserList = GetActiveCompanyUserInfoList();
            foreach (CompanyUserInfo comUserInfo in comUserList)
            {
                // Returns the first active user in this store whose role is the system
                // store-manager role. The order is that of CompanyUserDic.
                if (comUserInfo.UserRelation.StoreId == storeId &&
                    comUserInfo.UserRelation.RoleId == PermissionRole.SystemStoreManagerRoleId)
                {
                    sManager = comUserInfo;
                    break;
                }
            }
            return (sManager != null);
        }
        /// <summary>
        /// 获取如果属于门店,返回门店名;
        /// 如果属于
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetOwnStoreName(int userId)
        {
            string result = string.Empty;
            CompanyUserRelation comUserRalation = GetCompanyUserRelation(userId);
            // Users with the system manager role get the company's display name. Everyone else
            // gets the name of the store found through their relation's StoreId.
            if (comUserRalation.RoleId == PermissionRole.SystemManagerRoleId)
            {
                result = JoinCompanyInfo.CompanyInfo.DisplayName;
            }
            else
            {
                StoreInfo storeInfo = GetOwnStoreInfo(userId);
                result = storeInfo.StoreName;
            }
            return result;
        }
        #endregion

        #region 页面加载;
        private void CompanyPageForm_Load(object sender, EventArgs e)
        {
            // Wired to the form's Load event in InitializeComponent, so the first fetch starts
            // when the form is loaded.
            LoadData();
        }
        /// <summary>
        /// 提示本店被删除;
        /// </summary>
        public void ShowIsDelete()
        {
            // Reuses the loading view to show a fixed message in place of the menu and tabs.
            label_FirstShow.Text = "门店已删除";
            FistShow(true);
        }
        #endregion

        #region 权限操作管理
        /// <summary>
        /// 获取用户的系统权限
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public PermissionRole GetUserPermissionRole(int userId)
        {
            //获取用户的门店角色;
            PermissionRole outRole = null;
            //通过userid 怎样知道userid 的权限;
            CompanyUserRelation comUserRelation = GetCompanyUserRelation(userId);
            // Matches the user's RoleId against the loaded roles and returns null when none
            // matches.
            foreach (PermissionRole role in PermissionRoleList)
            {
                if (role.RoleId == comUserRelation.RoleId)
                {
                    outRole = role;
                    break;
                }
            }
            return outRole;
        }
        /// <summary>
        /// 获取本人的权限;
        /// </summary>
        public PermissionRole CurrentUserRole
        {
            get
            {
                // The user id comes from JoinCompanyInfo.CompanyUserIndex, not from
                // HouseGlobal.CurrentUser.
                return GetUserPermissionRole(JoinCompanyInfo.CompanyUserIndex.UserId);
            }
        }
        public CompanyUserInfo CurrManager
        {
            get
            {
                CompanyUserInfo comUserResult = null;
                List<CompanyUserInfo> comUserList = GetActiveCompanyUserInfoList();
                // No break here, so if several active users share the creator's id, the last one
                // wins. An inactive creator gives null.
                foreach (CompanyUserInfo comUser in comUserList)
                {
                    if (comUser.UserInfo.UserId == JoinCompanyInfo.CompanyInfo.CreateUserId)
                    {
                        comUserResult = comUser;

                    }
                }
                return comUserResult;
            }
        }
        /// <summary>
        /// 判断当前用户是否是老板;
        /// </summary>
        public bool CurrentUserIsManager
        {
            get
            {
                // Compares the company's CreateUserId with the logged-in user, so only the creator
                // counts as the owner here.
                return JoinCompanyInfo.CompanyInfo.CreateUserId == HouseGlobal.CurrentUser.UserId;
            }
        }
        /// <summary>
        /// 当前用户是否有权限;
        /// </summary>
        /// <param name="systemPermissionEnum"></param>
        /// <returns></returns>
        public bool HavePermission(SystemPermissionEnum systemPermissionEnum)
        {
            bool result = false;
            //是管理员;
            if (CurrentUserIsManager)
            {
                result = true;
            }
            else
            {
                // The enum is mapped to its SystemPermission entry and back to its enum before
                // being checked against the current role.
                SystemPermission systemPermission = SystemPermission.GetSystemPermission(systemPermissionEnum);
                result = CurrentUserRole.ContainsPermissions(systemPermission.SystemPermissionEnum);
            }
            return result;
        }
        /// <summary>
        /// 格式化业务员名称;
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string FormatAgentDisplayName(int userId)
        {
            return FormatAgentDisplayName(userId, "已删除");
        }

        /// <summary>
        /// 格式化业务员名称;
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string FormatAgentDisplayName(int userId, string defautlHasDelelteName)
        {
            // Unknown ids fall back to the caller's text. The one-argument overload passes "已删除".
            string UserDisplay = defautlHasDelelteName;
            CompanyUserInfo comUserInfo = null;

            if (this.CompanyUserDic.TryGetValue(userId, out comUserInfo))
            {
                UserDisplay = comUserInfo.UserInfo.DisplayName;
            }
            return UserDisplay;
        }
        #endregion

        #region 切换角色及切换电脑;
        /// <summary>
        /// 计算机未授权
        /// </summary>
        public void ComputerUnauthorized()
        {
            // When reached from AsynCall's error path, this runs on the worker thread. The form is
            // built there, and only the panel swap is marshalled.
            Ui.CompanyManager.CompUnauthForm form = new Ui.CompanyManager.CompUnauthForm(this);
            InvokeControl.Invoke(new MethodInvoker(() =>
            {
                // Removes the menu, the tabs and the loading label, so the unauthorized panel
                // becomes the only content of the workspace.
                this.panel_Main.Controls.Clear();
                this.panel_Main.Controls.Add(form.MainPanel);
            }));
        }
        #endregion

        #region 异步方法

        /// <summary>
        /// 异步调用服务器方法;
        /// </summary>
        /// <param name="shadeBody">遮罩的panel</param>
        public void AsynCall(object senderObj, Control shadeBody, HouseClient.Action callServerAction, HouseClient.Action successActionn)
        {
            // The same call with no custom error handler and no final action, so failures are
            // shown through ShowMessage.
            AsynCall(senderObj, shadeBody, callServerAction, successActionn, null, null);
        }

        public void AsynCall(object senderObj, Control shadeBody, HouseClient.Action callServerAction, HouseClient.Action successAction, System.Action<Exception> errorAction, HouseClient.Action overAction)
        {
            // senderObj must be a Control, because it is cast directly. It is used only as the
            // owner of the failure message.
            Control sender = (Control)senderObj;
            // Invoke blocks until the overlay is shown, so the shade is up before the worker is
            // queued.
            InvokeControl.Invoke(new MethodInvoker(() =>
            {
                DddOpaqueLayer.Show(shadeBody);
            }));
            CallServer(() =>
            {
                // Runs on the worker thread. successAction is invoked only if this returns without
                // throwing.
                callServerAction();
                // Control.Invoke passes exceptions back to the caller, so a throw inside
                // successAction reaches the catch path below as well.
                InvokeControl.Invoke(new MethodInvoker(() =>
                {
                    successAction();
                }));
            }, (ex) =>
            {
                // An unauthorized-computer error replaces the workspace through Root and returns
                // early, so neither errorAction nor the message box runs.
                if (ex is ErpExceptionV3)
                {
                    ErpExceptionV3 eex = (ex as ErpExceptionV3);
                    if (eex.Code == ErpCodeEnum.ComputerUnauthorized)
                    {
                        CompanyClientGlobal.Root.ComputerUnauthorized();
                        return;
                    }
                }
                // The error callback itself runs on the worker. Only the message or the
                // errorAction call is marshalled to the UI thread.
                InvokeControl.Invoke(new MethodInvoker(() =>
                {
                    if (errorAction == null)
                    {
                        ShowMessage("操作失败:" + ex.Message, sender);
                    }
                    else
                    {
                        errorAction(ex);
                    }

                }));

            }
            , () =>
            {
                // Runs whether the call succeeded or failed. The overlay is hidden first, then
                // overAction runs on the worker thread, and any exception it throws is swallowed.
                InvokeControl.Invoke(new MethodInvoker(() =>
                {
                    DddOpaqueLayer.Hide(shadeBody);
                }));
                try
                {
                    if (overAction != null)
                    {
                        overAction();
                    }
                }
                catch
                {
                }
            });
        }
        /// <summary>
        /// 调用服务器方法及操作本地线程; 最终: Finally;
        /// </summary> 
        public static void CallServer(HouseClient.Action action, System.Action<Exception> catchAction, HouseClient.Action finallyAction)
        {
            // Queues the work on a thread from PostThreadManager and returns at once. The try,
            // catch and finally below run on that thread, and exceptions are logged instead of
            // escaping it.
            PostThreadManager.Instace.GetUseThread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    try
                    {
                        // A throw from the error handler is logged on its own, so it does not hide
                        // the original exception.
                        catchAction(ex);
                    }
                    catch (Exception ceEx)
                    {
                        ErpLogManager.Error("catchEX", ceEx);
                    }
                    // The original exception is logged after catchAction, even when catchAction
                    // has thrown.
                    ErpLogManager.Error("操做失败", ex);
                }
                finally
                {
                    try
                    {
                        // Always runs after the action or catch path, and its own exceptions are
                        // logged separately.
                        finallyAction();
                    }
                    catch (Exception ex)
                    {
                        ErpLogManager.Error("finallyEX", ex);
                    }
                }
            }, null);

        }
        #endregion

    }
}
