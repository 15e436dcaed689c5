namespace PridaRel.Client.Common
{
    partial class DataListBaseForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_right = new System.Windows.Forms.Panel();
            this.panel_left_data = new System.Windows.Forms.Panel();
            this.panel_left_data_dgv = new System.Windows.Forms.Panel();
            this.panel_left_data_page = new System.Windows.Forms.Panel();
            this.cBox_PageSize = new System.Windows.Forms.ComboBox();
            this.pager = new HouseClient.Pager();
            this.panel_left_bottom = new System.Windows.Forms.Panel();
            this.panel_left_top = new System.Windows.Forms.Panel();
            this.panel_left = new System.Windows.Forms.Panel();
            this.panel_left_Search = new Evsaria.House.Erp.ErpControl.ErpSearchPanel();
            this.panel_main = new System.Windows.Forms.Panel();
            this.panel_left_data.SuspendLayout();
            this.panel_left_data_page.SuspendLayout();
            this.panel_left.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_right
            // 
            this.panel_right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_right.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_right.Location = new System.Drawing.Point(1068, 0);
            this.panel_right.Name = "panel_right";
            this.panel_right.Size = new System.Drawing.Size(97, 719);
            this.panel_right.TabIndex = 9;
            // 
            // panel_left_data
            // 
            this.panel_left_data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_left_data.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_left_data.Controls.Add(this.panel_left_data_dgv);
            this.panel_left_data.Controls.Add(this.panel_left_data_page);
            this.panel_left_data.Location = new System.Drawing.Point(3, 163);
            this.panel_left_data.Name = "panel_left_data";
            this.panel_left_data.Size = new System.Drawing.Size(1046, 407);
            this.panel_left_data.TabIndex = 13;
            // 
            // panel_left_data_dgv
            // 
            this.panel_left_data_dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_left_data_dgv.BackColor = System.Drawing.Color.White;
            this.panel_left_data_dgv.Location = new System.Drawing.Point(0, 3);
            this.panel_left_data_dgv.Name = "panel_left_data_dgv";
            this.panel_left_data_dgv.Size = new System.Drawing.Size(1042, 371);
            this.panel_left_data_dgv.TabIndex = 309;
            // 
            // panel_left_data_page
            // 
            this.panel_left_data_page.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_left_data_page.Controls.Add(this.cBox_PageSize);
            this.panel_left_data_page.Controls.Add(this.pager);
            this.panel_left_data_page.Location = new System.Drawing.Point(3, 377);
            this.panel_left_data_page.Margin = new System.Windows.Forms.Padding(2);
            this.panel_left_data_page.Name = "panel_left_data_page";
            this.panel_left_data_page.Size = new System.Drawing.Size(549, 26);
            this.panel_left_data_page.TabIndex = 308;
            // 
            // cBox_PageSize
            // 
            this.cBox_PageSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cBox_PageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBox_PageSize.FormattingEnabled = true;
            this.cBox_PageSize.Location = new System.Drawing.Point(470, 3);
            this.cBox_PageSize.Name = "cBox_PageSize";
            this.cBox_PageSize.Size = new System.Drawing.Size(73, 20);
            this.cBox_PageSize.TabIndex = 308;
            // 
            // pager
            // 
            this.pager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pager.AutoHideNav = true;
            this.pager.BackColor = System.Drawing.Color.White;
            this.pager.Font = new System.Drawing.Font("SimSun", 9F);
            this.pager.Location = new System.Drawing.Point(0, 0);
            this.pager.Margin = new System.Windows.Forms.Padding(0);
            this.pager.Name = "pager";
            this.pager.PageIndex = 1;
            this.pager.Size = new System.Drawing.Size(459, 26);
            this.pager.TabIndex = 307;
            // 
            // panel_left_bottom
            // 
            this.panel_left_bottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_left_bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel_left_bottom.Location = new System.Drawing.Point(2, 589);
            this.panel_left_bottom.Margin = new System.Windows.Forms.Padding(2);
            this.panel_left_bottom.Name = "panel_left_bottom";
            this.panel_left_bottom.Size = new System.Drawing.Size(1050, 128);
            this.panel_left_bottom.TabIndex = 14;
            this.panel_left_bottom.Visible = false;
            // 
            // panel_left_top
            // 
            this.panel_left_top.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_left_top.Location = new System.Drawing.Point(3, 3);
            this.panel_left_top.Name = "panel_left_top";
            this.panel_left_top.Size = new System.Drawing.Size(474, 24);
            this.panel_left_top.TabIndex = 12;
            // 
            // panel_left
            // 
            this.panel_left.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_left.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_left.Controls.Add(this.panel_left_Search);
            this.panel_left.Controls.Add(this.panel_left_bottom);
            this.panel_left.Controls.Add(this.panel_left_top);
            this.panel_left.Controls.Add(this.panel_left_data);
            this.panel_left.Location = new System.Drawing.Point(0, 0);
            this.panel_left.Name = "panel_left";
            this.panel_left.Size = new System.Drawing.Size(1052, 719);
            this.panel_left.TabIndex = 10;
            // 
            // panel_left_Search
            // 
            this.panel_left_Search.BackColor = System.Drawing.Color.White;
            this.panel_left_Search.DD_Button_More_Visible = true;
            this.panel_left_Search.DD_Button_Search_Visible = true;
            this.panel_left_Search.DD_IsFixedHeight = false;
            this.panel_left_Search.DD_IsShowClear = true;
            this.panel_left_Search.Location = new System.Drawing.Point(3, 27);
            this.panel_left_Search.Name = "panel_left_Search";
            this.panel_left_Search.Size = new System.Drawing.Size(987, 65);
            this.panel_left_Search.TabIndex = 16;
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_main.Controls.Add(this.panel_left);
            this.panel_main.Controls.Add(this.panel_right);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(1168, 719);
            this.panel_main.TabIndex = 2;
            // 
            // DataListBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1168, 719);
            this.Controls.Add(this.panel_main);
            this.Name = "DataListBaseForm";
            this.Text = "DataListBaseForm";
            this.panel_left_data.ResumeLayout(false);
            this.panel_left_data_page.ResumeLayout(false);
            this.panel_left.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel panel_right;
        public System.Windows.Forms.Panel panel_left_data;
        public System.Windows.Forms.Panel panel_left_data_dgv;
        public System.Windows.Forms.Panel panel_left_data_page;
        public System.Windows.Forms.ComboBox cBox_PageSize;
        public HouseClient.Pager pager;
        public System.Windows.Forms.Panel panel_left_bottom;
        public System.Windows.Forms.Panel panel_left;
        public System.Windows.Forms.Panel panel_left_top;
        public System.Windows.Forms.Panel panel_main;
        public Evsaria.House.Erp.ErpControl.ErpSearchPanel panel_left_Search;
    }
}
