namespace HouseClient
{
    partial class ShowHistory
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
            this.dgvHistory = new System.Windows.Forms.DataGridView();
            this.dcImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.dcSiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcPostTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcUrl = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToResizeColumns = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.BackgroundColor = System.Drawing.Color.White;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dcImage,
            this.dcSiteName,
            this.dcAccount,
            this.dcPostTime,
            this.dcUrl});
            this.dgvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHistory.Location = new System.Drawing.Point(0, 0);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.RowTemplate.Height = 23;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvHistory.Size = new System.Drawing.Size(786, 396);
            this.dgvHistory.TabIndex = 0;
            this.dgvHistory.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHistory_CellClick);
            // 
            // dcImage
            // 
            this.dcImage.Frozen = true;
            this.dcImage.HeaderText = "网站";
            this.dcImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dcImage.Name = "dcImage";
            this.dcImage.ReadOnly = true;
            this.dcImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dcSiteName
            // 
            this.dcSiteName.FillWeight = 120F;
            this.dcSiteName.Frozen = true;
            this.dcSiteName.HeaderText = "网站名称";
            this.dcSiteName.Name = "dcSiteName";
            this.dcSiteName.ReadOnly = true;
            this.dcSiteName.Width = 120;
            // 
            // dcAccount
            // 
            this.dcAccount.FillWeight = 140F;
            this.dcAccount.Frozen = true;
            this.dcAccount.HeaderText = "账号";
            this.dcAccount.Name = "dcAccount";
            this.dcAccount.ReadOnly = true;
            this.dcAccount.Width = 140;
            // 
            // dcPostTime
            // 
            this.dcPostTime.FillWeight = 120F;
            this.dcPostTime.Frozen = true;
            this.dcPostTime.HeaderText = "发布时间";
            this.dcPostTime.Name = "dcPostTime";
            this.dcPostTime.ReadOnly = true;
            this.dcPostTime.Width = 120;
            // 
            // dcUrl
            // 
            this.dcUrl.FillWeight = 250F;
            this.dcUrl.Frozen = true;
            this.dcUrl.HeaderText = "发布地址";
            this.dcUrl.Name = "dcUrl";
            this.dcUrl.ReadOnly = true;
            this.dcUrl.Width = 250;
            // 
            // ShowHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 396);
            this.Controls.Add(this.dgvHistory);
            this.Name = "ShowHistory";
            this.Text = "ShowHistory";
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvHistory;
        private System.Windows.Forms.DataGridViewImageColumn dcImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcSiteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcPostTime;
        private System.Windows.Forms.DataGridViewLinkColumn dcUrl;
    }
}
