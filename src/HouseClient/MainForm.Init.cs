using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HouseClient.Collect.Import;
using HouseClient.HouseManage.HasRentedHouse.UI;
using HouseClient.WebInfoExtracter.UI;
using HouseClient.WorkerRemind;
using HouseClient.WorkerRemind.UI;
using HouseClientHelper.Ui;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 主窗口：登录后打开；菜单和工具栏来自 Menu.xml/Toolbar.xml，出售、出租两个房源列表，
    /// 其余功能以对话框或标签页打开
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>菜单、工具栏节点上大图标、小图标的属性名</summary>
        private const string BigImageAttribute = "image";
        private const string SmallImageAttribute = "smallimage";

        private ClientLoginForm LoginForm = null;
        private SiteInfo curSite = new SiteInfo();
        private Dictionary<string, TabPage> _houseTabList = new Dictionary<string, TabPage>();
        private Dictionary<string, int> _dictImageIndex = new Dictionary<string, int>();
        private Dictionary<string, BaseForm> _dictFormList = new Dictionary<string, BaseForm>();
        private ImageList _smallImageList = new ImageList();
        private ImageList _bigImageList = new ImageList();
        private ToolStripButton addWeStore = null;
        private Dictionary<HouseData, Dictionary<HouseImage, Image>> _tempHouseImgs = new Dictionary<HouseData, Dictionary<HouseImage, Image>>();
        private bool _isShow = false;
        /// <summary>关闭主窗口时退出程序；注销时为false，回到登录窗口</summary>
        private bool isCloseAll = true;
        private SelectPostSite curPostForm = null;
        private List<HouseData> _tempPostList = null;
        private Dictionary<string, List<string>> _dictAdvList = new Dictionary<string, List<string>>();
        /// <summary>高级刷新的房源没有本地库编号，用从-1往下的编号</summary>
        private int advMaxId = -1;
        private int _rowIndex = 0;
        private HousePostData downloadProxy = null;
        private AddHouseData _addHouseDataHandler = null;
        private string _ShareMesage = string.Empty;
        private ObletixSVHouseListForm3 _personalHouseListForm = null;

        /// <summary>
        /// 个人房源窗口，用到时才创建（“个人房源”和“采集设置”命令都用它）
        /// </summary>
        private ObletixSVHouseListForm3 personalHouseListForm
        {
            get
            {
                if (_personalHouseListForm == null || _personalHouseListForm.IsDisposed)
                {
                    _personalHouseListForm = new ObletixSVHouseListForm3(this);
                    _houseTabList.Remove("ObletixSVHouseListForm3");
                }
                return _personalHouseListForm;
            }
        }

        public MainForm(ClientLoginForm loginForm)
        {
            InitializeComponent();
            Instance = this;
            HouseClientHelper.MainFormShell.MainForm = this;
            this.LoginForm = loginForm;
            this.Icon = ResourceManager.Icon;
            this._addHouseDataHandler = new AddHouseData(AddDataToGrid);
            this.cboSubType.Items.Add("不限");
            for (int i = 0; i <= (int)HouseDataSubType.Want; i++)
            {
                this.cboSubType.Items.Add(new HouseData() { SubType = (HouseDataSubType)i }.SubTypeName);
            }
            this.cboSubType.SelectedIndex = 0;
            LockInit();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 只设置一次：Mono 下锁屏、解锁改 ShowInTaskbar 时会再次触发 Load
            this.Load -= MainForm_Load;
            this.Text = "房源管理 - " + HouseGlobal.CurrentUser.UserName;
            MenuInit();
            LockLoad();
            LoadSiteBmp();
            LoadBottomBmp();
            btnSearch_Click(null, EventArgs.Empty);
            WorkerRemindManager.WorkerRemindHandler = DoWorkerRemind;
            WorkerRemindManager.Init();
            HouseViewForm.GetHouseInfoFromBrowserHandler = GetHouseInfoFromBrowser;
            WebInfoImportBase.DownloadImgAndSaveDBHandler = DownloadImgAndSaveDB;
            WebInfoImportBase.DownloadImgAndSaveDBHandlerControl = this;
            HouseClient.HouseManage.RentedHouse.RentedHouseManager.Init(DoRentedHouseRemind);
            HouseClient.HouseManage.HasRentedHouse.HasRentedHouseRemindManager.Init(DoHasRentedHouseRemind);
            if (Partner.Obletix.Task.Common.PSVManager.SupportObletix)
            {
                HouseClient.WebInfoExtracter.PSVNewHouseData.PSVNewHouseDataPageAlertHandler += PSVNewHouseDataChange;
                Partner.Obletix.Task.Common.PSVManager.Start();
            }
        }

        /// <summary>
        /// 关闭主窗口：注销时登录窗口回到登录状态，否则登录窗口也关闭，程序退出
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            WorkerRemindManager.WorkerRemindHandler = null;
            HouseClient.HouseManage.HasRentedHouse.HasRentedHouseRemindManager.HasRentedHouseRemindHandler = null;
            HouseViewForm.GetHouseInfoFromBrowserHandler = null;
            WebInfoImportBase.DownloadImgAndSaveDBHandler = null;
            WebInfoImportBase.DownloadImgAndSaveDBHandlerControl = null;
            HouseClient.WebInfoExtracter.PSVNewHouseData.PSVNewHouseDataPageAlertHandler -= PSVNewHouseDataChange;
            Evsaria.House.Erp.CompanyClientGlobal.JoinCompanyList = null;
            if (isCloseAll)
            {
                LoginForm.IsClose = true;
            }
            LoginForm.Close();
        }

        #region 提示、网页

        /// <summary>
        /// 在状态栏显示提示（可在任意线程调用）
        /// </summary>
        private void ShowTip(string msg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(ShowTip), msg);
                return;
            }
            lblTip.Text = msg;
        }

        /// <summary>
        /// 完整地址：不以 http:// 或 https:// 开头的是服务器上的页面
        /// </summary>
        public static string GetWebSiteUrl(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                return url;
            }
            return StringResource.ServerHost + url;
        }

        /// <summary>
        /// 用默认浏览器打开网页
        /// </summary>
        private void GotoWebSite(string url)
        {
            ProcessStart(GetWebSiteUrl(url));
        }

        /// <summary>
        /// 打开网页、文件或文件夹（不存在的文件夹先建好）
        /// </summary>
        private void ProcessStart(string path)
        {
            try
            {
                if (!path.Contains("://") && !File.Exists(path) && !Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                Process.Start(path);
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.ProcessStart " + path, ex);
                ShowTip("无法打开：" + path);
            }
        }

        /// <summary>
        /// 在标签页中打开服务器上的网页，同一网页只开一个标签
        /// </summary>
        private void AddPage(string title, string url)
        {
            url = GetWebSiteUrl(url);
            TabPage tab = null;
            if (_houseTabList.TryGetValue(url, out tab) == false)
            {
                tab = new TabPage(title);
                tab.BackColor = this.BackColor;
                tab.Tag = DddWebbrowserManager.Create(tab, url);
                _houseTabList[url] = tab;
            }
            if (mainTab.TabPages.IndexOf(tab) == -1)
            {
                mainTab.TabPages.Add(tab);
            }
            mainTab.SelectedTab = tab;
        }

        private void mainTab_RemoveTabPage(TabPage tab)
        {
            // Under Mono the tab control may paint while the selected tab is removed,
            // with its selection still past the end: move the selection first.
            if (mainTab.SelectedTab == tab)
            {
                mainTab.SelectedIndex = Math.Max(0, mainTab.SelectedIndex - 1);
            }
            mainTab.TabPages.Remove(tab);
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, TabPage> kp in _houseTabList)
            {
                if (kp.Value == tab)
                {
                    keys.Add(kp.Key);
                }
            }
            foreach (string key in keys)
            {
                _houseTabList.Remove(key);
            }
            IDisposable tag = tab.Tag as IDisposable;
            if (tag != null)
            {
                tag.Dispose();
            }
            tab.Dispose();
        }

        private void NotifyShareHouse()
        {
            if (!string.IsNullOrEmpty(_ShareMesage))
            {
                ShowTip(_ShareMesage);
            }
        }

        private void NotifyPersonalHouse(int count)
        {
            ShowTip("有新的个人房源");
        }

        #endregion

        #region 房源列表

        /// <summary>
        /// 当前列表（出售或出租）
        /// </summary>
        private DevDataGridView ViewHouseData
        {
            get { return mainTab.SelectedIndex == 0 ? dataGrid : dataGridRent; }
        }

        /// <summary>
        /// 物业类型条件，-1为不限
        /// </summary>
        private int CurHouseSubType
        {
            get { return cboSubType.SelectedIndex - 1; }
        }

        /// <summary>
        /// 当前列表中选中的房源
        /// </summary>
        private List<HouseData> CurSelectList
        {
            get
            {
                List<HouseData> list = new List<HouseData>();
                if (mainTab.SelectedIndex <= 1)
                {
                    foreach (DataGridViewRow row in ViewHouseData.SelectedRows)
                    {
                        HouseData data = row.Tag as HouseData;
                        if (data != null)
                        {
                            list.Add(data);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 按关键字和物业类型重新读出本地库中的出售、出租房源
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                dataGrid.Rows.Clear();
                dataGridRent.Rows.Clear();
                int count = 0;
                foreach (HouseDataType type in new HouseDataType[] { HouseDataType.Sell, HouseDataType.Rent })
                {
                    foreach (HouseData data in HouseDbHelper.GetHouseList(type, txtKeyword.Text))
                    {
                        if (CurHouseSubType < 0 || (int)data.SubType == CurHouseSubType)
                        {
                            AddRow(data);
                            count++;
                        }
                    }
                }
                ShowTip("共 " + count + " 条房源");
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.btnSearch_Click", ex);
                ShowTip("读取房源失败：" + ex.Message);
            }
        }

        private DataGridViewRow AddRow(HouseData data)
        {
            DevDataGridView grid = data.DataType == HouseDataType.Rent ? dataGridRent : dataGrid;
            DataGridViewRow row = grid.Rows[grid.Rows.Add()];
            ReSetGridRowValue(row, data, false);
            return row;
        }

        /// <summary>
        /// 新房源加到列表最前并选中
        /// </summary>
        private void AddDataToGrid(HouseData data)
        {
            if (data == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(new AddHouseData(AddDataToGrid), data);
                return;
            }
            DevDataGridView grid = data.DataType == HouseDataType.Rent ? dataGridRent : dataGrid;
            grid.Rows.Insert(0, 1);
            ReSetGridRowValue(grid.Rows[0], data, true);
            ShowTip("共 " + (dataGrid.Rows.Count + dataGridRent.Rows.Count) + " 条房源");
            mainTab.SelectedTab = data.DataType == HouseDataType.Rent ? mainRentPage : mainSellPage;
        }

        /// <summary>
        /// 用房源数据填一行；isSelect为true时选中这一行
        /// </summary>
        private void ReSetGridRowValue(DataGridViewRow row, HouseData data, bool isSelect)
        {
            row.Tag = data;
            row.SetValues(data.Title, data.SubTypeName, data.AreaName, data.HouseType == null ? string.Empty : data.HouseType.ToString(),
                data.BuildArea, data.Price, data.UpdateTime == DateTime.MinValue ? string.Empty : data.UpdateTime.ToString("yyyy-MM-dd HH:mm"));
            if (isSelect)
            {
                row.DataGridView.ClearSelection();
                row.Selected = true;
            }
        }

        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                _rowIndex = e.RowIndex;
                DataGridView grid = (DataGridView)sender;
                if (e.Button == MouseButtons.Right && !grid.Rows[e.RowIndex].Selected)
                {
                    grid.ClearSelection();
                    grid.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                _rowIndex = e.RowIndex;
                EditHouse(((DataGridView)sender).Rows[e.RowIndex]);
            }
        }

        private DataGridViewRow CurrentRow
        {
            get
            {
                DevDataGridView grid = ViewHouseData;
                return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0] : null;
            }
        }

        private void EditHouse(DataGridViewRow row)
        {
            HouseData data = row == null ? null : row.Tag as HouseData;
            if (data == null)
            {
                ShowTip("请选择要 [编辑] 的房源");
                return;
            }
            using (HouseEdit houseEdit = new HouseEdit())
            {
                houseEdit.Icon = this.Icon;
                houseEdit.BindHouseData(data);
                houseEdit.Text = data.Title;
                houseEdit.ShowDialog();
                if (houseEdit.CurrentData != null && houseEdit.IsSave)
                {
                    ReSetGridRowValue(row, houseEdit.CurrentData, true);
                }
            }
        }

        private void cmGridEdit_Click(object sender, EventArgs e)
        {
            EditHouse(CurrentRow);
        }

        /// <summary>
        /// 选中的房源移到回收站
        /// </summary>
        private void cmGridDelete_Click(object sender, EventArgs e)
        {
            List<HouseData> list = CurSelectList;
            if (list.Count == 0)
            {
                ShowTip("请选择要 [删除] 的房源");
                return;
            }
            if (BaseForm.ShowConfirm("确定要删除选中的 " + list.Count + " 条房源吗？删除的房源可在回收站中还原。") != DialogResult.Yes)
            {
                return;
            }
            foreach (HouseData data in list)
            {
                HouseDbHelper.Delete(data.DbId);
            }
            btnSearch_Click(null, EventArgs.Empty);
        }

        private void cmGridPrint_Click(object sender, EventArgs e)
        {
            List<HouseData> list = CurSelectList;
            if (list.Count == 0)
            {
                ShowTip("请选择要 [打印] 的房源");
                return;
            }
            using (PrintForm frm = new PrintForm())
            {
                frm.Icon = this.Icon;
                frm.BindData(list[0]);
                frm.ShowDialog();
            }
        }

        private void cmGridHistory_Click(object sender, EventArgs e)
        {
            List<HouseData> list = CurSelectList;
            if (list.Count == 0)
            {
                ShowTip("请选择房源");
                return;
            }
            using (ShowHistory frm = new ShowHistory())
            {
                frm.Icon = this.Icon;
                frm.CurrentData = list[0];
                frm.HouseId = list[0].DbId;
                frm.ShowDialog();
            }
        }

        #endregion

        #region 采集、导入的房源入库

        /// <summary>
        /// 房源查看窗口的“抓取”：按窗口所属网站抓取当前页面
        /// </summary>
        private void GetHouseInfoFromBrowser(HouseViewForm form)
        {
            WebInfoExtracter.HouseInfoStatusObject status = (WebInfoExtracter.HouseInfoStatusObject)form.Tag;
            CaptureHouse(status.CurrentUrl.WebSite.EnName, form.Browser);
        }

        /// <summary>
        /// 用网站的解析类（CreateManager.GetHouseData）从浏览器当前页取出房源，下载图片后存入本地库
        /// </summary>
        private void CaptureHouse(string siteName, IDddWebBrowser browser)
        {
            HouseData data = HousePostBaseManager.CreateManager.GetHouseData(siteName);
            if (data == null)
            {
                ShowTip("暂不支持抓取该网站的房源");
                return;
            }
            data.CurrentUrl = browser.Url;
            data.GetData(browser);
            data.UserId = HouseGlobal.CurrentUser.UserId;
            data.GetDataOther();
            DownloadImgAndSaveDB(data, siteName, delegate(HouseData house)
            {
                ShowTip("抓取完成：" + house.Title);
            });
        }

        /// <summary>
        /// 采集、导入共用：下载房源的视频和图片，存入本地库并加到列表，完成后回调（在界面线程调用）
        /// </summary>
        private void DownloadImgAndSaveDB(HouseData data, string siteName, Action<HouseData> callback)
        {
            Action<HouseData> save = delegate(HouseData house)
            {
                HouseDbHelper.SaveHouseData(house);
                if (callback != null)
                {
                    callback(house);
                }
            };
            Action<HouseData> images = delegate(HouseData house)
            {
                if (house.AllImagesWithoutDefault.Count == 0)
                {
                    AddDataToGrid(house);
                    save(house);
                }
                else
                {
                    DownloadImages(house, siteName, save);
                }
            };
            if (string.IsNullOrEmpty(data.VideoUrl))
            {
                images(data);
            }
            else
            {
                DownloadVideo(data, siteName, images);
            }
        }

        #endregion

        #region 菜单命令

        private WorkerRemindConfigFrom _workerRemindConfigFrom;

        /// <summary>
        /// 工作提醒设置：关闭时它只是隐藏自己，下次打开时再显示同一个窗口
        /// </summary>
        private void ShowWorderRemindForm()
        {
            if (_workerRemindConfigFrom == null)
            {
                _workerRemindConfigFrom = new WorkerRemindConfigFrom();
                _workerRemindConfigFrom.Icon = this.Icon;
            }
            _workerRemindConfigFrom.Show(this);
            _workerRemindConfigFrom.Activate();
        }

        private void ShowHasRentedHouseListForm()
        {
            HasRentedHouseListForm frm = new HasRentedHouseListForm();
            frm.Icon = this.Icon;
            frm.Show();
        }

        /// <summary>
        /// 服务器上的已出租房源管理页，带当前用户的凭据
        /// </summary>
        private void RentedHouseManager()
        {
            RentedHouseManager(DravoRa.CouldHelper.GetRequestUrl(StringResource.ServerHost + "Rented/"));
        }

        /// <summary>
        /// 在标签页中打开已出租房源管理页（提醒中带的是服务器给的完整地址）
        /// </summary>
        private void RentedHouseManager(string url)
        {
            AddPage("已出租房源", url);
        }

        /// <summary>
        /// 已出租房源的缴费、到期提醒：HasRentedHouseRemindManager 在后台线程调用，
        /// 弹窗在主窗口的线程上打开，点击打开已出租房源列表
        /// </summary>
        private void DoHasRentedHouseRemind(HouseClient.HouseManage.HasRentedHouse.HasRentedHouseRemind remind)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new HouseClient.HouseManage.HasRentedHouse.HasRentedHouseRemindHandler(DoHasRentedHouseRemind), remind);
                    return;
                }
                // 与工作提醒共用一个弹窗
                if (workerRemindNotifyForm != null)
                {
                    if (!workerRemindNotifyForm.IsDisposed) workerRemindNotifyForm.Close();
                    workerRemindNotifyForm = null;
                }
                workerRemindNotifyForm = new global::WorkerRemind.NotifyWindow("已出租房源提醒",
                    string.Format("\r\n缴费提醒：{0} 套\r\n合同到期提醒：{1} 套", remind.ChargeCount, remind.MaturityCount));
                workerRemindNotifyForm.TextClicked += (o, e) => ShowHasRentedHouseListForm();
                workerRemindNotifyForm.TitleClicked += (o, e) => ShowHasRentedHouseListForm();
                workerRemindNotifyForm.SetCloseButton(ResourceManager.GetImage("Images.Delete.png"));
                workerRemindNotifyForm.SetBackgroudImage(ResourceManager.GetImage("Images.NotifyBg.png"));
                workerRemindNotifyForm.Notify(this);
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.DoHasRentedHouseRemind", ex);
            }
        }

        private void ShowPersonalHouseListForm()
        {
            TabPage tab = null;
            ObletixSVHouseListForm3 form = personalHouseListForm;
            if (!_houseTabList.TryGetValue("ObletixSVHouseListForm3", out tab))
            {
                // 个人房源窗口不是顶层窗口，其面板放在标签页中
                tab = new TabPage("个人房源");
                tab.Controls.Add(form.MainPanel);
                tab.Tag = form;
                _houseTabList["ObletixSVHouseListForm3"] = tab;
            }
            if (mainTab.TabPages.IndexOf(tab) == -1)
            {
                mainTab.TabPages.Add(tab);
            }
            mainTab.SelectedTab = tab;
        }

        #endregion
    }
}
