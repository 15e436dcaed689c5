using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 选择发布（刷新、删除）到哪些网站、用哪个账号：每个有账号的网站一行（勾选、账号）；
    /// 发布时还可选先删除网站上的旧房源、定时发布。确定后 IsSave 为 true，
    /// SelectSiteList 与 SelectedAccountsIndex 一一对应（账号在该网站 Users 中的位置，-1 为该网站的全部账号）。
    /// </summary>
    public class SelectPostSite : BaseForm
    {
        private readonly List<CheckBox> _checks = new List<CheckBox>();
        private readonly List<ComboBox> _accounts = new List<ComboBox>();
        private readonly List<PostWebSite> _sites = new List<PostWebSite>();
        private readonly CheckBox chkAutoDelete = new CheckBox();
        private readonly CheckBox chkPostTime = new CheckBox();
        private readonly DateTimePicker dtpPostTime = new DateTimePicker();

        public SelectPostSite(PostAction action)
        {
            SelectSiteList = new List<PostWebSite>();
            SelectedAccountsIndex = new List<int>();
            FlowLayoutPanel pnlSites = new FlowLayoutPanel();
            pnlSites.SetBounds(10, 10, 460, 260);
            pnlSites.AutoScroll = true;
            pnlSites.BorderStyle = BorderStyle.FixedSingle;
            foreach (PostWebSite site in PostWebSiteManager.Instance.WebSiteList)
            {
                if (site.Users.Count == 0)
                {
                    continue;
                }
                Panel row = new Panel();
                row.Size = new Size(430, 28);
                CheckBox chk = new CheckBox();
                chk.Text = site.SiteName;
                chk.SetBounds(4, 3, 220, 22);
                ComboBox cbo = new ComboBox();
                cbo.DropDownStyle = ComboBoxStyle.DropDownList;
                cbo.SetBounds(230, 2, 190, 23);
                foreach (SiteUserInfo user in site.Users)
                {
                    cbo.Items.Add(user.UserName);
                }
                if (site.Users.Count > 1)
                {
                    cbo.Items.Add("全部账号");
                }
                cbo.SelectedIndex = 0;
                row.Controls.Add(chk);
                row.Controls.Add(cbo);
                pnlSites.Controls.Add(row);
                _sites.Add(site);
                _checks.Add(chk);
                _accounts.Add(cbo);
            }
            if (_sites.Count == 0)
            {
                Label lbl = new Label();
                lbl.Text = "还没有网站账号，请先在“网站账号管理”中添加";
                lbl.AutoSize = true;
                pnlSites.Controls.Add(lbl);
            }
            this.Controls.Add(pnlSites);
            if (action == PostAction.发布)
            {
                chkAutoDelete.Text = "先删除网站上已发布的这条房源";
                chkAutoDelete.SetBounds(10, 278, 260, 22);
                chkPostTime.Text = "定时发布：";
                chkPostTime.SetBounds(10, 306, 90, 22);
                dtpPostTime.Format = DateTimePickerFormat.Custom;
                dtpPostTime.CustomFormat = "yyyy-MM-dd HH:mm";
                dtpPostTime.SetBounds(104, 305, 160, 23);
                dtpPostTime.Value = DateTime.Now.AddHours(1);
                this.Controls.AddRange(new Control[] { chkAutoDelete, chkPostTime, dtpPostTime });
            }
            else if (action == PostAction.刷新)
            {
                LinkLabel lnkSetting = new LinkLabel();
                lnkSetting.Text = "刷新设置（预约刷新时间）";
                lnkSetting.SetBounds(10, 280, 200, 20);
                lnkSetting.LinkClicked += delegate { ShowRefreshSetting(this); };
                this.Controls.Add(lnkSetting);
            }
            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.SetBounds(320, 336, 70, 26);
            btnOk.Click += new EventHandler(btnOk_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(400, 336, 70, 26);
            btnCancel.Click += delegate { Close(); };
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
            this.ClientSize = new Size(480, 372);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择网站（" + action + "）";
        }

        /// <summary>点了确定。</summary>
        public bool IsSave { get; private set; }

        public List<PostWebSite> SelectSiteList { get; private set; }

        /// <summary>SelectSiteList 中各网站选的账号：在该网站 Users 中的位置，-1 为全部账号。</summary>
        public List<int> SelectedAccountsIndex { get; private set; }

        /// <summary>发布前先删除网站上已发布的这条房源。</summary>
        public bool AutoDelete
        {
            get { return chkAutoDelete.Checked; }
        }

        /// <summary>定时发布的时间，立即发布时为 null。</summary>
        public DateTime? PostTime
        {
            get { return chkPostTime.Checked ? dtpPostTime.Value : (DateTime?)null; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectSiteList.Clear();
            SelectedAccountsIndex.Clear();
            for (int i = 0; i < _sites.Count; i++)
            {
                if (_checks[i].Checked)
                {
                    SelectSiteList.Add(_sites[i]);
                    int index = _accounts[i].SelectedIndex;
                    SelectedAccountsIndex.Add(index < _sites[i].Users.Count ? index : -1);
                }
            }
            if (SelectSiteList.Count == 0 && _sites.Count > 0)
            {
                ShowError("请至少选择一个网站", _checks[0]);
                return;
            }
            IsSave = true;
            Close();
        }

        /// <summary>
        /// 选中网站的账号：sites[i] 取其 Users[accountIndexes[i]]，位置为 -1 时取该网站的全部账号。
        /// </summary>
        public static List<SiteUserInfo> GetSiteUsers(List<PostWebSite> sites, List<int> accountIndexes)
        {
            List<SiteUserInfo> users = new List<SiteUserInfo>();
            for (int i = 0; i < sites.Count; i++)
            {
                int index = i < accountIndexes.Count ? accountIndexes[i] : -1;
                if (index < 0)
                {
                    users.AddRange(sites[i].Users);
                }
                else if (index < sites[i].Users.Count)
                {
                    users.Add(sites[i].Users[index]);
                }
            }
            return users;
        }

        /// <summary>
        /// 刷新设置（预约刷新的时刻），确定后存入个人设置。
        /// </summary>
        public static void ShowRefreshSetting(Form owner)
        {
            using (RefreshSetting form = new RefreshSetting())
            {
                if (owner != null)
                {
                    form.Icon = owner.Icon;
                }
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(owner);
                if (form.IsSave)
                {
                    PostEnableSiteManage setting = PostEnableSiteManage.Instance;
                    List<Size> times = new List<Size>();
                    foreach (KeyValuePair<int, List<int>> hour in form.Result)
                    {
                        foreach (int minute in hour.Value)
                        {
                            times.Add(new Size(hour.Key, minute));
                        }
                    }
                    setting.RefreshTimes = times;
                    setting.RefreshMinutes = form.Minutes;
                    setting.Save();
                }
            }
        }
    }
}
