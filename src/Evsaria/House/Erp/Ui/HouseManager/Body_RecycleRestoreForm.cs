/*
 * Shows the houses passed in as a grid and, once the form loads, asks the service to restore each
 * one, writing the outcome into the row's last column. The constructor must run
 * InitializeComponent before Init and LoadData, because the grid and its columns are created
 * there. The Load handler sends the restore requests through Root.AsynCall, one house at a time in
 * list order. Each reply goes to SetResult, which updates the grid through
 * Root.InvokeControl.Invoke and finds the row by matching the Tag's DbId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HouseClient;
using System.Drawing;
using Evsaria.House.Erp.Common;
using HouseCommon;


namespace Evsaria.House.Erp.Ui.HouseManager
{
    public class Body_RecycleRestoreForm : DialogBaseForm
    {
        public CompanyPageForm Root = null;
        public List<CompanyHouseData> List = null;
        /// <summary>
        /// Builds a new list on every get, copying DbId from each entry of List in order; List must
        /// be non-null or the foreach throws.
        /// </summary>
        public List<int> HouseIdList
        {
            get
            {
                List<int> list = new List<int>();
                foreach (CompanyHouseData chData in this.List)
                {
                    list.Add(chData.HouseData.DbId);
                }
                return list;
            }
        }
        static HouseClient.Action ht;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The order matters: the grid only exists after InitializeComponent, and LoadData reads
        /// List, so List is assigned before rows are built.
        /// </summary>
        public Body_RecycleRestoreForm(CompanyPageForm root, List<CompanyHouseData> list)
        {
            InitializeComponent();
            this.Root = root;
            this.List = list;
            this.InitPotForm();
            this.Init();
            this.LoadData();
        }

        private void InitPotForm()
        {
            // Set after InitializeComponent, so it overrides the height from the designer's
            // ClientSize.
            this.Height = 450;
        }

        private void Init()
        {
            ErpWinFormStyle.ErpDataGridView.InitDataGridView(this.dataGridView);
            //列宽自动填充
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // Appends rows without clearing the grid, so a second call adds each house again.
            foreach (CompanyHouseData chData in this.List)
            {
                AddDataGridViewRow(chData);
            }
        }

        private void AddDataGridViewRow(CompanyHouseData companyHouseData)
        {
            // Rows.Add() returns the new row's index, which is used to fetch that row.
            DataGridViewRow dgvr = this.dataGridView.Rows[this.dataGridView.Rows.Add()];
            dgvr.Cells[this.Col_HouseId.Name].Value = CompanyHouseData.CreateHouseSysNO(companyHouseData.HouseData.DbId);
            // Any type other than Rent shows as sale.
            dgvr.Cells[this.Col_HouseDataType.Name].Value = companyHouseData.HouseData.DataType == HouseDataType.Rent ? "出租" : "出售";
            dgvr.Cells[this.Col_AreaName.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvr.Cells[this.Col_AreaName.Name].Value = " " + companyHouseData.HouseData.AreaName;
            dgvr.Cells[this.Col_Price.Name].Value = companyHouseData.TypePriceText;
            // For example, ProFloor 5 and FloorNum 18 display as "5/18".
            dgvr.Cells[this.Col_Floor.Name].Value = string.Format("{0}/{1}", companyHouseData.HouseData.HouseFloor.ProFloor, companyHouseData.HouseData.HouseFloor.FloorNum);
            dgvr.Cells[this.Col_BuildArea.Name].Value = companyHouseData.HouseData.BuildArea;
            // For example, counts 3, 2 and 1 display as "3室2厅1卫".
            dgvr.Cells[this.Col_HouseType.Name].Value = string.Format("{0}室{1}厅{2}卫", companyHouseData.HouseData.HouseType.RoomCount, companyHouseData.HouseData.HouseType.OfficeCount, companyHouseData.HouseData.HouseType.ToiletCount);
            // Starts blank until the Load handler reports a result for this house.
            dgvr.Cells[this.Col_Result.Name].Value = "";
            // Keeps the source data on the row so SetResult can find it again by DbId.
            dgvr.Tag = companyHouseData;

        }

        #region
        private void SetResult(CompanyHouseData chData, bool isSuss, string result)
        {
            // Invoke runs the update on the thread that owns InvokeControl and waits until it
            // finishes.
            this.Root.InvokeControl.Invoke(new MethodInvoker(() =>
            {
                foreach (DataGridViewRow dvgRow in this.dataGridView.Rows)
                {
                    CompanyHouseData cd = dvgRow.Tag as CompanyHouseData;
                    // Every row whose DbId matches is updated, so a house listed twice gets the
                    // same result in both rows.
                    if (cd.HouseData.DbId == chData.HouseData.DbId)
                    {
                        dvgRow.Cells[this.Col_Result.Name].Value = result;
                        if (isSuss == true)
                        {
                            dvgRow.Cells[this.Col_Result.Name].Style.ForeColor = Color.Green;
                        }
                        else
                        {
                            dvgRow.Cells[this.Col_Result.Name].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }));
        }
        #endregion

        #region 事件实现
        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Body_RecycleRestoreForm_Load(object sender, EventArgs e)
        {
            // With an empty list, no request is sent and every result cell stays blank.
            if (this.List.Count > 0)
            {
                // The first delegate does the restore work; the second delegate is empty.
                this.Root.AsynCall(sender, this.panel_body, () =>
                {
                    ErpRespArgsV3 eau;
                    foreach (CompanyHouseData chData in this.List)
                    {
                        // One request per house, sent one after another, each one waiting for its
                        // reply.
                        eau = ErpService.House_Delete_Restore(this.Root.JoinCompanyInfo, chData.HouseData.DbId);
                        switch (eau.GetResultCode())
                        {
                            case ErpCodeEnum.OK:
                                SetResult(chData, true, "已还原");
                                break;
                            case ErpCodeEnum.Exists:
                                // When the service reports a duplicate, it returns the existing
                                // house's id as RepeatId, and that id is shown as a system number
                                // in the message.
                                int srcId = eau.GetDataInt("RepeatId");
                                string sysno = CompanyHouseData.CreateHouseSysNO(srcId);
                                SetResult(chData, false, "失败:存在相同房源" + sysno);
                                break;
                            // Any other result code shows a plain failure with no detail.
                            default:
                                SetResult(chData, false, "失败");
                                break;
                        }
                    }
                }, () =>
                {
                });
            }
        }
        #endregion


        #region DataGridView列
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn Col_HouseId;
        private DataGridViewTextBoxColumn Col_HouseDataType;
        private DataGridViewTextBoxColumn Col_AreaName;
        private DataGridViewTextBoxColumn Col_BuildArea;
        private DataGridViewTextBoxColumn Col_HouseType;
        private DataGridViewTextBoxColumn Col_Price;
        private DataGridViewTextBoxColumn Col_Floor;
        private DataGridViewTextBoxColumn Col_Result; 
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Col_HouseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_HouseDataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_AreaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BuildArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_HouseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Floor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(617, 3);
            this.button_submit.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 274);
            this.panel_bottom.Size = new System.Drawing.Size(670, 30);
            this.panel_bottom.Visible = false;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.dataGridView);
            this.panel_body.Size = new System.Drawing.Size(658, 230);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(670, 304);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(670, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "还原房源";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(645, 5);
            // 
            // dataGridView
            // 
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_HouseId,
            this.Col_HouseDataType,
            this.Col_AreaName,
            this.Col_BuildArea,
            this.Col_HouseType,
            this.Col_Price,
            this.Col_Floor,
            this.Col_Result});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(658, 230);
            this.dataGridView.TabIndex = 1;
            // 
            // Col_HouseId
            // 
            this.Col_HouseId.FillWeight = 80F;
            this.Col_HouseId.HeaderText = "编号";
            this.Col_HouseId.Name = "Col_HouseId";
            this.Col_HouseId.ReadOnly = true;
            this.Col_HouseId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_HouseId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Col_HouseDataType
            // 
            this.Col_HouseDataType.FillWeight = 55F;
            this.Col_HouseDataType.HeaderText = "类型";
            this.Col_HouseDataType.Name = "Col_HouseDataType";
            this.Col_HouseDataType.ReadOnly = true;
            this.Col_HouseDataType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_AreaName
            // 
            this.Col_AreaName.HeaderText = "小区";
            this.Col_AreaName.Name = "Col_AreaName";
            this.Col_AreaName.ReadOnly = true;
            this.Col_AreaName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_BuildArea
            // 
            this.Col_BuildArea.FillWeight = 60F;
            this.Col_BuildArea.HeaderText = "面积";
            this.Col_BuildArea.Name = "Col_BuildArea";
            this.Col_BuildArea.ReadOnly = true;
            this.Col_BuildArea.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Col_HouseType
            // 
            this.Col_HouseType.FillWeight = 80F;
            this.Col_HouseType.HeaderText = "房型";
            this.Col_HouseType.Name = "Col_HouseType";
            this.Col_HouseType.ReadOnly = true;
            this.Col_HouseType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Col_Price
            // 
            this.Col_Price.FillWeight = 60F;
            this.Col_Price.HeaderText = "价格";
            this.Col_Price.Name = "Col_Price";
            this.Col_Price.ReadOnly = true;
            this.Col_Price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Col_Floor
            // 
            this.Col_Floor.FillWeight = 60F;
            this.Col_Floor.HeaderText = "楼层";
            this.Col_Floor.Name = "Col_Floor";
            this.Col_Floor.ReadOnly = true;
            this.Col_Floor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Col_Result
            // 
            this.Col_Result.FillWeight = 180F;
            this.Col_Result.HeaderText = "";
            this.Col_Result.Name = "Col_Result";
            this.Col_Result.ReadOnly = true;
            // 
            // Body_RecycleRestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 304);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Body_RecycleRestoreForm";
            this.Text = "Body_RecycleRestoreForm";
            this.Load += new System.EventHandler(this.Body_RecycleRestoreForm_Load);
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
