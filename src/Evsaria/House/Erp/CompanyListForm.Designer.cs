namespace Evsaria.House.Erp
{
    partial class CompanyListForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Join;
        private System.Windows.Forms.TabPage tabPage_Create;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.LinkLabel linkLabel_Ref;
        private System.Windows.Forms.Label label_Msg;
        private System.Windows.Forms.Button button_Create;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_StoreName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_StoreName;
        private System.Windows.Forms.DataGridViewLinkColumn Column_Button1;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.DataGridViewLinkColumn Column_Button2;
        public Common.JoinCompanyInfo SelectedJoinCompanyInfo;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Join = new System.Windows.Forms.TabPage();
            this.linkLabel_Ref = new System.Windows.Forms.LinkLabel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.Column_StoreName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Button1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column_Button2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tabPage_Create = new System.Windows.Forms.TabPage();
            this.label_Msg = new System.Windows.Forms.Label();
            this.button_Create = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_StoreName = new System.Windows.Forms.TextBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.tabPage_Join.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.tabPage_Create.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Join);
            this.tabControl1.Controls.Add(this.tabPage_Create);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(345, 216);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Join
            // 
            this.tabPage_Join.Controls.Add(this.linkLabel_Ref);
            this.tabPage_Join.Controls.Add(this.dgv);
            this.tabPage_Join.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Join.Name = "tabPage_Join";
            this.tabPage_Join.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Join.Size = new System.Drawing.Size(337, 190);
            this.tabPage_Join.TabIndex = 0;
            this.tabPage_Join.Text = "我加入的门店 ";
            this.tabPage_Join.UseVisualStyleBackColor = true;
            // 
            // linkLabel_Ref
            // 
            this.linkLabel_Ref.AutoSize = true;
            this.linkLabel_Ref.Location = new System.Drawing.Point(304, 174);
            this.linkLabel_Ref.Name = "linkLabel_Ref";
            this.linkLabel_Ref.Size = new System.Drawing.Size(29, 12);
            this.linkLabel_Ref.TabIndex = 1;
            this.linkLabel_Ref.TabStop = true;
            this.linkLabel_Ref.Text = "刷新";
            this.linkLabel_Ref.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Ref_LinkClicked);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_StoreName,
            this.Column_Button1,
            this.Column_Button2});
            this.dgv.Location = new System.Drawing.Point(0, 4);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.Size = new System.Drawing.Size(337, 167);
            this.dgv.TabIndex = 0;
            // 
            // Column_StoreName
            // 
            this.Column_StoreName.HeaderText = "门店名称";
            this.Column_StoreName.Name = "Column_StoreName";
            this.Column_StoreName.ReadOnly = true;
            this.Column_StoreName.Width = 150;
            // 
            // Column_Button1
            // 
            this.Column_Button1.HeaderText = "";
            this.Column_Button1.Name = "Column_Button1";
            this.Column_Button1.Width = 90;
            // 
            // Column_Button2
            // 
            this.Column_Button2.HeaderText = "";
            this.Column_Button2.Name = "Column_Button2";
            this.Column_Button2.Width = 90;
            // 
            // tabPage_Create
            // 
            this.tabPage_Create.Controls.Add(this.label_Msg);
            this.tabPage_Create.Controls.Add(this.button_Create);
            this.tabPage_Create.Controls.Add(this.label2);
            this.tabPage_Create.Controls.Add(this.label1);
            this.tabPage_Create.Controls.Add(this.textBox_StoreName);
            this.tabPage_Create.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Create.Name = "tabPage_Create";
            this.tabPage_Create.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Create.Size = new System.Drawing.Size(337, 190);
            this.tabPage_Create.TabIndex = 1;
            this.tabPage_Create.Text = "新建门店";
            this.tabPage_Create.UseVisualStyleBackColor = true;
            // 
            // label_Msg
            // 
            this.label_Msg.AutoSize = true;
            this.label_Msg.ForeColor = System.Drawing.Color.Red;
            this.label_Msg.Location = new System.Drawing.Point(87, 94);
            this.label_Msg.Name = "label_Msg";
            this.label_Msg.Size = new System.Drawing.Size(59, 12);
            this.label_Msg.TabIndex = 4;
            this.label_Msg.Text = "label_Msg";
            // 
            // button_Create
            // 
            this.button_Create.Location = new System.Drawing.Point(89, 127);
            this.button_Create.Name = "button_Create";
            this.button_Create.Size = new System.Drawing.Size(75, 23);
            this.button_Create.TabIndex = 3;
            this.button_Create.Text = "创建";
            this.button_Create.UseVisualStyleBackColor = true;
            this.button_Create.Click += new System.EventHandler(this.button_Create_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(268, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "5-20个字";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "门店名称：";
            // 
            // textBox_StoreName
            // 
            this.textBox_StoreName.Location = new System.Drawing.Point(89, 36);
            this.textBox_StoreName.Name = "textBox_StoreName";
            this.textBox_StoreName.Size = new System.Drawing.Size(170, 21);
            this.textBox_StoreName.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tabControl1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(349, 220);
            this.panelMain.TabIndex = 1;
            // 
            // StoreListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 220);
            this.Controls.Add(this.panelMain);
            this.Name = "StoreListForm";
            this.Text = "MyStoreForm";
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Join.ResumeLayout(false);
            this.tabPage_Join.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.tabPage_Create.ResumeLayout(false);
            this.tabPage_Create.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
