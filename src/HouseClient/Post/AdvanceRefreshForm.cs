using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 高级刷新：选一个网站账号，列出用它发布成功的房源（发布记录 HousePostTable 中网站给的编号），
    /// 勾选要刷新的。确定后 RefreshList 为这些房源（RefreshId 为网站上的编号），WebSite、WebSiteUser 为所选账号。
    /// </summary>
    public class AdvanceRefreshForm : BaseForm
    {
        private readonly ComboBox cboUser = new ComboBox();
        private readonly CheckedListBox lstHouses = new CheckedListBox();
        private readonly List<SiteUserInfo> _users = new List<SiteUserInfo>();
        private readonly List<HousePostItem> _items = new List<HousePostItem>();

        public AdvanceRefreshForm()
        {
            RefreshList = new List<HouseData>();
            Label lblUser = new Label();
            lblUser.Text = "网站账号：";
            lblUser.SetBounds(10, 14, 70, 20);
            cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            cboUser.SetBounds(80, 10, 300, 23);
            foreach (PostWebSite site in PostWebSiteManager.Instance.WebSiteList)
            {
                foreach (SiteUserInfo user in site.Users)
                {
                    _users.Add(user);
                    cboUser.Items.Add(site.SiteName + "：" + user.UserName);
                }
            }
            cboUser.SelectedIndexChanged += delegate { BindHouses(); };
            LinkLabel lnkSetting = new LinkLabel();
            lnkSetting.Text = "刷新设置";
            lnkSetting.SetBounds(400, 14, 80, 20);
            lnkSetting.LinkClicked += delegate
            {
                if (OpenSettingProc != null)
                {
                    OpenSettingProc(this);
                }
            };
            lstHouses.SetBounds(10, 42, 500, 280);
            lstHouses.CheckOnClick = true;
            Button btnOk = new Button();
            btnOk.Text = "刷新选中的房源";
            btnOk.SetBounds(280, 332, 140, 26);
            btnOk.Click += new EventHandler(btnOk_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(440, 332, 70, 26);
            btnCancel.Click += delegate { Close(); };
            this.Controls.AddRange(new Control[] { lblUser, cboUser, lnkSetting, lstHouses, btnOk, btnCancel });
            this.ClientSize = new Size(520, 368);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "高级刷新";
            if (cboUser.Items.Count > 0)
            {
                cboUser.SelectedIndex = 0;
            }
        }

        /// <summary>打开刷新设置（由主窗口设置）。</summary>
        public Action<Form> OpenSettingProc { get; set; }

        /// <summary>要刷新的房源，没有确定时为空。</summary>
        public List<HouseData> RefreshList { get; private set; }

        public PostWebSite WebSite { get; private set; }

        public SiteUserInfo WebSiteUser { get; private set; }

        /// <summary>
        /// 所选账号发布成功、网站给了编号的房源，每条房源取最近的一次。
        /// </summary>
        private void BindHouses()
        {
            lstHouses.Items.Clear();
            _items.Clear();
            SiteUserInfo user = _users[cboUser.SelectedIndex];
            if (user.WebSite == null)
            {
                return;
            }
            DataTable table = DbHelper.ExecuteQueryDataSet("SELECT [HouseId],[Title],[Url],[DataId],[PostTime] FROM [HousePostTable] WHERE [SiteId]=@SiteId AND [AccountName]=@AccountName AND [SuccType]=1 AND [DataId]<>'' ORDER BY [PostTime] DESC, [Id] DESC",
                new SQLiteParameter("@SiteId", user.WebSite.SiteId),
                new SQLiteParameter("@AccountName", user.UserName)).Tables[0];
            List<int> houseIds = new List<int>();
            foreach (DataRow row in table.Rows)
            {
                int houseId = Convert.ToInt32(row["HouseId"]);
                if (houseIds.Contains(houseId))
                {
                    continue;
                }
                houseIds.Add(houseId);
                HousePostItem item = new HousePostItem();
                item.HouseId = houseId;
                item.Title = row["Title"].ToString();
                item.Url = row["Url"].ToString();
                item.DataId = row["DataId"].ToString();
                _items.Add(item);
                lstHouses.Items.Add(item.Title + "（" + Convert.ToDateTime(row["PostTime"]).ToString("yyyy-MM-dd HH:mm") + "）");
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstHouses.CheckedIndices.Count == 0)
            {
                ShowError("请勾选要刷新的房源", lstHouses);
                return;
            }
            WebSiteUser = _users[cboUser.SelectedIndex];
            WebSite = WebSiteUser.WebSite;
            foreach (int index in lstHouses.CheckedIndices)
            {
                HousePostItem item = _items[index];
                HouseData house = HouseDbHelper.GetHouseData(item.HouseId);
                if (house == null)
                {
                    house = new HouseData();
                    house.Title = item.Title;
                }
                house.RefreshId = item.DataId;
                RefreshList.Add(house);
            }
            Close();
        }
    }
}
