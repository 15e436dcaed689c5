namespace Evsaria.House.Erp.Ui {
    partial class PayAlertForm : DialogBaseForm {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_HouseCount;
        private System.Windows.Forms.LinkLabel linkLabel_Pay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_SeviceEndTime;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.linkLabel_Pay = new System.Windows.Forms.LinkLabel();
            this.label_SeviceEndTime = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label_HouseCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(362, 4);
            this.button_submit.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 154);
            this.panel_bottom.Size = new System.Drawing.Size(414, 30);
            this.panel_bottom.Visible = false;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.label1);
            this.panel_body.Controls.Add(this.label_HouseCount);
            this.panel_body.Controls.Add(this.linkLabel_Pay);
            this.panel_body.Controls.Add(this.label4);
            this.panel_body.Controls.Add(this.label7);
            this.panel_body.Controls.Add(this.label_SeviceEndTime);
            this.panel_body.Size = new System.Drawing.Size(402, 116);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(414, 184);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(414, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(90, 12);
            this.label_Title.Text = "门店续费/扩容";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(389, 5);
            // 
            // linkLabel_Pay
            // 
            this.linkLabel_Pay.AutoSize = true;
            this.linkLabel_Pay.Location = new System.Drawing.Point(240, 90);
            this.linkLabel_Pay.Name = "linkLabel_Pay";
            this.linkLabel_Pay.Size = new System.Drawing.Size(65, 12);
            this.linkLabel_Pay.TabIndex = 23;
            this.linkLabel_Pay.TabStop = true;
            this.linkLabel_Pay.Text = "续费/扩容 ";
            this.linkLabel_Pay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Pay_LinkClicked);
            // 
            // label_SeviceEndTime
            // 
            this.label_SeviceEndTime.AutoSize = true;
            this.label_SeviceEndTime.Location = new System.Drawing.Point(184, 54);
            this.label_SeviceEndTime.Name = "label_SeviceEndTime";
            this.label_SeviceEndTime.Size = new System.Drawing.Size(119, 12);
            this.label_SeviceEndTime.TabIndex = 22;
            this.label_SeviceEndTime.Text = "label_SeviceEndTime";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(113, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 21;
            this.label7.Text = "到期时间：";
            // 
            // label_HouseCount
            // 
            this.label_HouseCount.AutoSize = true;
            this.label_HouseCount.Location = new System.Drawing.Point(184, 25);
            this.label_HouseCount.Name = "label_HouseCount";
            this.label_HouseCount.Size = new System.Drawing.Size(101, 12);
            this.label_HouseCount.TabIndex = 20;
            this.label_HouseCount.Text = "label_HouseCount";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(65, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "当前房源存储数量：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(81, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 24;
            this.label1.Text = "您的门店存储已达到上限。";
            // 
            // PayAlertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 184);
            this.Name = "PayAlertForm";
            this.Text = "PayAlertForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
