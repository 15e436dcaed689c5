namespace Evsaria.House.Erp.Ui.HKey
{
    partial class HKeyRecordInfoForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbox_LendCompanyType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbox_Agent = new System.Windows.Forms.ComboBox();
            this.txt_LendOtherCompanyName = new System.Windows.Forms.TextBox();
            this.txt_LendOtherUserTel = new System.Windows.Forms.TextBox();
            this.txt_LendTime = new System.Windows.Forms.DateTimePicker();
            this.txt_Remark = new System.Windows.Forms.TextBox();
            this.txt_LendOtherUserName = new System.Windows.Forms.TextBox();
            this.txt_LendHKeyCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label_Oper = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.label_LendOperUserId = new System.Windows.Forms.Label();
            this.label_RevertOperUserId = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label_RevertTime = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_AddTime = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(457, 4);
            this.button_submit.Text = "借出";
            this.button_submit.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(1, 280);
            this.panel_bottom.Size = new System.Drawing.Size(511, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.panel1);
            this.panel_body.Controls.Add(this.label8);
            this.panel_body.Controls.Add(this.label_Oper);
            this.panel_body.Controls.Add(this.txt_LendHKeyCount);
            this.panel_body.Controls.Add(this.label7);
            this.panel_body.Controls.Add(this.txt_LendOtherUserName);
            this.panel_body.Controls.Add(this.txt_Remark);
            this.panel_body.Controls.Add(this.txt_LendTime);
            this.panel_body.Controls.Add(this.txt_LendOtherUserTel);
            this.panel_body.Controls.Add(this.txt_LendOtherCompanyName);
            this.panel_body.Controls.Add(this.cbox_Agent);
            this.panel_body.Controls.Add(this.label6);
            this.panel_body.Controls.Add(this.label5);
            this.panel_body.Controls.Add(this.label4);
            this.panel_body.Controls.Add(this.label3);
            this.panel_body.Controls.Add(this.label2);
            this.panel_body.Controls.Add(this.cbox_LendCompanyType);
            this.panel_body.Controls.Add(this.label1);
            this.panel_body.Size = new System.Drawing.Size(499, 244);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(512, 311);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(512, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(70, 12);
            this.label_Title.Text = "借钥匙登记";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(489, 3);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "借方:";
            // 
            // cbox_LendCompanyType
            // 
            this.cbox_LendCompanyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_LendCompanyType.FormattingEnabled = true;
            this.cbox_LendCompanyType.Items.AddRange(new object[] {
            "本公司",
            "其它公司"});
            this.cbox_LendCompanyType.Location = new System.Drawing.Point(101, 43);
            this.cbox_LendCompanyType.Name = "cbox_LendCompanyType";
            this.cbox_LendCompanyType.Size = new System.Drawing.Size(150, 20);
            this.cbox_LendCompanyType.TabIndex = 1;
            this.cbox_LendCompanyType.SelectedIndexChanged += new System.EventHandler(this.cbox_LendCompanyType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(39, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "公司名称:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "借钥匙人:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(39, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "联系电话:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 195);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "借出时间:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(63, 223);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "备注:";
            // 
            // cbox_Agent
            // 
            this.cbox_Agent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Agent.FormattingEnabled = true;
            this.cbox_Agent.Location = new System.Drawing.Point(101, 105);
            this.cbox_Agent.Name = "cbox_Agent";
            this.cbox_Agent.Size = new System.Drawing.Size(150, 20);
            this.cbox_Agent.TabIndex = 8;
            // 
            // txt_LendOtherCompanyName
            // 
            this.txt_LendOtherCompanyName.Location = new System.Drawing.Point(101, 74);
            this.txt_LendOtherCompanyName.Name = "txt_LendOtherCompanyName";
            this.txt_LendOtherCompanyName.Size = new System.Drawing.Size(150, 21);
            this.txt_LendOtherCompanyName.TabIndex = 9;
            // 
            // txt_LendOtherUserTel
            // 
            this.txt_LendOtherUserTel.Location = new System.Drawing.Point(101, 134);
            this.txt_LendOtherUserTel.Name = "txt_LendOtherUserTel";
            this.txt_LendOtherUserTel.Size = new System.Drawing.Size(150, 21);
            this.txt_LendOtherUserTel.TabIndex = 10;
            // 
            // txt_LendTime
            // 
            this.txt_LendTime.CustomFormat = "yyyy.MM.dd HH:mm";
            this.txt_LendTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_LendTime.Location = new System.Drawing.Point(101, 191);
            this.txt_LendTime.Name = "txt_LendTime";
            this.txt_LendTime.Size = new System.Drawing.Size(150, 21);
            this.txt_LendTime.TabIndex = 45;
            // 
            // txt_Remark
            // 
            this.txt_Remark.Location = new System.Drawing.Point(101, 218);
            this.txt_Remark.Name = "txt_Remark";
            this.txt_Remark.Size = new System.Drawing.Size(380, 21);
            this.txt_Remark.TabIndex = 46;
            // 
            // txt_LendOtherUserName
            // 
            this.txt_LendOtherUserName.Location = new System.Drawing.Point(251, 105);
            this.txt_LendOtherUserName.Name = "txt_LendOtherUserName";
            this.txt_LendOtherUserName.Size = new System.Drawing.Size(15, 21);
            this.txt_LendOtherUserName.TabIndex = 47;
            // 
            // txt_LendHKeyCount
            // 
            this.txt_LendHKeyCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.txt_LendHKeyCount.Location = new System.Drawing.Point(101, 163);
            this.txt_LendHKeyCount.Name = "txt_LendHKeyCount";
            this.txt_LendHKeyCount.Size = new System.Drawing.Size(150, 21);
            this.txt_LendHKeyCount.TabIndex = 49;
            this.txt_LendHKeyCount.Text = "1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(15, 167);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 48;
            this.label7.Text = "借出钥匙数量:";
            // 
            // label_Oper
            // 
            this.label_Oper.BackColor = System.Drawing.Color.Green;
            this.label_Oper.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Oper.ForeColor = System.Drawing.Color.White;
            this.label_Oper.Location = new System.Drawing.Point(102, 16);
            this.label_Oper.Name = "label_Oper";
            this.label_Oper.Size = new System.Drawing.Size(17, 18);
            this.label_Oper.TabIndex = 50;
            this.label_Oper.Text = "-";
            this.label_Oper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_LendOperUserId
            // 
            this.label_LendOperUserId.AutoSize = true;
            this.label_LendOperUserId.Location = new System.Drawing.Point(5, 30);
            this.label_LendOperUserId.Name = "label_LendOperUserId";
            this.label_LendOperUserId.Size = new System.Drawing.Size(71, 12);
            this.label_LendOperUserId.TabIndex = 51;
            this.label_LendOperUserId.Text = "借出操做人:";
            // 
            // label_RevertOperUserId
            // 
            this.label_RevertOperUserId.AutoSize = true;
            this.label_RevertOperUserId.Location = new System.Drawing.Point(5, 53);
            this.label_RevertOperUserId.Name = "label_RevertOperUserId";
            this.label_RevertOperUserId.Size = new System.Drawing.Size(71, 12);
            this.label_RevertOperUserId.TabIndex = 52;
            this.label_RevertOperUserId.Text = "归还操做人:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(63, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 12);
            this.label8.TabIndex = 53;
            this.label8.Text = "操做:";
            // 
            // label_RevertTime
            // 
            this.label_RevertTime.AutoSize = true;
            this.label_RevertTime.Location = new System.Drawing.Point(5, 75);
            this.label_RevertTime.Name = "label_RevertTime";
            this.label_RevertTime.Size = new System.Drawing.Size(59, 12);
            this.label_RevertTime.TabIndex = 54;
            this.label_RevertTime.Text = "归还时间:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel1.Controls.Add(this.label_AddTime);
            this.panel1.Controls.Add(this.label_LendOperUserId);
            this.panel1.Controls.Add(this.label_RevertTime);
            this.panel1.Controls.Add(this.label_RevertOperUserId);
            this.panel1.Location = new System.Drawing.Point(293, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(188, 96);
            this.panel1.TabIndex = 55;
            // 
            // label_AddTime
            // 
            this.label_AddTime.AutoSize = true;
            this.label_AddTime.Location = new System.Drawing.Point(5, 8);
            this.label_AddTime.Name = "label_AddTime";
            this.label_AddTime.Size = new System.Drawing.Size(59, 12);
            this.label_AddTime.TabIndex = 55;
            this.label_AddTime.Text = "操做时间:";
            // 
            // HKeyRecordInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 311);
            this.Name = "HKeyRecordInfoForm";
            this.Text = "借钥匙登记";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbox_LendCompanyType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_LendOtherUserTel;
        private System.Windows.Forms.TextBox txt_LendOtherCompanyName;
        private System.Windows.Forms.ComboBox cbox_Agent;
        private System.Windows.Forms.TextBox txt_LendOtherUserName;
        private System.Windows.Forms.TextBox txt_Remark;
        private System.Windows.Forms.DateTimePicker txt_LendTime;
        private System.Windows.Forms.TextBox txt_LendHKeyCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_RevertOperUserId;
        private System.Windows.Forms.Label label_LendOperUserId;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 label_Oper;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_RevertTime;
        private System.Windows.Forms.Label label_AddTime;
    }
}
