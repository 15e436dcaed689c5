/*
 * A modal dialog that searches customers page by page and lets the user build a capped list of
 * chosen customers. It also has static helpers that attach the dialog to an
 * ErpSelectMultipleContainer. The upper grid is filled from ErpService.Customer_GetList through an
 * asynchronous call, and clicking its link column adds that row's CustomerInfo to
 * SelectedCustomerList. The lower grid is rebuilt from that list after each add or delete.
 * CombineContainer fills the container from an id-to-text dictionary and, on click, opens the
 * dialog and rebinds the container from SelectedCustomerList once it closes.
 * GetSelmulContainerValue turns the container's items back into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using ErpDataGridView = Evsaria.House.Erp.Common.ErpWinFormStyle.ErpDataGridView;
using Evsaria.House.Erp.Common.Entity.House;
using Evsaria.House.Erp.Common.Entity.Customer;
using HouseClient;
using WebInfoExtracter = HouseClient.WebInfoExtracter;
using Evsaria.House.Erp.Common.PBArgs.Customer;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using Evsaria.House.Erp.ErpControl;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    public class SelectCustomerForm : DialogBaseForm
    {
        /// <summary>
        /// Upper limit enforced in SelectHouse; CombineContainer sets it after construction and
        /// before ShowDialog, so the constructor never sees it.
        /// </summary>
        public int SelectMaxCount = 10;

        private ErpSelfDescribingTextBox textBox_Code;
        private ErpSelfDescribingTextBox textBox_Id;
        private ErpSelfDescribingTextBox textBox_Name;
        private System.Windows.Forms.Label label5;
        private Evsaria.House.Erp.ErpControl.ErpButton1 button_search;
        private HouseClient.Pager pager;
        private System.Windows.Forms.DataGridView dgv_2;
        private System.Windows.Forms.DataGridView dgv_1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Status;
        private System.Windows.Forms.DataGridViewLinkColumn dgv2_Col_Delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Status;
        private System.Windows.Forms.DataGridViewLinkColumn dgv1_Col_Select;
        private System.Windows.Forms.ComboBox cbox_SpiderType;

        /// <summary>
        /// One request object is reused across searches; LoadSearchArgs rewrites all of its filter
        /// fields before each call.
        /// </summary>
        private Customer_GetList_Req _req = new Customer_GetList_Req();

        /// <summary>
        /// Starts empty for every new dialog, so the container is rebound with only what was picked
        /// in that session; CombineContainer reads it after ShowDialog returns.
        /// </summary>
        List<CustomerInfo> SelectedCustomerList = new List<CustomerInfo>();

        /// <summary>
        /// Private, so the form is only opened through CombineContainer. Combo index 1 is the
        /// second item and 0 the first, so Sale preselects index 1. The empty selected grid is
        /// bound last, after Init has set up both grids.
        /// </summary>
        private SelectCustomerForm(HouseDataType houseDataType)
        {
            InitializeComponent();
            cbox_SpiderType.SelectedIndex = (houseDataType == HouseDataType.Sale) ? 1 : 0;
            Init();
            DGV2BindData(SelectedCustomerList);
        }

        /// <summary>
        /// A new search always restarts at page 1, so a page index left from an earlier search
        /// cannot go past the new result count.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            pager.Visible = true;
            pager.PageIndex = 1;
            LoadData();
        }

        #region 初始化
        private void Init()
        {
            SetTitle();
            InitPotForm();
            InitDataGridView();
            // The pager stays hidden until the first search gives it counts to show.
            pager.Visible = false;
        }

        private void InitPotForm()
        {
        }

        private void InitDataGridView()
        {
            ErpDataGridView.InitDataGridView(dgv_1);
            this.dgv_1.ColumnHeadersHeight = 24;
            this.dgv_1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_1.CellClick += (sender, e) =>
            {
                // RowIndex -1 is a column header click, which has no CustomerInfo behind it.
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (dgv_1.Columns[e.ColumnIndex].Name == dgv1_Col_Select.Name)
                {
                    var obj = dgv_1.Rows[e.RowIndex].Tag as CustomerInfo;

                    SelectHouse(obj);
                }
            };

            ErpDataGridView.InitDataGridView(dgv_2);
            this.dgv_2.ColumnHeadersHeight = 24;
            this.dgv_2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_2.CellClick += (sender, e) =>
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (dgv_2.Columns[e.ColumnIndex].Name == dgv2_Col_Delete.Name)
                {
                    var obj = dgv_2.Rows[e.RowIndex].Tag as CustomerInfo;

                    DeleteHouse(obj);
                }
            };
        }
        #endregion

        /// <summary>
        /// Search fields are copied into _req on the UI thread before the asynchronous call. The
        /// first delegate runs the service call, and the second uses the captured resp to update
        /// the pager and the grid.
        /// </summary>
        private void LoadData()
        {
            LoadSearchArgs();
            Customer_GetList_Resp resp = null;
            CompanyClientGlobal.Root.AsynCall(dgv_1, panel_body, () =>
                {
                    resp = ErpService.Customer_GetList(CompanyClientGlobal.Root.JoinCompanyInfo, _req);
                },
                () =>
                {
                    // Page and record counts come from the server, and the pager's
                    // PageIndexChanged event later leads back into LoadData.
                    pager.SetPager(resp.PageCount, resp.DataCount);
                    DGV1BindData(resp.DataList);
                });
        }

        #region 搜索
        private void LoadSearchArgs()
        {
            // The page size is fixed at 10 whatever the pager shows.
            _req.PageSize = 10;
            _req.PageIndex = pager.PageIndex;
            _req.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            _req.CustomerName = textBox_Name.Text.Trim();
            // Strips every "C" before parsing, so "C123" searches id 123. Text that still fails to
            // parse leaves CustomerId at 0, because TryParse assigns 0 on failure.
            int.TryParse(textBox_Id.Text.Replace("C", "").Trim(), out _req.CustomerId);
            _req.CustomerCode = textBox_Code.Text.Trim();
            _req.PubPrivStatus = PubPrivStatusEnum.all;
            // Index 0 maps to qiuzu and any other index to qiugou, matching the combo's two items.
            _req.SpiderType = cbox_SpiderType.SelectedIndex == 0 ? WebInfoExtracter.SpiderType.qiuzu : WebInfoExtracter.SpiderType.qiugou;
        }
        #endregion

        #region 1 数据
        private void DGV1BindData(List<CustomerInfo> list)
        {
            this.dgv_1.Rows.Clear();
            this.dgv_1.Tag = new DataGridViewTag();
            foreach (var data in list)
            {
                DataGridViewRow row = this.dgv_1.Rows[this.dgv_1.Rows.Add()];

                row.Cells[dgv1_Col_Id.Name].Value = data.GetSysNO();
                row.Cells[dgv1_Col_Code.Name].Value = data.CustomerCode;
                row.Cells[dgv1_Col_Name.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The name and phone are prefixed with a space so left-aligned text does not touch
                // the cell border.
                row.Cells[dgv1_Col_Name.Name].Value = " " + data.CustomerName;
                row.Cells[dgv1_Col_Tel.Name].Value = " " + data.CustomerTel;
                // Status text is green only for 有效 and red for every other status.
                row.Cells[dgv1_Col_Status.Name].Style.ForeColor = data.Status == CustomerStatusEnum.有效 ? Color.Green : Color.Red;
                row.Cells[dgv1_Col_Status.Name].Value = Partner.Common.EnumText.Get<CustomerStatusEnum>(data.Status);
                row.Cells[dgv1_Col_Select.Name].Value = "选择";

                // The CellClick handlers read the CustomerInfo back from the row Tag.
                row.Tag = data;
            }
        }
        #endregion

        #region 选择和删除
        private void SelectHouse(CustomerInfo selData)
        {
            // Duplicates are detected by CustomerId, not by reference, because each search returns
            // new objects.
            bool isexist = false;
            foreach (var cus in SelectedCustomerList)
            {
                if (cus.CustomerId == selData.CustomerId)
                {
                    isexist = true;
                    break;
                }
            }
            if (!isexist)
            {
                // An already selected customer skips this check. With the default of 10 and 10
                // already chosen, the eleventh new pick shows the message and returns without
                // rebinding.
                if (SelectedCustomerList.Count >= SelectMaxCount)
                {
                    ShowMessage("最多选择" + SelectMaxCount + "个客源", dgv_1);
                    return;
                }
                //加入并且绑定
                SelectedCustomerList.Add(selData);
            }
            //重新绑定//不管之前有没有加过
            DGV2BindData(SelectedCustomerList);
        }

        /// <summary>
        /// Matching is by CustomerId. If nothing matches, fdel stays null and Remove(null) finds no
        /// entry, so the list is unchanged but still rebound.
        /// </summary>
        private void DeleteHouse(CustomerInfo selData)
        {
            CustomerInfo fdel = null;
            foreach (var cus in SelectedCustomerList)
            {
                if (cus.CustomerId == selData.CustomerId)
                {
                    fdel = cus;
                    break;
                }
            }
            SelectedCustomerList.Remove(fdel);
            DGV2BindData(SelectedCustomerList);
        }
        #endregion

        #region 2 数据
        /// <summary>
        /// Same layout as DGV1BindData, except the last column offers deletion instead of
        /// selection.
        /// </summary>
        private void DGV2BindData(List<CustomerInfo> list)
        {
            this.dgv_2.Rows.Clear();
            this.dgv_2.Tag = new DataGridViewTag();
            foreach (var data in list)
            {
                DataGridViewRow row = this.dgv_2.Rows[this.dgv_2.Rows.Add()];

                row.Cells[dgv2_Col_Id.Name].Value = data.GetSysNO();
                row.Cells[dgv2_Col_Code.Name].Value = data.CustomerCode;
                row.Cells[dgv2_Col_Name.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                row.Cells[dgv2_Col_Name.Name].Value = " " + data.CustomerName;
                row.Cells[dgv2_Col_Tel.Name].Value = " " + data.CustomerTel;
                row.Cells[dgv2_Col_Status.Name].Style.ForeColor = data.Status == CustomerStatusEnum.有效 ? Color.Green : Color.Red;
                row.Cells[dgv2_Col_Status.Name].Value = Partner.Common.EnumText.Get<CustomerStatusEnum>(data.Status);
                row.Cells[dgv2_Col_Delete.Name].Value = "删除";

                row.Tag = data;
            }
        }
        #endregion

        public void SetTitle()
        {
            // Replaces the designer's title text at runtime.
            label_Title.Text = "请选择客源";
        }

        /// <summary>
        /// LoadSearchArgs picks up the pager's new PageIndex, together with whatever is in the text
        /// boxes right now.
        /// </summary>
        private void pager_PageIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void button_submit_Click(object sender, EventArgs e)
        {
            // Closing is the only action; the caller reads SelectedCustomerList after ShowDialog
            // returns.
            Close();
        }

        #region 客户转换
        /// <summary>
        /// Key holds the customer id as text and Value holds the full CustomerInfo, so the reverse
        /// Convert can rebuild the display text from it.
        /// </summary>
        static List<ErpSelectedItem> Convert(List<CustomerInfo> customerList)
        {
            List<ErpSelectedItem> selItemList = new List<ErpSelectedItem>();
            foreach (var house in customerList)
            {
                selItemList.Add(new ErpSelectedItem()
                {
                    Key = house.CustomerId.ToString(),
                    Value = house,
                    Text = house.GetSimpleInfo1(),
                });
            }
            return selItemList;
        }
        /// <summary>
        /// Here Value is the int key itself, not a CustomerInfo, so the reverse Convert falls back
        /// to Text for these items.
        /// </summary>
        static List<ErpSelectedItem> Convert(Dictionary<int, string> dic)
        {
            List<ErpSelectedItem> selItemList = new List<ErpSelectedItem>();
            foreach (var ph in dic)
            {
                selItemList.Add(new ErpSelectedItem()
                {
                    Key = ph.Key.ToString(),
                    Value = ph.Key,
                    Text = ph.Value,
                });
            }
            return selItemList;
        }

        /// <summary>
        /// Key must parse as an int or int.Parse throws; items with equal keys keep the later text.
        /// </summary>
        static void Convert(List<ErpSelectedItem> list, out Dictionary<int, string> dic)
        {
            dic = new Dictionary<int, string>();
            foreach (var item in list)
            {
                string tel = (item.Value is CustomerInfo) ? ((CustomerInfo)item.Value).GetSimpleInfo1() : item.Text;
                dic[int.Parse(item.Key)] = tel;
            }
        }
        #endregion

        #region 控件静态方法

        public static void CombineContainer(ErpSelectMultipleContainer selmulContainer, HouseDataType houseDataType, Dictionary<int, string> dic, int selectMaxCount)
        {
            selmulContainer.linklab_sel.Text = "选择客户";

            List<ErpSelectedItem> list = Convert(dic);

            selmulContainer.BindData(list);

            // Each click builds a new dialog, and the using block disposes it after ShowDialog
            // returns and the container has been rebound.
            selmulContainer.SelectClickedHandler = delegate()
            {
                using (SelectCustomerForm frm = new SelectCustomerForm(houseDataType))
                {
                    frm.SelectMaxCount = selectMaxCount;
                    frm.ShowDialog();
                    List<ErpSelectedItem> rlist = Convert(frm.SelectedCustomerList);
                    selmulContainer.BindData(rlist);
                }
            };
        }

        public static Dictionary<int, string> GetSelmulContainerValue(ErpSelectMultipleContainer selmulContainer)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            // The out parameter replaces the dictionary created above, so that instance is never
            // used.
            Convert(selmulContainer.DD_SelectedList,out dic);
            return dic;
        }

        #endregion

        #region "控件定义"
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here; base.Dispose handles the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_Code = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.dgv_2 = new System.Windows.Forms.DataGridView();
            this.dgv2_Col_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.textBox_Id = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.textBox_Name = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button_search = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.pager = new HouseClient.Pager();
            this.dgv_1 = new System.Windows.Forms.DataGridView();
            this.dgv1_Col_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Select = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cbox_SpiderType = new System.Windows.Forms.ComboBox();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(566, 3);
            this.button_submit.Click += new System.EventHandler(this.button_submit_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(1, 473);
            this.panel_bottom.Size = new System.Drawing.Size(619, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.cbox_SpiderType);
            this.panel_body.Controls.Add(this.dgv_2);
            this.panel_body.Controls.Add(this.textBox_Code);
            this.panel_body.Controls.Add(this.textBox_Id);
            this.panel_body.Controls.Add(this.textBox_Name);
            this.panel_body.Controls.Add(this.label5);
            this.panel_body.Controls.Add(this.pager);
            this.panel_body.Controls.Add(this.dgv_1);
            this.panel_body.Controls.Add(this.button_search);
            this.panel_body.Margin = new System.Windows.Forms.Padding(2);
            this.panel_body.Size = new System.Drawing.Size(608, 436);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(620, 504);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(620, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(109, 12);
            this.label_Title.Text = "请选择关联的房源";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(595, 5);
            // 
            // textBox_Code
            // 
            this.textBox_Code.DD_Describing = "自定义编号";
            this.textBox_Code.Location = new System.Drawing.Point(222, 7);
            this.textBox_Code.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_Code.Name = "textBox_Code";
            this.textBox_Code.Size = new System.Drawing.Size(76, 21);
            this.textBox_Code.TabIndex = 313;
            // 
            // dgv_2
            // 
            this.dgv_2.AllowUserToAddRows = false;
            this.dgv_2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv2_Col_Id,
            this.dgv2_Col_Code,
            this.dgv2_Col_Name,
            this.dgv2_Col_Tel,
            this.dgv2_Col_Status,
            this.dgv2_Col_Delete});
            this.dgv_2.Location = new System.Drawing.Point(6, 299);
            this.dgv_2.Margin = new System.Windows.Forms.Padding(2);
            this.dgv_2.Name = "dgv_2";
            this.dgv_2.RowHeadersVisible = false;
            this.dgv_2.RowTemplate.Height = 27;
            this.dgv_2.Size = new System.Drawing.Size(597, 126);
            this.dgv_2.TabIndex = 314;
            // 
            // dgv2_Col_Id
            // 
            this.dgv2_Col_Id.FillWeight = 90F;
            this.dgv2_Col_Id.HeaderText = "系统编号";
            this.dgv2_Col_Id.Name = "dgv2_Col_Id";
            this.dgv2_Col_Id.ReadOnly = true;
            // 
            // dgv2_Col_Code
            // 
            this.dgv2_Col_Code.FillWeight = 90F;
            this.dgv2_Col_Code.HeaderText = "自定编号";
            this.dgv2_Col_Code.Name = "dgv2_Col_Code";
            this.dgv2_Col_Code.ReadOnly = true;
            // 
            // dgv2_Col_Name
            // 
            this.dgv2_Col_Name.HeaderText = "客户名称";
            this.dgv2_Col_Name.Name = "dgv2_Col_Name";
            this.dgv2_Col_Name.ReadOnly = true;
            // 
            // dgv2_Col_Tel
            // 
            this.dgv2_Col_Tel.FillWeight = 90F;
            this.dgv2_Col_Tel.HeaderText = "电话";
            this.dgv2_Col_Tel.Name = "dgv2_Col_Tel";
            this.dgv2_Col_Tel.ReadOnly = true;
            // 
            // dgv2_Col_Status
            // 
            this.dgv2_Col_Status.FillWeight = 60F;
            this.dgv2_Col_Status.HeaderText = "状态";
            this.dgv2_Col_Status.Name = "dgv2_Col_Status";
            this.dgv2_Col_Status.ReadOnly = true;
            // 
            // dgv2_Col_Delete
            // 
            this.dgv2_Col_Delete.FillWeight = 50F;
            this.dgv2_Col_Delete.HeaderText = "";
            this.dgv2_Col_Delete.Name = "dgv2_Col_Delete";
            this.dgv2_Col_Delete.ReadOnly = true;
            // 
            // textBox_Id
            // 
            this.textBox_Id.DD_Describing = "系统编号";
            this.textBox_Id.Location = new System.Drawing.Point(143, 7);
            this.textBox_Id.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_Id.Name = "textBox_Id";
            this.textBox_Id.Size = new System.Drawing.Size(76, 21);
            this.textBox_Id.TabIndex = 312;
            // 
            // textBox_Name
            // 
            this.textBox_Name.DD_Describing = "客户名称";
            this.textBox_Name.Location = new System.Drawing.Point(63, 7);
            this.textBox_Name.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(76, 21);
            this.textBox_Name.TabIndex = 311;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 279);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 309;
            this.label5.Text = "已选择的客源";
            // 
            // button_search
            // 
            this.button_search.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_search.ForeColor = System.Drawing.Color.White;
            this.button_search.Location = new System.Drawing.Point(308, 6);
            this.button_search.Margin = new System.Windows.Forms.Padding(2);
            this.button_search.Name = "button_search";
            this.button_search.Size = new System.Drawing.Size(44, 22);
            this.button_search.TabIndex = 6;
            this.button_search.Text = "查询";
            this.button_search.UseVisualStyleBackColor = true;
            this.button_search.Click += new System.EventHandler(this.button1_Click);
            // 
            // pager
            // 
            this.pager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pager.AutoHideNav = true;
            this.pager.BackColor = System.Drawing.Color.White;
            this.pager.Font = new System.Drawing.Font("SimSun", 9F);
            this.pager.Location = new System.Drawing.Point(6, 301);
            this.pager.Margin = new System.Windows.Forms.Padding(0);
            this.pager.Name = "pager";
            this.pager.PageIndex = 1;
            this.pager.Size = new System.Drawing.Size(352, 26);
            this.pager.TabIndex = 308;
            this.pager.PageIndexChanged += new System.EventHandler(this.pager_PageIndexChanged);
            // 
            // dgv_1
            // 
            this.dgv_1.AllowUserToAddRows = false;
            this.dgv_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv1_Col_Id,
            this.dgv1_Col_Code,
            this.dgv1_Col_Name,
            this.dgv1_Col_Tel,
            this.dgv1_Col_Status,
            this.dgv1_Col_Select});
            this.dgv_1.Location = new System.Drawing.Point(6, 32);
            this.dgv_1.Margin = new System.Windows.Forms.Padding(2);
            this.dgv_1.Name = "dgv_1";
            this.dgv_1.RowHeadersVisible = false;
            this.dgv_1.RowTemplate.Height = 27;
            this.dgv_1.Size = new System.Drawing.Size(597, 230);
            this.dgv_1.TabIndex = 7;
            // 
            // dgv1_Col_Id
            // 
            this.dgv1_Col_Id.FillWeight = 90F;
            this.dgv1_Col_Id.HeaderText = "系统编号";
            this.dgv1_Col_Id.Name = "dgv1_Col_Id";
            this.dgv1_Col_Id.ReadOnly = true;
            // 
            // dgv1_Col_Code
            // 
            this.dgv1_Col_Code.FillWeight = 90F;
            this.dgv1_Col_Code.HeaderText = "自定编号";
            this.dgv1_Col_Code.Name = "dgv1_Col_Code";
            this.dgv1_Col_Code.ReadOnly = true;
            // 
            // dgv1_Col_Name
            // 
            this.dgv1_Col_Name.HeaderText = "客户名称";
            this.dgv1_Col_Name.Name = "dgv1_Col_Name";
            this.dgv1_Col_Name.ReadOnly = true;
            // 
            // dgv1_Col_Tel
            // 
            this.dgv1_Col_Tel.FillWeight = 90F;
            this.dgv1_Col_Tel.HeaderText = "电话";
            this.dgv1_Col_Tel.Name = "dgv1_Col_Tel";
            this.dgv1_Col_Tel.ReadOnly = true;
            // 
            // dgv1_Col_Status
            // 
            this.dgv1_Col_Status.FillWeight = 60F;
            this.dgv1_Col_Status.HeaderText = "状态";
            this.dgv1_Col_Status.Name = "dgv1_Col_Status";
            this.dgv1_Col_Status.ReadOnly = true;
            // 
            // dgv1_Col_Select
            // 
            this.dgv1_Col_Select.FillWeight = 50F;
            this.dgv1_Col_Select.HeaderText = "";
            this.dgv1_Col_Select.Name = "dgv1_Col_Select";
            this.dgv1_Col_Select.ReadOnly = true;
            // 
            // cbox_SpiderType
            // 
            this.cbox_SpiderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_SpiderType.FormattingEnabled = true;
            this.cbox_SpiderType.Items.AddRange(new object[] {
            "求租",
            "求购"});
            this.cbox_SpiderType.Location = new System.Drawing.Point(6, 7);
            this.cbox_SpiderType.Name = "cbox_SpiderType";
            this.cbox_SpiderType.Size = new System.Drawing.Size(53, 20);
            this.cbox_SpiderType.TabIndex = 315;
            // 
            // SelectCustomerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 504);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SelectCustomerForm";
            this.Text = "SelectCustomerForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }

}
