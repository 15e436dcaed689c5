using Evsaria.House.Erp.ErpControl.SelectMultiple;
namespace Evsaria.House.Erp.Ui.FollowUp
{
    partial class SelectHouseForm
    {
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
            this.dgv_2 = new System.Windows.Forms.DataGridView();
            this.dgv2_Col_HouseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_HouseCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_AreaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_HouseStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Floor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_HouseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_BuildArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2_Col_Delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.textBox_HouseCode = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.textBox_HouseId = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.textBox_AreaName = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pager = new HouseClient.Pager();
            this.dgv_1 = new System.Windows.Forms.DataGridView();
            this.dgv1_Col_HouseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_HouseCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_AreaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_HouseStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Floor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_HouseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_BuildArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv1_Col_Select = new System.Windows.Forms.DataGridViewLinkColumn();
            this.button_search = new Evsaria.House.Erp.ErpControl.ErpButton1();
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
            this.button_submit.Location = new System.Drawing.Point(566, 4);
            this.button_submit.Click += new System.EventHandler(this.button_submit_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(1, 495);
            this.panel_bottom.Size = new System.Drawing.Size(619, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.cbox_SpiderType);
            this.panel_body.Controls.Add(this.dgv_2);
            this.panel_body.Controls.Add(this.textBox_HouseCode);
            this.panel_body.Controls.Add(this.textBox_HouseId);
            this.panel_body.Controls.Add(this.textBox_AreaName);
            this.panel_body.Controls.Add(this.label5);
            this.panel_body.Controls.Add(this.pager);
            this.panel_body.Controls.Add(this.dgv_1);
            this.panel_body.Controls.Add(this.button_search);
            this.panel_body.Margin = new System.Windows.Forms.Padding(2);
            this.panel_body.Size = new System.Drawing.Size(608, 454);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(620, 526);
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
            // dgv_2
            // 
            this.dgv_2.AllowUserToAddRows = false;
            this.dgv_2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv2_Col_HouseId,
            this.dgv2_Col_HouseCode,
            this.dgv2_Col_AreaName,
            this.dgv2_Col_HouseStatus,
            this.dgv2_Col_Floor,
            this.dgv2_Col_HouseType,
            this.dgv2_Col_BuildArea,
            this.dgv2_Col_Price,
            this.dgv2_Col_Delete});
            this.dgv_2.Location = new System.Drawing.Point(6, 328);
            this.dgv_2.Margin = new System.Windows.Forms.Padding(2);
            this.dgv_2.Name = "dgv_2";
            this.dgv_2.RowHeadersVisible = false;
            this.dgv_2.RowTemplate.Height = 27;
            this.dgv_2.Size = new System.Drawing.Size(597, 120);
            this.dgv_2.TabIndex = 314;
            // 
            // dgv2_Col_HouseId
            // 
            this.dgv2_Col_HouseId.FillWeight = 90F;
            this.dgv2_Col_HouseId.HeaderText = "系统编号";
            this.dgv2_Col_HouseId.Name = "dgv2_Col_HouseId";
            this.dgv2_Col_HouseId.ReadOnly = true;
            // 
            // dgv2_Col_HouseCode
            // 
            this.dgv2_Col_HouseCode.FillWeight = 90F;
            this.dgv2_Col_HouseCode.HeaderText = "自定编号";
            this.dgv2_Col_HouseCode.Name = "dgv2_Col_HouseCode";
            this.dgv2_Col_HouseCode.ReadOnly = true;
            // 
            // dgv2_Col_AreaName
            // 
            this.dgv2_Col_AreaName.FillWeight = 200F;
            this.dgv2_Col_AreaName.HeaderText = "楼盘";
            this.dgv2_Col_AreaName.Name = "dgv2_Col_AreaName";
            this.dgv2_Col_AreaName.ReadOnly = true;
            // 
            // dgv2_Col_HouseStatus
            // 
            this.dgv2_Col_HouseStatus.FillWeight = 60F;
            this.dgv2_Col_HouseStatus.HeaderText = "状态";
            this.dgv2_Col_HouseStatus.Name = "dgv2_Col_HouseStatus";
            this.dgv2_Col_HouseStatus.ReadOnly = true;
            // 
            // dgv2_Col_Floor
            // 
            this.dgv2_Col_Floor.FillWeight = 60F;
            this.dgv2_Col_Floor.HeaderText = "楼层";
            this.dgv2_Col_Floor.Name = "dgv2_Col_Floor";
            this.dgv2_Col_Floor.ReadOnly = true;
            // 
            // dgv2_Col_HouseType
            // 
            this.dgv2_Col_HouseType.FillWeight = 80F;
            this.dgv2_Col_HouseType.HeaderText = "户型";
            this.dgv2_Col_HouseType.Name = "dgv2_Col_HouseType";
            this.dgv2_Col_HouseType.ReadOnly = true;
            // 
            // dgv2_Col_BuildArea
            // 
            this.dgv2_Col_BuildArea.FillWeight = 60F;
            this.dgv2_Col_BuildArea.HeaderText = "面积";
            this.dgv2_Col_BuildArea.Name = "dgv2_Col_BuildArea";
            this.dgv2_Col_BuildArea.ReadOnly = true;
            // 
            // dgv2_Col_Price
            // 
            this.dgv2_Col_Price.FillWeight = 60F;
            this.dgv2_Col_Price.HeaderText = "价格";
            this.dgv2_Col_Price.Name = "dgv2_Col_Price";
            this.dgv2_Col_Price.ReadOnly = true;
            // 
            // dgv2_Col_Delete
            // 
            this.dgv2_Col_Delete.FillWeight = 50F;
            this.dgv2_Col_Delete.HeaderText = "";
            this.dgv2_Col_Delete.Name = "dgv2_Col_Delete";
            this.dgv2_Col_Delete.ReadOnly = true;
            // 
            // textBox_HouseCode
            // 
            this.textBox_HouseCode.DD_Describing = "自定义编号";
            this.textBox_HouseCode.Location = new System.Drawing.Point(222, 7);
            this.textBox_HouseCode.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_HouseCode.Name = "textBox_HouseCode";
            this.textBox_HouseCode.Size = new System.Drawing.Size(76, 21);
            this.textBox_HouseCode.TabIndex = 313;
            // 
            // textBox_HouseId
            // 
            this.textBox_HouseId.DD_Describing = "系统编号";
            this.textBox_HouseId.Location = new System.Drawing.Point(143, 7);
            this.textBox_HouseId.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_HouseId.Name = "textBox_HouseId";
            this.textBox_HouseId.Size = new System.Drawing.Size(76, 21);
            this.textBox_HouseId.TabIndex = 312;
            // 
            // textBox_AreaName
            // 
            this.textBox_AreaName.DD_Describing = "小区名称";
            this.textBox_AreaName.Location = new System.Drawing.Point(63, 7);
            this.textBox_AreaName.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_AreaName.Name = "textBox_AreaName";
            this.textBox_AreaName.Size = new System.Drawing.Size(76, 21);
            this.textBox_AreaName.TabIndex = 311;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 308);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 309;
            this.label5.Text = "已选择的房源";
            // 
            // pager
            // 
            this.pager.AutoHideNav = true;
            this.pager.BackColor = System.Drawing.Color.White;
            this.pager.Font = new System.Drawing.Font("SimSun", 9F);
            this.pager.Location = new System.Drawing.Point(6, 264);
            this.pager.Margin = new System.Windows.Forms.Padding(0);
            this.pager.Name = "pager";
            this.pager.PageIndex = 1;
            this.pager.Size = new System.Drawing.Size(589, 26);
            this.pager.TabIndex = 308;
            this.pager.PageIndexChanged += new System.EventHandler(this.pager_PageIndexChanged);
            // 
            // dgv_1
            // 
            this.dgv_1.AllowUserToAddRows = false;
            this.dgv_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv1_Col_HouseId,
            this.dgv1_Col_HouseCode,
            this.dgv1_Col_AreaName,
            this.dgv1_Col_HouseStatus,
            this.dgv1_Col_Floor,
            this.dgv1_Col_HouseType,
            this.dgv1_Col_BuildArea,
            this.dgv1_Col_Price,
            this.dgv1_Col_Select});
            this.dgv_1.Location = new System.Drawing.Point(6, 32);
            this.dgv_1.Margin = new System.Windows.Forms.Padding(2);
            this.dgv_1.Name = "dgv_1";
            this.dgv_1.RowHeadersVisible = false;
            this.dgv_1.RowTemplate.Height = 27;
            this.dgv_1.Size = new System.Drawing.Size(597, 230);
            this.dgv_1.TabIndex = 7;
            // 
            // dgv1_Col_HouseId
            // 
            this.dgv1_Col_HouseId.FillWeight = 90F;
            this.dgv1_Col_HouseId.HeaderText = "系统编号";
            this.dgv1_Col_HouseId.Name = "dgv1_Col_HouseId";
            this.dgv1_Col_HouseId.ReadOnly = true;
            // 
            // dgv1_Col_HouseCode
            // 
            this.dgv1_Col_HouseCode.FillWeight = 90F;
            this.dgv1_Col_HouseCode.HeaderText = "自定编号";
            this.dgv1_Col_HouseCode.Name = "dgv1_Col_HouseCode";
            this.dgv1_Col_HouseCode.ReadOnly = true;
            // 
            // dgv1_Col_AreaName
            // 
            this.dgv1_Col_AreaName.FillWeight = 200F;
            this.dgv1_Col_AreaName.HeaderText = "楼盘";
            this.dgv1_Col_AreaName.Name = "dgv1_Col_AreaName";
            this.dgv1_Col_AreaName.ReadOnly = true;
            // 
            // dgv1_Col_HouseStatus
            // 
            this.dgv1_Col_HouseStatus.FillWeight = 60F;
            this.dgv1_Col_HouseStatus.HeaderText = "状态";
            this.dgv1_Col_HouseStatus.Name = "dgv1_Col_HouseStatus";
            this.dgv1_Col_HouseStatus.ReadOnly = true;
            // 
            // dgv1_Col_Floor
            // 
            this.dgv1_Col_Floor.FillWeight = 60F;
            this.dgv1_Col_Floor.HeaderText = "楼层";
            this.dgv1_Col_Floor.Name = "dgv1_Col_Floor";
            this.dgv1_Col_Floor.ReadOnly = true;
            // 
            // dgv1_Col_HouseType
            // 
            this.dgv1_Col_HouseType.FillWeight = 80F;
            this.dgv1_Col_HouseType.HeaderText = "户型";
            this.dgv1_Col_HouseType.Name = "dgv1_Col_HouseType";
            this.dgv1_Col_HouseType.ReadOnly = true;
            // 
            // dgv1_Col_BuildArea
            // 
            this.dgv1_Col_BuildArea.FillWeight = 60F;
            this.dgv1_Col_BuildArea.HeaderText = "面积";
            this.dgv1_Col_BuildArea.Name = "dgv1_Col_BuildArea";
            this.dgv1_Col_BuildArea.ReadOnly = true;
            // 
            // dgv1_Col_Price
            // 
            this.dgv1_Col_Price.FillWeight = 60F;
            this.dgv1_Col_Price.HeaderText = "价格";
            this.dgv1_Col_Price.Name = "dgv1_Col_Price";
            this.dgv1_Col_Price.ReadOnly = true;
            // 
            // dgv1_Col_Select
            // 
            this.dgv1_Col_Select.FillWeight = 50F;
            this.dgv1_Col_Select.HeaderText = "";
            this.dgv1_Col_Select.Name = "dgv1_Col_Select";
            this.dgv1_Col_Select.ReadOnly = true;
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
            // cbox_SpiderType
            // 
            this.cbox_SpiderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_SpiderType.FormattingEnabled = true;
            this.cbox_SpiderType.Items.AddRange(new object[] {
            "出租",
            "出售"});
            this.cbox_SpiderType.Location = new System.Drawing.Point(6, 7);
            this.cbox_SpiderType.Name = "cbox_SpiderType";
            this.cbox_SpiderType.Size = new System.Drawing.Size(53, 20);
            this.cbox_SpiderType.TabIndex = 316;
            // 
            // SelectHouseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 526);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SelectHouseForm";
            this.Text = "SelectHouseForm";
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

        private System.Windows.Forms.Label label5;
        private HouseClient.Pager pager;
        private System.Windows.Forms.DataGridView dgv_1;
        private ErpControl.ErpButton1 button_search;
        private ErpControl.ErpSelfDescribingTextBox textBox_HouseCode;
        private ErpControl.ErpSelfDescribingTextBox textBox_HouseId;
        private ErpControl.ErpSelfDescribingTextBox textBox_AreaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_HouseId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_HouseCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_AreaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_HouseStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Floor;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_HouseType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_BuildArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv1_Col_Price;
        private System.Windows.Forms.DataGridViewLinkColumn dgv1_Col_Select;
        private System.Windows.Forms.DataGridView dgv_2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_HouseId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_HouseCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_AreaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_HouseStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Floor;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_HouseType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_BuildArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv2_Col_Price;
        private System.Windows.Forms.DataGridViewLinkColumn dgv2_Col_Delete;
        private System.Windows.Forms.ComboBox cbox_SpiderType;
    }
}
