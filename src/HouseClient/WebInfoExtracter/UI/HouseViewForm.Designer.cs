namespace HouseClient.WebInfoExtracter.UI
{
    partial class HouseViewForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            browser.Dispose();
        }

        private void InitializeComponent()
        {
            this.btnCapture = new HouseClient.ImageButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel_Alert11 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_TimeError = new System.Windows.Forms.Label();
            this.label_anjuke = new System.Windows.Forms.Label();
            this.textBox_Url = new System.Windows.Forms.TextBox();
            this.button_Copy = new System.Windows.Forms.Button();
            this.button_MyIE = new System.Windows.Forms.Button();
            this.button_Collection = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_CollentSetting = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.panel_Alert11.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCapture
            // 
            this.btnCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCapture.BackColor = System.Drawing.Color.White;
            this.btnCapture.Checked = false;
            this.btnCapture.EnableChecked = true;
            this.btnCapture.FlatAppearance.BorderSize = 0;
            this.btnCapture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCapture.ImageColor = System.Drawing.Color.Empty;
            this.btnCapture.IsGray = true;
            this.btnCapture.Location = new System.Drawing.Point(781, 37);
            this.btnCapture.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(80, 75);
            this.btnCapture.TabIndex = 2;
            this.btnCapture.Text = "抓取房源";
            this.btnCapture.UseVisualStyleBackColor = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.panel_Alert11);
            this.pnlMain.Controls.Add(this.label_TimeError);
            this.pnlMain.Controls.Add(this.btnCapture);
            this.pnlMain.Controls.Add(this.label_anjuke);
            this.pnlMain.Location = new System.Drawing.Point(3, 38);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(891, 588);
            this.pnlMain.TabIndex = 0;
            // 
            // panel_Alert11
            // 
            this.panel_Alert11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Alert11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.panel_Alert11.Controls.Add(this.label1);
            this.panel_Alert11.Location = new System.Drawing.Point(468, 51);
            this.panel_Alert11.Name = "panel_Alert11";
            this.panel_Alert11.Size = new System.Drawing.Size(261, 52);
            this.panel_Alert11.TabIndex = 4;
            this.panel_Alert11.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(29, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "请在网页加载完成后再点抓取";
            // 
            // label_TimeError
            // 
            this.label_TimeError.BackColor = System.Drawing.Color.Fuchsia;
            this.label_TimeError.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_TimeError.ForeColor = System.Drawing.Color.Navy;
            this.label_TimeError.Location = new System.Drawing.Point(229, 227);
            this.label_TimeError.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_TimeError.Name = "label_TimeError";
            this.label_TimeError.Size = new System.Drawing.Size(540, 110);
            this.label_TimeError.TabIndex = 3;
            this.label_TimeError.Text = "\r\n 您当前电脑时间为：{0}\r\n\r\n 时间不对会导致抓取房源失败，请修改为正确时间！";
            this.label_TimeError.Visible = false;
            // 
            // label_anjuke
            // 
            this.label_anjuke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_anjuke.BackColor = System.Drawing.Color.Fuchsia;
            this.label_anjuke.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_anjuke.ForeColor = System.Drawing.Color.MediumBlue;
            this.label_anjuke.Location = new System.Drawing.Point(43, 3);
            this.label_anjuke.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_anjuke.Name = "label_anjuke";
            this.label_anjuke.Size = new System.Drawing.Size(700, 109);
            this.label_anjuke.TabIndex = 0;
            this.label_anjuke.Text = "\r\n 1.'不显示图片' 或者 '显示乱码' ,请点击上边按钮\"在浏览器中打开\"\r\n\r\n 2.抓取后有图片";
            // 
            // textBox_Url
            // 
            this.textBox_Url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Url.Location = new System.Drawing.Point(4, 5);
            this.textBox_Url.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_Url.Name = "textBox_Url";
            this.textBox_Url.ReadOnly = true;
            this.textBox_Url.Size = new System.Drawing.Size(491, 25);
            this.textBox_Url.TabIndex = 1;
            // 
            // button_Copy
            // 
            this.button_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Copy.ForeColor = System.Drawing.Color.White;
            this.button_Copy.Location = new System.Drawing.Point(499, 2);
            this.button_Copy.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_Copy.Name = "button_Copy";
            this.button_Copy.Size = new System.Drawing.Size(83, 28);
            this.button_Copy.TabIndex = 2;
            this.button_Copy.Text = "复制地址";
            this.button_Copy.UseVisualStyleBackColor = true;
            this.button_Copy.Click += new System.EventHandler(this.button_Copy_Click);
            // 
            // button_MyIE
            // 
            this.button_MyIE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MyIE.ForeColor = System.Drawing.Color.White;
            this.button_MyIE.Location = new System.Drawing.Point(582, 2);
            this.button_MyIE.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_MyIE.Name = "button_MyIE";
            this.button_MyIE.Size = new System.Drawing.Size(130, 28);
            this.button_MyIE.TabIndex = 3;
            this.button_MyIE.Text = "在浏览器中打开";
            this.button_MyIE.UseVisualStyleBackColor = true;
            this.button_MyIE.Click += new System.EventHandler(this.button_MyIE_Click);
            // 
            // button_Collection
            // 
            this.button_Collection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Collection.BackColor = System.Drawing.Color.Red;
            this.button_Collection.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Collection.ForeColor = System.Drawing.Color.White;
            this.button_Collection.Location = new System.Drawing.Point(796, 2);
            this.button_Collection.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_Collection.Name = "button_Collection";
            this.button_Collection.Size = new System.Drawing.Size(92, 28);
            this.button_Collection.TabIndex = 4;
            this.button_Collection.Text = "抓取";
            this.button_Collection.UseVisualStyleBackColor = false;
            this.button_Collection.Click += new System.EventHandler(this.button_Collection_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.button_CollentSetting);
            this.panel1.Controls.Add(this.button_Collection);
            this.panel1.Controls.Add(this.textBox_Url);
            this.panel1.Controls.Add(this.button_MyIE);
            this.panel1.Controls.Add(this.button_Copy);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(894, 32);
            this.panel1.TabIndex = 3;
            // 
            // button_CollentSetting
            // 
            this.button_CollentSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_CollentSetting.ForeColor = System.Drawing.Color.White;
            this.button_CollentSetting.Location = new System.Drawing.Point(712, 2);
            this.button_CollentSetting.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_CollentSetting.Name = "button_CollentSetting";
            this.button_CollentSetting.Size = new System.Drawing.Size(83, 28);
            this.button_CollentSetting.TabIndex = 5;
            this.button_CollentSetting.Text = "采集设置";
            this.button_CollentSetting.UseVisualStyleBackColor = true;
            this.button_CollentSetting.Click += new System.EventHandler(this.button_CollentSetting_Click);
            // 
            // HouseViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(898, 630);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "HouseViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "HouseViewForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HouseViewForm_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.panel_Alert11.ResumeLayout(false);
            this.panel_Alert11.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private HouseClient.ImageButton btnCapture;
        protected System.Windows.Forms.Panel pnlMain;
        public System.Windows.Forms.Label label_anjuke;
        private System.Windows.Forms.TextBox textBox_Url;
        private System.Windows.Forms.Button button_Copy;
        private System.Windows.Forms.Button button_MyIE;
        private System.Windows.Forms.Button button_Collection;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_CollentSetting;
        public System.Windows.Forms.Label label_TimeError;
        private System.Windows.Forms.Panel panel_Alert11;
        private System.Windows.Forms.Label label1;
    }
}
