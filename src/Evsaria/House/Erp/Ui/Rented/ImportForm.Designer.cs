namespace Evsaria.House.Erp.Ui.Rented
{
    partial class ImportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_progress = new System.Windows.Forms.Label();
            this.button_start = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.textBox_mobile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(425, 3);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(1, 238);
            this.panel_bottom.Size = new System.Drawing.Size(475, 30);
            this.panel_bottom.Visible = false;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.textBox_mobile);
            this.panel_body.Controls.Add(this.label3);
            this.panel_body.Controls.Add(this.button_start);
            this.panel_body.Controls.Add(this.label_progress);
            this.panel_body.Controls.Add(this.label2);
            this.panel_body.Controls.Add(this.label1);
            this.panel_body.Size = new System.Drawing.Size(464, 197);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(476, 269);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(476, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(109, 12);
            this.label_Title.Text = "导入出已出租房源";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(451, 3);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "从文件导入";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从业务员个人版中导入";
            // 
            // label_progress
            // 
            this.label_progress.AutoSize = true;
            this.label_progress.Location = new System.Drawing.Point(76, 158);
            this.label_progress.Name = "label_progress";
            this.label_progress.Size = new System.Drawing.Size(59, 12);
            this.label_progress.TabIndex = 3;
            this.label_progress.Text = "进度: 0/0";
            // 
            // button_start
            // 
            this.button_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_start.ForeColor = System.Drawing.Color.White;
            this.button_start.Location = new System.Drawing.Point(368, 82);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(54, 23);
            this.button_start.TabIndex = 4;
            this.button_start.Text = "导入";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // textBox_mobile
            // 
            this.textBox_mobile.Location = new System.Drawing.Point(236, 83);
            this.textBox_mobile.Name = "textBox_mobile";
            this.textBox_mobile.Size = new System.Drawing.Size(126, 21);
            this.textBox_mobile.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(87, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(143, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "业务员单多多帐号手机号:";
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 269);
            this.Name = "ImportForm";
            this.Text = "ImportInForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImportForm_FormClosed);
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_progress;
        private ErpControl.ErpButton1 button_start;
        private System.Windows.Forms.TextBox textBox_mobile;
        private System.Windows.Forms.Label label3;

    }
}
