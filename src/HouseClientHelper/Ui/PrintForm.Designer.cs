namespace HouseClientHelper.Ui
{
    partial class PrintForm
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
            this.btnMode = new Gipmis.Client.Controls.ButtonXP();
            this.spPics = new HouseClient.ScrollPanel();
            this.cbShowImage = new System.Windows.Forms.CheckBox();
            this.spTexts = new HouseClient.ScrollPanel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pbPic = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnPrint = new Gipmis.Client.Controls.ButtonXP();
            this.cbStyle = new System.Windows.Forms.ComboBox();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.label89 = new System.Windows.Forms.Label();
            this.pbWaiting = new System.Windows.Forms.PictureBox();
            this.btnSave = new Gipmis.Client.Controls.ButtonXP();
            this.lbFont = new System.Windows.Forms.LinkLabel();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lbInstal = new System.Windows.Forms.LinkLabel();
            this.lbOtherFont = new System.Windows.Forms.LinkLabel();
            this.rbPicHigh = new System.Windows.Forms.RadioButton();
            this.rbPicMiddle = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCode = new Gipmis.Client.Controls.ButtonXP();
            this.pbCode = new System.Windows.Forms.PictureBox();
            this.delCode = new Gipmis.Client.Controls.ButtonXP();
            this.cbConect = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPic)).BeginInit();
            this.pnlWaiting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaiting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCode)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMode
            // 
            this.btnMode.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnMode.DefaultScheme = true;
            this.btnMode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMode.Hint = "";
            this.btnMode.Location = new System.Drawing.Point(12, 573);
            this.btnMode.Name = "btnMode";
            this.btnMode.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnMode.Size = new System.Drawing.Size(88, 29);
            this.btnMode.TabIndex = 4;
            this.btnMode.Text = "横向";
            this.btnMode.UseVisualStyleBackColor = false;
            this.btnMode.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // spPics
            // 
            this.spPics.AutoScroll = true;
            this.spPics.Location = new System.Drawing.Point(13, 316);
            this.spPics.Name = "spPics";
            this.spPics.Size = new System.Drawing.Size(179, 249);
            this.spPics.TabIndex = 6;
            this.spPics.Text = "scrollPanel1";
            // 
            // cbShowImage
            // 
            this.cbShowImage.AutoSize = true;
            this.cbShowImage.Checked = true;
            this.cbShowImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowImage.Location = new System.Drawing.Point(14, 294);
            this.cbShowImage.Name = "cbShowImage";
            this.cbShowImage.Size = new System.Drawing.Size(72, 16);
            this.cbShowImage.TabIndex = 8;
            this.cbShowImage.Text = "显示图片";
            this.cbShowImage.UseVisualStyleBackColor = true;
            // 
            // spTexts
            // 
            this.spTexts.AutoScroll = true;
            this.spTexts.Location = new System.Drawing.Point(13, 100);
            this.spTexts.Name = "spTexts";
            this.spTexts.Size = new System.Drawing.Size(179, 181);
            this.spTexts.TabIndex = 6;
            this.spTexts.Text = "scrollPanel1";
            // 
            // pbLogo
            // 
            this.pbLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLogo.Location = new System.Drawing.Point(14, 9);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(85, 81);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 9;
            this.pbLogo.TabStop = false;
            this.pbLogo.Click += new System.EventHandler(this.pbLogo_Click);
            // 
            // pbPic
            // 
            this.pbPic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pbPic.Location = new System.Drawing.Point(371, 12);
            this.pbPic.Name = "pbPic";
            this.pbPic.Size = new System.Drawing.Size(390, 552);
            this.pbPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPic.TabIndex = 7;
            this.pbPic.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(12, 99);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(181, 183);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(12, 315);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(181, 251);
            this.panel2.TabIndex = 12;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnPrint.DefaultScheme = true;
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.Hint = "";
            this.btnPrint.Location = new System.Drawing.Point(104, 10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnPrint.Size = new System.Drawing.Size(88, 29);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "保存图片";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cbStyle
            // 
            this.cbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStyle.FormattingEnabled = true;
            this.cbStyle.Items.AddRange(new object[] {
            "风格1",
            "风格2",
            "风格3",
            "风格4",
            "风格5"});
            this.cbStyle.Location = new System.Drawing.Point(104, 70);
            this.cbStyle.Name = "cbStyle";
            this.cbStyle.Size = new System.Drawing.Size(87, 20);
            this.cbStyle.TabIndex = 265;
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlWaiting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWaiting.Controls.Add(this.label89);
            this.pnlWaiting.Controls.Add(this.pbWaiting);
            this.pnlWaiting.Location = new System.Drawing.Point(268, 279);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(239, 52);
            this.pnlWaiting.TabIndex = 293;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(56, 32);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(131, 12);
            this.label89.TabIndex = 1;
            this.label89.Text = "正在加载中，请稍等...";
            // 
            // pbWaiting
            // 
            this.pbWaiting.Location = new System.Drawing.Point(7, 5);
            this.pbWaiting.Name = "pbWaiting";
            this.pbWaiting.Size = new System.Drawing.Size(226, 20);
            this.pbWaiting.TabIndex = 0;
            this.pbWaiting.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(673, 573);
            this.btnSave.Name = "btnSave";
            this.btnSave.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnSave.Size = new System.Drawing.Size(88, 29);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "自定义颜色";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lbFont
            // 
            this.lbFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFont.AutoSize = true;
            this.lbFont.Location = new System.Drawing.Point(279, 531);
            this.lbFont.Name = "lbFont";
            this.lbFont.Size = new System.Drawing.Size(89, 12);
            this.lbFont.TabIndex = 294;
            this.lbFont.TabStop = true;
            this.lbFont.Text = "下载字体(本站)";
            this.lbFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbFont_LinkClicked);
            // 
            // txtNote
            // 
            this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNote.Location = new System.Drawing.Point(203, 477);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ReadOnly = true;
            this.txtNote.Size = new System.Drawing.Size(166, 53);
            this.txtNote.TabIndex = 295;
            this.txtNote.Text = "打印功能使用字体[微软雅黑]，没有[微软雅黑]，请下载，也可在百度搜索微软雅黑自行下载并安装字体";
            // 
            // lbInstal
            // 
            this.lbInstal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInstal.AutoSize = true;
            this.lbInstal.Location = new System.Drawing.Point(199, 552);
            this.lbInstal.Name = "lbInstal";
            this.lbInstal.Size = new System.Drawing.Size(77, 12);
            this.lbInstal.TabIndex = 294;
            this.lbInstal.TabStop = true;
            this.lbInstal.Text = "如何安装字体";
            this.lbInstal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbInstal_LinkClicked);
            // 
            // lbOtherFont
            // 
            this.lbOtherFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbOtherFont.AutoSize = true;
            this.lbOtherFont.Location = new System.Drawing.Point(199, 531);
            this.lbOtherFont.Name = "lbOtherFont";
            this.lbOtherFont.Size = new System.Drawing.Size(53, 12);
            this.lbOtherFont.TabIndex = 294;
            this.lbOtherFont.TabStop = true;
            this.lbOtherFont.Text = "下载字体";
            this.lbOtherFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbFont_LinkClicked);
            // 
            // rbPicHigh
            // 
            this.rbPicHigh.AutoSize = true;
            this.rbPicHigh.Location = new System.Drawing.Point(264, 456);
            this.rbPicHigh.Name = "rbPicHigh";
            this.rbPicHigh.Size = new System.Drawing.Size(35, 16);
            this.rbPicHigh.TabIndex = 296;
            this.rbPicHigh.Text = "高";
            this.rbPicHigh.UseVisualStyleBackColor = true;
            this.rbPicHigh.Click += new System.EventHandler(this.rbPicMiddle_CheckedChanged);
            // 
            // rbPicMiddle
            // 
            this.rbPicMiddle.AutoSize = true;
            this.rbPicMiddle.Checked = true;
            this.rbPicMiddle.Location = new System.Drawing.Point(309, 456);
            this.rbPicMiddle.Name = "rbPicMiddle";
            this.rbPicMiddle.Size = new System.Drawing.Size(35, 16);
            this.rbPicMiddle.TabIndex = 296;
            this.rbPicMiddle.TabStop = true;
            this.rbPicMiddle.Text = "中";
            this.rbPicMiddle.UseVisualStyleBackColor = true;
            this.rbPicMiddle.Click += new System.EventHandler(this.rbPicMiddle_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(203, 457);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 297;
            this.label1.Text = "图片质量";
            // 
            // btnCode
            // 
            this.btnCode.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnCode.DefaultScheme = true;
            this.btnCode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCode.Hint = "";
            this.btnCode.Location = new System.Drawing.Point(277, 384);
            this.btnCode.Name = "btnCode";
            this.btnCode.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnCode.Size = new System.Drawing.Size(88, 29);
            this.btnCode.TabIndex = 4;
            this.btnCode.Text = "自定义二维码";
            this.btnCode.UseVisualStyleBackColor = false;
            this.btnCode.Click += new System.EventHandler(this.pbCode_Click);
            // 
            // pbCode
            // 
            this.pbCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCode.Location = new System.Drawing.Point(205, 383);
            this.pbCode.Name = "pbCode";
            this.pbCode.Size = new System.Drawing.Size(71, 71);
            this.pbCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCode.TabIndex = 9;
            this.pbCode.TabStop = false;
            this.pbCode.Click += new System.EventHandler(this.pbCode_Click);
            // 
            // delCode
            // 
            this.delCode.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.delCode.DefaultScheme = true;
            this.delCode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.delCode.Hint = "";
            this.delCode.Location = new System.Drawing.Point(277, 425);
            this.delCode.Name = "delCode";
            this.delCode.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.delCode.Size = new System.Drawing.Size(88, 29);
            this.delCode.TabIndex = 4;
            this.delCode.Text = "删除二维码";
            this.delCode.UseVisualStyleBackColor = false;
            this.delCode.Click += new System.EventHandler(this.delCode_Click);
            // 
            // cbConect
            // 
            this.cbConect.AutoSize = true;
            this.cbConect.Checked = true;
            this.cbConect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbConect.Location = new System.Drawing.Point(98, 294);
            this.cbConect.Name = "cbConect";
            this.cbConect.Size = new System.Drawing.Size(96, 16);
            this.cbConect.TabIndex = 8;
            this.cbConect.Text = "显示联系方式";
            this.cbConect.UseVisualStyleBackColor = true;
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 611);
            this.Controls.Add(this.lbInstal);
            this.Controls.Add(this.lbOtherFont);
            this.Controls.Add(this.lbFont);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbPicMiddle);
            this.Controls.Add(this.rbPicHigh);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.pnlWaiting);
            this.Controls.Add(this.cbStyle);
            this.Controls.Add(this.pbCode);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.cbConect);
            this.Controls.Add(this.cbShowImage);
            this.Controls.Add(this.spTexts);
            this.Controls.Add(this.pbPic);
            this.Controls.Add(this.spPics);
            this.Controls.Add(this.delCode);
            this.Controls.Add(this.btnCode);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnMode);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "PrintForm";
            this.Text = "房源打印-可把图片放到word中打印，也可使用图片直接打印";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPic)).EndInit();
            this.pnlWaiting.ResumeLayout(false);
            this.pnlWaiting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaiting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Gipmis.Client.Controls.ButtonXP btnMode;
        private HouseClient.ScrollPanel spPics;
        private System.Windows.Forms.PictureBox pbPic;
        private System.Windows.Forms.CheckBox cbShowImage;
        private HouseClient.ScrollPanel spTexts;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Gipmis.Client.Controls.ButtonXP btnPrint;
        private System.Windows.Forms.ComboBox cbStyle;
        private System.Windows.Forms.Panel pnlWaiting;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.PictureBox pbWaiting;
        private Gipmis.Client.Controls.ButtonXP btnSave;
        private System.Windows.Forms.LinkLabel lbFont;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.LinkLabel lbInstal;
        private System.Windows.Forms.LinkLabel lbOtherFont;
        private System.Windows.Forms.RadioButton rbPicHigh;
        private System.Windows.Forms.RadioButton rbPicMiddle;
        private System.Windows.Forms.Label label1;
        private Gipmis.Client.Controls.ButtonXP btnCode;
        private System.Windows.Forms.PictureBox pbCode;
        private Gipmis.Client.Controls.ButtonXP delCode;
        private System.Windows.Forms.CheckBox cbConect;
    }
}
