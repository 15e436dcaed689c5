namespace HouseClient.WebInfoExtracter.UI
{
    partial class BlackListForm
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
            this.dgv_BlackList = new System.Windows.Forms.DataGridView();
            this.dgv_BlackList_Col_CBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgv_BlackList_Col_TelNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBox_TelNO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Save = new System.Windows.Forms.Button();
            this.but_Delete = new System.Windows.Forms.Button();
            this.but_Search = new System.Windows.Forms.Button();
            this.lab_Msg = new System.Windows.Forms.Label();
            this.but_Export = new System.Windows.Forms.Button();
            this.but_Import = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_BlackList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_BlackList
            // 
            this.dgv_BlackList.AllowUserToAddRows = false;
            this.dgv_BlackList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_BlackList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_BlackList_Col_CBox,
            this.dgv_BlackList_Col_TelNO});
            this.dgv_BlackList.Location = new System.Drawing.Point(23, 94);
            this.dgv_BlackList.Name = "dgv_BlackList";
            this.dgv_BlackList.RowHeadersVisible = false;
            this.dgv_BlackList.RowTemplate.Height = 23;
            this.dgv_BlackList.Size = new System.Drawing.Size(352, 445);
            this.dgv_BlackList.TabIndex = 0;
            // 
            // dgv_BlackList_Col_CBox
            // 
            this.dgv_BlackList_Col_CBox.HeaderText = "";
            this.dgv_BlackList_Col_CBox.Name = "dgv_BlackList_Col_CBox";
            this.dgv_BlackList_Col_CBox.Width = 80;
            // 
            // dgv_BlackList_Col_TelNO
            // 
            this.dgv_BlackList_Col_TelNO.HeaderText = "电话号";
            this.dgv_BlackList_Col_TelNO.Name = "dgv_BlackList_Col_TelNO";
            this.dgv_BlackList_Col_TelNO.ReadOnly = true;
            this.dgv_BlackList_Col_TelNO.Width = 260;
            // 
            // textBox_TelNO
            // 
            this.textBox_TelNO.Location = new System.Drawing.Point(78, 40);
            this.textBox_TelNO.Name = "textBox_TelNO";
            this.textBox_TelNO.Size = new System.Drawing.Size(135, 21);
            this.textBox_TelNO.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "电话号:";
            // 
            // but_Save
            // 
            this.but_Save.Location = new System.Drawing.Point(232, 38);
            this.but_Save.Name = "but_Save";
            this.but_Save.Size = new System.Drawing.Size(46, 23);
            this.but_Save.TabIndex = 3;
            this.but_Save.Text = "添加";
            this.but_Save.UseVisualStyleBackColor = true;
            this.but_Save.Click += new System.EventHandler(this.but_Save_Click);
            // 
            // but_Delete
            // 
            this.but_Delete.Location = new System.Drawing.Point(329, 38);
            this.but_Delete.Name = "but_Delete";
            this.but_Delete.Size = new System.Drawing.Size(46, 23);
            this.but_Delete.TabIndex = 4;
            this.but_Delete.Text = "删除";
            this.but_Delete.UseVisualStyleBackColor = true;
            this.but_Delete.Click += new System.EventHandler(this.but_Delete_Click);
            // 
            // but_Search
            // 
            this.but_Search.Location = new System.Drawing.Point(280, 38);
            this.but_Search.Name = "but_Search";
            this.but_Search.Size = new System.Drawing.Size(47, 23);
            this.but_Search.TabIndex = 5;
            this.but_Search.Text = "查询";
            this.but_Search.UseVisualStyleBackColor = true;
            this.but_Search.Click += new System.EventHandler(this.but_Search_Click);
            // 
            // lab_Msg
            // 
            this.lab_Msg.AutoSize = true;
            this.lab_Msg.Location = new System.Drawing.Point(22, 9);
            this.lab_Msg.Name = "lab_Msg";
            this.lab_Msg.Size = new System.Drawing.Size(155, 12);
            this.lab_Msg.TabIndex = 7;
            this.lab_Msg.Text = "黑名单中共有 XXX 个电话号";
            // 
            // but_Export
            // 
            this.but_Export.Location = new System.Drawing.Point(281, 65);
            this.but_Export.Name = "but_Export";
            this.but_Export.Size = new System.Drawing.Size(46, 23);
            this.but_Export.TabIndex = 8;
            this.but_Export.Text = "导出";
            this.but_Export.UseVisualStyleBackColor = true;
            this.but_Export.Click += new System.EventHandler(this.but_Export_Click);
            // 
            // but_Import
            // 
            this.but_Import.Location = new System.Drawing.Point(329, 65);
            this.but_Import.Name = "but_Import";
            this.but_Import.Size = new System.Drawing.Size(46, 23);
            this.but_Import.TabIndex = 9;
            this.but_Import.Text = "导入";
            this.but_Import.UseVisualStyleBackColor = true;
            this.but_Import.Click += new System.EventHandler(this.but_Import_Click);
            // 
            // BlackListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 551);
            this.Controls.Add(this.but_Import);
            this.Controls.Add(this.but_Export);
            this.Controls.Add(this.lab_Msg);
            this.Controls.Add(this.but_Search);
            this.Controls.Add(this.but_Delete);
            this.Controls.Add(this.but_Save);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_TelNO);
            this.Controls.Add(this.dgv_BlackList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlackListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "黑名单管理";
            this.Load += new System.EventHandler(this.BlackListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_BlackList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_BlackList;
        private System.Windows.Forms.TextBox textBox_TelNO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button but_Save;
        private System.Windows.Forms.Button but_Delete;
        private System.Windows.Forms.Button but_Search;
        private System.Windows.Forms.Label lab_Msg;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgv_BlackList_Col_CBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_BlackList_Col_TelNO;
        private System.Windows.Forms.Button but_Export;
        private System.Windows.Forms.Button but_Import;
    }
}
