using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gipmis.Client.Controls;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 采集设置：住宅、商铺、写字楼各一页，每页一个网站列表（WebsiteConfigView），勾选要提醒的出租、出售、求租、求购；
    /// 确认后存为用户选择提醒的网站（ExtracterConfig.UserRemindSites）。
    /// </summary>
    public class WebsiteConfigForm : BaseForm
    {
        private static readonly HouseDataSubType[] SubTypes = { HouseDataSubType.House, HouseDataSubType.Shop, HouseDataSubType.Office };
        private static readonly string[] SubTypeNames = { "住宅", "商铺", "写字楼" };

        private readonly List<WebsiteConfigView> _views = new List<WebsiteConfigView>();

        public WebsiteConfigForm()
        {
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            for (int i = 0; i < SubTypes.Length; i++)
            {
                TabPage page = new TabPage(SubTypeNames[i]);
                DataGridView dgv = CreateGrid(SubTypes[i]);
                page.Controls.Add(dgv);
                tabs.TabPages.Add(page);
                WebsiteConfigView view = new WebsiteConfigView();
                view.Init(SubTypes[i], dgv);
                _views.Add(view);
            }

            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            ButtonXP btnOk = new ButtonXP();
            btnOk.DefaultScheme = true;
            btnOk.Scheme = ButtonXP.Schemes.Blue;
            btnOk.Location = new Point(330, 8);
            btnOk.Size = new Size(77, 24);
            btnOk.Text = "确认";
            btnOk.Click += new EventHandler(btnOk_Click);
            ButtonXP btnClose = new ButtonXP();
            btnClose.DefaultScheme = true;
            btnClose.Scheme = ButtonXP.Schemes.Blue;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(420, 8);
            btnClose.Size = new Size(77, 24);
            btnClose.Text = "取消";
            bottom.Controls.Add(btnOk);
            bottom.Controls.Add(btnClose);

            this.Controls.Add(tabs);
            this.Controls.Add(bottom);
            this.ClientSize = new Size(520, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "采集设置";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> sites = new List<string>();
            foreach (WebsiteConfigView view in _views)
            {
                sites.AddRange(view.GetResult());
            }
            ExtracterConfig.UserRemindSites = sites;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 列名按 WebsiteConfigView 的约定带物业类型（如 Col_House_Rent）；第5列勾选整行，第0行勾选整列。
        /// </summary>
        private static DataGridView CreateGrid(HouseDataSubType subType)
        {
            DataGridView dgv = new DataGridView();
            dgv.Dock = DockStyle.Fill;
            dgv.AllowUserToAddRows = false;
            dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Col_" + subType + "_WebsiteSub", HeaderText = "网站", ReadOnly = true });
            string[] names = { "Rent", "Sell", "ToHire", "ToBuy", "All" };
            string[] texts = { "出租", "出售", "求租", "求购", "全部" };
            for (int i = 0; i < names.Length; i++)
            {
                dgv.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "Col_" + subType + "_" + names[i], HeaderText = texts[i] });
            }
            dgv.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Col_" + subType + "_WebsiteSubKey", Visible = false });
            return dgv;
        }
    }
}
