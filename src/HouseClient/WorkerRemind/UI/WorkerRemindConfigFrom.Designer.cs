namespace HouseClient.WorkerRemind.UI
{
    partial class WorkerRemindConfigFrom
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

        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.button_Save = new Gipmis.Client.Controls.ButtonXP();
            this.but_Add = new Gipmis.Client.Controls.ButtonXP();
            this.label2 = new System.Windows.Forms.Label();
            this.dgv_All = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_IsOpenRemind = new System.Windows.Forms.CheckBox();
            this.cmbox_ReremindMinute = new System.Windows.Forms.ComboBox();
            this.checkBox_IsOpenVoiceRemind = new System.Windows.Forms.CheckBox();
            this.lab_outmsg = new System.Windows.Forms.Label();
            this.dgv_All_C_Text = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_All_C_RemindTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_All_C_IsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_All_C_Stop = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgv_All_C_Update = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgv_All_C_Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_All)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.txtContent);
            this.mainPanel.Controls.Add(this.label28);
            this.mainPanel.Controls.Add(this.button_Save);
            this.mainPanel.Controls.Add(this.but_Add);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.dgv_All);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.checkBox_IsOpenRemind);
            this.mainPanel.Controls.Add(this.cmbox_ReremindMinute);
            this.mainPanel.Controls.Add(this.checkBox_IsOpenVoiceRemind);
            this.mainPanel.Controls.Add(this.lab_outmsg);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1101, 632);
            this.mainPanel.TabIndex = 11;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(652, 13);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(219, 21);
            this.txtContent.TabIndex = 31;
            this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(589, 17);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 272;
            this.label28.Text = "提醒内容：";
            // 
            // button_Save
            // 
            this.button_Save.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.button_Save.DefaultScheme = true;
            this.button_Save.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Save.Hint = "";
            this.button_Save.Location = new System.Drawing.Point(509, 10);
            this.button_Save.Name = "button_Save";
            this.button_Save.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.button_Save.Size = new System.Drawing.Size(66, 23);
            this.button_Save.TabIndex = 29;
            this.button_Save.Text = "保存";
            this.button_Save.UseVisualStyleBackColor = false;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // but_Add
            // 
            this.but_Add.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.but_Add.DefaultScheme = true;
            this.but_Add.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_Add.Hint = "";
            this.but_Add.Location = new System.Drawing.Point(14, 12);
            this.but_Add.Name = "but_Add";
            this.but_Add.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.but_Add.Size = new System.Drawing.Size(78, 23);
            this.but_Add.TabIndex = 30;
            this.but_Add.Text = "新建提醒";
            this.but_Add.UseVisualStyleBackColor = false;
            this.but_Add.Click += new System.EventHandler(this.but_Add_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(473, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "分钟";
            // 
            // dgv_All
            // 
            this.dgv_All.AllowUserToAddRows = false;
            this.dgv_All.AllowUserToDeleteRows = false;
            this.dgv_All.AllowUserToResizeRows = false;
            this.dgv_All.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_All.BackgroundColor = System.Drawing.Color.White;
            this.dgv_All.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_All.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_All_C_Text,
            this.dgv_All_C_RemindTime,
            this.dgv_All_C_IsActive,
            this.dgv_All_C_Stop,
            this.dgv_All_C_Update,
            this.dgv_All_C_Delete});
            this.dgv_All.Location = new System.Drawing.Point(10, 42);
            this.dgv_All.Name = "dgv_All";
            this.dgv_All.RowHeadersVisible = false;
            this.dgv_All.RowTemplate.Height = 23;
            this.dgv_All.Size = new System.Drawing.Size(1079, 560);
            this.dgv_All.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(338, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 27;
            this.label1.Text = "重复提醒时间：";
            // 
            // checkBox_IsOpenRemind
            // 
            this.checkBox_IsOpenRemind.AutoSize = true;
            this.checkBox_IsOpenRemind.Location = new System.Drawing.Point(125, 14);
            this.checkBox_IsOpenRemind.Name = "checkBox_IsOpenRemind";
            this.checkBox_IsOpenRemind.Size = new System.Drawing.Size(72, 16);
            this.checkBox_IsOpenRemind.TabIndex = 24;
            this.checkBox_IsOpenRemind.Text = "开启提醒";
            this.checkBox_IsOpenRemind.UseVisualStyleBackColor = true;
            this.checkBox_IsOpenRemind.Click += new System.EventHandler(this.checkBox_IsOpenRemind_CheckedChanged);
            // 
            // cmbox_ReremindMinute
            // 
            this.cmbox_ReremindMinute.FormattingEnabled = true;
            this.cmbox_ReremindMinute.Location = new System.Drawing.Point(428, 11);
            this.cmbox_ReremindMinute.Name = "cmbox_ReremindMinute";
            this.cmbox_ReremindMinute.Size = new System.Drawing.Size(43, 20);
            this.cmbox_ReremindMinute.TabIndex = 26;
            // 
            // checkBox_IsOpenVoiceRemind
            // 
            this.checkBox_IsOpenVoiceRemind.AutoSize = true;
            this.checkBox_IsOpenVoiceRemind.Location = new System.Drawing.Point(216, 14);
            this.checkBox_IsOpenVoiceRemind.Name = "checkBox_IsOpenVoiceRemind";
            this.checkBox_IsOpenVoiceRemind.Size = new System.Drawing.Size(96, 16);
            this.checkBox_IsOpenVoiceRemind.TabIndex = 25;
            this.checkBox_IsOpenVoiceRemind.Text = "开启语音提醒";
            this.checkBox_IsOpenVoiceRemind.UseVisualStyleBackColor = true;
            // 
            // lab_outmsg
            // 
            this.lab_outmsg.AutoSize = true;
            this.lab_outmsg.Location = new System.Drawing.Point(13, 611);
            this.lab_outmsg.Name = "lab_outmsg";
            this.lab_outmsg.Size = new System.Drawing.Size(65, 12);
            this.lab_outmsg.TabIndex = 11;
            this.lab_outmsg.Text = "lab_outmsg";
            this.lab_outmsg.Click += new System.EventHandler(this.lab_outmsg_Click);
            // 
            // dgv_All_C_Text
            // 
            this.dgv_All_C_Text.HeaderText = "提醒内容";
            this.dgv_All_C_Text.Name = "dgv_All_C_Text";
            this.dgv_All_C_Text.ReadOnly = true;
            this.dgv_All_C_Text.Width = 400;
            // 
            // dgv_All_C_RemindTime
            // 
            this.dgv_All_C_RemindTime.HeaderText = "提醒时间";
            this.dgv_All_C_RemindTime.Name = "dgv_All_C_RemindTime";
            this.dgv_All_C_RemindTime.ReadOnly = true;
            this.dgv_All_C_RemindTime.Width = 120;
            // 
            // dgv_All_C_IsActive
            // 
            this.dgv_All_C_IsActive.HeaderText = "状态";
            this.dgv_All_C_IsActive.Name = "dgv_All_C_IsActive";
            this.dgv_All_C_IsActive.ReadOnly = true;
            this.dgv_All_C_IsActive.Width = 60;
            // 
            // dgv_All_C_Stop
            // 
            this.dgv_All_C_Stop.HeaderText = "开启/禁用";
            this.dgv_All_C_Stop.Name = "dgv_All_C_Stop";
            this.dgv_All_C_Stop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_All_C_Stop.Width = 80;
            // 
            // dgv_All_C_Update
            // 
            this.dgv_All_C_Update.HeaderText = "修改";
            this.dgv_All_C_Update.Name = "dgv_All_C_Update";
            this.dgv_All_C_Update.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dgv_All_C_Delete
            // 
            this.dgv_All_C_Delete.HeaderText = "删除";
            this.dgv_All_C_Delete.Name = "dgv_All_C_Delete";
            this.dgv_All_C_Delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // WorkerRemindConfigFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1101, 632);
            this.Controls.Add(this.mainPanel);
            this.Name = "WorkerRemindConfigFrom";
            this.Text = "工作提醒设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkerRemindConfigFrom_FormClosing);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_All)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Label lab_outmsg;
        private Gipmis.Client.Controls.ButtonXP button_Save;
        private Gipmis.Client.Controls.ButtonXP but_Add;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgv_All;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox_IsOpenRemind;
        private System.Windows.Forms.ComboBox cmbox_ReremindMinute;
        private System.Windows.Forms.CheckBox checkBox_IsOpenVoiceRemind;
        private System.Windows.Forms.TextBox txtContent;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_All_C_Text;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_All_C_RemindTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_All_C_IsActive;
        private System.Windows.Forms.DataGridViewImageColumn dgv_All_C_Stop;
        private System.Windows.Forms.DataGridViewImageColumn dgv_All_C_Update;
        private System.Windows.Forms.DataGridViewImageColumn dgv_All_C_Delete;
    }
}
