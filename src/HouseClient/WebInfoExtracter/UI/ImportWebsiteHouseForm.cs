using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using HouseClient.Collect.Import;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 导入网站房源：选一个发布账号（或为本城市的导入网站 WebInfoImportGlobal 添加账号），用该网站的导入器
    /// （ImportCreateManager）读出账号里的房源，勾选后导入；导入的房源交给主窗口的下载保存（WebInfoImportBase.DownloadImgAndSaveDBHandler）。
    /// </summary>
    public class ImportWebsiteHouseForm : BaseForm
    {
        private ComboBox cboUser = new ComboBox();
        private ComboBox cboSite = new ComboBox();
        private TextBox txtUserName = new TextBox();
        private TextBox txtPassword = new TextBox();
        private Button btnAdd = new Button();
        private Button btnLoad = new Button();
        private Button btnImport = new Button();
        private ListView lvHouse = new ListView();
        private Label lblStatus = new Label();
        private WebInfoImportBase _import = null;

        public ImportWebsiteHouseForm()
        {
            this.Text = "导入网站房源";
            this.ClientSize = new Size(640, 420);
            this.StartPosition = FormStartPosition.CenterScreen;

            cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            cboUser.SetBounds(10, 10, 330, 24);
            foreach (PostWebSite site in PostWebSiteManager.Instance.WebSiteList)
            {
                foreach (SiteUserInfo user in site.Users)
                {
                    cboUser.Items.Add(user);
                }
            }
            cboUser.FormattingEnabled = true;
            cboUser.Format += (sender, e) =>
            {
                SiteUserInfo user = (SiteUserInfo)e.ListItem;
                e.Value = (user.WebSite == null ? user.SiteName : user.WebSite.SiteName) + " - " + user.UserName;
            };
            if (cboUser.Items.Count > 0)
            {
                cboUser.SelectedIndex = 0;
            }
            btnLoad.Text = "读取房源";
            btnLoad.SetBounds(350, 9, 90, 26);
            btnLoad.Click += btnLoad_Click;
            btnImport.Text = "导入所选";
            btnImport.SetBounds(450, 9, 90, 26);
            btnImport.Click += btnImport_Click;
            cboSite.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSite.SetBounds(10, 44, 150, 24);
            cboSite.Items.AddRange(WebInfoImportGlobal.WebsiteList.ToArray());
            txtUserName.SetBounds(170, 44, 130, 24);
            txtPassword.SetBounds(310, 44, 130, 24);
            txtPassword.UseSystemPasswordChar = true;
            btnAdd.Text = "添加账号";
            btnAdd.SetBounds(450, 43, 90, 26);
            btnAdd.Click += btnAdd_Click;
            lvHouse.SetBounds(10, 78, 620, 306);
            lvHouse.View = View.Details;
            lvHouse.CheckBoxes = true;
            lvHouse.FullRowSelect = true;
            lvHouse.Columns.Add("房源", 420);
            lvHouse.Columns.Add("状态", 180);
            lblStatus.SetBounds(10, 392, 620, 20);
            this.Controls.AddRange(new Control[] { cboUser, btnLoad, btnImport, cboSite, txtUserName, txtPassword, btnAdd, lvHouse, lblStatus });
        }

        private void ShowStatus(string msg)
        {
            UI(() => lblStatus.Text = msg);
        }

        private void UI(MethodInvoker proc)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(proc);
            }
            else
            {
                proc();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ImportWebsite site = cboSite.SelectedItem as ImportWebsite;
            if (site == null || txtUserName.Text.Trim().Length == 0)
            {
                ShowStatus("请选择网站并输入账号");
                return;
            }
            cboUser.SelectedIndex = cboUser.Items.Add(new SiteUserInfo() { SiteName = site.Key, UserName = txtUserName.Text.Trim(), Password = txtPassword.Text, WebSite = new PostWebSite() { SiteKeyName = site.Key, SiteName = site.Name } });
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            SiteUserInfo user = cboUser.SelectedItem as SiteUserInfo;
            if (user == null)
            {
                ShowStatus("请先在发布设置中添加网站账号");
                return;
            }
            btnLoad.Enabled = false;
            ShowStatus("正在登录 " + user.UserName + " ...");
            new Thread(() =>
            {
                try
                {
                    string msg;
                    if (PostHouseDataManager.Instance.Login(user, out msg))
                    {
                        LoadViewList(user, PostHouseDataManager.Instance.GetPoster(user));
                    }
                    else if (PostHouseDataManager.Instance.GetPoster(user) == null)
                    {
                        LoadViewList(user, new ImportSession());
                    }
                    else
                    {
                        ShowStatus("登录失败：" + msg);
                    }
                }
                finally
                {
                    UI(() => btnLoad.Enabled = true);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 用已登录的账号读出网站上的房源列表（在调用的线程上）。
        /// </summary>
        public void LoadViewList(SiteUserInfo user, HousePostBase session)
        {
            UI(() => lvHouse.Items.Clear());
            _import = ImportCreateManager.Create(user.SiteName, new List<SpiderType>() { SpiderType.Sell, SpiderType.Rent },
                new List<HouseDataSubType>() { HouseDataSubType.House }, new List<SpreadInventoryEnum>());
            if (_import == null)
            {
                ShowStatus("该网站暂不支持导入");
                return;
            }
            _import.HousePost = session;
            _import.CurrentSiteUser = user;
            _import.GetNewViewDataHandler = item => UI(() =>
            {
                ListViewItem row = lvHouse.Items.Add(item.ViewData.SimpleInfo ?? item.ViewData.Url);
                row.SubItems.Add(string.Empty);
                row.Tag = item;
                row.Checked = true;
            });
            _import.LoadViewDataOverHandler = () => ShowStatus("共读取到 " + lvHouse.Items.Count + " 条房源");
            _import.ErrorHandler = ex => ShowStatus(ex.Message);
            ShowStatus("正在读取房源...");
            try
            {
                _import.LoadViewList();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("ImportWebsiteHouseForm.LoadViewList", ex);
                ShowStatus("读取房源失败：" + ex.Message);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            btnImport.Enabled = false;
            new Thread(() =>
            {
                try
                {
                    ImportSelected();
                }
                finally
                {
                    UI(() => btnImport.Enabled = true);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 导入勾选的房源（在调用的线程上，每条房源在界面线程保存）。
        /// </summary>
        public void ImportSelected()
        {
            if (_import == null)
            {
                ShowStatus("请先读取房源");
                return;
            }
            Dictionary<ImportDataItem, ListViewItem> rows = new Dictionary<ImportDataItem, ListViewItem>();
            UI(() =>
            {
                foreach (ListViewItem row in lvHouse.CheckedItems)
                {
                    rows[(ImportDataItem)row.Tag] = row;
                }
            });
            if (rows.Count == 0)
            {
                ShowStatus("请勾选要导入的房源");
                return;
            }
            _import.ImportData.SelectList.Clear();
            _import.ImportData.SelectList.AddRange(rows.Keys);
            _import.ImportItemDataBeginHandler = item => UI(() => rows[item].SubItems[1].Text = "正在导入...");
            _import.ImportItemDataEndHandler = (ok, item) => UI(() => rows[item].SubItems[1].Text = ok ? "导入成功" : "导入失败");
            _import.ImportOverHandler = () => ShowStatus("导入完成");
            _import.ErrorHandler = ex => ShowStatus(ex.Message);
            _import.Import();
        }

        /// <summary>
        /// 本程序没有登录类（发布类）的网站的会话：导入器用它（一个新的 Cookie 会话，未登录）读取账号页面。
        /// </summary>
        private class ImportSession : HousePostBase
        {
            public ImportSession() : base(System.Text.Encoding.UTF8)
            {
            }

            protected override void LoginProc()
            {
            }

            protected override void PostHouseData()
            {
            }
        }
    }
}
