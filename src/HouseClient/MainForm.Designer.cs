namespace HouseClient
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.pnlMarquee = new HouseClient.MarqueePanel();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.lblKeyword = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cboSubType = new System.Windows.Forms.ComboBox();
            this.mainTab = new System.Windows.Forms.TabControl();
            this.mainSellPage = new System.Windows.Forms.TabPage();
            this.mainRentPage = new System.Windows.Forms.TabPage();
            this.dataGrid = new HouseClient.DevDataGridView();
            this.dataGridRent = new HouseClient.DevDataGridView();
            this.cmGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmGridEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmGridDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmGridPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.cmGridHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mainListView = new System.Windows.Forms.ListView();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.lblTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.niTip = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmNotifyIconLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.cmNotifyIconExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTab.SuspendLayout();
            this.mainSellPage.SuspendLayout();
            this.mainRentPage.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.cmGrid.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.cmNotifyIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Name = "msMain";
            this.msMain.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // toolStrip
            // 
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            // 
            // pnlMarquee
            // 
            this.pnlMarquee.Name = "pnlMarquee";
            this.pnlMarquee.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMarquee.Height = 22;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Controls.Add(this.cboSubType);
            this.pnlSearch.Controls.Add(this.txtKeyword);
            this.pnlSearch.Controls.Add(this.lblKeyword);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Height = 32;
            this.pnlSearch.Name = "pnlSearch";
            this.lblKeyword.Text = "关键字：";
            this.lblKeyword.SetBounds(8, 8, 60, 20);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.SetBounds(70, 5, 220, 23);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Text = "搜索";
            this.cboSubType.Name = "cboSubType";
            this.cboSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubType.SetBounds(300, 5, 100, 23);
            this.btnSearch.SetBounds(410, 4, 75, 25);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.mainSellPage);
            this.mainTab.Controls.Add(this.mainRentPage);
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.Name = "mainTab";
            // 
            // mainSellPage / mainRentPage
            // 
            this.mainSellPage.Controls.Add(this.dataGrid);
            this.mainSellPage.Name = "mainSellPage";
            this.mainSellPage.Text = "出售房源";
            this.mainRentPage.Controls.Add(this.dataGridRent);
            this.mainRentPage.Name = "mainRentPage";
            this.mainRentPage.Text = "出租房源";
            // 
            // dataGrid / dataGridRent
            // 
            this.dataGrid.Name = "dataGrid";
            this.dataGridRent.Name = "dataGridRent";
            foreach (DevDataGridView grid in new DevDataGridView[] { this.dataGrid, this.dataGridRent })
            {
                grid.Dock = System.Windows.Forms.DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ReadOnly = true;
                grid.RowHeadersVisible = false;
                grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                grid.BackgroundColor = System.Drawing.Color.White;
                grid.ContextMenuStrip = this.cmGrid;
                grid.Columns.Add("colTitle", "标题");
                grid.Columns.Add("colSubType", "类型");
                grid.Columns.Add("colAreaName", "小区");
                grid.Columns.Add("colHouseType", "户型");
                grid.Columns.Add("colArea", "面积");
                grid.Columns.Add("colPrice", "价格");
                grid.Columns.Add("colUpdateTime", "更新时间");
                grid.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellDoubleClick);
                grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
            }
            // 
            // cmGrid
            // 
            this.cmGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cmGridEdit, this.cmGridDelete, this.cmGridPrint, this.cmGridHistory });
            this.cmGrid.Name = "cmGrid";
            this.cmGridEdit.Text = "编辑房源";
            this.cmGridEdit.Click += new System.EventHandler(this.cmGridEdit_Click);
            this.cmGridDelete.Text = "删除房源";
            this.cmGridDelete.Click += new System.EventHandler(this.cmGridDelete_Click);
            this.cmGridPrint.Text = "打印房源";
            this.cmGridPrint.Click += new System.EventHandler(this.cmGridPrint_Click);
            this.cmGridHistory.Text = "发布历史";
            this.cmGridHistory.Click += new System.EventHandler(this.cmGridHistory_Click);
            // 
            // mainListView
            // 
            this.mainListView.Name = "mainListView";
            this.mainListView.Visible = false;
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblTip });
            this.ssMain.Name = "ssMain";
            this.lblTip.Name = "lblTip";
            // 
            // niTip
            // 
            this.niTip.ContextMenuStrip = this.cmNotifyIcon;
            this.niTip.Text = "房源管理";
            this.niTip.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.niTip_MouseDoubleClick);
            // 
            // cmNotifyIcon
            // 
            this.cmNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cmNotifyIconLogin, this.cmNotifyIconExit });
            this.cmNotifyIcon.Name = "cmNotifyIcon";
            this.cmNotifyIconLogin.Text = "登录";
            this.cmNotifyIconLogin.Click += new System.EventHandler(this.cmNotifyIconLogin_Click);
            this.cmNotifyIconExit.Text = "退出";
            this.cmNotifyIconExit.Click += new System.EventHandler(this.cmNotifyIconExit_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.mainListView);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlMarquee);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.msMain);
            this.Controls.Add(this.ssMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "房源管理";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.mainTab.ResumeLayout(false);
            this.mainSellPage.ResumeLayout(false);
            this.mainRentPage.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.cmGrid.ResumeLayout(false);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.cmNotifyIcon.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStrip toolStrip;
        private HouseClient.MarqueePanel pnlMarquee;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Label lblKeyword;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox cboSubType;
        private System.Windows.Forms.TabControl mainTab;
        private System.Windows.Forms.TabPage mainSellPage;
        private System.Windows.Forms.TabPage mainRentPage;
        private DevDataGridView dataGrid;
        private DevDataGridView dataGridRent;
        private System.Windows.Forms.ContextMenuStrip cmGrid;
        private System.Windows.Forms.ToolStripMenuItem cmGridEdit;
        private System.Windows.Forms.ToolStripMenuItem cmGridDelete;
        private System.Windows.Forms.ToolStripMenuItem cmGridPrint;
        private System.Windows.Forms.ToolStripMenuItem cmGridHistory;
        private System.Windows.Forms.ListView mainListView;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripStatusLabel lblTip;
        private System.Windows.Forms.NotifyIcon niTip;
        private System.Windows.Forms.ContextMenuStrip cmNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem cmNotifyIconLogin;
        private System.Windows.Forms.ToolStripMenuItem cmNotifyIconExit;
    }
}
