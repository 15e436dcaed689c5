/*
 * Hosts a filterable list of house listings inside another control: the user picks a listing type,
 * region, sub-region, price, area and other attributes, a page of results is fetched from a server
 * in the background, and the results are shown in a grid with a pager, read-marking and HTML
 * export. The nested Condition holds the search argument, and every filter control funnels into
 * Condition.ControlClick. That method updates the argument, asks ConditionUI to re-lay out the
 * filter rows and rebuild the "selected" chips, and then calls LoadData. LoadData runs the server
 * calls on a thread-pool thread and marshals all grid and control updates back through
 * _invokeControl.Invoke. The constructor's order matters because the rows must be registered, the
 * tags converted and the events wired before the first ControlClick runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using belteRo.PSV2.PBArgs;
using HouseClientHelper;
using System.Diagnostics;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 小区查询 个人房屋
    /// </summary>
    public partial class ObletixSVHouseListForm3 : BaseForm
    {
        #region 控件

        private Label label89;
        private Panel pnlWaiting;
        private PictureBox pbWaiting;
        private Panel mainPanel;
        private Panel panel_Data;
        private DataGridView dataGridView;
        private Panel panel_condition;
        private Label label_c_SpiderType;
        private Label linkLabel_c_price_rent_b_to_e;
        private Button button_c_search;
        private ComboBox cbox_c_room;
        private TextBox textBox_c_keyword;
        private ComboBox cbox_c_subType;
        private Button button_c_price_rent_saixuan;
        private TextBox tbox_c_price_rent_end;
        private TextBox tbox_c_price_rent_begin;
        private LinkLabel linkLabel_c_price_rent_3;
        private LinkLabel linkLabel_c_price_rent_2;
        private LinkLabel linkLabel_c_price_rent_1;
        private LinkLabel linkLabel_c_ref;
        private LinkLabel linkLabel_c_spiderType_toBuy;
        private LinkLabel linkLabel_c_spiderType_toHire;
        private LinkLabel linkLabel_c_spiderType_sell;
        private LinkLabel linkLabel_c_spiderType_rent;
        private Label label_c_Search;
        private Label label_c_Other;
        private Label label_c_Area;
        private Label label_c_Price_Sell;
        private Label label_c_Price_Rent;
        private Label label_c_Wymc;
        private Panel panel_condition_selected;
        private LinkLabel linkLabel_c_area_9;
        private LinkLabel linkLabel_c_area_8;
        private LinkLabel linkLabel_c_area_7;
        private LinkLabel linkLabel_c_area_6;
        private LinkLabel linkLabel_c_area_5;
        private LinkLabel linkLabel_c_area_4;
        private LinkLabel linkLabel_c_area_3;
        private LinkLabel linkLabel_c_price_sell_9;
        private LinkLabel linkLabel_c_price_sell_8;
        private LinkLabel linkLabel_c_price_sell_7;
        private LinkLabel linkLabel_c_price_sell_6;
        private LinkLabel linkLabel_c_price_sell_5;
        private LinkLabel linkLabel_c_price_sell_4;
        private LinkLabel linkLabel_c_price_sell_3;
        private ComboBox cbox_c_year;
        private ComboBox cbox_c_website;
        private ComboBox cbox_c_fitment;
        private ComboBox cbox_c_floor;
        private Label linkLabel_c_area_b_to_e;
        private Button button_c_area_saixuan;
        private TextBox tbox_c_area_end;
        private TextBox tbox_c_area_begin;
        private LinkLabel linkLabel15;
        private LinkLabel linkLabel_c_area_2;
        private LinkLabel linkLabel_c_area_1;
        private Label linkLabel_c_price_sell_b_to_e;
        private Button button_c_price_sell_saixuan;
        private TextBox tbox_c_price_sell_end;
        private TextBox tbox_c_price_sell_begin;
        private LinkLabel linkLabel_c_price_sell_2;
        private LinkLabel linkLabel_c_price_sell_1;
        private LinkLabel linkLabel_c_price_rent_8;
        private LinkLabel linkLabel_c_price_rent_7;
        private LinkLabel linkLabel_c_price_rent_6;
        private LinkLabel linkLabel_c_price_rent_5;
        private LinkLabel linkLabel_c_price_rent_4;
        private LinkLabel linkLabel_c_area_0;
        private LinkLabel linkLabel_c_price_sell_0;
        private LinkLabel linkLabel_c_price_rent_0;
        /// <summary>
        /// Hidden helper link with an unbounded RentPrice tag. A custom rent range selects it so
        /// that every visible preset rent link in the row shows as unselected. The SellPrice and
        /// BuildArea "_00" links play the same role for their rows.
        /// </summary>
        private LinkLabel linkLabel_c_price_rent_00;
        private LinkLabel linkLabel_c_area_00;
        private LinkLabel linkLabel_c_price_sell_00;
        private LinkLabel linkLabel_c_wymc_0;
        private Panel panel_c_common;
        private LinkLabel linkLabel_c_common_0;
        private Panel panel_page;
        private Pager pager;
        private DataGridViewTextBoxColumn col_time;
        private DataGridViewTextBoxColumn col_subType;
        private DataGridViewTextBoxColumn col_areaName;
        private DataGridViewLinkColumn col_title;
        private DataGridViewTextBoxColumn col_price;
        private DataGridViewTextBoxColumn col_UnitPrice;
        private DataGridViewTextBoxColumn col_buildArea;
        private DataGridViewTextBoxColumn col_houseType;
        private DataGridViewTextBoxColumn col_floorType;
        private DataGridViewTextBoxColumn col_fitmentType;
        private DataGridViewTextBoxColumn col_contacter;
        private DataGridViewTextBoxColumn col_address;
        private DataGridViewTextBoxColumn col_websiteName;
        private LinkLabel linkLabel_ExportCurrPageObletixData;     

        #endregion

        /// <summary>
        /// The control whose Invoke carries background results onto its UI thread.
        /// SetControlForLoadData skips all UI work once this control is disposed.
        /// </summary>
        Control _invokeControl = null;
        /// <summary>
        /// Holds the current search argument, the layout helper and the server-provided lists. It
        /// is shared by every event handler in the form.
        /// </summary>
        Condition _condition = null;
        /// <summary>
        /// Owns the grid, the last server response (CurrDataHashtable) and the read-marking state.
        /// </summary>
        Data _data = null;
        /// <summary>
        /// A telephone column that is created in code rather than in InitializeComponent.
        /// Data.InitDataGridView inserts it just before the contact column.
        /// </summary>
        TextAndImageColumn col_cantacterTel;
        /// <summary>
        /// Small icon drawn beside telephone numbers that are plain text. Clicking the icon opens a
        /// web search for that number.
        /// </summary>
        Image img_baidu_s;
        /// <summary>
        /// City settings for the logged-in user, looked up once in the constructor.
        /// </summary>
        private HouseCommon.CityItem _cityItem = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container together with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed control tree and the grid columns. The positions of filter controls set
        /// here are overwritten by ConditionUI.SetLayout. Each filter link's Tag holds a JSON
        /// object with "group" and "groupvalue", which BindConditionTag later replaces. A
        /// groupvalue of "-1,-1" means no bound on either side. In each combo box, item 0 is a
        /// placeholder that the Get* helpers map to "no filter". Only the export link receives an
        /// event handler here; all the others are wired in BindConditionEvent.
        /// </summary>
        private void InitializeComponent()
        {
            this.label89 = new System.Windows.Forms.Label();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.pbWaiting = new System.Windows.Forms.PictureBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel_page = new System.Windows.Forms.Panel();
            this.pager = new HouseClient.Pager();
            this.panel_Data = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.col_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_subType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_areaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_title = new System.Windows.Forms.DataGridViewLinkColumn();
            this.col_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_UnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_buildArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_houseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_floorType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_fitmentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_contacter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_websiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_condition = new System.Windows.Forms.Panel();
            this.panel_c_common = new System.Windows.Forms.Panel();
            this.linkLabel_c_common_0 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_wymc_0 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_00 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_00 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_00 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_0 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_0 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_0 = new System.Windows.Forms.LinkLabel();
            this.panel_condition_selected = new System.Windows.Forms.Panel();
            this.linkLabel_c_area_9 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_8 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_7 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_6 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_5 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_9 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_8 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_7 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_6 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_5 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_3 = new System.Windows.Forms.LinkLabel();
            this.cbox_c_year = new System.Windows.Forms.ComboBox();
            this.cbox_c_website = new System.Windows.Forms.ComboBox();
            this.cbox_c_fitment = new System.Windows.Forms.ComboBox();
            this.cbox_c_floor = new System.Windows.Forms.ComboBox();
            this.linkLabel_c_area_b_to_e = new System.Windows.Forms.Label();
            this.button_c_area_saixuan = new System.Windows.Forms.Button();
            this.tbox_c_area_end = new System.Windows.Forms.TextBox();
            this.tbox_c_area_begin = new System.Windows.Forms.TextBox();
            this.linkLabel15 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_area_1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_b_to_e = new System.Windows.Forms.Label();
            this.button_c_price_sell_saixuan = new System.Windows.Forms.Button();
            this.tbox_c_price_sell_end = new System.Windows.Forms.TextBox();
            this.tbox_c_price_sell_begin = new System.Windows.Forms.TextBox();
            this.linkLabel_c_price_sell_2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_sell_1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_8 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_7 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_6 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_5 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_b_to_e = new System.Windows.Forms.Label();
            this.button_c_search = new System.Windows.Forms.Button();
            this.cbox_c_room = new System.Windows.Forms.ComboBox();
            this.textBox_c_keyword = new System.Windows.Forms.TextBox();
            this.cbox_c_subType = new System.Windows.Forms.ComboBox();
            this.button_c_price_rent_saixuan = new System.Windows.Forms.Button();
            this.tbox_c_price_rent_end = new System.Windows.Forms.TextBox();
            this.tbox_c_price_rent_begin = new System.Windows.Forms.TextBox();
            this.linkLabel_c_price_rent_3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_price_rent_1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_ref = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_spiderType_toBuy = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_spiderType_toHire = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_spiderType_sell = new System.Windows.Forms.LinkLabel();
            this.linkLabel_c_spiderType_rent = new System.Windows.Forms.LinkLabel();
            this.label_c_Search = new System.Windows.Forms.Label();
            this.label_c_Other = new System.Windows.Forms.Label();
            this.label_c_Area = new System.Windows.Forms.Label();
            this.label_c_Price_Sell = new System.Windows.Forms.Label();
            this.label_c_Price_Rent = new System.Windows.Forms.Label();
            this.label_c_Wymc = new System.Windows.Forms.Label();
            this.label_c_SpiderType = new System.Windows.Forms.Label();
            this.linkLabel_ExportCurrPageObletixData = new System.Windows.Forms.LinkLabel();
            this.pnlWaiting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaiting)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.panel_page.SuspendLayout();
            this.panel_Data.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel_condition.SuspendLayout();
            this.panel_c_common.SuspendLayout();
            this.SuspendLayout();
            // label89
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(75, 40);
            this.label89.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(166, 15);
            this.label89.TabIndex = 1;
            this.label89.Text = "正在加载中，请稍等...";
            // pnlWaiting
            this.pnlWaiting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlWaiting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWaiting.Controls.Add(this.label89);
            this.pnlWaiting.Controls.Add(this.pbWaiting);
            this.pnlWaiting.Location = new System.Drawing.Point(437, 109);
            this.pnlWaiting.Margin = new System.Windows.Forms.Padding(4);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(318, 64);
            this.pnlWaiting.TabIndex = 294;
            // pbWaiting
            this.pbWaiting.Location = new System.Drawing.Point(9, 6);
            this.pbWaiting.Margin = new System.Windows.Forms.Padding(4);
            this.pbWaiting.Name = "pbWaiting";
            this.pbWaiting.Size = new System.Drawing.Size(301, 25);
            this.pbWaiting.TabIndex = 0;
            this.pbWaiting.TabStop = false;
            // mainPanel
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panel_page);
            this.mainPanel.Controls.Add(this.panel_Data);
            this.mainPanel.Controls.Add(this.panel_condition);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1302, 934);
            this.mainPanel.TabIndex = 1;
            // panel_page
            this.panel_page.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_page.Controls.Add(this.pager);
            this.panel_page.Location = new System.Drawing.Point(12, 892);
            this.panel_page.Name = "panel_page";
            this.panel_page.Size = new System.Drawing.Size(1275, 39);
            this.panel_page.TabIndex = 309;
            // pager
            this.pager.AutoHideNav = true;
            this.pager.BackColor = System.Drawing.Color.White;
            this.pager.Font = new System.Drawing.Font("SimSun", 9F);
            this.pager.Location = new System.Drawing.Point(5, 4);
            this.pager.Margin = new System.Windows.Forms.Padding(0);
            this.pager.Name = "pager";
            this.pager.PageIndex = 1;
            this.pager.Size = new System.Drawing.Size(674, 32);
            this.pager.TabIndex = 14;
            // panel_Data
            this.panel_Data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Data.BackColor = System.Drawing.Color.White;
            this.panel_Data.Controls.Add(this.pnlWaiting);
            this.panel_Data.Controls.Add(this.dataGridView);
            this.panel_Data.Location = new System.Drawing.Point(12, 354);
            this.panel_Data.Name = "panel_Data";
            this.panel_Data.Size = new System.Drawing.Size(1276, 534);
            this.panel_Data.TabIndex = 296;
            // dataGridView
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_time,
            this.col_subType,
            this.col_areaName,
            this.col_title,
            this.col_price,
            this.col_UnitPrice,
            this.col_buildArea,
            this.col_houseType,
            this.col_floorType,
            this.col_fitmentType,
            this.col_contacter,
            this.col_address,
            this.col_websiteName});
            this.dataGridView.Location = new System.Drawing.Point(-1, -1);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 27;
            this.dataGridView.Size = new System.Drawing.Size(1277, 535);
            this.dataGridView.TabIndex = 0;
            // col_time
            this.col_time.FillWeight = 80F;
            this.col_time.HeaderText = "时间";
            this.col_time.Name = "col_time";
            this.col_time.ReadOnly = true;
            this.col_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_subType
            this.col_subType.FillWeight = 60F;
            this.col_subType.HeaderText = "用途";
            this.col_subType.Name = "col_subType";
            this.col_subType.ReadOnly = true;
            this.col_subType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_areaName
            this.col_areaName.FillWeight = 120F;
            this.col_areaName.HeaderText = "小区";
            this.col_areaName.Name = "col_areaName";
            this.col_areaName.ReadOnly = true;
            this.col_areaName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_areaName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_title
            this.col_title.FillWeight = 300F;
            this.col_title.HeaderText = "标题";
            this.col_title.Name = "col_title";
            this.col_title.ReadOnly = true;
            this.col_title.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // col_price
            this.col_price.FillWeight = 70F;
            this.col_price.HeaderText = "价格";
            this.col_price.Name = "col_price";
            this.col_price.ReadOnly = true;
            this.col_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_UnitPrice
            this.col_UnitPrice.FillWeight = 70F;
            this.col_UnitPrice.HeaderText = "单价";
            this.col_UnitPrice.Name = "col_UnitPrice";
            this.col_UnitPrice.ReadOnly = true;
            this.col_UnitPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_buildArea
            this.col_buildArea.FillWeight = 70F;
            this.col_buildArea.HeaderText = "面积";
            this.col_buildArea.Name = "col_buildArea";
            this.col_buildArea.ReadOnly = true;
            this.col_buildArea.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_houseType
            this.col_houseType.FillWeight = 80F;
            this.col_houseType.HeaderText = "户型";
            this.col_houseType.Name = "col_houseType";
            this.col_houseType.ReadOnly = true;
            this.col_houseType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_floorType
            this.col_floorType.FillWeight = 60F;
            this.col_floorType.HeaderText = "楼层";
            this.col_floorType.Name = "col_floorType";
            this.col_floorType.ReadOnly = true;
            this.col_floorType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_fitmentType
            this.col_fitmentType.FillWeight = 60F;
            this.col_fitmentType.HeaderText = "装修";
            this.col_fitmentType.Name = "col_fitmentType";
            this.col_fitmentType.ReadOnly = true;
            this.col_fitmentType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_contacter
            this.col_contacter.FillWeight = 80F;
            this.col_contacter.HeaderText = "联系人";
            this.col_contacter.Name = "col_contacter";
            this.col_contacter.ReadOnly = true;
            this.col_contacter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_address
            this.col_address.FillWeight = 200F;
            this.col_address.HeaderText = "地址";
            this.col_address.Name = "col_address";
            this.col_address.ReadOnly = true;
            this.col_address.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_websiteName
            this.col_websiteName.FillWeight = 80F;
            this.col_websiteName.HeaderText = "来源";
            this.col_websiteName.Name = "col_websiteName";
            this.col_websiteName.ReadOnly = true;
            this.col_websiteName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // panel_condition
            this.panel_condition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_condition.Controls.Add(this.linkLabel_ExportCurrPageObletixData);
            this.panel_condition.Controls.Add(this.panel_c_common);
            this.panel_condition.Controls.Add(this.linkLabel_c_wymc_0);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_00);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_00);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_00);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_0);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_0);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_0);
            this.panel_condition.Controls.Add(this.panel_condition_selected);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_9);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_8);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_7);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_6);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_5);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_4);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_3);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_9);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_8);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_7);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_6);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_5);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_4);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_3);
            this.panel_condition.Controls.Add(this.cbox_c_year);
            this.panel_condition.Controls.Add(this.cbox_c_website);
            this.panel_condition.Controls.Add(this.cbox_c_fitment);
            this.panel_condition.Controls.Add(this.cbox_c_floor);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_b_to_e);
            this.panel_condition.Controls.Add(this.button_c_area_saixuan);
            this.panel_condition.Controls.Add(this.tbox_c_area_end);
            this.panel_condition.Controls.Add(this.tbox_c_area_begin);
            this.panel_condition.Controls.Add(this.linkLabel15);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_2);
            this.panel_condition.Controls.Add(this.linkLabel_c_area_1);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_b_to_e);
            this.panel_condition.Controls.Add(this.button_c_price_sell_saixuan);
            this.panel_condition.Controls.Add(this.tbox_c_price_sell_end);
            this.panel_condition.Controls.Add(this.tbox_c_price_sell_begin);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_2);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_sell_1);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_8);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_7);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_6);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_5);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_4);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_b_to_e);
            this.panel_condition.Controls.Add(this.button_c_search);
            this.panel_condition.Controls.Add(this.cbox_c_room);
            this.panel_condition.Controls.Add(this.textBox_c_keyword);
            this.panel_condition.Controls.Add(this.cbox_c_subType);
            this.panel_condition.Controls.Add(this.button_c_price_rent_saixuan);
            this.panel_condition.Controls.Add(this.tbox_c_price_rent_end);
            this.panel_condition.Controls.Add(this.tbox_c_price_rent_begin);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_3);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_2);
            this.panel_condition.Controls.Add(this.linkLabel_c_price_rent_1);
            this.panel_condition.Controls.Add(this.linkLabel_c_ref);
            this.panel_condition.Controls.Add(this.linkLabel_c_spiderType_toBuy);
            this.panel_condition.Controls.Add(this.linkLabel_c_spiderType_toHire);
            this.panel_condition.Controls.Add(this.linkLabel_c_spiderType_sell);
            this.panel_condition.Controls.Add(this.linkLabel_c_spiderType_rent);
            this.panel_condition.Controls.Add(this.label_c_Search);
            this.panel_condition.Controls.Add(this.label_c_Other);
            this.panel_condition.Controls.Add(this.label_c_Area);
            this.panel_condition.Controls.Add(this.label_c_Price_Sell);
            this.panel_condition.Controls.Add(this.label_c_Price_Rent);
            this.panel_condition.Controls.Add(this.label_c_Wymc);
            this.panel_condition.Controls.Add(this.label_c_SpiderType);
            this.panel_condition.Location = new System.Drawing.Point(12, 12);
            this.panel_condition.Name = "panel_condition";
            this.panel_condition.Size = new System.Drawing.Size(1276, 335);
            this.panel_condition.TabIndex = 295;
            // panel_c_common
            this.panel_c_common.Controls.Add(this.linkLabel_c_common_0);
            this.panel_c_common.Location = new System.Drawing.Point(97, 78);
            this.panel_c_common.Name = "panel_c_common";
            this.panel_c_common.Size = new System.Drawing.Size(1021, 32);
            this.panel_c_common.TabIndex = 82;
            // linkLabel_c_common_0
            this.linkLabel_c_common_0.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_common_0.AutoSize = true;
            this.linkLabel_c_common_0.Location = new System.Drawing.Point(20, 10);
            this.linkLabel_c_common_0.Name = "linkLabel_c_common_0";
            this.linkLabel_c_common_0.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_common_0.TabIndex = 83;
            this.linkLabel_c_common_0.TabStop = true;
            this.linkLabel_c_common_0.Tag = "{\"group\":\"Common\", \"groupvalue\":\"\"}";
            this.linkLabel_c_common_0.Text = "不限";
            // linkLabel_c_wymc_0
            this.linkLabel_c_wymc_0.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_wymc_0.AutoSize = true;
            this.linkLabel_c_wymc_0.Location = new System.Drawing.Point(97, 51);
            this.linkLabel_c_wymc_0.Name = "linkLabel_c_wymc_0";
            this.linkLabel_c_wymc_0.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_wymc_0.TabIndex = 81;
            this.linkLabel_c_wymc_0.TabStop = true;
            this.linkLabel_c_wymc_0.Tag = "{\"group\":\"Wymc\", \"groupvalue\":\"\"}";
            this.linkLabel_c_wymc_0.Text = "不限";
            // linkLabel_c_area_00
            this.linkLabel_c_area_00.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_area_00.AutoSize = true;
            this.linkLabel_c_area_00.Location = new System.Drawing.Point(1137, 188);
            this.linkLabel_c_area_00.Name = "linkLabel_c_area_00";
            this.linkLabel_c_area_00.Size = new System.Drawing.Size(159, 15);
            this.linkLabel_c_area_00.TabIndex = 80;
            this.linkLabel_c_area_00.TabStop = true;
            this.linkLabel_c_area_00.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"-1,-1\"}";
            this.linkLabel_c_area_00.Text = "linkLabel_c_area_00";
            this.linkLabel_c_area_00.Visible = false;
            // linkLabel_c_price_sell_00
            this.linkLabel_c_price_sell_00.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_price_sell_00.AutoSize = true;
            this.linkLabel_c_price_sell_00.Location = new System.Drawing.Point(1137, 156);
            this.linkLabel_c_price_sell_00.Name = "linkLabel_c_price_sell_00";
            this.linkLabel_c_price_sell_00.Size = new System.Drawing.Size(207, 15);
            this.linkLabel_c_price_sell_00.TabIndex = 79;
            this.linkLabel_c_price_sell_00.TabStop = true;
            this.linkLabel_c_price_sell_00.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"-1,-1\"}";
            this.linkLabel_c_price_sell_00.Text = "linkLabel_c_price_sell_00";
            this.linkLabel_c_price_sell_00.Visible = false;
            // linkLabel_c_price_rent_00
            this.linkLabel_c_price_rent_00.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_price_rent_00.AutoSize = true;
            this.linkLabel_c_price_rent_00.Location = new System.Drawing.Point(1114, 121);
            this.linkLabel_c_price_rent_00.Name = "linkLabel_c_price_rent_00";
            this.linkLabel_c_price_rent_00.Size = new System.Drawing.Size(207, 15);
            this.linkLabel_c_price_rent_00.TabIndex = 78;
            this.linkLabel_c_price_rent_00.TabStop = true;
            this.linkLabel_c_price_rent_00.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"-1,-1\"}";
            this.linkLabel_c_price_rent_00.Text = "linkLabel_c_price_rent_00";
            this.linkLabel_c_price_rent_00.Visible = false;
            // linkLabel_c_area_0
            this.linkLabel_c_area_0.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_area_0.AutoSize = true;
            this.linkLabel_c_area_0.Location = new System.Drawing.Point(88, 191);
            this.linkLabel_c_area_0.Name = "linkLabel_c_area_0";
            this.linkLabel_c_area_0.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_area_0.TabIndex = 77;
            this.linkLabel_c_area_0.TabStop = true;
            this.linkLabel_c_area_0.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"-1,-1\"}";
            this.linkLabel_c_area_0.Text = "不限";
            // linkLabel_c_price_sell_0
            this.linkLabel_c_price_sell_0.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_price_sell_0.AutoSize = true;
            this.linkLabel_c_price_sell_0.Location = new System.Drawing.Point(88, 160);
            this.linkLabel_c_price_sell_0.Name = "linkLabel_c_price_sell_0";
            this.linkLabel_c_price_sell_0.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_price_sell_0.TabIndex = 76;
            this.linkLabel_c_price_sell_0.TabStop = true;
            this.linkLabel_c_price_sell_0.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"-1,-1\"}";
            this.linkLabel_c_price_sell_0.Text = "不限";
            // linkLabel_c_price_rent_0
            this.linkLabel_c_price_rent_0.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_price_rent_0.AutoSize = true;
            this.linkLabel_c_price_rent_0.Location = new System.Drawing.Point(88, 125);
            this.linkLabel_c_price_rent_0.Name = "linkLabel_c_price_rent_0";
            this.linkLabel_c_price_rent_0.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_price_rent_0.TabIndex = 75;
            this.linkLabel_c_price_rent_0.TabStop = true;
            this.linkLabel_c_price_rent_0.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"-1,-1\"}";
            this.linkLabel_c_price_rent_0.Text = "不限";
            // panel_condition_selected
            this.panel_condition_selected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_condition_selected.Location = new System.Drawing.Point(3, 294);
            this.panel_condition_selected.Name = "panel_condition_selected";
            this.panel_condition_selected.Size = new System.Drawing.Size(1270, 39);
            this.panel_condition_selected.TabIndex = 74;
            // linkLabel_c_area_9
            this.linkLabel_c_area_9.AutoSize = true;
            this.linkLabel_c_area_9.Location = new System.Drawing.Point(818, 192);
            this.linkLabel_c_area_9.Name = "linkLabel_c_area_9";
            this.linkLabel_c_area_9.Size = new System.Drawing.Size(76, 15);
            this.linkLabel_c_area_9.TabIndex = 73;
            this.linkLabel_c_area_9.TabStop = true;
            this.linkLabel_c_area_9.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"300,-1\"}";
            this.linkLabel_c_area_9.Text = "300平以上";
            // linkLabel_c_area_8
            this.linkLabel_c_area_8.AutoSize = true;
            this.linkLabel_c_area_8.Location = new System.Drawing.Point(719, 192);
            this.linkLabel_c_area_8.Name = "linkLabel_c_area_8";
            this.linkLabel_c_area_8.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_area_8.TabIndex = 72;
            this.linkLabel_c_area_8.TabStop = true;
            this.linkLabel_c_area_8.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"200,300\"}";
            this.linkLabel_c_area_8.Text = "200-300平";
            // linkLabel_c_area_7
            this.linkLabel_c_area_7.AutoSize = true;
            this.linkLabel_c_area_7.Location = new System.Drawing.Point(635, 192);
            this.linkLabel_c_area_7.Name = "linkLabel_c_area_7";
            this.linkLabel_c_area_7.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_area_7.TabIndex = 71;
            this.linkLabel_c_area_7.TabStop = true;
            this.linkLabel_c_area_7.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"150,200\"}";
            this.linkLabel_c_area_7.Text = "150-200平";
            // linkLabel_c_area_6
            this.linkLabel_c_area_6.AutoSize = true;
            this.linkLabel_c_area_6.Location = new System.Drawing.Point(541, 192);
            this.linkLabel_c_area_6.Name = "linkLabel_c_area_6";
            this.linkLabel_c_area_6.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_area_6.TabIndex = 70;
            this.linkLabel_c_area_6.TabStop = true;
            this.linkLabel_c_area_6.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"130,150\"}";
            this.linkLabel_c_area_6.Text = "130-150平";
            // linkLabel_c_area_5
            this.linkLabel_c_area_5.AutoSize = true;
            this.linkLabel_c_area_5.Location = new System.Drawing.Point(450, 191);
            this.linkLabel_c_area_5.Name = "linkLabel_c_area_5";
            this.linkLabel_c_area_5.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_area_5.TabIndex = 69;
            this.linkLabel_c_area_5.TabStop = true;
            this.linkLabel_c_area_5.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"110,130\"}";
            this.linkLabel_c_area_5.Text = "110-130平";
            // linkLabel_c_area_4
            this.linkLabel_c_area_4.AutoSize = true;
            this.linkLabel_c_area_4.Location = new System.Drawing.Point(366, 192);
            this.linkLabel_c_area_4.Name = "linkLabel_c_area_4";
            this.linkLabel_c_area_4.Size = new System.Drawing.Size(70, 15);
            this.linkLabel_c_area_4.TabIndex = 68;
            this.linkLabel_c_area_4.TabStop = true;
            this.linkLabel_c_area_4.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"90,110\"}";
            this.linkLabel_c_area_4.Text = "90-110平";
            // linkLabel_c_area_3
            this.linkLabel_c_area_3.AutoSize = true;
            this.linkLabel_c_area_3.Location = new System.Drawing.Point(289, 192);
            this.linkLabel_c_area_3.Name = "linkLabel_c_area_3";
            this.linkLabel_c_area_3.Size = new System.Drawing.Size(62, 15);
            this.linkLabel_c_area_3.TabIndex = 67;
            this.linkLabel_c_area_3.TabStop = true;
            this.linkLabel_c_area_3.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"70,90\"}";
            this.linkLabel_c_area_3.Text = "70-90平";
            // linkLabel_c_price_sell_9
            this.linkLabel_c_price_sell_9.AutoSize = true;
            this.linkLabel_c_price_sell_9.Location = new System.Drawing.Point(807, 161);
            this.linkLabel_c_price_sell_9.Name = "linkLabel_c_price_sell_9";
            this.linkLabel_c_price_sell_9.Size = new System.Drawing.Size(76, 15);
            this.linkLabel_c_price_sell_9.TabIndex = 66;
            this.linkLabel_c_price_sell_9.TabStop = true;
            this.linkLabel_c_price_sell_9.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"500,-1\"}";
            this.linkLabel_c_price_sell_9.Text = "500万以上";
            // linkLabel_c_price_sell_8
            this.linkLabel_c_price_sell_8.AutoSize = true;
            this.linkLabel_c_price_sell_8.Location = new System.Drawing.Point(710, 161);
            this.linkLabel_c_price_sell_8.Name = "linkLabel_c_price_sell_8";
            this.linkLabel_c_price_sell_8.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_price_sell_8.TabIndex = 65;
            this.linkLabel_c_price_sell_8.TabStop = true;
            this.linkLabel_c_price_sell_8.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"300,500\"}";
            this.linkLabel_c_price_sell_8.Text = "300-500万";
            // linkLabel_c_price_sell_7
            this.linkLabel_c_price_sell_7.AutoSize = true;
            this.linkLabel_c_price_sell_7.Location = new System.Drawing.Point(619, 161);
            this.linkLabel_c_price_sell_7.Name = "linkLabel_c_price_sell_7";
            this.linkLabel_c_price_sell_7.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_price_sell_7.TabIndex = 64;
            this.linkLabel_c_price_sell_7.TabStop = true;
            this.linkLabel_c_price_sell_7.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"250,300\"}";
            this.linkLabel_c_price_sell_7.Text = "250-300万";
            // linkLabel_c_price_sell_6
            this.linkLabel_c_price_sell_6.AutoSize = true;
            this.linkLabel_c_price_sell_6.Location = new System.Drawing.Point(525, 162);
            this.linkLabel_c_price_sell_6.Name = "linkLabel_c_price_sell_6";
            this.linkLabel_c_price_sell_6.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_price_sell_6.TabIndex = 63;
            this.linkLabel_c_price_sell_6.TabStop = true;
            this.linkLabel_c_price_sell_6.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"200,250\"}";
            this.linkLabel_c_price_sell_6.Text = "200-250万";
            // linkLabel_c_price_sell_5
            this.linkLabel_c_price_sell_5.AutoSize = true;
            this.linkLabel_c_price_sell_5.Location = new System.Drawing.Point(434, 162);
            this.linkLabel_c_price_sell_5.Name = "linkLabel_c_price_sell_5";
            this.linkLabel_c_price_sell_5.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_price_sell_5.TabIndex = 62;
            this.linkLabel_c_price_sell_5.TabStop = true;
            this.linkLabel_c_price_sell_5.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"150,200\"}";
            this.linkLabel_c_price_sell_5.Text = "150-200万";
            // linkLabel_c_price_sell_4
            this.linkLabel_c_price_sell_4.AutoSize = true;
            this.linkLabel_c_price_sell_4.Location = new System.Drawing.Point(350, 161);
            this.linkLabel_c_price_sell_4.Name = "linkLabel_c_price_sell_4";
            this.linkLabel_c_price_sell_4.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_c_price_sell_4.TabIndex = 61;
            this.linkLabel_c_price_sell_4.TabStop = true;
            this.linkLabel_c_price_sell_4.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"100,150\"}";
            this.linkLabel_c_price_sell_4.Text = "100-150万";
            // linkLabel_c_price_sell_3
            this.linkLabel_c_price_sell_3.AutoSize = true;
            this.linkLabel_c_price_sell_3.Location = new System.Drawing.Point(272, 160);
            this.linkLabel_c_price_sell_3.Name = "linkLabel_c_price_sell_3";
            this.linkLabel_c_price_sell_3.Size = new System.Drawing.Size(70, 15);
            this.linkLabel_c_price_sell_3.TabIndex = 60;
            this.linkLabel_c_price_sell_3.TabStop = true;
            this.linkLabel_c_price_sell_3.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"80,100\"}";
            this.linkLabel_c_price_sell_3.Text = "80-100万";
            // cbox_c_year
            this.cbox_c_year.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_c_year.FormattingEnabled = true;
            this.cbox_c_year.Location = new System.Drawing.Point(674, 221);
            this.cbox_c_year.Name = "cbox_c_year";
            this.cbox_c_year.Size = new System.Drawing.Size(121, 23);
            this.cbox_c_year.TabIndex = 59;
            // cbox_c_website
            this.cbox_c_website.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_c_website.FormattingEnabled = true;
            this.cbox_c_website.Location = new System.Drawing.Point(542, 221);
            this.cbox_c_website.Name = "cbox_c_website";
            this.cbox_c_website.Size = new System.Drawing.Size(121, 23);
            this.cbox_c_website.TabIndex = 58;
            // cbox_c_fitment
            this.cbox_c_fitment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_c_fitment.FormattingEnabled = true;
            this.cbox_c_fitment.Items.AddRange(new object[] {
            "装修",
            "毛坯",
            "简单",
            "中装",
            "精装",
            "豪装"});
            this.cbox_c_fitment.Location = new System.Drawing.Point(443, 221);
            this.cbox_c_fitment.Name = "cbox_c_fitment";
            this.cbox_c_fitment.Size = new System.Drawing.Size(79, 23);
            this.cbox_c_fitment.TabIndex = 57;
            // cbox_c_floor
            this.cbox_c_floor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_c_floor.FormattingEnabled = true;
            this.cbox_c_floor.Items.AddRange(new object[] {
            "楼层",
            "1层",
            "2层",
            "3层",
            "4层",
            "5层",
            "5层以上"});
            this.cbox_c_floor.Location = new System.Drawing.Point(330, 221);
            this.cbox_c_floor.Name = "cbox_c_floor";
            this.cbox_c_floor.Size = new System.Drawing.Size(96, 23);
            this.cbox_c_floor.TabIndex = 56;
            // linkLabel_c_area_b_to_e
            this.linkLabel_c_area_b_to_e.AutoSize = true;
            this.linkLabel_c_area_b_to_e.Location = new System.Drawing.Point(972, 189);
            this.linkLabel_c_area_b_to_e.Name = "linkLabel_c_area_b_to_e";
            this.linkLabel_c_area_b_to_e.Size = new System.Drawing.Size(15, 15);
            this.linkLabel_c_area_b_to_e.TabIndex = 55;
            this.linkLabel_c_area_b_to_e.Text = "-";
            // button_c_area_saixuan
            this.button_c_area_saixuan.Location = new System.Drawing.Point(1068, 186);
            this.button_c_area_saixuan.Name = "button_c_area_saixuan";
            this.button_c_area_saixuan.Size = new System.Drawing.Size(50, 23);
            this.button_c_area_saixuan.TabIndex = 54;
            this.button_c_area_saixuan.Tag = "";
            this.button_c_area_saixuan.Text = "筛选";
            this.button_c_area_saixuan.UseVisualStyleBackColor = true;
            // tbox_c_area_end
            this.tbox_c_area_end.Location = new System.Drawing.Point(993, 185);
            this.tbox_c_area_end.Name = "tbox_c_area_end";
            this.tbox_c_area_end.Size = new System.Drawing.Size(60, 25);
            this.tbox_c_area_end.TabIndex = 53;
            // tbox_c_area_begin
            this.tbox_c_area_begin.Location = new System.Drawing.Point(906, 186);
            this.tbox_c_area_begin.Name = "tbox_c_area_begin";
            this.tbox_c_area_begin.Size = new System.Drawing.Size(60, 25);
            this.tbox_c_area_begin.TabIndex = 52;
            // linkLabel15
            this.linkLabel15.AutoSize = true;
            this.linkLabel15.Location = new System.Drawing.Point(873, 192);
            this.linkLabel15.Name = "linkLabel15";
            this.linkLabel15.Size = new System.Drawing.Size(0, 15);
            this.linkLabel15.TabIndex = 51;
            // linkLabel_c_area_2
            this.linkLabel_c_area_2.AutoSize = true;
            this.linkLabel_c_area_2.Location = new System.Drawing.Point(211, 192);
            this.linkLabel_c_area_2.Name = "linkLabel_c_area_2";
            this.linkLabel_c_area_2.Size = new System.Drawing.Size(62, 15);
            this.linkLabel_c_area_2.TabIndex = 44;
            this.linkLabel_c_area_2.TabStop = true;
            this.linkLabel_c_area_2.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"50,70\"}";
            this.linkLabel_c_area_2.Text = "50-70平";
            // linkLabel_c_area_1
            this.linkLabel_c_area_1.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_area_1.AutoSize = true;
            this.linkLabel_c_area_1.Location = new System.Drawing.Point(136, 192);
            this.linkLabel_c_area_1.Name = "linkLabel_c_area_1";
            this.linkLabel_c_area_1.Size = new System.Drawing.Size(68, 15);
            this.linkLabel_c_area_1.TabIndex = 43;
            this.linkLabel_c_area_1.TabStop = true;
            this.linkLabel_c_area_1.Tag = "{\"group\":\"BuildArea\", \"groupvalue\":\"0,50\"}";
            this.linkLabel_c_area_1.Text = "50平以下";
            // linkLabel_c_price_sell_b_to_e
            this.linkLabel_c_price_sell_b_to_e.AutoSize = true;
            this.linkLabel_c_price_sell_b_to_e.Location = new System.Drawing.Point(972, 157);
            this.linkLabel_c_price_sell_b_to_e.Name = "linkLabel_c_price_sell_b_to_e";
            this.linkLabel_c_price_sell_b_to_e.Size = new System.Drawing.Size(15, 15);
            this.linkLabel_c_price_sell_b_to_e.TabIndex = 42;
            this.linkLabel_c_price_sell_b_to_e.Text = "-";
            // button_c_price_sell_saixuan
            this.button_c_price_sell_saixuan.Location = new System.Drawing.Point(1068, 152);
            this.button_c_price_sell_saixuan.Name = "button_c_price_sell_saixuan";
            this.button_c_price_sell_saixuan.Size = new System.Drawing.Size(50, 23);
            this.button_c_price_sell_saixuan.TabIndex = 41;
            this.button_c_price_sell_saixuan.Tag = "";
            this.button_c_price_sell_saixuan.Text = "筛选";
            this.button_c_price_sell_saixuan.UseVisualStyleBackColor = true;
            // tbox_c_price_sell_end
            this.tbox_c_price_sell_end.Location = new System.Drawing.Point(993, 151);
            this.tbox_c_price_sell_end.Name = "tbox_c_price_sell_end";
            this.tbox_c_price_sell_end.Size = new System.Drawing.Size(60, 25);
            this.tbox_c_price_sell_end.TabIndex = 40;
            // tbox_c_price_sell_begin
            this.tbox_c_price_sell_begin.Location = new System.Drawing.Point(906, 152);
            this.tbox_c_price_sell_begin.Name = "tbox_c_price_sell_begin";
            this.tbox_c_price_sell_begin.Size = new System.Drawing.Size(60, 25);
            this.tbox_c_price_sell_begin.TabIndex = 39;
            // linkLabel_c_price_sell_2
            this.linkLabel_c_price_sell_2.AutoSize = true;
            this.linkLabel_c_price_sell_2.Location = new System.Drawing.Point(204, 160);
            this.linkLabel_c_price_sell_2.Name = "linkLabel_c_price_sell_2";
            this.linkLabel_c_price_sell_2.Size = new System.Drawing.Size(62, 15);
            this.linkLabel_c_price_sell_2.TabIndex = 31;
            this.linkLabel_c_price_sell_2.TabStop = true;
            this.linkLabel_c_price_sell_2.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"50,80\"}";
            this.linkLabel_c_price_sell_2.Text = "50-80万";
            // linkLabel_c_price_sell_1
            this.linkLabel_c_price_sell_1.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_price_sell_1.AutoSize = true;
            this.linkLabel_c_price_sell_1.Location = new System.Drawing.Point(136, 160);
            this.linkLabel_c_price_sell_1.Name = "linkLabel_c_price_sell_1";
            this.linkLabel_c_price_sell_1.Size = new System.Drawing.Size(68, 15);
            this.linkLabel_c_price_sell_1.TabIndex = 30;
            this.linkLabel_c_price_sell_1.TabStop = true;
            this.linkLabel_c_price_sell_1.Tag = "{\"group\":\"SellPrice\", \"groupvalue\":\"0,50\"}";
            this.linkLabel_c_price_sell_1.Text = "50万以下";
            // linkLabel_c_price_rent_8
            this.linkLabel_c_price_rent_8.AutoSize = true;
            this.linkLabel_c_price_rent_8.Location = new System.Drawing.Point(775, 125);
            this.linkLabel_c_price_rent_8.Name = "linkLabel_c_price_rent_8";
            this.linkLabel_c_price_rent_8.Size = new System.Drawing.Size(77, 15);
            this.linkLabel_c_price_rent_8.TabIndex = 29;
            this.linkLabel_c_price_rent_8.TabStop = true;
            this.linkLabel_c_price_rent_8.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"10000,-1\"}";
            this.linkLabel_c_price_rent_8.Text = "10000以上";
            // linkLabel_c_price_rent_7
            this.linkLabel_c_price_rent_7.AutoSize = true;
            this.linkLabel_c_price_rent_7.Location = new System.Drawing.Point(674, 124);
            this.linkLabel_c_price_rent_7.Name = "linkLabel_c_price_rent_7";
            this.linkLabel_c_price_rent_7.Size = new System.Drawing.Size(87, 15);
            this.linkLabel_c_price_rent_7.TabIndex = 28;
            this.linkLabel_c_price_rent_7.TabStop = true;
            this.linkLabel_c_price_rent_7.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"8000,10000\"}";
            this.linkLabel_c_price_rent_7.Text = "8000-10000";
            // linkLabel_c_price_rent_6
            this.linkLabel_c_price_rent_6.AutoSize = true;
            this.linkLabel_c_price_rent_6.Location = new System.Drawing.Point(578, 124);
            this.linkLabel_c_price_rent_6.Name = "linkLabel_c_price_rent_6";
            this.linkLabel_c_price_rent_6.Size = new System.Drawing.Size(79, 15);
            this.linkLabel_c_price_rent_6.TabIndex = 27;
            this.linkLabel_c_price_rent_6.TabStop = true;
            this.linkLabel_c_price_rent_6.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"5000,8000\"}";
            this.linkLabel_c_price_rent_6.Text = "5000-8000";
            // linkLabel_c_price_rent_5
            this.linkLabel_c_price_rent_5.AutoSize = true;
            this.linkLabel_c_price_rent_5.Location = new System.Drawing.Point(482, 124);
            this.linkLabel_c_price_rent_5.Name = "linkLabel_c_price_rent_5";
            this.linkLabel_c_price_rent_5.Size = new System.Drawing.Size(79, 15);
            this.linkLabel_c_price_rent_5.TabIndex = 26;
            this.linkLabel_c_price_rent_5.TabStop = true;
            this.linkLabel_c_price_rent_5.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"3000,5000\"}";
            this.linkLabel_c_price_rent_5.Text = "3000-5000";
            // linkLabel_c_price_rent_4
            this.linkLabel_c_price_rent_4.AutoSize = true;
            this.linkLabel_c_price_rent_4.Location = new System.Drawing.Point(386, 125);
            this.linkLabel_c_price_rent_4.Name = "linkLabel_c_price_rent_4";
            this.linkLabel_c_price_rent_4.Size = new System.Drawing.Size(79, 15);
            this.linkLabel_c_price_rent_4.TabIndex = 25;
            this.linkLabel_c_price_rent_4.TabStop = true;
            this.linkLabel_c_price_rent_4.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"2000,3000\"}";
            this.linkLabel_c_price_rent_4.Text = "2000-3000";
            // linkLabel_c_price_rent_b_to_e
            this.linkLabel_c_price_rent_b_to_e.AutoSize = true;
            this.linkLabel_c_price_rent_b_to_e.Location = new System.Drawing.Point(939, 124);
            this.linkLabel_c_price_rent_b_to_e.Name = "linkLabel_c_price_rent_b_to_e";
            this.linkLabel_c_price_rent_b_to_e.Size = new System.Drawing.Size(15, 15);
            this.linkLabel_c_price_rent_b_to_e.TabIndex = 24;
            this.linkLabel_c_price_rent_b_to_e.Text = "-";
            // button_c_search
            this.button_c_search.Location = new System.Drawing.Point(350, 254);
            this.button_c_search.Name = "button_c_search";
            this.button_c_search.Size = new System.Drawing.Size(50, 25);
            this.button_c_search.TabIndex = 23;
            this.button_c_search.Text = "搜索";
            this.button_c_search.UseVisualStyleBackColor = true;
            // cbox_c_room
            this.cbox_c_room.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_c_room.FormattingEnabled = true;
            this.cbox_c_room.Items.AddRange(new object[] {
            "房型",
            "1室",
            "2室",
            "3室",
            "4室",
            "5室",
            "5室以上"});
            this.cbox_c_room.Location = new System.Drawing.Point(218, 221);
            this.cbox_c_room.Name = "cbox_c_room";
            this.cbox_c_room.Size = new System.Drawing.Size(94, 23);
            this.cbox_c_room.TabIndex = 22;
            // textBox_c_keyword
            this.textBox_c_keyword.Location = new System.Drawing.Point(91, 254);
            this.textBox_c_keyword.Name = "textBox_c_keyword";
            this.textBox_c_keyword.Size = new System.Drawing.Size(248, 25);
            this.textBox_c_keyword.TabIndex = 21;
            // cbox_c_subType
            this.cbox_c_subType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_c_subType.FormattingEnabled = true;
            this.cbox_c_subType.Items.AddRange(new object[] {
            "房源类型",
            "住宅",
            "商铺",
            "写字楼"});
            this.cbox_c_subType.Location = new System.Drawing.Point(91, 221);
            this.cbox_c_subType.Name = "cbox_c_subType";
            this.cbox_c_subType.Size = new System.Drawing.Size(111, 23);
            this.cbox_c_subType.TabIndex = 20;
            // button_c_price_rent_saixuan
            this.button_c_price_rent_saixuan.Location = new System.Drawing.Point(1035, 119);
            this.button_c_price_rent_saixuan.Name = "button_c_price_rent_saixuan";
            this.button_c_price_rent_saixuan.Size = new System.Drawing.Size(50, 23);
            this.button_c_price_rent_saixuan.TabIndex = 19;
            this.button_c_price_rent_saixuan.Tag = "";
            this.button_c_price_rent_saixuan.Text = "筛选";
            this.button_c_price_rent_saixuan.UseVisualStyleBackColor = true;
            // tbox_c_price_rent_end
            this.tbox_c_price_rent_end.Location = new System.Drawing.Point(960, 118);
            this.tbox_c_price_rent_end.Name = "tbox_c_price_rent_end";
            this.tbox_c_price_rent_end.Size = new System.Drawing.Size(60, 25);
            this.tbox_c_price_rent_end.TabIndex = 18;
            // tbox_c_price_rent_begin
            this.tbox_c_price_rent_begin.Location = new System.Drawing.Point(873, 119);
            this.tbox_c_price_rent_begin.Name = "tbox_c_price_rent_begin";
            this.tbox_c_price_rent_begin.Size = new System.Drawing.Size(60, 25);
            this.tbox_c_price_rent_begin.TabIndex = 17;
            // linkLabel_c_price_rent_3
            this.linkLabel_c_price_rent_3.AutoSize = true;
            this.linkLabel_c_price_rent_3.Location = new System.Drawing.Point(291, 125);
            this.linkLabel_c_price_rent_3.Name = "linkLabel_c_price_rent_3";
            this.linkLabel_c_price_rent_3.Size = new System.Drawing.Size(79, 15);
            this.linkLabel_c_price_rent_3.TabIndex = 15;
            this.linkLabel_c_price_rent_3.TabStop = true;
            this.linkLabel_c_price_rent_3.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"1000,2000\"}";
            this.linkLabel_c_price_rent_3.Text = "1000-2000";
            // linkLabel_c_price_rent_2
            this.linkLabel_c_price_rent_2.AutoSize = true;
            this.linkLabel_c_price_rent_2.Location = new System.Drawing.Point(204, 125);
            this.linkLabel_c_price_rent_2.Name = "linkLabel_c_price_rent_2";
            this.linkLabel_c_price_rent_2.Size = new System.Drawing.Size(71, 15);
            this.linkLabel_c_price_rent_2.TabIndex = 14;
            this.linkLabel_c_price_rent_2.TabStop = true;
            this.linkLabel_c_price_rent_2.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"500,1000\"}";
            this.linkLabel_c_price_rent_2.Text = "500-1000";
            // linkLabel_c_price_rent_1
            this.linkLabel_c_price_rent_1.ActiveLinkColor = System.Drawing.Color.Orange;
            this.linkLabel_c_price_rent_1.AutoSize = true;
            this.linkLabel_c_price_rent_1.Location = new System.Drawing.Point(137, 125);
            this.linkLabel_c_price_rent_1.Name = "linkLabel_c_price_rent_1";
            this.linkLabel_c_price_rent_1.Size = new System.Drawing.Size(61, 15);
            this.linkLabel_c_price_rent_1.TabIndex = 13;
            this.linkLabel_c_price_rent_1.TabStop = true;
            this.linkLabel_c_price_rent_1.Tag = "{\"group\":\"RentPrice\", \"groupvalue\":\"0,500\"}";
            this.linkLabel_c_price_rent_1.Text = "500以下";
            // linkLabel_c_ref
            this.linkLabel_c_ref.AutoSize = true;
            this.linkLabel_c_ref.LinkColor = System.Drawing.Color.Red;
            this.linkLabel_c_ref.Location = new System.Drawing.Point(347, 20);
            this.linkLabel_c_ref.Name = "linkLabel_c_ref";
            this.linkLabel_c_ref.Size = new System.Drawing.Size(67, 15);
            this.linkLabel_c_ref.TabIndex = 12;
            this.linkLabel_c_ref.TabStop = true;
            this.linkLabel_c_ref.Tag = "{\"group\":\"Ref\", \"groupvalue\":\"\"}";
            this.linkLabel_c_ref.Text = "立即刷新";
            // linkLabel_c_spiderType_toBuy
            this.linkLabel_c_spiderType_toBuy.AutoSize = true;
            this.linkLabel_c_spiderType_toBuy.Location = new System.Drawing.Point(275, 20);
            this.linkLabel_c_spiderType_toBuy.Name = "linkLabel_c_spiderType_toBuy";
            this.linkLabel_c_spiderType_toBuy.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_spiderType_toBuy.TabIndex = 11;
            this.linkLabel_c_spiderType_toBuy.TabStop = true;
            this.linkLabel_c_spiderType_toBuy.Tag = "{\"group\":\"SpiderType\", \"groupvalue\":\"8\"}";
            this.linkLabel_c_spiderType_toBuy.Text = "求购";
            // linkLabel_c_spiderType_toHire
            this.linkLabel_c_spiderType_toHire.AutoSize = true;
            this.linkLabel_c_spiderType_toHire.Location = new System.Drawing.Point(215, 20);
            this.linkLabel_c_spiderType_toHire.Name = "linkLabel_c_spiderType_toHire";
            this.linkLabel_c_spiderType_toHire.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_spiderType_toHire.TabIndex = 10;
            this.linkLabel_c_spiderType_toHire.TabStop = true;
            this.linkLabel_c_spiderType_toHire.Tag = "{\"group\":\"SpiderType\", \"groupvalue\":\"4\"}";
            this.linkLabel_c_spiderType_toHire.Text = "求租";
            // linkLabel_c_spiderType_sell
            this.linkLabel_c_spiderType_sell.AutoSize = true;
            this.linkLabel_c_spiderType_sell.Location = new System.Drawing.Point(155, 20);
            this.linkLabel_c_spiderType_sell.Name = "linkLabel_c_spiderType_sell";
            this.linkLabel_c_spiderType_sell.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_spiderType_sell.TabIndex = 9;
            this.linkLabel_c_spiderType_sell.TabStop = true;
            this.linkLabel_c_spiderType_sell.Tag = "{\"group\":\"SpiderType\", \"groupvalue\":\"2\"}";
            this.linkLabel_c_spiderType_sell.Text = "出售";
            // linkLabel_c_spiderType_rent
            this.linkLabel_c_spiderType_rent.AutoSize = true;
            this.linkLabel_c_spiderType_rent.Location = new System.Drawing.Point(97, 20);
            this.linkLabel_c_spiderType_rent.Name = "linkLabel_c_spiderType_rent";
            this.linkLabel_c_spiderType_rent.Size = new System.Drawing.Size(37, 15);
            this.linkLabel_c_spiderType_rent.TabIndex = 8;
            this.linkLabel_c_spiderType_rent.TabStop = true;
            this.linkLabel_c_spiderType_rent.Tag = "{\"group\":\"SpiderType\", \"groupvalue\":\"1\"}";
            this.linkLabel_c_spiderType_rent.Text = "出租";
            // label_c_Search
            this.label_c_Search.AutoSize = true;
            this.label_c_Search.Location = new System.Drawing.Point(27, 257);
            this.label_c_Search.Name = "label_c_Search";
            this.label_c_Search.Size = new System.Drawing.Size(45, 15);
            this.label_c_Search.TabIndex = 6;
            this.label_c_Search.Text = "搜索:";
            // label_c_Other
            this.label_c_Other.AutoSize = true;
            this.label_c_Other.Location = new System.Drawing.Point(27, 224);
            this.label_c_Other.Name = "label_c_Other";
            this.label_c_Other.Size = new System.Drawing.Size(45, 15);
            this.label_c_Other.TabIndex = 5;
            this.label_c_Other.Text = "其它:";
            // label_c_Area
            this.label_c_Area.AutoSize = true;
            this.label_c_Area.Location = new System.Drawing.Point(27, 192);
            this.label_c_Area.Name = "label_c_Area";
            this.label_c_Area.Size = new System.Drawing.Size(45, 15);
            this.label_c_Area.TabIndex = 4;
            this.label_c_Area.Text = "面积:";
            // label_c_Price_Sell
            this.label_c_Price_Sell.AutoSize = true;
            this.label_c_Price_Sell.Location = new System.Drawing.Point(27, 160);
            this.label_c_Price_Sell.Name = "label_c_Price_Sell";
            this.label_c_Price_Sell.Size = new System.Drawing.Size(45, 15);
            this.label_c_Price_Sell.TabIndex = 3;
            this.label_c_Price_Sell.Text = "售价:";
            // label_c_Price_Rent
            this.label_c_Price_Rent.AutoSize = true;
            this.label_c_Price_Rent.Location = new System.Drawing.Point(27, 125);
            this.label_c_Price_Rent.Name = "label_c_Price_Rent";
            this.label_c_Price_Rent.Size = new System.Drawing.Size(45, 15);
            this.label_c_Price_Rent.TabIndex = 2;
            this.label_c_Price_Rent.Text = "租金:";
            // label_c_Wymc
            this.label_c_Wymc.AutoSize = true;
            this.label_c_Wymc.Location = new System.Drawing.Point(27, 51);
            this.label_c_Wymc.Name = "label_c_Wymc";
            this.label_c_Wymc.Size = new System.Drawing.Size(45, 15);
            this.label_c_Wymc.TabIndex = 1;
            this.label_c_Wymc.Text = "区域:";
            // label_c_SpiderType
            this.label_c_SpiderType.AutoSize = true;
            this.label_c_SpiderType.Location = new System.Drawing.Point(27, 20);
            this.label_c_SpiderType.Name = "label_c_SpiderType";
            this.label_c_SpiderType.Size = new System.Drawing.Size(45, 15);
            this.label_c_SpiderType.TabIndex = 0;
            this.label_c_SpiderType.Text = "类型:";
            // linkLabel_ExportCurrPageObletixData
            this.linkLabel_ExportCurrPageObletixData.AutoSize = true;
            this.linkLabel_ExportCurrPageObletixData.Location = new System.Drawing.Point(440, 20);
            this.linkLabel_ExportCurrPageObletixData.Name = "linkLabel_ExportCurrPageObletixData";
            this.linkLabel_ExportCurrPageObletixData.Size = new System.Drawing.Size(112, 15);
            this.linkLabel_ExportCurrPageObletixData.TabIndex = 83;
            this.linkLabel_ExportCurrPageObletixData.TabStop = true;
            this.linkLabel_ExportCurrPageObletixData.Tag = "";
            this.linkLabel_ExportCurrPageObletixData.Text = "导出当前页房源";
            this.linkLabel_ExportCurrPageObletixData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ExportCurrPageObletixData_LinkClicked);
            // ObletixSVHouseListForm3
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1302, 934);
            this.Controls.Add(this.mainPanel);
            this.Name = "ObletixSVHouseListForm3";
            this.Text = "ObletixSVHouseListForm3";
            this.pnlWaiting.ResumeLayout(false);
            this.pnlWaiting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaiting)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.panel_page.ResumeLayout(false);
            this.panel_Data.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel_condition.ResumeLayout(false);
            this.panel_condition.PerformLayout();
            this.panel_c_common.ResumeLayout(false);
            this.panel_c_common.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Exposes the root panel so a host can place the form's content inside its own layout,
        /// since the form is not top-level.
        /// </summary>
        public Panel MainPanel
        {
            get { return this.mainPanel; }
        }


        /// <summary>
        /// Order matters here. _condition and its UI must exist before BindSytle registers rows
        /// through it. BindConditionTag must turn tags into ConditionGroup objects before any click
        /// reads them. The combo boxes are preset through the "off"/"on" tag switch so that no
        /// handler fires during setup. The final refresh click performs the first layout and load.
        /// </summary>
        public ObletixSVHouseListForm3(Control invokeControl)
        {
            this.InitializeComponent();
            // Subscribes to a static notification about new listings. The handler colours the
            // matching type links red.
            PSVNewHouseData.PSVNewHouseDataPageAlertHandler += PSVNewHouseDataChange;
            // With no border and TopLevel set to false, the form can be embedded as a child
            // control of another window.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.TopLevel = false;
            this.pnlWaiting.Visible = false;
            this.pbWaiting.Image = ResourceManager.GetImage("Images.Loading.gif");
            _cityItem = HouseCommon.CityManager.Instance.GetCityItem(HouseGlobal.CurrentUser.City);

            _invokeControl = invokeControl;
            this.img_baidu_s = WebInfoExtracterResourceManager.GetImage("baidu_s.png");
            // Scales the icon to fit within 18x18 while keeping its aspect ratio; see resizeImage.
            this.img_baidu_s = resizeImage(img_baidu_s, new Size(18, 18));


            // Data is created and its grid configured before the pager handler is attached. Any
            // page change then finds the grid ready.
            _data = new Data();
            _data.Form = this;
            _data.InitDataGridView();

            pager.PageIndexChanged += pager_PageIndexChanged;

            _condition = new Condition();
            _condition.Form = this;
            // ConditionUI receives the filter panel and the selected-conditions panel. It
            // positions controls and draws chips inside them.
            _condition.UI = new ConditionUI(_condition, this.panel_condition, this.panel_condition_selected);

            BindSytle();
            BindConditionTag();
            BindConditionEvent();
            BindCondtionControlDefaule();

            // The refresh link changes nothing in the search argument. Clicking it only runs the
            // common tail of ControlClick: layout, chips and the first data load.
            _condition.ControlClick(this.linkLabel_c_ref);
            // Gives the pager a white background (0xffffff as RGB), matching the surrounding
            // panels.
            this.pager.SetBackColor(0xffffff);

        }


        /// <summary>
        /// Holds the search state for one form. In SearchArg, -1 means "no filter" for the numeric
        /// fields and an empty string means the same for the text fields. ConditionServer stays
        /// null until the first successful condition download.
        /// </summary>
        private class Condition
        {
            public ObletixSVHouseListForm3 Form;
            public ObletixSearchArg SearchArg;
            public ConditionUI UI;
            /// <summary>
            /// Lists downloaded from the server (regions, websites, years). They are filled once by
            /// LoadServerCondition.
            /// </summary>
            public ConditionServer ConditionServer;


            /// <summary>
            /// The initial SpiderType of 1 matches the groupvalue on linkLabel_c_spiderType_rent,
            /// which BindCondtionControlDefaule shows as selected. Each page asks for 30 rows.
            /// </summary>
            public Condition()
            {
                SearchArg = new ObletixSearchArg();
                SearchArg.SpiderType = 1;
                SearchArg.SubType = -1;
                SearchArg.Room = -1;
                SearchArg.Floor = -1;
                SearchArg.Fitment = -1;
                SearchArg.Year = -1;
                SearchArg.Price_B = -1;
                SearchArg.Price_E = -1;
                SearchArg.BuileArea_B = -1;
                SearchArg.BuileArea_E = -1;
                SearchArg.PageIndex = 1;
                SearchArg.PageSize = 30;

            }

            /// <summary>
            /// Every filter interaction ends up here. The method first updates SearchArg according
            /// to the kind of control clicked. It then re-lays out the rows, rebuilds the chips and
            /// reloads. The refresh link skips the update step. Invalid custom ranges and an empty
            /// keyword return early, so no layout or reload happens for them.
            /// </summary>
            public void ControlClick(Control control)
            {
                if (control.Name == Form.linkLabel_c_ref.Name)
                {
                }
                else
                {
                    // The result is a ConditionGroup only for links whose Tag was converted.
                    // Buttons keep an empty-string Tag, combo boxes hold "on"/"off" and the pager
                    // has none, so cade is null for all of them. It is read only in the LinkLabel
                    // branch.
                    var cade = ConditionGroup.Create(control);
                    // Any new condition restarts at page 1. The Pager branch below overwrites this
                    // value with the chosen page.
                    this.SearchArg.PageIndex = 1;
                    if (control is LinkLabel)
                    {
                        var linkLabel = control as LinkLabel;
                        int b = 0, e = 0;
                        // The groupvalue is parsed as "begin,end". For example, "300,-1" gives
                        // b=300 and e=-1, while "-1,-1" gives -1 for both, meaning no bound. Empty
                        // values from the Wymc and Common links leave both at 0, and those cases
                        // ignore b and e.
                        var cadeValueSplit = cade.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (cadeValueSplit.Length > 0) int.TryParse(cadeValueSplit[0], out b);
                        if (cadeValueSplit.Length > 1) int.TryParse(cadeValueSplit[1], out e);

                        switch (cade.Name)
                        {
                            // Switching type clears the price range, because rent prices are shown
                            // in 元 and sale prices in 万. The "不限" link of whichever price row will
                            // be visible is then reselected.
                            case "SpiderType":
                                this.SearchArg.SpiderType = b;
                                this.SearchArg.Price_B = -1;
                                this.SearchArg.Price_E = -1;
                                if (SearchArg.SpiderType == (int)SpiderType.租房_个人房源
                                   || SearchArg.SpiderType == (int)SpiderType.求租_个人房源)
                                {
                                    this.UI.SelectLinkLabelGroup(Form.linkLabel_c_price_rent_0);
                                }
                                else
                                {
                                    this.UI.SelectLinkLabelGroup(Form.linkLabel_c_price_sell_0);
                                }
                                // SetCLinkLabelSelected keeps a red link colour, so this explicit
                                // white is the only step that clears the new-data highlight set by
                                // PSVNewHouseDataChange.
                                linkLabel.LinkColor = System.Drawing.Color.White;
                                PSVNewHouseData.Viewed((SpiderType)this.SearchArg.SpiderType);
                                break;
                            case "Wymc":
                                this.SearchArg.Wymc = cade.Value;
                                // Rebuilds the sub-region row for the newly chosen region; an
                                // empty region leaves that row empty.
                                this.Form.BindConditionWymcCommon();
                                break;
                            case "Common":
                                this.SearchArg.Common = cade.Value;
                                break;
                            // Both price groups write the same Price_B and Price_E fields. Which
                            // row is shown, and which unit appears on the chip, is decided by
                            // SpiderType.
                            case "RentPrice":
                            case "SellPrice":
                                this.SearchArg.Price_B = b;
                                this.SearchArg.Price_E = e;
                                break;
                            case "BuildArea":
                                this.SearchArg.BuileArea_B = b;
                                this.SearchArg.BuileArea_E = e;
                                break;
                        }

                        // Marks the clicked link as selected and every other link of the same
                        // group as unselected.
                        this.UI.SelectLinkLabelGroup(linkLabel);
                    }
                    else if (control is Button)
                    {
                        int b = 0, e = 0;
                        // TryParse leaves 0 when the text is not a number. Example: begin "2000"
                        // and end "" give Price_B=2000 and Price_E=0, and the chip reads
                        // "2000元以上". When both values are 0 or less, nothing changes and no reload
                        // happens.
                        if (control.Name == Form.button_c_price_rent_saixuan.Name)
                        {
                            int.TryParse(Form.tbox_c_price_rent_begin.Text, out b);
                            int.TryParse(Form.tbox_c_price_rent_end.Text, out e);
                            if (b <= 0 && e <= 0)
                            {
                                return;
                            }
                            this.SearchArg.Price_B = b;
                            this.SearchArg.Price_E = e;
                            // The custom range matches no preset, so the hidden "_00" link is
                            // selected. This clears the highlight from all visible rent links.
                            this.UI.SelectLinkLabelGroup(Form.linkLabel_c_price_rent_00);
                        }
                        else if (control.Name == Form.button_c_price_sell_saixuan.Name)
                        {
                            int.TryParse(Form.tbox_c_price_sell_begin.Text, out b);
                            int.TryParse(Form.tbox_c_price_sell_end.Text, out e);
                            if (b <= 0 && e <= 0)
                            {
                                return;
                            }
                            this.SearchArg.Price_B = b;
                            this.SearchArg.Price_E = e;
                            this.UI.SelectLinkLabelGroup(Form.linkLabel_c_price_sell_00);
                        }
                        else if (control.Name == Form.button_c_area_saixuan.Name)
                        {
                            int.TryParse(Form.tbox_c_area_begin.Text, out b);
                            int.TryParse(Form.tbox_c_area_end.Text, out e);
                            if (b <= 0 && e <= 0)
                            {
                                return;
                            }
                            this.SearchArg.BuileArea_B = b;
                            this.SearchArg.BuileArea_E = e;
                            this.UI.SelectLinkLabelGroup(Form.linkLabel_c_area_00);
                        }
                        else if (control.Name == Form.button_c_search.Name)
                        {
                            // An empty keyword is ignored. The keyword is removed only through its
                            // chip, which clears SearchArg.Keyword directly.
                            if (string.IsNullOrEmpty(Form.textBox_c_keyword.Text))
                            {
                                return;
                            }
                            this.SearchArg.Keyword = Form.textBox_c_keyword.Text;
                        }
                    }
                    else if (control is ComboBox)
                    {

                        if (control.Name == Form.cbox_c_subType.Name)
                        {
                            this.SearchArg.SubType = Form.GetCboxSubType();
                        }
                        else if (control.Name == Form.cbox_c_room.Name)
                        {
                            // The key is the room count index, or -1 for the placeholder. For the
                            // last item the value is ">"; see GetCboxRoom.
                            var kvp = Form.GetCboxRoom();
                            this.SearchArg.Room = kvp.Key;
                            this.SearchArg.RoomOper = kvp.Value;
                        }
                        else if (control.Name == Form.cbox_c_floor.Name)
                        {
                            var kvp = Form.GetCboxFloor();
                            this.SearchArg.Floor = kvp.Key;
                            this.SearchArg.FloormOper = kvp.Value;
                        }
                        else if (control.Name == Form.cbox_c_fitment.Name)
                        {
                            this.SearchArg.Fitment = Form.GetCboxFitment();
                        }
                        else if (control.Name == Form.cbox_c_website.Name)
                        {
                            // The placeholder item added by BindCboxWebsite has an empty Value,
                            // which means no website filter.
                            this.SearchArg.WebsiteKey = ((ComboboxItem)Form.cbox_c_website.SelectedItem).Value;
                        }
                        else if (control.Name == Form.cbox_c_year.Name)
                        {
                            // Year values are the server's hashtable keys and must parse as
                            // integers.
                            this.SearchArg.Year = int.Parse(((ComboboxItem)Form.cbox_c_year.SelectedItem).Value);
                        }
                    }
                    else if (control is Pager)
                    {
                        // Takes the page the user chose in the pager, replacing the reset to 1
                        // made above.
                        this.SearchArg.PageIndex = Form.pager.PageIndex;
                    }
                }
                // These three calls run for every path that did not return early. Layout comes
                // before the chips because the chips read values that were just set.
                this.UI.SetLayout();
                this.UI.SetSelectedPanel();
                Form.LoadData();
            }

            /// <summary>
            /// Builds combo items sorted by integer key in descending order, using an insertion
            /// sort. Example: keys arriving as 1, 3, 2 give [1], then 3 is inserted before 1 to
            /// give [3,1], then 2 is inserted before 1 to give [3,2,1]. A key that is not an
            /// integer throws.
            /// </summary>
            private List<ComboboxItem> CreateComboboxItemList(Hashtable table)
            {
                List<ComboboxItem> list = new List<ComboboxItem>();
                foreach (DictionaryEntry de in table)
                {
                    var u = new ComboboxItem()
                    {
                        Text = de.Value.ToString(),
                        Value = de.Key.ToString()
                    };

                    int index = list.Count;
                    int key = int.Parse(de.Key.ToString());
                    // The first existing item with a smaller key marks the insertion point. If
                    // there is none, the item is appended at the end.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (key > int.Parse(list[i].Value))
                        {
                            index = i;
                            break;
                        }
                    }

                    list.Insert(index, u);
                }
                return list;
            }

            /// <summary>
            /// Runs on the worker thread inside LoadData. The download happens only while
            /// ConditionServer is null. An empty response returns before the object is created, so
            /// the next load tries again.
            /// </summary>
            public void LoadServerCondition()
            {
                if (this.ConditionServer == null)
                {
                    var table = CallServer.GetCondition();
                    if (table.Count == 0) return;

                    this.ConditionServer = new ConditionServer();

                    // Maps each region name to its list of sub-region names. A null list still
                    // produces an empty entry, so the region link is created but has no sub-row.
                    var wymcCommon = (Hashtable)table["WymcCommon"];
                    foreach (string key in wymcCommon.Keys)
                    {
                        this.ConditionServer.WymcCommonDic[key] = new List<string>();
                        var list = (ArrayList)wymcCommon[key];
                        if (list == null) continue;
                        foreach (var o in list)
                        {
                            this.ConditionServer.WymcCommonDic[key].Add(o.ToString());
                        }
                    }

                    // Website items keep the hashtable's enumeration order; unlike the year lists,
                    // they are not sorted.
                    var website = (Hashtable)table["Website"];
                    foreach (DictionaryEntry de in website)
                    {
                        this.ConditionServer.WebsiteList.Add(new ComboboxItem()
                        {
                            Text = de.Value.ToString(),
                            Value = de.Key.ToString()
                        });
                    }

                    this.ConditionServer.YearRentList = CreateComboboxItemList((Hashtable)table["YearRent"]);
                    this.ConditionServer.YearSellList = CreateComboboxItemList((Hashtable)table["YearSell"]);
                    this.ConditionServer.YearToHireList = CreateComboboxItemList((Hashtable)table["YearToHire"]);
                    this.ConditionServer.YearToBuyList = CreateComboboxItemList((Hashtable)table["YearToBuy"]);

                    // The new links and combo items must be created on the UI thread. SetLayout
                    // then gives the freshly added region links their positions.
                    Form._invokeControl.Invoke(new MethodInvoker(() =>
                    {
                        Form.BindConditionWymc();
                        Form.BindCboxWebsite();
                        Form.BindCboxYear();
                        this.UI.SetLayout();
                    }));
                }
            }
        }

        /// <summary>
        /// Positions the filter controls row by row and draws the selected-condition chips. Rows
        /// maps each row name to its controls in left-to-right order. The group names stored in the
        /// link tags must match these row names, because SelectLinkLabelGroup looks the row up by
        /// group name.
        /// </summary>
        private class ConditionUI
        {
            public static string RowName_SpiderType = "SpiderType";
            public static string RowName_Wync = "Wymc";
            public static string RowName_Common = "Common";
            public static string RowName_RentPrice = "RentPrice";
            public static string RowName_SellPrice = "SellPrice";
            public static string RowName_BuildArea = "BuildArea";
            public static string RowName_Other = "Other";
            public static string RowName_SearchKeyword = "SearchKeyword";

            /// <summary>
            /// LeftDefault1 is the gap after a row's caption; LeftDefault2 is the gap between
            /// options within a row.
            /// </summary>
            public static int LeftDefault1 = 10;
            public static int LeftDefault2 = 5;

            /// <summary>
            /// Top-left corner of the first row inside panel_condition. Each layout pass starts
            /// again from here.
            /// </summary>
            private static Point _StartPoint = new Point(10, 10);
            /// <summary>
            /// Filled by BindSytle, BindConditionWymc and BindConditionWymcCommon. Every row except
            /// Common must exist before SetLayout runs.
            /// </summary>
            public Dictionary<string, List<ConditionUIRowItem>> Rows = new Dictionary<string, List<ConditionUIRowItem>>();
            Condition _condition;
            Panel _parentPanel;
            Panel _selectedPanel;


            public ConditionUI(Condition condition, Panel parentPanel, Panel selectedPanel)
            {
                this._condition = condition;
                this._parentPanel = parentPanel;
                this._selectedPanel = selectedPanel;

            }

            /// <summary>
            /// Empties only the layout list. Removing the controls from the panel is left to
            /// ClearPanelCommonControls.
            /// </summary>
            public void ClearRow(string rowName)
            {
                if (Rows.ContainsKey(rowName))
                {
                    Rows[rowName].Clear();
                }
            }

            /// <summary>
            /// Creates the row on first use. Append order becomes on-screen order, and adding the
            /// same control twice is not prevented.
            /// </summary>
            public void AppendControl(string rowName, ConditionUIRowItem item)
            {
                if (!Rows.ContainsKey(rowName))
                {
                    Rows[rowName] = new List<ConditionUIRowItem>();
                }
                Rows[rowName].Add(item);
            }

            #region 排版

            /// <summary>
            /// Positions the rows, stretches the chip panel, and then sizes the outer panel from
            /// the position of the last row.
            /// </summary>
            public void SetLayout()
            {
                SetConditionControlLayout();
                SetSelectedPanelLayout();
                SetParntPanel();
            }

            /// <summary>
            /// Both price rows are hidden first. Laying out a row makes its controls visible, so
            /// only the row matching the current type reappears. Each fixed row sits 25 px below
            /// the previous one; the sub-region block takes its own height.
            /// </summary>
            private void SetConditionControlLayout()
            {
                foreach (var u in Rows[ConditionUI.RowName_RentPrice])
                {
                    var item = u;
                    item.Control.Visible = false;
                }

                foreach (var u in Rows[ConditionUI.RowName_SellPrice])
                {
                    var item = u;
                    item.Control.Visible = false;
                }

                var startPoint = _StartPoint;

                SetConditionRowControlLayout(ConditionUI.RowName_SpiderType, ref startPoint);
                SetConditionRowControlLayout(ConditionUI.RowName_Wync, ref startPoint);
                SetConditionCommonControlLayout(ref startPoint);

                if (_condition.SearchArg.SpiderType == (int)SpiderType.租房_个人房源
                    || _condition.SearchArg.SpiderType == (int)SpiderType.求租_个人房源)
                {
                    SetConditionRowControlLayout(ConditionUI.RowName_RentPrice, ref startPoint);
                }
                else
                {
                    SetConditionRowControlLayout(ConditionUI.RowName_SellPrice, ref startPoint);
                }
                SetConditionRowControlLayout(ConditionUI.RowName_BuildArea, ref startPoint);
                SetConditionRowControlLayout(ConditionUI.RowName_Other, ref startPoint);
                SetConditionRowControlLayout(ConditionUI.RowName_SearchKeyword, ref startPoint);
            }

            /// <summary>
            /// Places each control at the right edge of the previous one plus its Left gap, then
            /// moves the start point down 25 px. Example from (10,10): the caption (Left 0, width
            /// 45) goes to x=10; the next link (Left 10) goes to x=55+10=65; the following link
            /// (Left 5) starts 5 px after that link's right edge.
            /// </summary>
            private void SetConditionRowControlLayout(string rowName, ref Point previousRowStartPoint)
            {
                var point = previousRowStartPoint;
                foreach (var u in Rows[rowName])
                {
                    u.Control.Visible = true;
                    u.Control.Location = new Point(point.X + u.Left, point.Y);
                    point = new Point(u.Control.Location.X + u.Control.Width, previousRowStartPoint.Y);
                }
                previousRowStartPoint = new Point(previousRowStartPoint.X, previousRowStartPoint.Y + 25);
            }

            /// <summary>
            /// The sub-region panel is aligned with the first region option and hidden unless the
            /// Common row has items. Items wrap after every 10. Example: 12 links 15 px high give a
            /// second line at y=32, a panel height of 32+15+10=57, and a next row 67 px lower.
            /// </summary>
            private void SetConditionCommonControlLayout(ref Point previousRowStartPoint)
            {
                _condition.Form.panel_c_common.Visible = false;
                _condition.Form.panel_c_common.Location = new Point(_condition.Form.linkLabel_c_wymc_0.Location.X, previousRowStartPoint.Y);
                if (Rows.ContainsKey(RowName_Common) && Rows[RowName_Common].Count > 0)
                {
                    int panelHeight = 0;
                    var point = new Point(10, 10);
                    var list = Rows[RowName_Common];
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i > 0 && i % 10 == 0)
                        {
                            point = new Point(10, point.Y + 22);
                        }
                        var u = list[i];
                        u.Control.Visible = true;
                        u.Control.Location = new Point(point.X + 1, point.Y);
                        point = new Point(u.Control.Location.X + u.Control.Width, point.Y);
                        // Keeps the height of the last control placed; the panel height assumes
                        // every link has the same height.
                        panelHeight = u.Control.Height;
                    }

                    _condition.Form.panel_c_common.Height = point.Y + panelHeight + 10;
                    previousRowStartPoint = new Point(previousRowStartPoint.X, previousRowStartPoint.Y + _condition.Form.panel_c_common.Height + 10);
                    _condition.Form.panel_c_common.Visible = true;
                }
            }

            /// <summary>
            /// Stretches the chip panel to the filter panel's width minus a 1 px margin on each
            /// side. Its Y position is kept, because its bottom anchor already places it.
            /// </summary>
            private void SetSelectedPanelLayout()
            {
                _selectedPanel.Location = new Point(1, _selectedPanel.Location.Y);
                _selectedPanel.Width = _parentPanel.Width - 2;
            }

            /// <summary>
            /// Uses the first item of the keyword row (its caption) as the bottom of the filter
            /// rows. Adding the chip panel's height plus 20 px gives the total height of the filter
            /// panel.
            /// </summary>
            private void SetParntPanel()
            {
                var list = Rows[ConditionUI.RowName_SearchKeyword];
                var lastRow = list[0];
                int parentPanelHeight = lastRow.Control.Location.Y + lastRow.Control.Height;
                _parentPanel.Height = parentPanelHeight + _selectedPanel.Height + 20;
            }

            #endregion

            #region 状态事件

            /// <summary>
            /// Looks up the link's row by its group name and unselects every link there with the
            /// same group name. The refresh link sits in the SpiderType row with group "Ref", so it
            /// is never unselected. The export link has no ConditionGroup and is skipped by the
            /// null check.
            /// </summary>
            public void SelectLinkLabelGroup(LinkLabel linkLabel)
            {
                var cade = ConditionGroup.Create(linkLabel);
                var rowControloList = Rows[cade.Name];
                foreach (var u in rowControloList)
                {
                    if (u.Control is LinkLabel)
                    {
                        var linkLabelOther = ConditionGroup.Create(u.Control);
                        if (linkLabelOther != null && linkLabelOther.Name == cade.Name)
                        {
                            UISytle.SetCLinkLabelUnSelected((LinkLabel)u.Control);
                        }
                    }
                }
                if (linkLabel != null)
                {
                    UISytle.SetCLinkLabelSelected(linkLabel);
                }
            }

            #endregion

            #region 已选条件圈的内容

            /// <summary>
            /// Rebuilds all chips from SearchArg on every call. The close handlers first reset the
            /// argument or control, then route through ControlClick or a combo change, so the same
            /// refresh path runs. The type chip has no close link.
            /// </summary>
            public void SetSelectedPanel()
            {
                this._selectedPanel.Controls.Clear();
                var label = new System.Windows.Forms.Label();
                label.Text = "已选条件:";
                label.Width = 70;
                label.Height = 15;
                label.Location = new Point(25, 10);
                this._selectedPanel.Controls.Add(label);

                // The first chip starts at x = 25 + 70 + 10 = 105, to the right of the caption.
                int x = label.Location.X + label.Width + 10, y = 6;

                var text = SpiderTypeHelper.GetText((SpiderType)_condition.SearchArg.SpiderType);
                x = AddpendSelectedItem(x, y, text, null);

                if (!string.IsNullOrEmpty(_condition.SearchArg.Wymc))
                {
                    text = _condition.SearchArg.Wymc;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        // ControlClick on the "不限" region link then writes its empty tag value as
                        // well, and rebuilds the sub-region row.
                        this._condition.SearchArg.Wymc = string.Empty;
                        this._condition.ControlClick(this._condition.Form.linkLabel_c_wymc_0);
                    });

                    // The sub-region chip appears only while a region is set, because the
                    // sub-region row exists only under a region.
                    if (!string.IsNullOrEmpty(_condition.SearchArg.Common))
                    {
                        x = AddpendSelectedItem(x, y, _condition.SearchArg.Common, (sender, e) =>
                        {
                            this._condition.SearchArg.Common = string.Empty;
                            this._condition.ControlClick(this._condition.Form.linkLabel_c_common_0);
                        });
                    }
                }

                // A range with at least one positive bound gets a chip. Presets with "-1,-1" and
                // custom ranges of 0 or less on both sides never reach this point.
                if (_condition.SearchArg.Price_B > 0
                    || _condition.SearchArg.Price_E > 0)
                {
                    LinkLabel linkLabel = null;
                    text = string.Empty;
                    if (_condition.SearchArg.SpiderType == (int)SpiderType.租房_个人房源
                    || _condition.SearchArg.SpiderType == (int)SpiderType.求租_个人房源)
                    {
                        linkLabel = _condition.Form.linkLabel_c_price_rent_0;
                        text = Condition_Set_Selecte_GetIntervalDes(_condition.SearchArg.Price_B, _condition.SearchArg.Price_E, "元");
                    }
                    else
                    {
                        linkLabel = _condition.Form.linkLabel_c_price_sell_0;
                        text = Condition_Set_Selecte_GetIntervalDes(_condition.SearchArg.Price_B, _condition.SearchArg.Price_E, "万");
                    }

                    // The lambda captures the "不限" link chosen for the current type. Clicking the
                    // chip clears both rent and sale text boxes and reselects that link, which
                    // resets the range.
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.tbox_c_price_rent_begin.Text = ""; this._condition.Form.tbox_c_price_rent_end.Text = "";
                        this._condition.Form.tbox_c_price_sell_begin.Text = ""; this._condition.Form.tbox_c_price_sell_end.Text = "";

                        this._condition.ControlClick(linkLabel);
                    });
                }

                if (_condition.SearchArg.BuileArea_B > 0
                    || _condition.SearchArg.BuileArea_E > 0)
                {
                    text = text = Condition_Set_Selecte_GetIntervalDes(_condition.SearchArg.BuileArea_B, _condition.SearchArg.BuileArea_E, "平米");
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.tbox_c_area_begin.Text = ""; this._condition.Form.tbox_c_area_end.Text = "";
                        var linkLabel = this._condition.Form.linkLabel_c_area_0;
                        this._condition.ControlClick(linkLabel);
                    });
                }

                // -1 is the value GetCboxSubType returns for the placeholder, so only a real
                // choice gets a chip.
                if (_condition.SearchArg.SubType > -1)
                {
                    text = this._condition.Form.cbox_c_subType.Text;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        // Because the box's Tag is "on", this index change raises
                        // SelectedIndexChanged. That calls ControlClick, which sets SubType back
                        // to -1 and reloads. The room, floor, fitment and website chips work the
                        // same way.
                        this._condition.Form.cbox_c_subType.SelectedIndex = 0;
                    });
                }

                if (_condition.SearchArg.Room > -1)
                {
                    text = this._condition.Form.cbox_c_room.Text;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.cbox_c_room.SelectedIndex = 0;
                    });
                }

                if (_condition.SearchArg.Floor > -1)
                {
                    text = this._condition.Form.cbox_c_floor.Text;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.cbox_c_floor.SelectedIndex = 0;
                    });
                }

                if (_condition.SearchArg.Fitment > -1)
                {
                    text = this._condition.Form.cbox_c_fitment.Text;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.cbox_c_fitment.SelectedIndex = 0;
                    });
                }

                if (!string.IsNullOrEmpty(_condition.SearchArg.WebsiteKey))
                {
                    // The chip shows the display text of the selected website rather than its key.
                    text = ((ComboboxItem)this._condition.Form.cbox_c_website.SelectedItem).Text;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.cbox_c_website.SelectedIndex = 0;
                    });
                }

                if (!string.IsNullOrEmpty(_condition.SearchArg.Keyword))
                {
                    text = _condition.SearchArg.Keyword;
                    x = AddpendSelectedItem(x, y, text, (sender, e) =>
                    {
                        this._condition.Form.textBox_c_keyword.Text = "";
                        this._condition.SearchArg.Keyword = string.Empty;
                        // Clicking the refresh link leaves the argument untouched, so the keyword
                        // is cleared on SearchArg beforehand; the click then only re-lays out and
                        // reloads.
                        this._condition.ControlClick(this._condition.Form.linkLabel_c_ref);
                    });
                }
            }

            /// <summary>
            /// Adds one chip and returns the x for the next one: the chip's right edge plus 10 px.
            /// </summary>
            private int AddpendSelectedItem(int x, int y, string text, EventHandler closeEvent)
            {
                var spanel = CreateSelectedItem(x, y, text, closeEvent);
                this._selectedPanel.Controls.Add(spanel);
                x = spanel.Location.X + spanel.Width + 10;
                return x;
            }

            /// <summary>
            /// Builds one chip: a grey label at (4,4), then an orange "x" link placed at the
            /// estimated width of the text. Without a close event the link is 0 px wide. Example:
            /// "出租" is estimated at 36 px, so the link sits at x=40 and the chip is 40+15+1=56 px
            /// wide, or 41 px without a close link.
            /// </summary>
            private Panel CreateSelectedItem(int x, int y, string text, EventHandler closeEvent)
            {
                var label = new System.Windows.Forms.Label();
                label.ForeColor = ColorTranslator.FromHtml("#707070");
                label.AutoSize = true;
                label.Text = text;
                label.Height = 16;
                label.Location = new Point(4, 4);

                var linkLabel = new LinkLabel();
                linkLabel.Text = "x";
                linkLabel.LinkColor = ColorTranslator.FromHtml("#FD900F");
                linkLabel.Font = new Font("arial", 9);
                linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                linkLabel.Width = closeEvent != null ? 15 : 0;
                linkLabel.Height = 16;
                linkLabel.Location = new Point(label.Location.X + GetLabelWidthByText(label.Text), 2);

                // Adding a null handler to an event does nothing, so non-closable chips simply
                // ignore clicks.
                linkLabel.Click += closeEvent;

                var panel = new Panel();
                panel.Height = 21;
                panel.Location = new Point(x, y);

                panel.Controls.Add(label);
                panel.Controls.Add(linkLabel);

                panel.Width = linkLabel.Location.X + linkLabel.Width + 1;

                UISytle.SetSelectedPanelSelectedItemPanelStyle(panel);

                return panel;
            }

            /// <summary>
            /// Estimates the rendered width without measuring the font: 18 px for each character
            /// above code 127 and 6 px for each other character. Example: "100-150万" has seven
            /// ASCII characters (42 px) plus one wide character (18 px), giving 60 px.
            /// </summary>
            private int GetLabelWidthByText(string text)
            {
                int width = 0;
                foreach (var c in text)
                {
                    if (c > 127)
                    {
                        width += 18;
                    }
                    else
                    {
                        width += 6;
                    }
                }
                return width;
            }

            /// <summary>
            /// Formats a range for a chip. Examples: (50,80,"万") gives "50-80万"; (300,-1,"平米")
            /// gives "300平米以上"; (0,500,"元") gives "500元以下"; (0,0) or (-1,-1) give an empty string.
            /// </summary>
            private string Condition_Set_Selecte_GetIntervalDes(int b, int e, string unit)
            {
                string result = "";
                if (b > 0 || e > 0)
                {
                    if (b > 0)
                    {
                        if (e > 0)
                        {
                            result = b + "-" + e + unit;
                        }
                        else
                        {
                            result = b + unit + "以上";
                        }
                    }
                    else
                    {
                        result = e + unit + "以下";
                    }
                }

                return result;
            }

            #endregion
        }

        /// <summary>
        /// One control in a layout row. Left is the gap in pixels from the previous control's right
        /// edge, or from the row start for the first item.
        /// </summary>
        private class ConditionUIRowItem
        {
            public Control Control;
            public int Left;
            public ConditionUIRowItem(Control c, int l)
            {
                this.Control = c;
                this.Left = l;
            }
        }

        /// <summary>
        /// Filter identity stored in a control's Tag. Name is the group, which doubles as the row
        /// name, and Value is the raw groupvalue string. Create returns null whenever the Tag is
        /// not a ConditionGroup, for example an unconverted string or "on"/"off".
        /// </summary>
        private class ConditionGroup
        {
            public string Name;
            public string Value;
            public static ConditionGroup Create(Control control)
            {
                var cade = control.Tag as ConditionGroup;
                return cade;
            }
        }

        /// <summary>
        /// Condition lists downloaded once per form: sub-regions per region, websites, and year
        /// options for each of the four listing types.
        /// </summary>
        private class ConditionServer
        {
            public Dictionary<string, List<string>> WymcCommonDic = new Dictionary<string, List<string>>();
            public List<ComboboxItem> WebsiteList = new List<ComboboxItem>();
            public List<ComboboxItem> YearRentList = new List<ComboboxItem>();
            public List<ComboboxItem> YearSellList = new List<ComboboxItem>();
            public List<ComboboxItem> YearToHireList = new List<ComboboxItem>();
            public List<ComboboxItem> YearToBuyList = new List<ComboboxItem>();


        }

        /// <summary>
        /// Manages the result grid. CurrDataHashtable holds the most recent server response; both
        /// BindData and the HTML export read its "DataList".
        /// </summary>
        private class Data
        {
            public Hashtable CurrDataHashtable;
            public ObletixSVHouseListForm3 Form;

            DataGridView DGview
            {
                get { return this.Form.dataGridView; }
            }

            /// <summary>
            /// Shared styling is applied first, and only then is the telephone column inserted, so
            /// it keeps its own left alignment instead of the centring applied to the earlier
            /// columns. Inserting at the contact column's index places the telephone column
            /// immediately before it.
            /// </summary>
            public void InitDataGridView()
            {
                ErpDataGridView.InitDataGridView(DGview);

                DGview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                Form.col_title.LinkColor = ColorTranslator.FromHtml("#0094E6");
                Form.col_title.VisitedLinkColor = ColorTranslator.FromHtml("#0094E6");
                Form.col_title.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;

                Form.col_cantacterTel = new TextAndImageColumn();
                Form.col_cantacterTel.SortMode = DataGridViewColumnSortMode.NotSortable;
                Form.col_cantacterTel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                Form.col_cantacterTel.Name = "col_cantacterTel";
                Form.col_cantacterTel.HeaderText = "电话1";
                Form.col_cantacterTel.FillWeight = 120;
                Form.col_cantacterTel.ReadOnly = true;
                DGview.Columns.Insert(Form.col_contacter.Index, Form.col_cantacterTel);

                // Any click on a data row, but not the header (index -1), marks that row's house
                // as read.
                DGview.CellClick += new DataGridViewCellEventHandler((sender, e) =>
                {
                    if (e.RowIndex > -1)
                    {
                        this.SetHadReadData(DGview.Rows[e.RowIndex]);
                    }
                });

                // Only the title link column opens the listing viewer. The row's Tag supplies the
                // raw server record.
                DGview.CellContentClick += new DataGridViewCellEventHandler((sender, e) =>
                {
                    if (e.RowIndex < 0) return;
                    //单击链接
                    if (DGview.Columns[e.ColumnIndex].Name == Form.col_title.Name)
                    {
                        var item = DGview.Rows[e.RowIndex].Tag as DataItem;
                        Form.ShowViewHouseData(item.Hashtable);
                    }
                });

                // Hit-tests the telephone cell by hand. ImageRectangle is computed in grid
                // coordinates during Paint, so it can be compared directly with the mouse
                // position. A click on the icon of a text number opens a web search. A click
                // elsewhere in a cell whose number is unknown opens the listing instead. Any
                // exception is swallowed.
                DGview.MouseDown += new MouseEventHandler((sender, e) =>
                {
                    try
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            var hitInfo = DGview.HitTest(e.X, e.Y);
                            if (hitInfo.Type == DataGridViewHitTestType.Cell)
                            {
                                var cell = DGview.Rows[hitInfo.RowIndex].Cells[hitInfo.ColumnIndex];
                                if (cell is TextAndImageCell)
                                {
                                    var imgCell = cell as TextAndImageCell;
                                    var cellRecordTag = imgCell.ImageRectangle;

                                    var item = DGview.Rows[hitInfo.RowIndex].Tag as DataItem;
                                    if (imgCell.ImageRectangle.Contains(e.X, e.Y))
                                    {
                                        if (item.ContacterTelNOType == ContacterTelNOType.Text)
                                        {
                                            var tel = System.Web.HttpUtility.UrlDecode(item.Hashtable["ContacterTelNO"].ToString());
                                            var url = string.Format("http://www.baidu.com/s?wd={0}", tel);
                                            HouseGlobal.OpenUrl(url);
                                        }
                                    }
                                    else
                                    {
                                        if (item.ContacterTelNOType == ContacterTelNOType.Unknow)
                                        {
                                            Form.ShowViewHouseData(item.Hashtable);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                });
            }

            /// <summary>
            /// Runs on the worker thread, and the server call blocks that thread. Binding happens
            /// on the UI thread, where the unit price column is hidden for the rent and rent-wanted
            /// types, whose prices are monthly amounts.
            /// </summary>
            public void LoadData()
            {
                CurrDataHashtable = CallServer.GetData(Form._condition.SearchArg);
                Form._invokeControl.Invoke(new MethodInvoker(() =>
                {
                    this.BindData();
                    if (Form._condition.SearchArg.SpiderType == (int)SpiderType.租房_个人房源
                        || Form._condition.SearchArg.SpiderType == (int)SpiderType.求租_个人房源)
                    {
                        Form.col_UnitPrice.Visible = false;
                    }
                    else
                    {
                        Form.col_UnitPrice.Visible = true;
                    }
                }));
            }

            /// <summary>
            /// Places the data panel 10 px below the filter panel and stretches it to 5 px above
            /// the pager. Example: filter panel at y=12 with height 335 and pager panel at y=892
            /// give y=357 and height 892-357-5=530.
            /// </summary>
            public void SetPanelDataLayout()
            {
                Form.panel_Data.Location = new Point(Form.panel_condition.Location.X, Form.panel_condition.Location.Y + Form.panel_condition.Height + 10);
                Form.panel_Data.Height = Form.panel_page.Location.Y - Form.panel_Data.Location.Y - 5;
            }

            /// <summary>
            /// Expects "PageCount", "DataCount" and "DataList" in the response; a missing key
            /// throws. When called from the UI thread, Control.Invoke runs the delegate directly,
            /// so the nested call from LoadData is harmless.
            /// </summary>
            public void BindData()
            {
                Form._invokeControl.Invoke(new MethodInvoker(() =>
                {
                    Form.pager.SetPager(int.Parse(CurrDataHashtable["PageCount"].ToString()), int.Parse(CurrDataHashtable["DataCount"].ToString()));
                    Form.pager.PageIndex = Form._condition.SearchArg.PageIndex;
                    DGview.Rows.Clear();
                    var list = (ArrayList)CurrDataHashtable["DataList"];
                    foreach (var obj in list)
                    {
                        var htable = (Hashtable)obj;
                        AddDataGridViewRow(htable);
                    }

                    // Read highlighting is applied after all rows exist, because it walks every
                    // row in the grid.
                    SetHadRead();
                }));
            }

            /// <summary>
            /// Fills one row from a record whose string fields are URL-encoded. Empty records are
            /// skipped. The row's Tag receives a DataItem, which the click, hover and read-marking
            /// code depend on.
            /// </summary>
            private void AddDataGridViewRow(Hashtable htable)
            {
                if (htable.Count == 0) return;
                var item = new DataItem();
                item.HouseId = int.Parse(htable["HouseId"].ToString());
                item.Hashtable = htable;

                var gridRow = Form.dataGridView.Rows[DGview.Rows.Add()];

                var dpage = System.Web.HttpUtility.UrlDecode(htable["RefreshTime"].ToString());
                // The refresh time may contain HTML. If the text mentions "red", the cell is
                // coloured red; the markup is then stripped before display.
                if (FFHelper.ContainsString(dpage, "red"))
                {
                    gridRow.Cells[Form.col_time.Name].Style.ForeColor = Color.Red;
                }
                dpage = FFHelper.ClearHTML(dpage);

                gridRow.Cells[Form.col_time.Name].Value = dpage;
                gridRow.Cells[Form.col_subType.Name].Value = System.Web.HttpUtility.UrlDecode(htable["SubType"].ToString());
                gridRow.Cells[Form.col_areaName.Name].Value = System.Web.HttpUtility.UrlDecode(htable["AreaName"].ToString());
                gridRow.Cells[Form.col_areaName.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridRow.Cells[Form.col_title.Name].Value = System.Web.HttpUtility.UrlDecode(htable["Title"].ToString());
                gridRow.Cells[Form.col_title.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridRow.Cells[Form.col_price.Name].Value = System.Web.HttpUtility.UrlDecode(htable["Price"].ToString());
                gridRow.Cells[Form.col_UnitPrice.Name].Value = System.Web.HttpUtility.UrlDecode(htable["UnitPrice"].ToString());
                gridRow.Cells[Form.col_buildArea.Name].Value = System.Web.HttpUtility.UrlDecode(htable["BuildArea"].ToString());
                gridRow.Cells[Form.col_houseType.Name].Value = System.Web.HttpUtility.UrlDecode(htable["HouseType"].ToString());
                gridRow.Cells[Form.col_floorType.Name].Value = System.Web.HttpUtility.UrlDecode(htable["FloorType"].ToString());
                gridRow.Cells[Form.col_fitmentType.Name].Value = System.Web.HttpUtility.UrlDecode(htable["FitmentType"].ToString());
                gridRow.Cells[Form.col_address.Name].Value = System.Web.HttpUtility.UrlDecode(htable["Address"].ToString());
                gridRow.Cells[Form.col_address.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridRow.Cells[Form.col_websiteName.Name].Value = System.Web.HttpUtility.UrlDecode(htable["WebsiteName"].ToString());
                gridRow.Cells[Form.col_contacter.Name].Value = System.Web.HttpUtility.UrlDecode(htable["Contacter"].ToString());

                gridRow.Cells[Form.col_cantacterTel.Name].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                TextAndImageCell imgCell = gridRow.Cells[Form.col_cantacterTel.Name] as TextAndImageCell;
                var tel = System.Web.HttpUtility.UrlDecode(htable["ContacterTelNO"].ToString());
                var telImageUrl = System.Web.HttpUtility.UrlDecode(htable["ContacterTelNOImgUrl"].ToString());
                // A number that is empty or masked with "***" is replaced by its image if the
                // record has an image URL. The image is fetched synchronously and scaled to fit
                // 100x20. If the download fails, the cell stays empty and the type remains Unknow.
                // With no image URL, a blue prompt text is shown instead.
                if (string.IsNullOrEmpty(tel) || FFHelper.ContainsString(tel, "***"))
                {
                    if (string.IsNullOrEmpty(telImageUrl))
                    {
                        gridRow.Cells[Form.col_cantacterTel.Name].Style.ForeColor = Color.Blue;
                        imgCell.Value = "请打开网页获取";
                        item.ContacterTelNOType = ContacterTelNOType.Unknow;
                    }
                    else
                    {
                        var image = Form.DownloadImage(telImageUrl);
                        if (image != null)
                        {
                            image = Form.resizeImage(image, new Size(100, 20));
                            imgCell.IsMainImg = true;
                            imgCell.Image = image;
                            item.ContacterTelNOType = ContacterTelNOType.Image;
                        }
                    }
                }
                else
                {
                    // A readable number is shown as text, with the search icon drawn at the right
                    // edge of the cell.
                    imgCell.IsMainImg = false;
                    imgCell.Image = Form.img_baidu_s;
                    imgCell.Value = System.Web.HttpUtility.UrlDecode(htable["ContacterTelNO"].ToString());
                    item.ContacterTelNOType = ContacterTelNOType.Text;
                }
                gridRow.Tag = item;
            }


            /// <summary>
            /// House IDs already marked as read through a click in this form, so that repeated
            /// clicks skip the store write.
            /// </summary>
            private List<int> HasReadList = new List<int>();

            /// <summary>
            /// Greys every row whose house the local store reports as read. An exception is logged
            /// and stops the loop, leaving later rows unmarked.
            /// </summary>
            private void SetHadRead()
            {
                try
                {
                    foreach (DataGridViewRow row in DGview.Rows)
                    {
                        var item = row.Tag as DataItem;
                        var has = DataAccess.PSV_HasReadHouseId_Exists(item.HouseId);
                        if (has)
                        {
                            SetHadReadDgvRow(row);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("PSV_HasReadHouseId_UpdateHouseId error.", ex);
                }
            }

            /// <summary>
            /// Writes the read mark first, then greys the row, and only after both succeed
            /// remembers the ID. A failed write is therefore retried on the next click.
            /// </summary>
            private void SetHadReadData(DataGridViewRow row)
            {
                try
                {
                    var item = row.Tag as DataItem;
                    if (HasReadList.Contains(item.HouseId)) return;
                    DataAccess.PSV_HasReadHouseId_UpdateHouseId(item.HouseId);

                    SetHadReadDgvRow(row);

                    HasReadList.Add(item.HouseId);
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("PSV_HasReadHouseId_UpdateHouseId error.", ex);
                }
            }

            /// <summary>
            /// Sets the row's default background. The hover code saves and restores each cell's own
            /// style colour, so this grey shows again after the pointer leaves.
            /// </summary>
            private void SetHadReadDgvRow(DataGridViewRow row)
            {
                try
                {
                    row.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#EEEEEE");
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("PSV_HasReadHouseId_UpdateHouseId error.", ex);
                }
            }
        }
        /// <summary>
        /// Per-row data kept in the grid row's Tag: the parsed house ID, the raw record, and how
        /// the telephone number is shown.
        /// </summary>
        private class DataItem
        {
            public int HouseId;
            public Hashtable Hashtable;
            public ContacterTelNOType ContacterTelNOType = ContacterTelNOType.Unknow;

        }

        /// <summary>
        /// Text means a readable number with a search icon, Image means a downloaded picture of the
        /// number, and Unknow means neither, so the user must open the listing.
        /// </summary>
        private enum ContacterTelNOType
        {
            Text,
            Image,
            Unknow
        }

        private class CallServer
        {
            /// <summary>
            /// Fetches the filter lists for the user's city, passing the city URL-encoded in the
            /// query. The JSON reply must decode to an object, or the cast throws.
            /// </summary>
            public static Hashtable GetCondition()
            {
                var url = FFHelper.CombineUrl1(Partner.Obletix.Task.Common.PSVManager.Host.ServerHost
                     , string.Format("SCondition.aspx?city={0}", System.Web.HttpUtility.UrlEncode(HouseGlobal.CurrentUser.City)));
                var cli = new HouseClient.HousePostData(System.Text.Encoding.UTF8, new HouseClient.HttpClient());
                cli.HtmEncoding = System.Text.Encoding.UTF8;
                var rstr = cli.DownloadString(url);
                var table = (Hashtable)HouseClient.JSON.JsonDecode(rstr);
                return table;
            }

            /// <summary>
            /// Sends the search argument, stamped with the current city and an encoded credential,
            /// as a POST to the search endpoint. The decoded reply must be a JSON object.
            /// </summary>
            public static Hashtable GetData(ObletixSearchArg arg)
            {
                var psiReq = new DrabetecSearchReq();
                psiReq.Arg = arg;
                psiReq.Arg.City = HouseClient.HouseGlobal.CurrentUser.City;
                psiReq.C = CredentialV2.Encode(HouseClient.HouseGlobal.CurrentUser);

                var url = FFHelper.CombineUrl1(Partner.Obletix.Task.Common.PSVManager.Host.ServerHost
                    , "S.aspx");
                var rstr = Partner.Common.ProtoJsonHttpHelper.Post<DrabetecSearchReq>(url, psiReq, 30);
                var table = (Hashtable)HouseClient.JSON.JsonDecode(rstr);
                return table;
            }
        }

        #region SytleMethod

        /// <summary>
        /// Static styling helpers. The border helpers attach a Paint handler on each call, so they
        /// should run only once per panel.
        /// </summary>
        private class UISytle
        {
            public static void SetSelectedPanelSelectedItemPanelStyle(Panel panel)
            {
                panel.BackColor = Color.White;
                var cLeftColor = ColorTranslator.FromHtml("#FD900F");
                var cTopColor = ColorTranslator.FromHtml("#FD900F");
                var cRightColor = ColorTranslator.FromHtml("#FD900F");
                var cBottomColor = ColorTranslator.FromHtml("#FD900F");
                panel.Paint += new PaintEventHandler((sender, e) =>
                {
                    // Draws a 1 px solid orange frame around the chip on every paint.
                    ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle,
                       cLeftColor, 1, ButtonBorderStyle.Solid,
                       cTopColor, 1, ButtonBorderStyle.Solid,
                       cRightColor, 1, ButtonBorderStyle.Solid,
                       cBottomColor, 1, ButtonBorderStyle.Solid);
                });
            }

            public static void SetPanelStyle(Panel panel)
            {
                panel.BackColor = Color.White;
                var cLeftColor = ColorTranslator.FromHtml("#ccc");
                var cTopColor = ColorTranslator.FromHtml("#ccc");
                var cRightColor = ColorTranslator.FromHtml("#ccc");
                var cBottomColor = ColorTranslator.FromHtml("#ccc");
                panel.Paint += new PaintEventHandler((sender, e) =>
                {
                    ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle,
                       cLeftColor, 1, ButtonBorderStyle.Solid,
                       cTopColor, 1, ButtonBorderStyle.Solid,
                       cRightColor, 1, ButtonBorderStyle.Solid,
                       cBottomColor, 1, ButtonBorderStyle.Solid);
                });
            }

            public static void SetSelectedPanelStyle(Panel panel)
            {
                panel.BackColor = ColorTranslator.FromHtml("#F7F7F7");
            }

            public static void SetSaixuanButton(Button button)
            {
                button.BackColor = ColorTranslator.FromHtml("#F5F5F5");
                button.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#DCDCDC");
                button.FlatStyle = FlatStyle.Flat;
                button.Font = new Font("SimSun", 8F);
                button.ForeColor = Color.Black;
                button.Size = new Size(40, 21);
            }

            public static void SetSearchButton(Button button)
            {
                button.BackColor = ColorTranslator.FromHtml("#FD8000");
                button.FlatStyle = FlatStyle.Flat;
                button.Font = new Font("SimSun", 9F);
                button.ForeColor = Color.White;
                button.Size = new Size(42, 23);
            }

            /// <summary>
            /// Selected options get a green background and white text. A red link colour is left as
            /// it is, so the new-data highlight survives selection changes.
            /// </summary>
            public static void SetCLinkLabelSelected(LinkLabel linkLabel)
            {
                linkLabel.BackColor = ColorTranslator.FromHtml("#728B47");
                linkLabel.Font = new Font("arial", 9);
                if (linkLabel.LinkColor == Color.Red) { }
                else
                {
                    linkLabel.LinkColor = Color.White;
                }
                linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            }

            /// <summary>
            /// Unselected options return to white with blue text. As in the selected style, a red
            /// highlight is preserved.
            /// </summary>
            public static void SetCLinkLabelUnSelected(LinkLabel linkLabel)
            {
                linkLabel.BackColor = Color.White;
                linkLabel.Font = new Font("arial", 9);
                if (linkLabel.LinkColor == Color.Red) { }
                else
                {
                    linkLabel.LinkColor = ColorTranslator.FromHtml("#0094E6");
                }
                linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            }
        }

        /// <summary>
        /// Styles the grid and adds row hover highlighting. Its fields are static, so they are
        /// shared by all instances of this form and point to the grid initialised most recently.
        /// </summary>
        private class ErpDataGridView
        {
            static DataGridView _DGV;
            static int _CurrRowIndex = -1;
            static Dictionary<int, Color> _CurrRowCellsColors = new Dictionary<int, Color>();

            /// <summary>
            /// The double buffering call sits before the styling. The centred alignment reaches
            /// only the columns that exist at this moment.
            /// </summary>
            public static void InitDataGridView(DataGridView dgv)
            {
                _DGV = dgv;
                // DataGridView双缓冲
                HouseClient.HouseHelper.SetDoubleBuffered(_DGV, true);
                // 设置 dataGridView 列文字布局 为居中显示
                foreach (DataGridViewColumn column in _DGV.Columns)
                {
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                // Fixes the header at 26 px and sets the row height to 26 px, replacing the 27 px
                // set in InitializeComponent.
                _DGV.ColumnHeadersHeight = 26;
                _DGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                // 设置 dataGridView 列头 文字布局 为居中显示
                _DGV.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                _DGV.BackgroundColor = Color.White;
                _DGV.EnableHeadersVisualStyles = false;
                _DGV.ColumnHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml("#a2bc75");
                _DGV.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                // 设置 dataGridView 行高
                _DGV.RowTemplate.Height = 26;
                _DGV.AllowUserToResizeColumns = true;
                _DGV.AllowUserToResizeRows = false;
                _DGV.AllowUserToAddRows = false;

                _DGV.CellMouseMove += new DataGridViewCellMouseEventHandler((sender, e) =>
                {
                    MouseMoveRowColor(e.RowIndex);
                });

                _DGV.CellMouseLeave += new DataGridViewCellEventHandler((sender, e) =>
                {
                    MouseLeaveRowColor();
                });

                // Draws a light grey 1 px frame around the whole grid.
                _DGV.Paint += new PaintEventHandler((sender, e) => {
                    e.Graphics.DrawRectangle(new Pen(ColorTranslator.FromHtml("#ccc")), new Rectangle(0, 0, _DGV.Width - 1, _DGV.Height - 1));
                });

            }

            /// <summary>
            /// Works only when the pointer moves onto a different data row. It saves each cell's
            /// own style colour, then paints the whole row light green. The header (-1) is ignored.
            /// </summary>
            private static void MouseMoveRowColor(int currRowIndex)
            {
                if (currRowIndex > -1)
                {
                    if (currRowIndex != _CurrRowIndex)
                    {
                        _CurrRowIndex = currRowIndex;
                        foreach (DataGridViewCell cell in _DGV.Rows[_CurrRowIndex].Cells)
                        {
                            _CurrRowCellsColors[cell.ColumnIndex] = _DGV.Rows[_CurrRowIndex].Cells[cell.ColumnIndex].Style.BackColor;
                        }
                        foreach (DataGridViewCell cell in _DGV.Rows[_CurrRowIndex].Cells)
                        {
                            _DGV.Rows[_CurrRowIndex].Cells[cell.ColumnIndex].Style.BackColor = ColorTranslator.FromHtml("#E1F3C4");
                        }
                    }
                }
            }


            /// <summary>
            /// CellMouseLeave fires on leaving any cell, including moves within the same row. The
            /// row is restored and the index reset to -1, so the next move onto a cell highlights
            /// again.
            /// </summary>
            private static void MouseLeaveRowColor()
            {
                if (_CurrRowCellsColors.Count > 0)
                {
                    foreach (var kvp in _CurrRowCellsColors)
                    {
                        _DGV.Rows[_CurrRowIndex].Cells[kvp.Key].Style.BackColor = kvp.Value;
                    }
                }
                _CurrRowIndex = -1;
                _CurrRowCellsColors.Clear();
            }
        }

        #endregion

        /// <summary>
        /// A combo box item. Because ToString returns Text, the combo displays Text while the code
        /// reads Value.
        /// </summary>
        private class ComboboxItem
        {
            string _text;
            public string Text
            {
                get => this._text;
                set => this._text = value;
            }
            string _value;
            public string Value
            {
                get => this._value;
                set => this._value = value;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Grid column whose cells can draw an image as well as text. Setting CellTemplate makes
        /// every new cell a TextAndImageCell.
        /// </summary>
        public class TextAndImageColumn : DataGridViewTextBoxColumn
        {
            public TextAndImageColumn()
            {
                this.CellTemplate = new TextAndImageCell();
            }

            /// <summary>
            /// The grid clones columns, and the base clone does not know about the image fields, so
            /// they are copied here.
            /// </summary>
            public override object Clone()
            {
                var c =
                  (TextAndImageColumn)base.Clone();
                c.imageValue = this.imageValue;
                c.imageSize = this.imageSize;
                return c;
            }

            private Image imageValue;
            public Image Image
            {
                get
                {
                    return this.imageValue;
                }
                set
                {
                    // Pads the left side of the cells by the image width so that text does not
                    // overlap the image. This happens only when an inherited style is available.
                    if (this.Image != value)
                    {
                        this.imageValue = value;
                        this.imageSize = value.Size;
                        if (this.InheritedStyle != null)
                        {
                            var inheritedPadding = this.InheritedStyle.Padding;
                            this.DefaultCellStyle.Padding = new Padding(
                                imageSize.Width,
                                inheritedPadding.Top,
                                inheritedPadding.Right,
                                inheritedPadding.Bottom);
                        }
                    }
                }
            }

            private TextAndImageCell TextAndImageCellTemplate
            {
                get
                {
                    return this.CellTemplate as TextAndImageCell;
                }
            }

            Size imageSize;
            internal Size ImageSize
            {
                get
                {
                    return this.imageSize;
                }
            }

        }

        /// <summary>
        /// Text cell that can also draw an image, either centred below its top edge or
        /// right-aligned as an icon. A cell without its own image uses the column's image.
        /// </summary>
        public class TextAndImageCell : DataGridViewTextBoxCell
        {
            /// <summary>
            /// New rows are created from a clone of the cell template, so the image fields must be
            /// copied for the template's image to carry over.
            /// </summary>
            public override object Clone()
            {
                var c =
                  (TextAndImageCell)base.Clone();
                c.imageValue = this.imageValue;
                c.imageSize = this.imageSize;
                return c;
            }

            private Image imageValue;
            public Image Image
            {
                get
                {
                    // The cell's own image wins; otherwise the image of a TextAndImageColumn owner
                    // is used.
                    if (this.OwningColumn == null ||
                        this.OwningTextAndImageColumn == null)
                        return this.imageValue;
                    else
                    {
                        if (this.imageValue != null)
                        {
                            return this.imageValue;
                        }
                        else
                        {
                            return this.OwningTextAndImageColumn.Image;
                        }
                    }
                }
                set
                {
                    if (this.imageValue != value)
                    {
                        this.imageValue = value;
                        this.imageSize = value.Size;
                    }
                }
            }

            private TextAndImageColumn OwningTextAndImageColumn
            {
                get
                {
                    return this.OwningColumn as TextAndImageColumn;
                }
            }

            Size imageSize;

            /// <summary>
            /// Where the image was last drawn, in grid coordinates, as set by Paint. The MouseDown
            /// hit test reads it, and it stays empty until the cell has been painted.
            /// </summary>
            public Rectangle ImageRectangle;

            /// <summary>
            /// True for a downloaded number image, which is centred; false for the search icon,
            /// which is right-aligned.
            /// </summary>
            public bool IsMainImg = false;

            /// <summary>
            /// The base class paints the text first, then the image is drawn unscaled over it,
            /// clipped to its rectangle. Example: a cell at x=800 that is 120 px wide places a 100
            /// px main image at 800+60-50=810, or an 18 px icon at 800+120-18-2=900.
            /// </summary>
            protected override void Paint(Graphics graphics,
                Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value,
                object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts);

                if (this.Image != null)
                {
                    if (IsMainImg)
                    {
                        var point = new Point();
                        point.X = cellBounds.Location.X + cellBounds.Width / 2 - Image.Size.Width / 2;
                        point.Y = cellBounds.Location.Y + 3;
                        ImageRectangle = new Rectangle(point, Image.Size);
                    }
                    else
                    {
                        var point = new Point();
                        point.X = cellBounds.Location.X + cellBounds.Width - Image.Size.Width - 2;
                        point.Y = cellBounds.Location.Y + 2;
                        ImageRectangle = new Rectangle(point, Image.Size);
                    }

                    // The clip is changed inside a graphics container, so the grid's own clipping
                    // is restored after the image is drawn.
                    GraphicsContainer container = graphics.BeginContainer();

                    graphics.SetClip(ImageRectangle);
                    graphics.DrawImageUnscaled(this.Image, ImageRectangle.Location);
                    graphics.EndContainer(container);
                }
            }
        }

        #region 获取图片

        /// <summary>
        /// Synchronous GET that returns null for an empty URL or any failure. The decoded image is
        /// copied into a new Bitmap so that it stays usable after the response stream is disposed.
        /// </summary>
        public Image DownloadImage(string imageUrl)
        {
            Image resultImage = null;
            try
            {
                if (!string.IsNullOrEmpty(imageUrl))
                {
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(imageUrl);
                    request.Method = "get";
                    request.ContentType = "application/octet-stream";
                    request.Accept = "application/x-shockwave-flash, image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-silverlight, */*";
                    request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 2.0.50727; CIBA)";
                    using (System.Net.WebResponse response = request.GetResponse())
                    using (Image streamImage = Image.FromStream(response.GetResponseStream()))
                    {
                        resultImage = new Bitmap(streamImage);
                    }
                }
            }
            catch (Exception) { }
            return resultImage;
        }

        /// 与Image.Size等比例修改
        private Image resizeImage(Image imgToResize, Size size)
        {
            // Scales by the smaller of the two ratios so the result fits inside size without
            // distortion. Example: 200x30 into 100x20 gives ratios 0.5 and 0.667; 0.5 wins,
            // producing 100x15.
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);
            if (nPercentH < nPercentW) nPercent = nPercentH;
            else nPercent = nPercentW;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage((Image)b);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();
            return (Image)b;
        }

        #endregion

        #region 跳转、导出

        /// <summary>
        /// True only when the message contains both "invoke" and "begininvoke". LoadData uses this
        /// to skip logging and the error prompt.
        /// </summary>
        public bool InvokeError(Exception ex)
        {
            if (FFHelper.ContainsString(ex.Message, "invoke") && FFHelper.ContainsString(ex.Message, "begininvoke"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Incremented on every LoadData call.
        /// </summary>
        int _loadDataCount = 0;


        /// <summary>
        /// Runs on the UI thread. It lays out the data panel, disables the filters and pager, shows
        /// the waiting panel, then queues the work. The worker waits 500 ms, downloads the
        /// condition lists if they are still missing, and loads the page. Controls are re-enabled
        /// at the end whether or not an error occurred.
        /// </summary>
        public void LoadData()
        {
            _loadDataCount++;
            _data.SetPanelDataLayout();
            try
            {
                SetControlForLoadData(true);
                ThreadPool.QueueUserWorkItem(new WaitCallback((b) =>
                {
                    try
                    {
                        Thread.Sleep(500);

                        _condition.LoadServerCondition();
                        _data.LoadData();
                    }
                    catch (Exception ex)
                    {
                        if (InvokeError(ex))
                        {
                        }
                        else
                        {
                            LogManager.Error("LoadData error", ex);
                            // On failure the controls are re-enabled before the message is shown.
                            // The statement after the catch re-enables them again, which does no
                            // harm.
                            SetControlForLoadData(false);
                            ShowError("访问服务器异常,请稍后再试.", button_c_search);
                        }
                    }
                    SetControlForLoadData(false);
                }
             ));
            }
            catch (Exception ex)
            {
                SetControlForLoadData(false);
                LogManager.Error("LoadData error", ex);
                ShowError("未知错误,请稍后再试.", button_c_search);
            }
        }


        /// <summary>
        /// Can be called from any thread, because the change is marshalled through _invokeControl.
        /// Nothing happens once that control is disposed.
        /// </summary>
        private void SetControlForLoadData(bool bOre)
        {
            if (!((Control)_invokeControl).IsDisposed)
            {
                _invokeControl.Invoke(new MethodInvoker(() =>
                {
                    if (bOre)
                    {
                        this.panel_condition.Enabled = false;
                        this.panel_page.Enabled = false;
                        pnlWaiting.Visible = true;
                        pnlWaiting.BringToFront();
                    }
                    else
                    {
                        this.panel_condition.Enabled = true;
                        this.panel_page.Enabled = true;
                        pnlWaiting.Visible = false;
                    }
                }));
            }
        }

        /// <summary>
        /// A null tag gives false; any other tag is compared by its string form.
        /// </summary>
        public bool IsEquals(object tab, string s)
        {
            if (tab == null) { }
            else
            {
                if (FFHelper.EqualsString(tab.ToString(), s))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the listing viewer with the record's page URL, website key, title and number, all
        /// URL-decoded. A missing or malformed field is logged instead of thrown.
        /// </summary>
        private void ShowViewHouseData(Hashtable table)
        {
            try
            {
                int houseId = int.Parse(table["HouseId"].ToString());
                string houseViewUrl = System.Web.HttpUtility.UrlDecode(table["PageUrl"].ToString());
                var websiteKey = table["WebsiteKey"].ToString();
                var houseTitle = System.Web.HttpUtility.UrlDecode(table["Title"].ToString());
                var tel = System.Web.HttpUtility.UrlDecode(table["ContacterTelNO"].ToString());
                var webSiteType = WebSiteType.智580;
                HouseViewForm.Show(websiteKey, webSiteType, houseViewUrl, string.Empty, houseTitle, 0, tel);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("ShowViewHouseData error.", ex);
            }
        }

        /// <summary>
        /// Exports the records of the current page, taken from the last server response rather than
        /// the grid, as an HTML table. After writing the file it opens the target folder. Any
        /// failure is only logged.
        /// </summary>
        private void linkLabel_ExportCurrPageObletixData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//桌面  
                    sfd.RestoreDirectory = true;

                    // The server time's year, month, day and hour are joined without zero padding.
                    sfd.FileName = string.Format("个人房源导出文件_{0}{1}{2}{3}",HouseGlobal.SrvDateTime.Year,HouseGlobal.SrvDateTime.Month,HouseGlobal.SrvDateTime.Day,HouseGlobal.SrvDateTime.Hour);
                    sfd.Filter = "html文件|*.html";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        var stringBuilder = new StringBuilder();

                        var alist = (ArrayList)_data.CurrDataHashtable["DataList"];
                        foreach (var obj in alist)
                        {
                            var table = (Hashtable)obj;
                            if (table.Count == 0) { continue; }
                            // Only absolute http or https page URLs become links; anything else
                            // yields an empty href.
                            string houseViewUrl = GetExportLinkUrl(System.Web.HttpUtility.UrlDecode(table["PageUrl"].ToString()));

                            stringBuilder.Append("<tr align='center' onmouseout='setbackgroundColor(this,bc)' onmouseover=\"setbackgroundColor(this,'#A2BC75')\">");
                            stringBuilder.Append("    <td>");
                            var refTime= System.Web.HttpUtility.UrlDecode(table["RefreshTime"].ToString());
                            stringBuilder.Append(refTime);
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["SubType"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td align='left' title='" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["AreaName"].ToString())) + "'>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["AreaName"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td align='left' title='" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Title"].ToString())) + "'>");
                            stringBuilder.Append("       &emsp;<a tag='title' href='" + System.Web.HttpUtility.HtmlEncode(houseViewUrl) + "' target='_blank'>" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Title"].ToString())) + "</a>");
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Price"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append("       <b>" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["UnitPrice"].ToString())) + "/㎡</b>");
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["BuildArea"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["HouseType"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["FloorType"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["FitmentType"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td title='" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Contacter"].ToString())) + "'>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Contacter"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");

                            var telX = string.Empty;
                            var tel = System.Web.HttpUtility.UrlDecode(table["ContacterTelNO"].ToString());
                            var telImageUrl = System.Web.HttpUtility.UrlDecode(table["ContacterTelNOImgUrl"].ToString());
                            // Follows the same rule as the grid: a number that is empty or masked
                            // with "***" is replaced by its image URL or by the prompt text.
                            if (string.IsNullOrEmpty(tel) || FFHelper.ContainsString(tel, "***"))
                            {
                                if (string.IsNullOrEmpty(telImageUrl))
                                {
                                    telX = "请打开网页获取";
                                }
                                else
                                {
                                    telX = telImageUrl;
                                }

                            }
                            else
                            {
                                telX = tel;
                            }

                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(telX));

                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td align='left' title='" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Address"].ToString())) + "'>");
                            stringBuilder.Append("       &emsp;" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["Address"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("    <td>");
                            stringBuilder.Append(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlDecode(table["WebsiteName"].ToString())));
                            stringBuilder.Append("    </td>");
                            stringBuilder.Append("</tr>");
                        }

                        var htmlRow = stringBuilder.ToString();
                        // The page template. Its stylesheet is loaded from the server host, and
                        // the rows built above are placed after the header row.
                        var html = @"
                        
                        <!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
                <html xmlns=""http://www.w3.org/1999/xhtml"">
                    <head>
                        <link href=""" + Partner.Obletix.Task.Common.PSVManager.Host.ServerHost + @"/images/gj.css"" rel=""stylesheet"" type=""text/css""/>
                        <style>
                            .datalisttable
                            {
                                border: 1px solid #dddddd;
                                table-layout: fixed;
                            }
                            .datalisttable td
                            {
                                height: 28px;
                                border: 1px solid #dddddd;
                                text-overflow: ellipsis;
                                overflow: hidden;
                                white-space: nowrap;
                                padding: 2px;
                            }
                        </style>
                        <script language=""javascript"">
                            var bc = null;
                            function setbackgroundColor(tr, c) {
                                bc = tr.style.backgroundColor;
                                tr.style.backgroundColor = c;
                            }

                            var index = 0;
                            function showImg(url) {
                                index++;
                                var r = index;
                                var imgid = ""img_"" + r;
                                var frameid = ""frameimg_"" + r;
                                eval(""window."" + imgid + "" = \""<img id='"" + imgid + ""' src='"" + url + ""' width='110' height='15' />\"";"");
                                document.write(""<iframe id=\"""" + frameid + ""\"" src=\""javascript:parent."" + imgid + ""\"" frameBorder=\""0\"" scrolling=\""no\"" width=\""100%\"" height=\""100%\""></iframe>"");
                            }
                        </script>
                    </head>
                    <body class=""lg-screen"">
                        <div id=""wrapper"">
                            <div style=""padding: 5px 0 5px 0"">
                                <span>所在城市：" + System.Web.HttpUtility.HtmlEncode(HouseGlobal.CurrentUser.City) + @"</span>
                            </div>
                            <div>
                                
                                <table width='100%' border='0' cellspacing='0' cellpadding='0' class='datalisttable'>
                                    <tr align='center' style='height: 35px; background-color: #A2BC75; color: White'>
                                        <td style='width: 85px;'>
                                            时间
                                        </td>
                                        <td style='width: 55px;'>
                                            用途
                                        </td>
                                        <td style='width: 80px;'>
                                            小区
                                        </td>
                                        <td style='width: 230px;'>
                                            标题
                                        </td>
                                        <td style='width: 60px;'>
                                            价格
                                        </td>
                                        <td style='width: 50px; display: <%= this.FromatShowUnitPrice() %>'>
                                            单价
                                        </td>
                                        <td style='width: 50px;'>
                                            面积
                                        </td>
                                        <td style='width: 60px;'>
                                            户型
                                        </td>
                                        <td style='width: 50px;'>
                                            楼层
                                        </td>
                                        <td style='width: 50px; display: <%= this.FromatShowFitmentType() %>'>
                                            装修
                                        </td>
                                        <td style='width: 85px;'>
                                            联系人
                                        </td>
                                        <td style='width: 130px;'>
                                            电话
                                        </td>
                                        <td>
                                            地址
                                        </td>
                                        <td style='width: 70px;'>
                                            来源
                                        </td>
                                    </tr>" + stringBuilder.ToString() + @"</table>
                            </div>
                        <div>
                    </body>
                </html>
                                ";
                        // Removes any existing file first, then writes the page as UTF-8.
                        if (File.Exists(sfd.FileName))
                        {
                            File.Delete(sfd.FileName);
                        }
                        File.WriteAllText(sfd.FileName, html, Encoding.UTF8);
                        ShowError("已导出.",linkLabel_ExportCurrPageObletixData);

                        string dirPath = Path.GetDirectoryName(sfd.FileName);
                        // Shows the folder containing the export so the user can find the file.
                        Process.Start("explorer.exe", "\"" + dirPath + "\"");
                    }
                }
            }
            catch (Exception ex) { RemindLogManager.Error(this.ToString() + " ButSearch_Click error ", ex); }
        }

        private static string GetExportLinkUrl(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return url;
            }
            return string.Empty;
        }

        #endregion

        #region 帮助方法

        /// <summary>
        /// Maps combo index 1, 2 or 3 to the matching WorkSheetType. The placeholder (0), or no
        /// selection at all, gives -1.
        /// </summary>
        public int GetCboxSubType()
        {
            int t = -1;
            switch (cbox_c_subType.SelectedIndex)
            {
                case 0:
                    t = -1;
                    break;
                case 1:
                    t = (int)WorkSheetType.住宅;
                    break;
                case 2:                     
                        t = (int)WorkSheetType.商业;
                    break;              
                case 3:                    
                        t = (int)WorkSheetType.办公;
                    break;               
            }


            return t;
        }

        /// <summary>
        /// Each index other than the last is the room count with no operator, and the placeholder 0
        /// becomes -1. The last item returns its index with "&gt;". Example: index 2 gives (2,""),
        /// index 6 gives (6,"&gt;") and index 0 gives (-1,"").
        /// </summary>
        public KeyValuePair<int, string> GetCboxRoom()
        {
            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>();
            if (cbox_c_room.SelectedIndex < cbox_c_room.Items.Count - 1)
            {
                kvp = new KeyValuePair<int, string>(cbox_c_room.SelectedIndex == 0 ? -1 : cbox_c_room.SelectedIndex, string.Empty);
            }
            else
            {
                kvp = new KeyValuePair<int, string>(cbox_c_room.SelectedIndex, ">");
            }
            return kvp;
        }

        /// <summary>
        /// Follows the same mapping as GetCboxRoom over the floor items. Example: index 3 gives
        /// (3,"") and index 6 gives (6,"&gt;").
        /// </summary>
        public KeyValuePair<int, string> GetCboxFloor()
        {
            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>();
            if (cbox_c_floor.SelectedIndex < cbox_c_floor.Items.Count - 1)
            {
                kvp = new KeyValuePair<int, string>(cbox_c_floor.SelectedIndex == 0 ? -1 : cbox_c_floor.SelectedIndex, string.Empty);
            }
            else
            {
                kvp = new KeyValuePair<int, string>(cbox_c_floor.SelectedIndex, ">");
            }
            return kvp;
        }

        /// <summary>
        /// The placeholder becomes -1 and every other index passes through unchanged. Example: "精装"
        /// at index 4 gives 4.
        /// </summary>
        public int GetCboxFitment()
        {
            int value = cbox_c_fitment.SelectedIndex == 0 ? -1 : cbox_c_fitment.SelectedIndex;
            return value;
        }

        #endregion

        #region  绑定

        /// <summary>
        /// Chooses the server year list for the current listing type. It is then selected at index
        /// 0 without firing the change handler, so binding does not trigger a reload.
        /// </summary>
        private void BindCboxYear()
        {
            var yearList = new List<ComboboxItem>();
            if (_condition.SearchArg.SpiderType == (int)SpiderType.租房_个人房源)
            {
                yearList = _condition.ConditionServer.YearRentList;
            }
            else if (_condition.SearchArg.SpiderType == (int)SpiderType.出售_个人房源)
            {
                yearList = _condition.ConditionServer.YearSellList;
            }
            else if (_condition.SearchArg.SpiderType == (int)SpiderType.求租_个人房源)
            {
                yearList = _condition.ConditionServer.YearToHireList;
            }
            else if (_condition.SearchArg.SpiderType == (int)SpiderType.求购_个人房源)
            {
                yearList = _condition.ConditionServer.YearToBuyList;
            }

            cbox_c_year.Items.Clear();
            foreach (var cbcv in yearList)
            {
                cbox_c_year.Items.Add(cbcv);
            }

            SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_year, 0);
        }

        /// <summary>
        /// The placeholder "来源" with an empty Value stays at index 0. Selecting it therefore clears
        /// WebsiteKey.
        /// </summary>
        private void BindCboxWebsite()
        {
            cbox_c_website.Items.Clear();
            cbox_c_website.Items.Add(new ComboboxItem() { Value = "", Text = "来源" });
            foreach (var website in _condition.ConditionServer.WebsiteList)
            {
                cbox_c_website.Items.Add(website);
            }

            SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_website, 0);
        }

        /// <summary>
        /// Adds one link per region to panel_condition and to the Wymc row. The ConditionGroup tag
        /// is set directly, and the click is wired here because BindConditionEvent ran before these
        /// links existed.
        /// </summary>
        private void BindConditionWymc()
        {
            foreach (var wymcCommon in _condition.ConditionServer.WymcCommonDic)
            {
                var cade = new ConditionGroup();
                cade.Name = "Wymc";
                cade.Value = wymcCommon.Key;
                var linkLabel = new LinkLabel();
                linkLabel.AutoSize = true;
                linkLabel.Text = wymcCommon.Key;
                linkLabel.Tag = cade;
                linkLabel.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });
                this.panel_condition.Controls.Add(linkLabel);
                _condition.UI.AppendControl(ConditionUI.RowName_Wync, new ConditionUIRowItem(linkLabel, ConditionUI.LeftDefault2));

                UISytle.SetCLinkLabelUnSelected(linkLabel);
            }
        }

        /// <summary>
        /// Removes every sub-region link except "不限". The links are gathered first, because
        /// removing from Controls while enumerating it would throw.
        /// </summary>
        private void ClearPanelCommonControls()
        {
            var clist = new List<Control>();
            foreach (var control in this.panel_c_common.Controls)
            {
                Control c = (Control)control;
                if (c.Name != this.linkLabel_c_common_0.Name)
                {
                    clist.Add(c);
                }
            }
            foreach (var c in clist)
            {
                panel_c_common.Controls.Remove(c);
            }
        }

        /// <summary>
        /// Rebuilds the sub-region row for the current region: "不限" first and selected, followed by
        /// one link per name from the server. An unknown region key throws, because the dictionary
        /// is indexed directly.
        /// </summary>
        private void BindConditionWymcCommon()
        {
            ClearPanelCommonControls();

            _condition.UI.ClearRow(ConditionUI.RowName_Common);
            if (string.IsNullOrEmpty(_condition.SearchArg.Wymc)) { }
            else
            {
                var wymcCommonList = _condition.ConditionServer.WymcCommonDic[_condition.SearchArg.Wymc];

                if (wymcCommonList.Count > 0)
                {
                    var cade = new ConditionGroup();
                    cade.Name = "Common";
                    cade.Value = "";
                    // "不限" sits inside panel_c_common rather than panel_condition, so
                    // BindConditionTag never converted its tag; the tag is set here instead.
                    this.linkLabel_c_common_0.Tag = cade;
                    this.linkLabel_c_common_0.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });

                    UISytle.SetCLinkLabelSelected(linkLabel_c_common_0);

                    this.panel_c_common.Controls.Add(linkLabel_c_common_0);
                    _condition.UI.AppendControl(ConditionUI.RowName_Common, new ConditionUIRowItem(linkLabel_c_common_0, ConditionUI.LeftDefault1));
                    foreach (var wymcCommon in wymcCommonList)
                    {
                        cade = new ConditionGroup();
                        cade.Name = "Common";
                        cade.Value = wymcCommon;
                        var linkLabel = new LinkLabel();
                        linkLabel.AutoSize = true;
                        linkLabel.Text = wymcCommon;
                        linkLabel.Tag = cade;
                        linkLabel.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });
                        this.panel_c_common.Controls.Add(linkLabel);

                        _condition.UI.AppendControl(ConditionUI.RowName_Common, new ConditionUIRowItem(linkLabel, ConditionUI.LeftDefault2));
                        UISytle.SetCLinkLabelUnSelected(linkLabel);
                    }
                }
            }
        }

        #endregion

        #region  绑定样式

        /// <summary>
        /// Applies the panel and button styles and registers every fixed row with ConditionUI. This
        /// must run before the first SetLayout. The refresh and export links are skipped by the
        /// unselect styling so they keep their own colours.
        /// </summary>
        private void BindSytle()
        {
            UISytle.SetPanelStyle(this.panel_condition);
            UISytle.SetPanelStyle(this.panel_c_common);
            UISytle.SetPanelStyle(this.panel_Data);
            UISytle.SetSelectedPanelStyle(this.panel_condition_selected);
            UISytle.SetSaixuanButton(button_c_price_rent_saixuan);
            UISytle.SetSaixuanButton(button_c_price_sell_saixuan);
            UISytle.SetSaixuanButton(button_c_area_saixuan);
            UISytle.SetSearchButton(button_c_search);

            foreach (Control control in panel_condition.Controls)
            {
                if (control is LinkLabel)
                {
                    if (control.Name == linkLabel_c_ref.Name || control.Name == linkLabel_ExportCurrPageObletixData.Name) { continue; }
                    var linkLabel = control as LinkLabel;
                    UISytle.SetCLinkLabelUnSelected(linkLabel);
                }
            }

            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(label_c_SpiderType, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(linkLabel_c_spiderType_rent, ConditionUI.LeftDefault1));
            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(linkLabel_c_spiderType_sell, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(linkLabel_c_spiderType_toHire, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(linkLabel_c_spiderType_toBuy, ConditionUI.LeftDefault2));
            // The refresh and export links sit 50 px apart, after the type options.
            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(linkLabel_c_ref, 50));
            _condition.UI.AppendControl(ConditionUI.RowName_SpiderType, new ConditionUIRowItem(linkLabel_ExportCurrPageObletixData, 50));

            _condition.UI.AppendControl(ConditionUI.RowName_Wync, new ConditionUIRowItem(label_c_Wymc, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_Wync, new ConditionUIRowItem(linkLabel_c_wymc_0, ConditionUI.LeftDefault1));

            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(label_c_Price_Rent, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_0, ConditionUI.LeftDefault1));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_1, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_2, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_3, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_4, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_5, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_6, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_7, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_8, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(tbox_c_price_rent_begin, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(linkLabel_c_price_rent_b_to_e, 5));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(tbox_c_price_rent_end, 5));
            _condition.UI.AppendControl(ConditionUI.RowName_RentPrice, new ConditionUIRowItem(button_c_price_rent_saixuan, ConditionUI.LeftDefault2));

            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(label_c_Price_Sell, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_0, ConditionUI.LeftDefault1));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_1, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_2, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_3, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_4, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_5, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_6, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_7, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_8, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_9, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(tbox_c_price_sell_begin, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(linkLabel_c_price_sell_b_to_e, 5));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(tbox_c_price_sell_end, 5));
            _condition.UI.AppendControl(ConditionUI.RowName_SellPrice, new ConditionUIRowItem(button_c_price_sell_saixuan, ConditionUI.LeftDefault2));

            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(label_c_Area, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_0, ConditionUI.LeftDefault1));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_1, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_2, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_3, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_4, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_5, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_6, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_7, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_8, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_9, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(tbox_c_area_begin, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(linkLabel_c_area_b_to_e, 5));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(tbox_c_area_end, 5));
            _condition.UI.AppendControl(ConditionUI.RowName_BuildArea, new ConditionUIRowItem(button_c_area_saixuan, ConditionUI.LeftDefault2));

            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(label_c_Other, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(cbox_c_subType, ConditionUI.LeftDefault1));
            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(cbox_c_room, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(cbox_c_floor, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(cbox_c_fitment, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(cbox_c_website, ConditionUI.LeftDefault2));
            _condition.UI.AppendControl(ConditionUI.RowName_Other, new ConditionUIRowItem(cbox_c_year, ConditionUI.LeftDefault2));

            _condition.UI.AppendControl(ConditionUI.RowName_SearchKeyword, new ConditionUIRowItem(label_c_Search, 0));
            _condition.UI.AppendControl(ConditionUI.RowName_SearchKeyword, new ConditionUIRowItem(textBox_c_keyword, ConditionUI.LeftDefault1));
            _condition.UI.AppendControl(ConditionUI.RowName_SearchKeyword, new ConditionUIRowItem(button_c_search, 2));
        }

        #endregion

        #region 绑定配置

        /// <summary>
        /// Sets an index while Tag is "off", so the change handler ignores it; Tag is then left
        /// "on" to arm the handler for user changes. A combo box whose Tag is still null also
        /// ignores changes.
        /// </summary>
        public void SetComboBoxSelectedIndexUnDoChangedEvent(ComboBox cbox, int selectedIndex)
        {
            cbox.Tag = "off";
            cbox.SelectedIndex = selectedIndex;
            cbox.Tag = "on";
        }

        #endregion

        #region 绑定Condtion默认值

        /// <summary>
        /// Replaces each non-empty string tag among the direct children of panel_condition with a
        /// parsed ConditionGroup. Buttons with an empty tag and combo boxes without a tag are left
        /// unchanged.
        /// </summary>
        private void BindConditionTag()
        {
            foreach (Control control in panel_condition.Controls)
            {
                var tag = control.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                {
                    var table = (Hashtable)JSON.JsonDecode(tag);

                    var cade = new ConditionGroup();
                    cade.Name = table["group"].ToString();
                    cade.Value = table["groupvalue"].ToString();
                    control.Tag = cade;
                }
            }
        }

        /// <summary>
        /// Every link except export goes to ControlClick, including the refresh link and the hidden
        /// "_00" links. Combo boxes call it only while their Tag is "on". Links created later are
        /// wired by their own bind methods.
        /// </summary>
        private void BindConditionEvent()
        {
            foreach (Control control in panel_condition.Controls)
            {
                if (control is LinkLabel)
                {
                    if (control.Name == linkLabel_ExportCurrPageObletixData.Name) { continue; }
                    var linkLabel = control as LinkLabel;
                    linkLabel.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });
                }
            }

            this.button_c_price_rent_saixuan.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });
            this.button_c_price_sell_saixuan.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });
            this.button_c_area_saixuan.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });

            this.button_c_search.Click += new EventHandler((sender, e) => { this._condition.ControlClick(sender as Control); });

            foreach (Control control in panel_condition.Controls)
            {
                if (control is ComboBox)
                {
                    var cbox = control as ComboBox;
                    cbox.SelectedIndexChanged += new EventHandler((sender, e) =>
                    {
                        var cbx = sender as ComboBox;
                        if (IsEquals(cbx.Tag, "on"))
                        {
                            this._condition.ControlClick(sender as Control);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Shows the default selections: the first type, and "不限" for region, both price rows and
        /// area. The combo boxes are set to their placeholders without firing any handler.
        /// </summary>
        private void BindCondtionControlDefaule()
        {
            UISytle.SetCLinkLabelSelected(linkLabel_c_spiderType_rent);
            UISytle.SetCLinkLabelSelected(linkLabel_c_wymc_0);
            UISytle.SetCLinkLabelSelected(linkLabel_c_price_rent_0);
            UISytle.SetCLinkLabelSelected(linkLabel_c_price_sell_0);
            UISytle.SetCLinkLabelSelected(linkLabel_c_area_0);

            SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_subType, 0);
            SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_room, 0);
            SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_floor, 0);
            SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_fitment, 0);

            // The website and year lists come from the server later, so at construction they may
            // still be empty and are skipped.
            if (cbox_c_website.Items.Count > 0)
                SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_website, 0);
            if (cbox_c_year.Items.Count > 0)
                SetComboBoxSelectedIndexUnDoChangedEvent(cbox_c_year, 0);
        }

        #endregion        

        #region 事件 

        /// <summary>
        /// Turns the type link red for each type that has new data. The red stays through selection
        /// styling until ControlClick sets that link to white when its type is chosen.
        /// </summary>
        private void PSVNewHouseDataChange(bool isRentChange, bool isSellChange, bool isToHireChange, bool isToBuyChange)
        {
            try
            {
                var s = new List<string>();
                if (isRentChange)
                {
                    this.linkLabel_c_spiderType_rent.LinkColor = Color.Red;
                }
                if (isSellChange)
                {
                    this.linkLabel_c_spiderType_sell.LinkColor = Color.Red;
                }
                if (isToHireChange)
                {
                    this.linkLabel_c_spiderType_toHire.LinkColor = Color.Red;
                }
                if (isToBuyChange)
                {
                    this.linkLabel_c_spiderType_toBuy.LinkColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("PSVNewHouseDataChange error.", ex);
            }
        }

        /// <summary>
        /// A page change is routed through ControlClick, so it follows the same update, layout and
        /// reload path as a filter change.
        /// </summary>
        private void pager_PageIndexChanged(object sender, EventArgs e)
        {
            _condition.ControlClick(pager);
        }

        #endregion
    }
}
