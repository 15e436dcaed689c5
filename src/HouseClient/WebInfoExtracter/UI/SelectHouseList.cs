using System;
using System.Drawing;
using System.Windows.Forms;
using Gipmis.Client.Controls;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 选择要在采集标签页打开的网站列表页（出售或出租，见 WebSiteList.xml）。
    /// </summary>
    public class SelectHouseList : BaseForm
    {
        private ListBox lbList;
        private ButtonXP btnOk;
        private ButtonXP btnClose;
        private WebSiteType _webSiteType = WebSiteType.Sell;

        /// <summary>当前房源列表的用途</summary>
        public HouseDataSubType SubType;

        /// <summary>是否选了一个列表页</summary>
        public bool IsSelected;

        /// <summary>选中的列表页</summary>
        public WebSiteUrl CurrentItem;

        public SelectHouseList()
        {
            InitializeComponent();
            this.Load += delegate { LoadList(); };
        }

        /// <summary>
        /// 列出出租的列表页（默认列出出售的）。
        /// </summary>
        public void SetRent()
        {
            _webSiteType = WebSiteType.Rent;
        }

        private void LoadList()
        {
            lbList.Items.Clear();
            foreach (WebSiteUrl url in WebSiteManager.Instance.QueryWebSiteUrl(_webSiteType))
            {
                lbList.Items.Add(new ListItem(url));
            }
            if (lbList.Items.Count > 0)
            {
                lbList.SelectedIndex = 0;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ListItem item = lbList.SelectedItem as ListItem;
            if (item == null)
            {
                return;
            }
            CurrentItem = item.Url;
            IsSelected = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lbList = new ListBox();
            this.btnOk = new ButtonXP();
            this.btnClose = new ButtonXP();
            this.SuspendLayout();
            this.lbList.Location = new Point(12, 12);
            this.lbList.Size = new Size(280, 220);
            this.lbList.DoubleClick += new EventHandler(this.btnOk_Click);
            this.btnOk.DefaultScheme = true;
            this.btnOk.Scheme = ButtonXP.Schemes.Blue;
            this.btnOk.Location = new Point(120, 242);
            this.btnOk.Size = new Size(77, 24);
            this.btnOk.Text = "确认";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnClose.DefaultScheme = true;
            this.btnClose.Scheme = ButtonXP.Schemes.Blue;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(215, 242);
            this.btnClose.Size = new Size(77, 24);
            this.btnClose.Text = "取消";
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(304, 278);
            this.Controls.Add(this.lbList);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SelectHouseList";
            this.Text = "选择网站列表";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 列表中的一项：显示列表名称（为空时网站名称）。
        /// </summary>
        private class ListItem
        {
            public readonly WebSiteUrl Url;

            public ListItem(WebSiteUrl url)
            {
                Url = url;
            }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Url.ListName) ? Url.WebSite.Name : Url.ListName;
            }
        }
    }
}
