namespace Evsaria.House.Erp.Ui.Task
{
    partial class TaskListForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.but_delete = new Evsaria.House.Erp.ErpControl.ErpButton2();
            this.but_all = new Evsaria.House.Erp.ErpControl.ErpButton2();
            this.but_add = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.dataGridView = new Evsaria.House.Erp.Common.ErpDataGridView();
            this.Col_Cbox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_TaskId = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_FollowUp = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_TaskState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BusinessType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BusinessId = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_TaskRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_AssignUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_ExecutorUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_AddTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_ExecutorStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_ExecutorEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_CompleteTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_ClearTime = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.picker_ExecutorEndTime_E = new System.Windows.Forms.DateTimePicker();
            this.picker_ExecutorEndTime_B = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cbox_ExecutorUserId = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbox_TaskState = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbox_BusinessType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgv_followUp = new Evsaria.House.Erp.Common.ErpDataGridView();
            this.Col_FollowUp_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_FollowUp_Agent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_FollowUp_Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.but_addFollowUp = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.label_addFollowUp_TaskId = new System.Windows.Forms.Label();
            this.panel_right.SuspendLayout();
            this.panel_left_data.SuspendLayout();
            this.panel_left_data_dgv.SuspendLayout();
            this.panel_left_data_page.SuspendLayout();
            this.panel_left_bottom.SuspendLayout();
            this.panel_left.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_left_Search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_followUp)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_right
            // 
            this.panel_right.Controls.Add(this.but_delete);
            this.panel_right.Controls.Add(this.but_all);
            this.panel_right.Controls.Add(this.but_add);
            this.panel_right.Location = new System.Drawing.Point(1149, 0);
            this.panel_right.Size = new System.Drawing.Size(97, 768);
            // 
            // panel_left_data
            // 
            this.panel_left_data.Location = new System.Drawing.Point(0, 103);
            this.panel_left_data.Size = new System.Drawing.Size(1139, 403);
            // 
            // panel_left_data_dgv
            // 
            this.panel_left_data_dgv.Controls.Add(this.dataGridView);
            this.panel_left_data_dgv.Size = new System.Drawing.Size(1139, 376);
            // 
            // panel_left_data_page
            // 
            this.panel_left_data_page.Location = new System.Drawing.Point(0, 377);
            // 
            // pager
            // 
            this.pager.PageIndexChanged += new System.EventHandler(this.pager_PageIndexChanged);
            // 
            // panel_left_bottom
            // 
            this.panel_left_bottom.Controls.Add(this.label_addFollowUp_TaskId);
            this.panel_left_bottom.Controls.Add(this.but_addFollowUp);
            this.panel_left_bottom.Controls.Add(this.dgv_followUp);
            this.panel_left_bottom.Location = new System.Drawing.Point(0, 566);
            this.panel_left_bottom.Size = new System.Drawing.Size(1139, 202);
            // 
            // panel_left
            // 
            this.panel_left.Size = new System.Drawing.Size(1139, 768);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(1246, 768);
            // 
            // panel_left_Search
            // 
            this.panel_left_Search.Controls.Add(this.button_ClearTime);
            this.panel_left_Search.Controls.Add(this.picker_ExecutorEndTime_E);
            this.panel_left_Search.Controls.Add(this.picker_ExecutorEndTime_B);
            this.panel_left_Search.Controls.Add(this.label16);
            this.panel_left_Search.Controls.Add(this.label17);
            this.panel_left_Search.Controls.Add(this.cbox_ExecutorUserId);
            this.panel_left_Search.Controls.Add(this.label3);
            this.panel_left_Search.Controls.Add(this.cbox_TaskState);
            this.panel_left_Search.Controls.Add(this.label2);
            this.panel_left_Search.Controls.Add(this.cbox_BusinessType);
            this.panel_left_Search.Controls.Add(this.label1);
            this.panel_left_Search.DD_Button_More_Visible = false;
            this.panel_left_Search.Size = new System.Drawing.Size(825, 69);
            // 
            // but_delete
            // 
            this.but_delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(175)))), ((int)(((byte)(214)))));
            this.but_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_delete.ForeColor = System.Drawing.Color.White;
            this.but_delete.Location = new System.Drawing.Point(10, 103);
            this.but_delete.Name = "but_delete";
            this.but_delete.Size = new System.Drawing.Size(75, 23);
            this.but_delete.TabIndex = 7;
            this.but_delete.Text = "删除";
            this.but_delete.UseVisualStyleBackColor = false;
            this.but_delete.Click += new System.EventHandler(this.but_delete_Click);
            // 
            // but_all
            // 
            this.but_all.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(175)))), ((int)(((byte)(214)))));
            this.but_all.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_all.ForeColor = System.Drawing.Color.White;
            this.but_all.Location = new System.Drawing.Point(10, 70);
            this.but_all.Name = "but_all";
            this.but_all.Size = new System.Drawing.Size(75, 23);
            this.but_all.TabIndex = 6;
            this.but_all.Text = "全选";
            this.but_all.UseVisualStyleBackColor = false;
            this.but_all.Click += new System.EventHandler(this.but_all_Click);
            // 
            // but_add
            // 
            this.but_add.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.but_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_add.ForeColor = System.Drawing.Color.White;
            this.but_add.Location = new System.Drawing.Point(10, 12);
            this.but_add.Name = "but_add";
            this.but_add.Size = new System.Drawing.Size(75, 23);
            this.but_add.TabIndex = 5;
            this.but_add.Text = "创建任务";
            this.but_add.UseVisualStyleBackColor = false;
            this.but_add.Click += new System.EventHandler(this.but_add_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeight = 22;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Cbox,
            this.Col_TaskId,
            this.Col_FollowUp,
            this.Col_TaskState,
            this.Col_BusinessType,
            this.Col_BusinessId,
            this.Col_TaskRemarks,
            this.Col_AssignUserId,
            this.Col_ExecutorUserId,
            this.Col_AddTime,
            this.Col_ExecutorStartTime,
            this.Col_ExecutorEndTime,
            this.Col_CompleteTime,
            this.Column1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 32;
            this.dataGridView.Size = new System.Drawing.Size(1139, 376);
            this.dataGridView.TabIndex = 1;
            // 
            // Col_Cbox
            // 
            this.Col_Cbox.FillWeight = 30F;
            this.Col_Cbox.HeaderText = "";
            this.Col_Cbox.Name = "Col_Cbox";
            this.Col_Cbox.Width = 30;
            // 
            // Col_TaskId
            // 
            this.Col_TaskId.FillWeight = 80F;
            this.Col_TaskId.HeaderText = "任务编号";
            this.Col_TaskId.Name = "Col_TaskId";
            this.Col_TaskId.ReadOnly = true;
            this.Col_TaskId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_TaskId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Col_TaskId.Width = 80;
            // 
            // Col_FollowUp
            // 
            this.Col_FollowUp.FillWeight = 70F;
            this.Col_FollowUp.HeaderText = "跟进";
            this.Col_FollowUp.Name = "Col_FollowUp";
            this.Col_FollowUp.ReadOnly = true;
            this.Col_FollowUp.Width = 40;
            // 
            // Col_TaskState
            // 
            this.Col_TaskState.HeaderText = "任务状态";
            this.Col_TaskState.Name = "Col_TaskState";
            this.Col_TaskState.ReadOnly = true;
            this.Col_TaskState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_TaskState.Width = 80;
            // 
            // Col_BusinessType
            // 
            this.Col_BusinessType.FillWeight = 80F;
            this.Col_BusinessType.HeaderText = "分类";
            this.Col_BusinessType.Name = "Col_BusinessType";
            this.Col_BusinessType.ReadOnly = true;
            this.Col_BusinessType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_BusinessType.Width = 60;
            // 
            // Col_BusinessId
            // 
            this.Col_BusinessId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Col_BusinessId.FillWeight = 20F;
            this.Col_BusinessId.HeaderText = "分类数据";
            this.Col_BusinessId.Name = "Col_BusinessId";
            this.Col_BusinessId.ReadOnly = true;
            this.Col_BusinessId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_BusinessId.Width = 57;
            // 
            // Col_TaskRemarks
            // 
            this.Col_TaskRemarks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Col_TaskRemarks.FillWeight = 20F;
            this.Col_TaskRemarks.HeaderText = "任务说明";
            this.Col_TaskRemarks.Name = "Col_TaskRemarks";
            this.Col_TaskRemarks.ReadOnly = true;
            this.Col_TaskRemarks.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_TaskRemarks.Width = 57;
            // 
            // Col_AssignUserId
            // 
            this.Col_AssignUserId.HeaderText = "分配人";
            this.Col_AssignUserId.Name = "Col_AssignUserId";
            this.Col_AssignUserId.ReadOnly = true;
            this.Col_AssignUserId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_AssignUserId.Width = 80;
            // 
            // Col_ExecutorUserId
            // 
            this.Col_ExecutorUserId.HeaderText = "执行人";
            this.Col_ExecutorUserId.Name = "Col_ExecutorUserId";
            this.Col_ExecutorUserId.ReadOnly = true;
            this.Col_ExecutorUserId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_ExecutorUserId.Width = 80;
            // 
            // Col_AddTime
            // 
            this.Col_AddTime.HeaderText = "创建时间";
            this.Col_AddTime.Name = "Col_AddTime";
            this.Col_AddTime.ReadOnly = true;
            this.Col_AddTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Col_AddTime.Width = 90;
            // 
            // Col_ExecutorStartTime
            // 
            this.Col_ExecutorStartTime.HeaderText = "开始时间";
            this.Col_ExecutorStartTime.Name = "Col_ExecutorStartTime";
            this.Col_ExecutorStartTime.ReadOnly = true;
            this.Col_ExecutorStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Col_ExecutorStartTime.Width = 90;
            // 
            // Col_ExecutorEndTime
            // 
            this.Col_ExecutorEndTime.HeaderText = "截至时间";
            this.Col_ExecutorEndTime.Name = "Col_ExecutorEndTime";
            this.Col_ExecutorEndTime.ReadOnly = true;
            this.Col_ExecutorEndTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Col_ExecutorEndTime.Width = 90;
            // 
            // Col_CompleteTime
            // 
            this.Col_CompleteTime.HeaderText = "完成时间";
            this.Col_CompleteTime.Name = "Col_CompleteTime";
            this.Col_CompleteTime.ReadOnly = true;
            this.Col_CompleteTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_CompleteTime.Width = 90;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "逾期";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 70;
            // 
            // button_ClearTime
            // 
            this.button_ClearTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_ClearTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ClearTime.ForeColor = System.Drawing.Color.White;
            this.button_ClearTime.Location = new System.Drawing.Point(660, 6);
            this.button_ClearTime.Name = "button_ClearTime";
            this.button_ClearTime.Size = new System.Drawing.Size(44, 23);
            this.button_ClearTime.TabIndex = 199;
            this.button_ClearTime.Text = "清空";
            this.button_ClearTime.UseVisualStyleBackColor = true;
            this.button_ClearTime.Click += new System.EventHandler(this.ClearPicker);
            // 
            // picker_ExecutorEndTime_E
            // 
            this.picker_ExecutorEndTime_E.CustomFormat = "yyyy.MM.dd";
            this.picker_ExecutorEndTime_E.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.picker_ExecutorEndTime_E.Location = new System.Drawing.Point(573, 7);
            this.picker_ExecutorEndTime_E.Name = "picker_ExecutorEndTime_E";
            this.picker_ExecutorEndTime_E.Size = new System.Drawing.Size(85, 21);
            this.picker_ExecutorEndTime_E.TabIndex = 198;
            // 
            // picker_ExecutorEndTime_B
            // 
            this.picker_ExecutorEndTime_B.CustomFormat = "yyyy.MM.dd";
            this.picker_ExecutorEndTime_B.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.picker_ExecutorEndTime_B.Location = new System.Drawing.Point(473, 7);
            this.picker_ExecutorEndTime_B.Name = "picker_ExecutorEndTime_B";
            this.picker_ExecutorEndTime_B.Size = new System.Drawing.Size(85, 21);
            this.picker_ExecutorEndTime_B.TabIndex = 197;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(560, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 196;
            this.label16.Text = "-";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(414, 11);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 195;
            this.label17.Text = "截至时间:";
            // 
            // cbox_ExecutorUserId
            // 
            this.cbox_ExecutorUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_ExecutorUserId.FormattingEnabled = true;
            this.cbox_ExecutorUserId.Location = new System.Drawing.Point(309, 7);
            this.cbox_ExecutorUserId.Name = "cbox_ExecutorUserId";
            this.cbox_ExecutorUserId.Size = new System.Drawing.Size(101, 20);
            this.cbox_ExecutorUserId.TabIndex = 194;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(262, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 193;
            this.label3.Text = "执行人:";
            // 
            // cbox_TaskState
            // 
            this.cbox_TaskState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_TaskState.FormattingEnabled = true;
            this.cbox_TaskState.Location = new System.Drawing.Point(188, 7);
            this.cbox_TaskState.Name = "cbox_TaskState";
            this.cbox_TaskState.Size = new System.Drawing.Size(71, 20);
            this.cbox_TaskState.TabIndex = 192;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 191;
            this.label2.Text = "状态:";
            // 
            // cbox_BusinessType
            // 
            this.cbox_BusinessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_BusinessType.FormattingEnabled = true;
            this.cbox_BusinessType.Location = new System.Drawing.Point(47, 7);
            this.cbox_BusinessType.Name = "cbox_BusinessType";
            this.cbox_BusinessType.Size = new System.Drawing.Size(103, 20);
            this.cbox_BusinessType.TabIndex = 190;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 189;
            this.label1.Text = "分类:";
            // 
            // dgv_followUp
            // 
            this.dgv_followUp.AllowUserToAddRows = false;
            this.dgv_followUp.AllowUserToResizeRows = false;
            this.dgv_followUp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_followUp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_followUp.BackgroundColor = System.Drawing.Color.White;
            this.dgv_followUp.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv_followUp.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_followUp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_followUp.ColumnHeadersHeight = 22;
            this.dgv_followUp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_FollowUp_Time,
            this.Col_FollowUp_Agent,
            this.Col_FollowUp_Content});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_followUp.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_followUp.EnableHeadersVisualStyles = false;
            this.dgv_followUp.Location = new System.Drawing.Point(0, 26);
            this.dgv_followUp.Name = "dgv_followUp";
            this.dgv_followUp.RowHeadersVisible = false;
            this.dgv_followUp.RowTemplate.Height = 32;
            this.dgv_followUp.Size = new System.Drawing.Size(1139, 176);
            this.dgv_followUp.TabIndex = 0;
            // 
            // Col_FollowUp_Time
            // 
            this.Col_FollowUp_Time.FillWeight = 80F;
            this.Col_FollowUp_Time.HeaderText = "跟进时间";
            this.Col_FollowUp_Time.Name = "Col_FollowUp_Time";
            this.Col_FollowUp_Time.ReadOnly = true;
            // 
            // Col_FollowUp_Agent
            // 
            this.Col_FollowUp_Agent.FillWeight = 80F;
            this.Col_FollowUp_Agent.HeaderText = "跟进业务员";
            this.Col_FollowUp_Agent.Name = "Col_FollowUp_Agent";
            this.Col_FollowUp_Agent.ReadOnly = true;
            // 
            // Col_FollowUp_Content
            // 
            this.Col_FollowUp_Content.FillWeight = 600F;
            this.Col_FollowUp_Content.HeaderText = "跟进内容";
            this.Col_FollowUp_Content.Name = "Col_FollowUp_Content";
            this.Col_FollowUp_Content.ReadOnly = true;
            // 
            // but_addFollowUp
            // 
            this.but_addFollowUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.but_addFollowUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_addFollowUp.ForeColor = System.Drawing.Color.White;
            this.but_addFollowUp.Location = new System.Drawing.Point(2, 2);
            this.but_addFollowUp.Name = "but_addFollowUp";
            this.but_addFollowUp.Size = new System.Drawing.Size(75, 23);
            this.but_addFollowUp.TabIndex = 8;
            this.but_addFollowUp.Text = "写跟进";
            this.but_addFollowUp.UseVisualStyleBackColor = false;
            this.but_addFollowUp.Click += new System.EventHandler(this.but_addFollowUp_Click);
            // 
            // label_addFollowUp_TaskId
            // 
            this.label_addFollowUp_TaskId.AutoSize = true;
            this.label_addFollowUp_TaskId.Location = new System.Drawing.Point(88, 7);
            this.label_addFollowUp_TaskId.Name = "label_addFollowUp_TaskId";
            this.label_addFollowUp_TaskId.Size = new System.Drawing.Size(59, 12);
            this.label_addFollowUp_TaskId.TabIndex = 9;
            this.label_addFollowUp_TaskId.Text = "任务编号:";
            // 
            // TaskListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1246, 768);
            this.Name = "TaskListForm";
            this.Text = "TaskListForm";
            this.Load += new System.EventHandler(this.TaskListForm_Load);
            this.panel_right.ResumeLayout(false);
            this.panel_left_data.ResumeLayout(false);
            this.panel_left_data_dgv.ResumeLayout(false);
            this.panel_left_data_page.ResumeLayout(false);
            this.panel_left_bottom.ResumeLayout(false);
            this.panel_left_bottom.PerformLayout();
            this.panel_left.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_left_Search.ResumeLayout(false);
            this.panel_left_Search.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_followUp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Evsaria.House.Erp.ErpControl.ErpButton2 but_delete;
        private Evsaria.House.Erp.ErpControl.ErpButton2 but_all;
        private Evsaria.House.Erp.ErpControl.ErpButton1 but_add;
        private Evsaria.House.Erp.Common.ErpDataGridView dataGridView;
        private Evsaria.House.Erp.ErpControl.ErpButton1 button_ClearTime;
        private System.Windows.Forms.DateTimePicker picker_ExecutorEndTime_E;
        private System.Windows.Forms.DateTimePicker picker_ExecutorEndTime_B;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbox_ExecutorUserId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbox_TaskState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbox_BusinessType;
        private System.Windows.Forms.Label label1;
        private Evsaria.House.Erp.ErpControl.ErpButton1 but_addFollowUp;
        private Evsaria.House.Erp.Common.ErpDataGridView dgv_followUp;
        private System.Windows.Forms.Label label_addFollowUp_TaskId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_FollowUp_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_FollowUp_Agent;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_FollowUp_Content;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Cbox;
        private System.Windows.Forms.DataGridViewLinkColumn Col_TaskId;
        private System.Windows.Forms.DataGridViewLinkColumn Col_FollowUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_TaskState;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_BusinessType;
        private System.Windows.Forms.DataGridViewLinkColumn Col_BusinessId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_TaskRemarks;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_AssignUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ExecutorUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_AddTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ExecutorStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ExecutorEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_CompleteTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
