namespace Evsaria.House.Erp.Ui.HKey
{
    partial class HKListForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.but_add = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.dgv = new Evsaria.House.Erp.Common.ErpDataGridView();
            this.Col_HKeyId = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_HKeyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_HKeyState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_HKeyCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_HKeyInStoreCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_ReceiveStoreId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_ReceiveUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_ReceiveTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_House = new System.Windows.Forms.DataGridViewLinkColumn();
            this.cbox_Store = new System.Windows.Forms.ComboBox();
            this.label_Store = new System.Windows.Forms.Label();
            this.cbox_Agent = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cbox_DataType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbox_HKeyState = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbox_Keyword = new System.Windows.Forms.ComboBox();
            this.txt_Keyword = new System.Windows.Forms.TextBox();
            this.panel_right.SuspendLayout();
            this.panel_left_data.SuspendLayout();
            this.panel_left_data_dgv.SuspendLayout();
            this.panel_left_data_page.SuspendLayout();
            this.panel_left.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_left_Search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_right
            // 
            this.panel_right.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_right.Controls.Add(this.but_add);
            this.panel_right.Location = new System.Drawing.Point(979, 0);
            this.panel_right.Size = new System.Drawing.Size(97, 774);
            // 
            // panel_left_data
            // 
            this.panel_left_data.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_left_data.Location = new System.Drawing.Point(0, 101);
            this.panel_left_data.Size = new System.Drawing.Size(969, 485);
            // 
            // panel_left_data_dgv
            // 
            this.panel_left_data_dgv.BackColor = System.Drawing.Color.White;
            this.panel_left_data_dgv.Controls.Add(this.dgv);
            this.panel_left_data_dgv.Location = new System.Drawing.Point(0, 0);
            this.panel_left_data_dgv.Size = new System.Drawing.Size(969, 458);
            // 
            // panel_left_data_page
            // 
            this.panel_left_data_page.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_left_data_page.Location = new System.Drawing.Point(0, 459);
            // 
            // pager
            // 
            this.pager.PageIndexChanged += new System.EventHandler(this.pager_PageIndexChanged);
            // 
            // panel_left_bottom
            // 
            this.panel_left_bottom.BackColor = System.Drawing.Color.PowderBlue;
            this.panel_left_bottom.Location = new System.Drawing.Point(0, 701);
            this.panel_left_bottom.Size = new System.Drawing.Size(877, 128);
            // 
            // panel_left
            // 
            this.panel_left.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_left.Size = new System.Drawing.Size(969, 774);
            // 
            // panel_left_top
            // 
            this.panel_left_top.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_left_top.Location = new System.Drawing.Point(0, 0);
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_main.Size = new System.Drawing.Size(1076, 774);
            // 
            // panel_left_Search
            // 
            this.panel_left_Search.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.panel_left_Search.Controls.Add(this.txt_Keyword);
            this.panel_left_Search.Controls.Add(this.cbox_Keyword);
            this.panel_left_Search.Controls.Add(this.cbox_HKeyState);
            this.panel_left_Search.Controls.Add(this.label2);
            this.panel_left_Search.Controls.Add(this.cbox_DataType);
            this.panel_left_Search.Controls.Add(this.label1);
            this.panel_left_Search.Controls.Add(this.cbox_Store);
            this.panel_left_Search.Controls.Add(this.label_Store);
            this.panel_left_Search.Controls.Add(this.cbox_Agent);
            this.panel_left_Search.Controls.Add(this.label15);
            this.panel_left_Search.DD_Button_More_Visible = false;
            this.panel_left_Search.Location = new System.Drawing.Point(0, 24);
            this.panel_left_Search.Size = new System.Drawing.Size(951, 67);
            // 
            // but_add
            // 
            this.but_add.BackColor = System.Drawing.Color.FromArgb(249, 155, 101);
            this.but_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_add.ForeColor = System.Drawing.Color.White;
            this.but_add.Location = new System.Drawing.Point(10, 12);
            this.but_add.Name = "but_add";
            this.but_add.Size = new System.Drawing.Size(75, 23);
            this.but_add.TabIndex = 6;
            this.but_add.Text = "登记钥匙";
            this.but_add.UseVisualStyleBackColor = false;
            this.but_add.Click += new System.EventHandler(this.but_add_Click_1);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.ColumnHeadersHeight = 22;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_HKeyId,
            this.Col_HKeyCode,
            this.Col_HKeyState,
            this.Col_HKeyCount,
            this.Col_HKeyInStoreCount,
            this.Col_ReceiveStoreId,
            this.Col_ReceiveUserId,
            this.Col_ReceiveTime,
            this.Col_House});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(229, 243, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(0, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.Size = new System.Drawing.Size(969, 458);
            this.dgv.TabIndex = 0;
            // 
            // Col_HKeyId
            // 
            this.Col_HKeyId.HeaderText = "系统编号";
            this.Col_HKeyId.Name = "Col_HKeyId";
            this.Col_HKeyId.ReadOnly = true;
            this.Col_HKeyId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Col_HKeyCode
            // 
            this.Col_HKeyCode.HeaderText = "自定义编号";
            this.Col_HKeyCode.Name = "Col_HKeyCode";
            this.Col_HKeyCode.ReadOnly = true;
            this.Col_HKeyCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_HKeyState
            // 
            this.Col_HKeyState.HeaderText = "钥匙状态";
            this.Col_HKeyState.Name = "Col_HKeyState";
            this.Col_HKeyState.ReadOnly = true;
            this.Col_HKeyState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_HKeyCount
            // 
            this.Col_HKeyCount.HeaderText = "钥匙数量";
            this.Col_HKeyCount.Name = "Col_HKeyCount";
            this.Col_HKeyCount.ReadOnly = true;
            this.Col_HKeyCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_HKeyInStoreCount
            // 
            this.Col_HKeyInStoreCount.HeaderText = "在店数量";
            this.Col_HKeyInStoreCount.Name = "Col_HKeyInStoreCount";
            this.Col_HKeyInStoreCount.ReadOnly = true;
            this.Col_HKeyInStoreCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_ReceiveStoreId
            // 
            this.Col_ReceiveStoreId.HeaderText = "收钥匙门店";
            this.Col_ReceiveStoreId.Name = "Col_ReceiveStoreId";
            this.Col_ReceiveStoreId.ReadOnly = true;
            this.Col_ReceiveStoreId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_ReceiveUserId
            // 
            this.Col_ReceiveUserId.HeaderText = "收钥匙业务员";
            this.Col_ReceiveUserId.Name = "Col_ReceiveUserId";
            this.Col_ReceiveUserId.ReadOnly = true;
            this.Col_ReceiveUserId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_ReceiveTime
            // 
            this.Col_ReceiveTime.HeaderText = "收钥匙时间";
            this.Col_ReceiveTime.Name = "Col_ReceiveTime";
            this.Col_ReceiveTime.ReadOnly = true;
            this.Col_ReceiveTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_House
            // 
            this.Col_House.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Col_House.HeaderText = "所属房源";
            this.Col_House.Name = "Col_House";
            this.Col_House.ReadOnly = true;
            this.Col_House.Width = 57;
            // 
            // cbox_Store
            // 
            this.cbox_Store.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Store.FormattingEnabled = true;
            this.cbox_Store.Location = new System.Drawing.Point(44, 6);
            this.cbox_Store.Name = "cbox_Store";
            this.cbox_Store.Size = new System.Drawing.Size(76, 20);
            this.cbox_Store.TabIndex = 49;
            // 
            // label_Store
            // 
            this.label_Store.AutoSize = true;
            this.label_Store.Location = new System.Drawing.Point(7, 10);
            this.label_Store.Name = "label_Store";
            this.label_Store.Size = new System.Drawing.Size(35, 12);
            this.label_Store.TabIndex = 48;
            this.label_Store.Text = "门店:";
            // 
            // cbox_Agent
            // 
            this.cbox_Agent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Agent.FormattingEnabled = true;
            this.cbox_Agent.Location = new System.Drawing.Point(172, 6);
            this.cbox_Agent.Name = "cbox_Agent";
            this.cbox_Agent.Size = new System.Drawing.Size(75, 20);
            this.cbox_Agent.TabIndex = 47;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(124, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(47, 12);
            this.label15.TabIndex = 46;
            this.label15.Text = "业务员:";
            // 
            // cbox_DataType
            // 
            this.cbox_DataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_DataType.FormattingEnabled = true;
            this.cbox_DataType.Location = new System.Drawing.Point(310, 6);
            this.cbox_DataType.Name = "cbox_DataType";
            this.cbox_DataType.Size = new System.Drawing.Size(75, 20);
            this.cbox_DataType.TabIndex = 51;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(251, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 50;
            this.label1.Text = "房源类型:";
            // 
            // cbox_HKeyState
            // 
            this.cbox_HKeyState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_HKeyState.FormattingEnabled = true;
            this.cbox_HKeyState.Location = new System.Drawing.Point(457, 6);
            this.cbox_HKeyState.Name = "cbox_HKeyState";
            this.cbox_HKeyState.Size = new System.Drawing.Size(75, 20);
            this.cbox_HKeyState.TabIndex = 53;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(396, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 52;
            this.label2.Text = "钥匙状态:";
            // 
            // cbox_Keyword
            // 
            this.cbox_Keyword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Keyword.FormattingEnabled = true;
            this.cbox_Keyword.Items.AddRange(new object[] {
            "钥匙编号:",
            "房源编号:",
            "房主电话后4位:",
            "小区名称:"});
            this.cbox_Keyword.Location = new System.Drawing.Point(542, 6);
            this.cbox_Keyword.Name = "cbox_Keyword";
            this.cbox_Keyword.Size = new System.Drawing.Size(87, 20);
            this.cbox_Keyword.TabIndex = 54;
            // 
            // txt_Keyword
            // 
            this.txt_Keyword.Location = new System.Drawing.Point(630, 6);
            this.txt_Keyword.Name = "txt_Keyword";
            this.txt_Keyword.Size = new System.Drawing.Size(100, 21);
            this.txt_Keyword.TabIndex = 55;
            // 
            // HKListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1076, 774);
            this.Name = "HKListForm";
            this.Text = "HKListForm";
            this.Load += new System.EventHandler(this.HKListForm_Load);
            this.panel_right.ResumeLayout(false);
            this.panel_left_data.ResumeLayout(false);
            this.panel_left_data_dgv.ResumeLayout(false);
            this.panel_left_data_page.ResumeLayout(false);
            this.panel_left.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_left_Search.ResumeLayout(false);
            this.panel_left_Search.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Evsaria.House.Erp.ErpControl.ErpButton1 but_add;
        private Evsaria.House.Erp.Common.ErpDataGridView dgv;
        private System.Windows.Forms.ComboBox cbox_Store;
        private System.Windows.Forms.Label label_Store;
        private System.Windows.Forms.ComboBox cbox_Agent;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txt_Keyword;
        private System.Windows.Forms.ComboBox cbox_Keyword;
        private System.Windows.Forms.ComboBox cbox_HKeyState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbox_DataType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewLinkColumn Col_HKeyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_HKeyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_HKeyState;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_HKeyCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_HKeyInStoreCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ReceiveStoreId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ReceiveUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ReceiveTime;
        private System.Windows.Forms.DataGridViewLinkColumn Col_House;
    }
}
