namespace HouseClient
{
    partial class WaterForm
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
            this.btnClose = new Gipmis.Client.Controls.ButtonXP();
            this.btnSave = new Gipmis.Client.Controls.ButtonXP();
            this.pnlDesk = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtAlpha = new Gipmis.Client.Controls.NumericTextBox();
            this.pnlAlign = new System.Windows.Forms.Panel();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbTextTop = new System.Windows.Forms.RadioButton();
            this.pnlDock = new System.Windows.Forms.Panel();
            this.rbDockDown = new System.Windows.Forms.RadioButton();
            this.rbDockUp = new System.Windows.Forms.RadioButton();
            this.lbText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lbColor = new System.Windows.Forms.LinkLabel();
            this.llSelectPic = new System.Windows.Forms.LinkLabel();
            this.lbFont = new System.Windows.Forms.LinkLabel();
            this.lbAlphaNote = new System.Windows.Forms.Label();
            this.lbAlpha = new System.Windows.Forms.Label();
            this.lbAlign = new System.Windows.Forms.Label();
            this.btnAddImage = new Gipmis.Client.Controls.ButtonXP();
            this.btnAddText = new Gipmis.Client.Controls.ButtonXP();
            this.btnReview = new Gipmis.Client.Controls.ButtonXP();
            this.cbWater = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbTempList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReset = new Gipmis.Client.Controls.ButtonXP();
            this.btnDelete = new Gipmis.Client.Controls.ButtonXP();
            this.btnAddArea = new Gipmis.Client.Controls.ButtonXP();
            this.panel1.SuspendLayout();
            this.pnlAlign.SuspendLayout();
            this.pnlDock.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnClose.DefaultScheme = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Hint = "";
            this.btnClose.Location = new System.Drawing.Point(430, 308);
            this.btnClose.Name = "btnClose";
            this.btnClose.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnClose.Size = new System.Drawing.Size(88, 29);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(430, 273);
            this.btnSave.Name = "btnSave";
            this.btnSave.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnSave.Size = new System.Drawing.Size(88, 29);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlDesk
            // 
            this.pnlDesk.BackColor = System.Drawing.Color.White;
            this.pnlDesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDesk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDesk.Location = new System.Drawing.Point(12, 36);
            this.pnlDesk.Name = "pnlDesk";
            this.pnlDesk.Size = new System.Drawing.Size(400, 300);
            this.pnlDesk.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtAlpha);
            this.panel1.Controls.Add(this.pnlAlign);
            this.panel1.Controls.Add(this.pnlDock);
            this.panel1.Controls.Add(this.lbText);
            this.panel1.Controls.Add(this.txtText);
            this.panel1.Controls.Add(this.lbColor);
            this.panel1.Controls.Add(this.llSelectPic);
            this.panel1.Controls.Add(this.lbFont);
            this.panel1.Controls.Add(this.lbAlphaNote);
            this.panel1.Controls.Add(this.lbAlpha);
            this.panel1.Controls.Add(this.lbAlign);
            this.panel1.Location = new System.Drawing.Point(12, 344);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(504, 58);
            this.panel1.TabIndex = 7;
            // 
            // txtAlpha
            // 
            this.txtAlpha.FloatCount = 2;
            this.txtAlpha.Location = new System.Drawing.Point(72, 29);
            this.txtAlpha.MaxLength = 11;
            this.txtAlpha.Name = "txtAlpha";
            this.txtAlpha.Size = new System.Drawing.Size(51, 21);
            this.txtAlpha.TabIndex = 13;
            this.txtAlpha.TextChanged += new System.EventHandler(this.txtAlpha_TextChanged);
            // 
            // pnlAlign
            // 
            this.pnlAlign.Controls.Add(this.radioButton4);
            this.pnlAlign.Controls.Add(this.radioButton6);
            this.pnlAlign.Controls.Add(this.radioButton3);
            this.pnlAlign.Controls.Add(this.radioButton5);
            this.pnlAlign.Controls.Add(this.radioButton2);
            this.pnlAlign.Controls.Add(this.radioButton1);
            this.pnlAlign.Controls.Add(this.rbTextTop);
            this.pnlAlign.Location = new System.Drawing.Point(72, 3);
            this.pnlAlign.Name = "pnlAlign";
            this.pnlAlign.Size = new System.Drawing.Size(431, 20);
            this.pnlAlign.TabIndex = 6;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(364, 2);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(47, 16);
            this.radioButton4.TabIndex = 7;
            this.radioButton4.Text = "居中";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(288, 2);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(71, 16);
            this.radioButton6.TabIndex = 8;
            this.radioButton6.Text = "垂直居中";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(212, 2);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(71, 16);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "水平居中";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(160, 2);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(47, 16);
            this.radioButton5.TabIndex = 11;
            this.radioButton5.Text = "右下";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(108, 2);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 10;
            this.radioButton2.Text = "左下";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(56, 2);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.Text = "右上";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // rbTextTop
            // 
            this.rbTextTop.AutoSize = true;
            this.rbTextTop.Checked = true;
            this.rbTextTop.Location = new System.Drawing.Point(4, 2);
            this.rbTextTop.Name = "rbTextTop";
            this.rbTextTop.Size = new System.Drawing.Size(47, 16);
            this.rbTextTop.TabIndex = 6;
            this.rbTextTop.TabStop = true;
            this.rbTextTop.Text = "左上";
            this.rbTextTop.UseVisualStyleBackColor = true;
            // 
            // pnlDock
            // 
            this.pnlDock.Controls.Add(this.rbDockDown);
            this.pnlDock.Controls.Add(this.rbDockUp);
            this.pnlDock.Location = new System.Drawing.Point(73, 2);
            this.pnlDock.Name = "pnlDock";
            this.pnlDock.Size = new System.Drawing.Size(185, 19);
            this.pnlDock.TabIndex = 3;
            // 
            // rbDockDown
            // 
            this.rbDockDown.AutoSize = true;
            this.rbDockDown.Location = new System.Drawing.Point(55, 3);
            this.rbDockDown.Name = "rbDockDown";
            this.rbDockDown.Size = new System.Drawing.Size(35, 16);
            this.rbDockDown.TabIndex = 6;
            this.rbDockDown.TabStop = true;
            this.rbDockDown.Text = "下";
            this.rbDockDown.UseVisualStyleBackColor = true;
            // 
            // rbDockUp
            // 
            this.rbDockUp.AutoSize = true;
            this.rbDockUp.Location = new System.Drawing.Point(3, 3);
            this.rbDockUp.Name = "rbDockUp";
            this.rbDockUp.Size = new System.Drawing.Size(35, 16);
            this.rbDockUp.TabIndex = 6;
            this.rbDockUp.TabStop = true;
            this.rbDockUp.Text = "上";
            this.rbDockUp.UseVisualStyleBackColor = true;
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.Location = new System.Drawing.Point(208, 34);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(41, 12);
            this.lbText.TabIndex = 2;
            this.lbText.Text = "文字：";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(249, 30);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(199, 21);
            this.txtText.TabIndex = 3;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(164, 34);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(29, 12);
            this.lbColor.TabIndex = 5;
            this.lbColor.TabStop = true;
            this.lbColor.Text = "颜色";
            this.lbColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbColor_LinkClicked);
            // 
            // llSelectPic
            // 
            this.llSelectPic.AutoSize = true;
            this.llSelectPic.Location = new System.Drawing.Point(214, 34);
            this.llSelectPic.Name = "llSelectPic";
            this.llSelectPic.Size = new System.Drawing.Size(53, 12);
            this.llSelectPic.TabIndex = 5;
            this.llSelectPic.TabStop = true;
            this.llSelectPic.Text = "选择图片";
            this.llSelectPic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSelectPic_LinkClicked);
            // 
            // lbFont
            // 
            this.lbFont.AutoSize = true;
            this.lbFont.Location = new System.Drawing.Point(452, 35);
            this.lbFont.Name = "lbFont";
            this.lbFont.Size = new System.Drawing.Size(29, 12);
            this.lbFont.TabIndex = 5;
            this.lbFont.TabStop = true;
            this.lbFont.Text = "字体";
            this.lbFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbFont_LinkClicked);
            // 
            // lbAlphaNote
            // 
            this.lbAlphaNote.AutoSize = true;
            this.lbAlphaNote.Location = new System.Drawing.Point(127, 34);
            this.lbAlphaNote.Name = "lbAlphaNote";
            this.lbAlphaNote.Size = new System.Drawing.Size(35, 12);
            this.lbAlphaNote.TabIndex = 0;
            this.lbAlphaNote.Text = "1-100";
            // 
            // lbAlpha
            // 
            this.lbAlpha.AutoSize = true;
            this.lbAlpha.Location = new System.Drawing.Point(5, 34);
            this.lbAlpha.Name = "lbAlpha";
            this.lbAlpha.Size = new System.Drawing.Size(65, 12);
            this.lbAlpha.TabIndex = 0;
            this.lbAlpha.Text = "透 明 度：";
            // 
            // lbAlign
            // 
            this.lbAlign.AutoSize = true;
            this.lbAlign.Location = new System.Drawing.Point(5, 6);
            this.lbAlign.Name = "lbAlign";
            this.lbAlign.Size = new System.Drawing.Size(65, 12);
            this.lbAlign.TabIndex = 0;
            this.lbAlign.Text = "对齐方式：";
            // 
            // btnAddImage
            // 
            this.btnAddImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnAddImage.DefaultScheme = true;
            this.btnAddImage.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddImage.Hint = "";
            this.btnAddImage.Location = new System.Drawing.Point(428, 35);
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnAddImage.Size = new System.Drawing.Size(88, 29);
            this.btnAddImage.TabIndex = 3;
            this.btnAddImage.Text = "增加图片";
            this.btnAddImage.UseVisualStyleBackColor = false;
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // btnAddText
            // 
            this.btnAddText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnAddText.DefaultScheme = true;
            this.btnAddText.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddText.Hint = "";
            this.btnAddText.Location = new System.Drawing.Point(428, 71);
            this.btnAddText.Name = "btnAddText";
            this.btnAddText.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnAddText.Size = new System.Drawing.Size(88, 29);
            this.btnAddText.TabIndex = 3;
            this.btnAddText.Text = "增加文字";
            this.btnAddText.UseVisualStyleBackColor = false;
            this.btnAddText.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnReview
            // 
            this.btnReview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnReview.DefaultScheme = true;
            this.btnReview.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReview.Hint = "";
            this.btnReview.Location = new System.Drawing.Point(428, 142);
            this.btnReview.Name = "btnReview";
            this.btnReview.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnReview.Size = new System.Drawing.Size(88, 29);
            this.btnReview.TabIndex = 3;
            this.btnReview.Text = "预览";
            this.btnReview.UseVisualStyleBackColor = false;
            this.btnReview.Click += new System.EventHandler(this.btnReview_Click);
            // 
            // cbWater
            // 
            this.cbWater.AutoSize = true;
            this.cbWater.Location = new System.Drawing.Point(12, 12);
            this.cbWater.Name = "cbWater";
            this.cbWater.Size = new System.Drawing.Size(72, 16);
            this.cbWater.TabIndex = 8;
            this.cbWater.Text = "开启水印";
            this.cbWater.UseVisualStyleBackColor = true;
            this.cbWater.CheckedChanged += new System.EventHandler(this.cbWater_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(327, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(179, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "图片小于400*300将不会增加水印";
            // 
            // cbTempList
            // 
            this.cbTempList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTempList.FormattingEnabled = true;
            this.cbTempList.Items.AddRange(new object[] {
            "模板1",
            "模板2",
            "模板3"});
            this.cbTempList.Location = new System.Drawing.Point(428, 212);
            this.cbTempList.Name = "cbTempList";
            this.cbTempList.Size = new System.Drawing.Size(88, 20);
            this.cbTempList.TabIndex = 10;
            this.cbTempList.SelectedIndexChanged += new System.EventHandler(this.cbTempList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(168, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "按del键删除水印";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnReset.DefaultScheme = true;
            this.btnReset.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReset.Hint = "";
            this.btnReset.Location = new System.Drawing.Point(430, 176);
            this.btnReset.Name = "btnReset";
            this.btnReset.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnReset.Size = new System.Drawing.Size(88, 29);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "复位";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnDelete.DefaultScheme = true;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.Hint = "";
            this.btnDelete.Location = new System.Drawing.Point(430, 239);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnDelete.Size = new System.Drawing.Size(88, 29);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddArea
            // 
            this.btnAddArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnAddArea.DefaultScheme = true;
            this.btnAddArea.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddArea.Hint = "";
            this.btnAddArea.Location = new System.Drawing.Point(428, 106);
            this.btnAddArea.Name = "btnAddArea";
            this.btnAddArea.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.BlueWhite;
            this.btnAddArea.Size = new System.Drawing.Size(88, 29);
            this.btnAddArea.TabIndex = 3;
            this.btnAddArea.Text = "增加区域";
            this.btnAddArea.UseVisualStyleBackColor = false;
            this.btnAddArea.Click += new System.EventHandler(this.btnAddArea_Click);
            // 
            // WaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 414);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbTempList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbWater);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlDesk);
            this.Controls.Add(this.btnReview);
            this.Controls.Add(this.btnAddArea);
            this.Controls.Add(this.btnAddText);
            this.Controls.Add(this.btnAddImage);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.Name = "WaterForm";
            this.Text = "水印设置";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlAlign.ResumeLayout(false);
            this.pnlAlign.PerformLayout();
            this.pnlDock.ResumeLayout(false);
            this.pnlDock.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Gipmis.Client.Controls.ButtonXP btnClose;
        private Gipmis.Client.Controls.ButtonXP btnSave;
        private System.Windows.Forms.Panel pnlDesk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbText;
        private System.Windows.Forms.LinkLabel lbColor;
        private System.Windows.Forms.LinkLabel lbFont;
        private System.Windows.Forms.Label lbAlign;
        private System.Windows.Forms.TextBox txtText;
        private Gipmis.Client.Controls.ButtonXP btnAddImage;
        private Gipmis.Client.Controls.ButtonXP btnAddText;
        private Gipmis.Client.Controls.ButtonXP btnReview;
        private System.Windows.Forms.CheckBox cbWater;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbTempList;
        private System.Windows.Forms.RadioButton rbDockDown;
        private System.Windows.Forms.RadioButton rbDockUp;
        private System.Windows.Forms.Panel pnlDock;
        private System.Windows.Forms.Panel pnlAlign;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rbTextTop;
        private Gipmis.Client.Controls.NumericTextBox txtAlpha;
        private System.Windows.Forms.Label lbAlphaNote;
        private System.Windows.Forms.Label lbAlpha;
        private System.Windows.Forms.LinkLabel llSelectPic;
        private System.Windows.Forms.Label label1;
        private Gipmis.Client.Controls.ButtonXP btnReset;
        private Gipmis.Client.Controls.ButtonXP btnDelete;
        private Gipmis.Client.Controls.ButtonXP btnAddArea;
    }
}
