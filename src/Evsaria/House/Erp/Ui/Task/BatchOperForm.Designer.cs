namespace Evsaria.House.Erp.Ui.Task
{
    partial class BatchOperForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Delete = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.button_Delete = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Col_HouseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.panel_Delete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(322, 3);
            this.button_submit.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(1, 352);
            this.panel_bottom.Size = new System.Drawing.Size(375, 30);
            this.panel_bottom.Visible = false;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.panel_Delete);
            this.panel_body.Controls.Add(this.dataGridView);
            this.panel_body.Size = new System.Drawing.Size(364, 314);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(376, 383);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(376, 26);
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(353, 3);
            // 
            // panel_Delete
            // 
            this.panel_Delete.Controls.Add(this.label3);
            this.panel_Delete.Controls.Add(this.button_Delete);
            this.panel_Delete.Location = new System.Drawing.Point(177, 20);
            this.panel_Delete.Name = "panel_Delete";
            this.panel_Delete.Size = new System.Drawing.Size(175, 73);
            this.panel_Delete.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "删除房源";
            this.label3.Visible = false;
            // 
            // button_Delete
            // 
            this.button_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Delete.ForeColor = System.Drawing.Color.White;
            this.button_Delete.Location = new System.Drawing.Point(62, 30);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(69, 23);
            this.button_Delete.TabIndex = 5;
            this.button_Delete.Text = "确认删除";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_HouseId});
            this.dataGridView.Location = new System.Drawing.Point(6, 20);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(153, 285);
            this.dataGridView.TabIndex = 4;
            // 
            // Col_HouseId
            // 
            this.Col_HouseId.HeaderText = "选择的任务编号";
            this.Col_HouseId.Name = "Col_HouseId";
            this.Col_HouseId.ReadOnly = true;
            this.Col_HouseId.Width = 120;
            // 
            // BatchOperForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 383);
            this.Name = "BatchOperForm";
            this.Text = "BatchOpeForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.panel_Delete.ResumeLayout(false);
            this.panel_Delete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel_Delete;
        private System.Windows.Forms.Label label3;
        private Evsaria.House.Erp.ErpControl.ErpButton1 button_Delete;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_HouseId;
    }
}
