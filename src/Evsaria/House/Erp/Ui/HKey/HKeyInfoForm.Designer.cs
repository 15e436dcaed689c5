namespace Evsaria.House.Erp.Ui.HKey
{
    partial class HKeyInfoForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbox_Store = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbox_Agent = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_HKeyCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_HKeyCount = new System.Windows.Forms.TextBox();
            this.txt_Remark = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.but_Lend = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.but_RevertHomeowner = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.but_ReAdd = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.dgv_recordall = new Evsaria.House.Erp.Common.ErpDataGridView();
            this.Col_All_RecordId = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_All_LendUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_All_LendHKeyCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_All_LendTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_All_RevertTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_All_Oper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_SysNO = new System.Windows.Forms.Label();
            this.erpTabControl1 = new Evsaria.House.Erp.ErpControl.ErpTabControl();
            this.tabPage_info = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label_HKeyInStoreCount = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.label8 = new System.Windows.Forms.Label();
            this.dgv_recordlend = new Evsaria.House.Erp.Common.ErpDataGridView();
            this.Col_Lend_LendUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Lend_LendHKeyCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Lend_LendTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Lend_OperType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Lend_Revert = new System.Windows.Forms.DataGridViewLinkColumn();
            this.txt_ReceiveTime = new System.Windows.Forms.DateTimePicker();
            this.label_HKeyState = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.tabPage_record = new System.Windows.Forms.TabPage();
            this.smc_selectHouse = new Evsaria.House.Erp.ErpControl.SelectMultiple.ErpSelectMultipleContainer();
            this.label16 = new System.Windows.Forms.Label();
            this.label_houseUnexists = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_recordall)).BeginInit();
            this.erpTabControl1.SuspendLayout();
            this.tabPage_info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_recordlend)).BeginInit();
            this.tabPage_record.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(545, 3);
            this.button_submit.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 464);
            this.panel_bottom.Size = new System.Drawing.Size(600, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.erpTabControl1);
            this.panel_body.Size = new System.Drawing.Size(590, 426);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(600, 495);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(600, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "钥匙管理";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(576, 4);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "收入门店:";
            // 
            // cbox_Store
            // 
            this.cbox_Store.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Store.FormattingEnabled = true;
            this.cbox_Store.Location = new System.Drawing.Point(121, 57);
            this.cbox_Store.Name = "cbox_Store";
            this.cbox_Store.Size = new System.Drawing.Size(144, 20);
            this.cbox_Store.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(289, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "收入业务员:";
            // 
            // cbox_Agent
            // 
            this.cbox_Agent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Agent.FormattingEnabled = true;
            this.cbox_Agent.Location = new System.Drawing.Point(363, 57);
            this.cbox_Agent.Name = "cbox_Agent";
            this.cbox_Agent.Size = new System.Drawing.Size(144, 20);
            this.cbox_Agent.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "系统编号:";
            // 
            // txt_HKeyCode
            // 
            this.txt_HKeyCode.Location = new System.Drawing.Point(363, 30);
            this.txt_HKeyCode.Name = "txt_HKeyCode";
            this.txt_HKeyCode.Size = new System.Drawing.Size(144, 21);
            this.txt_HKeyCode.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(301, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "钥匙编号:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(301, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "收入时间:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(59, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "钥匙数量:";
            // 
            // txt_HKeyCount
            // 
            this.txt_HKeyCount.Location = new System.Drawing.Point(121, 85);
            this.txt_HKeyCount.Name = "txt_HKeyCount";
            this.txt_HKeyCount.Size = new System.Drawing.Size(145, 21);
            this.txt_HKeyCount.TabIndex = 10;
            this.txt_HKeyCount.TextChanged += new System.EventHandler(this.txt_HKeyCount_TextChanged);
            // 
            // txt_Remark
            // 
            this.txt_Remark.Location = new System.Drawing.Point(121, 114);
            this.txt_Remark.Name = "txt_Remark";
            this.txt_Remark.Size = new System.Drawing.Size(384, 21);
            this.txt_Remark.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(83, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "备注:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(59, 200);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "钥匙状态:";
            // 
            // but_Lend
            // 
            this.but_Lend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.but_Lend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_Lend.ForeColor = System.Drawing.Color.White;
            this.but_Lend.Location = new System.Drawing.Point(209, 224);
            this.but_Lend.Name = "but_Lend";
            this.but_Lend.Size = new System.Drawing.Size(75, 23);
            this.but_Lend.TabIndex = 16;
            this.but_Lend.Text = "借钥匙";
            this.but_Lend.UseVisualStyleBackColor = false;
            this.but_Lend.Click += new System.EventHandler(this.but_Lend_Click);
            // 
            // but_RevertHomeowner
            // 
            this.but_RevertHomeowner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.but_RevertHomeowner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_RevertHomeowner.ForeColor = System.Drawing.Color.White;
            this.but_RevertHomeowner.Location = new System.Drawing.Point(209, 194);
            this.but_RevertHomeowner.Name = "but_RevertHomeowner";
            this.but_RevertHomeowner.Size = new System.Drawing.Size(75, 23);
            this.but_RevertHomeowner.TabIndex = 18;
            this.but_RevertHomeowner.Text = "归还房主";
            this.but_RevertHomeowner.UseVisualStyleBackColor = false;
            this.but_RevertHomeowner.Click += new System.EventHandler(this.but_RevertHomeowner_Click);
            // 
            // but_ReAdd
            // 
            this.but_ReAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.but_ReAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_ReAdd.ForeColor = System.Drawing.Color.White;
            this.but_ReAdd.Location = new System.Drawing.Point(300, 194);
            this.but_ReAdd.Name = "but_ReAdd";
            this.but_ReAdd.Size = new System.Drawing.Size(94, 23);
            this.but_ReAdd.TabIndex = 19;
            this.but_ReAdd.Text = "重新登记入库";
            this.but_ReAdd.UseVisualStyleBackColor = false;
            this.but_ReAdd.Click += new System.EventHandler(this.but_ReAdd_Click);
            // 
            // dgv_recordall
            // 
            this.dgv_recordall.AllowUserToAddRows = false;
            this.dgv_recordall.AllowUserToResizeRows = false;
            this.dgv_recordall.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_recordall.BackgroundColor = System.Drawing.Color.White;
            this.dgv_recordall.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv_recordall.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_recordall.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_recordall.ColumnHeadersHeight = 22;
            this.dgv_recordall.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_All_RecordId,
            this.Col_All_LendUser,
            this.Col_All_LendHKeyCount,
            this.Col_All_LendTime,
            this.Col_All_RevertTime,
            this.Col_All_Oper});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_recordall.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_recordall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_recordall.EnableHeadersVisualStyles = false;
            this.dgv_recordall.Location = new System.Drawing.Point(3, 3);
            this.dgv_recordall.Name = "dgv_recordall";
            this.dgv_recordall.RowHeadersVisible = false;
            this.dgv_recordall.RowTemplate.Height = 30;
            this.dgv_recordall.Size = new System.Drawing.Size(576, 386);
            this.dgv_recordall.TabIndex = 21;
            // 
            // Col_All_RecordId
            // 
            this.Col_All_RecordId.HeaderText = "编号";
            this.Col_All_RecordId.Name = "Col_All_RecordId";
            this.Col_All_RecordId.ReadOnly = true;
            this.Col_All_RecordId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_All_RecordId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Col_All_LendUser
            // 
            this.Col_All_LendUser.HeaderText = "借钥匙人";
            this.Col_All_LendUser.Name = "Col_All_LendUser";
            this.Col_All_LendUser.ReadOnly = true;
            // 
            // Col_All_LendHKeyCount
            // 
            this.Col_All_LendHKeyCount.HeaderText = "借出数量";
            this.Col_All_LendHKeyCount.Name = "Col_All_LendHKeyCount";
            this.Col_All_LendHKeyCount.ReadOnly = true;
            // 
            // Col_All_LendTime
            // 
            this.Col_All_LendTime.HeaderText = "借出时间";
            this.Col_All_LendTime.Name = "Col_All_LendTime";
            this.Col_All_LendTime.ReadOnly = true;
            // 
            // Col_All_RevertTime
            // 
            this.Col_All_RevertTime.HeaderText = "归还时间";
            this.Col_All_RevertTime.Name = "Col_All_RevertTime";
            this.Col_All_RevertTime.ReadOnly = true;
            // 
            // Col_All_Oper
            // 
            this.Col_All_Oper.HeaderText = "";
            this.Col_All_Oper.Name = "Col_All_Oper";
            this.Col_All_Oper.ReadOnly = true;
            // 
            // label_SysNO
            // 
            this.label_SysNO.AutoSize = true;
            this.label_SysNO.Location = new System.Drawing.Point(124, 35);
            this.label_SysNO.Name = "label_SysNO";
            this.label_SysNO.Size = new System.Drawing.Size(11, 12);
            this.label_SysNO.TabIndex = 22;
            this.label_SysNO.Text = "-";
            // 
            // erpTabControl1
            // 
            this.erpTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.erpTabControl1.Controls.Add(this.tabPage_info);
            this.erpTabControl1.Controls.Add(this.tabPage_record);
            this.erpTabControl1.DD_TabCloseBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.erpTabControl1.DD_TabCloseSize = new System.Drawing.Size(0, 0);
            this.erpTabControl1.DD_TabPageBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.erpTabControl1.DD_TabTextNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.erpTabControl1.DD_TabTextOffsetLeft = 10;
            this.erpTabControl1.DD_TabTextSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.erpTabControl1.ItemSize = new System.Drawing.Size(96, 26);
            this.erpTabControl1.Location = new System.Drawing.Point(0, 0);
            this.erpTabControl1.Name = "erpTabControl1";
            this.erpTabControl1.SelectedIndex = 0;
            this.erpTabControl1.Size = new System.Drawing.Size(590, 426);
            this.erpTabControl1.TabIndex = 23;
            this.erpTabControl1.SelectedIndexChanged += new System.EventHandler(this.erpTabControl1_SelectedIndexChanged);
            // 
            // tabPage_info
            // 
            this.tabPage_info.Controls.Add(this.label_houseUnexists);
            this.tabPage_info.Controls.Add(this.label16);
            this.tabPage_info.Controls.Add(this.smc_selectHouse);
            this.tabPage_info.Controls.Add(this.label15);
            this.tabPage_info.Controls.Add(this.label14);
            this.tabPage_info.Controls.Add(this.label13);
            this.tabPage_info.Controls.Add(this.label12);
            this.tabPage_info.Controls.Add(this.label11);
            this.tabPage_info.Controls.Add(this.label10);
            this.tabPage_info.Controls.Add(this.label_HKeyInStoreCount);
            this.tabPage_info.Controls.Add(this.label8);
            this.tabPage_info.Controls.Add(this.dgv_recordlend);
            this.tabPage_info.Controls.Add(this.txt_ReceiveTime);
            this.tabPage_info.Controls.Add(this.label_HKeyState);
            this.tabPage_info.Controls.Add(this.label3);
            this.tabPage_info.Controls.Add(this.label_SysNO);
            this.tabPage_info.Controls.Add(this.label1);
            this.tabPage_info.Controls.Add(this.cbox_Store);
            this.tabPage_info.Controls.Add(this.label2);
            this.tabPage_info.Controls.Add(this.but_ReAdd);
            this.tabPage_info.Controls.Add(this.cbox_Agent);
            this.tabPage_info.Controls.Add(this.but_RevertHomeowner);
            this.tabPage_info.Controls.Add(this.txt_HKeyCode);
            this.tabPage_info.Controls.Add(this.label4);
            this.tabPage_info.Controls.Add(this.but_Lend);
            this.tabPage_info.Controls.Add(this.label5);
            this.tabPage_info.Controls.Add(this.label9);
            this.tabPage_info.Controls.Add(this.label6);
            this.tabPage_info.Controls.Add(this.txt_HKeyCount);
            this.tabPage_info.Controls.Add(this.txt_Remark);
            this.tabPage_info.Controls.Add(this.label7);
            this.tabPage_info.Location = new System.Drawing.Point(4, 30);
            this.tabPage_info.Name = "tabPage_info";
            this.tabPage_info.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_info.Size = new System.Drawing.Size(582, 392);
            this.tabPage_info.TabIndex = 0;
            this.tabPage_info.Text = "钥匙信息";
            this.tabPage_info.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(510, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 55;
            this.label15.Text = "*";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(23, 150);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 54;
            this.label14.Text = "*";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(510, 91);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 12);
            this.label13.TabIndex = 53;
            this.label13.Text = "*";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(510, 61);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 52;
            this.label12.Text = "*";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(268, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 12);
            this.label11.TabIndex = 51;
            this.label11.Text = "*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(269, 90);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 50;
            this.label10.Text = "*";
            // 
            // label_HKeyInStoreCount
            // 
            this.label_HKeyInStoreCount.BackColor = System.Drawing.Color.Green;
            this.label_HKeyInStoreCount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_HKeyInStoreCount.ForeColor = System.Drawing.Color.White;
            this.label_HKeyInStoreCount.Location = new System.Drawing.Point(124, 227);
            this.label_HKeyInStoreCount.Name = "label_HKeyInStoreCount";
            this.label_HKeyInStoreCount.Size = new System.Drawing.Size(17, 18);
            this.label_HKeyInStoreCount.TabIndex = 48;
            this.label_HKeyInStoreCount.Text = "-";
            this.label_HKeyInStoreCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(35, 230);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 47;
            this.label8.Text = "在店钥匙数量:";
            // 
            // dgv_recordlend
            // 
            this.dgv_recordlend.AllowUserToAddRows = false;
            this.dgv_recordlend.AllowUserToResizeRows = false;
            this.dgv_recordlend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_recordlend.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_recordlend.BackgroundColor = System.Drawing.Color.White;
            this.dgv_recordlend.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv_recordlend.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_recordlend.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_recordlend.ColumnHeadersHeight = 22;
            this.dgv_recordlend.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Lend_LendUser,
            this.Col_Lend_LendHKeyCount,
            this.Col_Lend_LendTime,
            this.Col_Lend_OperType,
            this.Col_Lend_Revert});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_recordlend.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_recordlend.EnableHeadersVisualStyles = false;
            this.dgv_recordlend.Location = new System.Drawing.Point(34, 260);
            this.dgv_recordlend.Name = "dgv_recordlend";
            this.dgv_recordlend.RowHeadersVisible = false;
            this.dgv_recordlend.RowTemplate.Height = 30;
            this.dgv_recordlend.Size = new System.Drawing.Size(531, 120);
            this.dgv_recordlend.TabIndex = 46;
            // 
            // Col_Lend_LendUser
            // 
            this.Col_Lend_LendUser.HeaderText = "借钥匙人";
            this.Col_Lend_LendUser.Name = "Col_Lend_LendUser";
            this.Col_Lend_LendUser.ReadOnly = true;
            // 
            // Col_Lend_LendHKeyCount
            // 
            this.Col_Lend_LendHKeyCount.HeaderText = "借出数量";
            this.Col_Lend_LendHKeyCount.Name = "Col_Lend_LendHKeyCount";
            this.Col_Lend_LendHKeyCount.ReadOnly = true;
            // 
            // Col_Lend_LendTime
            // 
            this.Col_Lend_LendTime.HeaderText = "借出时间";
            this.Col_Lend_LendTime.Name = "Col_Lend_LendTime";
            this.Col_Lend_LendTime.ReadOnly = true;
            // 
            // Col_Lend_OperType
            // 
            this.Col_Lend_OperType.HeaderText = "";
            this.Col_Lend_OperType.Name = "Col_Lend_OperType";
            this.Col_Lend_OperType.ReadOnly = true;
            // 
            // Col_Lend_Revert
            // 
            this.Col_Lend_Revert.HeaderText = "";
            this.Col_Lend_Revert.Name = "Col_Lend_Revert";
            this.Col_Lend_Revert.ReadOnly = true;
            // 
            // txt_ReceiveTime
            // 
            this.txt_ReceiveTime.CustomFormat = "yyyy.MM.dd";
            this.txt_ReceiveTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_ReceiveTime.Location = new System.Drawing.Point(363, 86);
            this.txt_ReceiveTime.Name = "txt_ReceiveTime";
            this.txt_ReceiveTime.Size = new System.Drawing.Size(144, 21);
            this.txt_ReceiveTime.TabIndex = 44;
            // 
            // label_HKeyState
            // 
            this.label_HKeyState.BackColor = System.Drawing.Color.Green;
            this.label_HKeyState.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_HKeyState.ForeColor = System.Drawing.Color.White;
            this.label_HKeyState.Location = new System.Drawing.Point(124, 197);
            this.label_HKeyState.Name = "label_HKeyState";
            this.label_HKeyState.Size = new System.Drawing.Size(17, 18);
            this.label_HKeyState.TabIndex = 24;
            this.label_HKeyState.Text = "-";
            this.label_HKeyState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_record
            // 
            this.tabPage_record.Controls.Add(this.dgv_recordall);
            this.tabPage_record.Location = new System.Drawing.Point(4, 30);
            this.tabPage_record.Name = "tabPage_record";
            this.tabPage_record.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_record.Size = new System.Drawing.Size(582, 392);
            this.tabPage_record.TabIndex = 1;
            this.tabPage_record.Text = "钥匙记录";
            this.tabPage_record.UseVisualStyleBackColor = true;
            // 
            // smc_selectHouse
            // 
            this.smc_selectHouse.DD_LayoutInterval = 5;
            this.smc_selectHouse.DD_Linklabel_Text = "选择房源";
            this.smc_selectHouse.Location = new System.Drawing.Point(119, 144);
            this.smc_selectHouse.Name = "smc_selectHouse";
            this.smc_selectHouse.Size = new System.Drawing.Size(388, 24);
            this.smc_selectHouse.TabIndex = 65;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(35, 150);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(83, 12);
            this.label16.TabIndex = 66;
            this.label16.Text = "选择所属房源:";
            // 
            // label_houseUnexists
            // 
            this.label_houseUnexists.AutoSize = true;
            this.label_houseUnexists.ForeColor = System.Drawing.Color.Red;
            this.label_houseUnexists.Location = new System.Drawing.Point(119, 171);
            this.label_houseUnexists.Name = "label_houseUnexists";
            this.label_houseUnexists.Size = new System.Drawing.Size(119, 12);
            this.label_houseUnexists.TabIndex = 67;
            this.label_houseUnexists.Text = "label_houseUnexists";
            this.label_houseUnexists.Visible = false;
            // 
            // HKeyInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 495);
            this.Name = "HKeyInfoForm";
            this.Text = "HKeyInfoForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_recordall)).EndInit();
            this.erpTabControl1.ResumeLayout(false);
            this.tabPage_info.ResumeLayout(false);
            this.tabPage_info.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_recordlend)).EndInit();
            this.tabPage_record.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Evsaria.House.Erp.ErpControl.ErpButton1 but_Lend;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_Remark;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_HKeyCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_HKeyCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbox_Agent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbox_Store;
        private System.Windows.Forms.Label label1;
        private Evsaria.House.Erp.ErpControl.ErpButton1 but_ReAdd;
        private Evsaria.House.Erp.ErpControl.ErpButton1 but_RevertHomeowner;
        private System.Windows.Forms.Label label_SysNO;
        private Evsaria.House.Erp.Common.ErpDataGridView dgv_recordall;
        private Evsaria.House.Erp.ErpControl.ErpTabControl erpTabControl1;
        private System.Windows.Forms.TabPage tabPage_info;
        private System.Windows.Forms.TabPage tabPage_record;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 label_HKeyState;
        private System.Windows.Forms.DateTimePicker txt_ReceiveTime;
        private Evsaria.House.Erp.Common.ErpDataGridView dgv_recordlend;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 label_HKeyInStoreCount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Lend_LendUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Lend_LendHKeyCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Lend_LendTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Lend_OperType;
        private System.Windows.Forms.DataGridViewLinkColumn Col_Lend_Revert;
        private System.Windows.Forms.DataGridViewLinkColumn Col_All_RecordId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_All_LendUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_All_LendHKeyCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_All_LendTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_All_RevertTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_All_Oper;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label16;
        private Evsaria.House.Erp.ErpControl.SelectMultiple.ErpSelectMultipleContainer smc_selectHouse;
        private System.Windows.Forms.Label label_houseUnexists;
    }
}
