namespace Evsaria.House.Erp
{
    partial class BatchOperationForm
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
            this.panel_Weidian = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.button_Weidian = new System.Windows.Forms.Button();
            this.comboBox_Weidian = new System.Windows.Forms.ComboBox();
            this.panel_UpdatePubPrivStatus = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.button_UpdatePubPrivStatus = new System.Windows.Forms.Button();
            this.comboBox_PubPrivStatus = new System.Windows.Forms.ComboBox();
            this.panel_UpdateHouseStatus = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.button_UpdateHouseStatus = new System.Windows.Forms.Button();
            this.comboBox_HouseStatus = new System.Windows.Forms.ComboBox();
            this.panel_Level = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.button_Level = new System.Windows.Forms.Button();
            this.comboBox_Level = new System.Windows.Forms.ComboBox();
            this.panel_Delete = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.button_Delete = new System.Windows.Forms.Button();
            this.panel_Migrate = new System.Windows.Forms.Panel();
            this.comboBox_Store = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button_Migrate = new System.Windows.Forms.Button();
            this.comboBox_Agent = new System.Windows.Forms.ComboBox();
            this.panel_Attention = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.button_Attention = new System.Windows.Forms.Button();
            this.comboBox_Attention = new System.Windows.Forms.ComboBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Col_HouseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.panel_Weidian.SuspendLayout();
            this.panel_UpdatePubPrivStatus.SuspendLayout();
            this.panel_UpdateHouseStatus.SuspendLayout();
            this.panel_Level.SuspendLayout();
            this.panel_Delete.SuspendLayout();
            this.panel_Migrate.SuspendLayout();
            this.panel_Attention.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(356, 3);
            this.button_submit.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(1, 837);
            this.panel_bottom.Size = new System.Drawing.Size(409, 30);
            this.panel_bottom.Visible = false;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.panel_Weidian);
            this.panel_body.Controls.Add(this.panel_UpdatePubPrivStatus);
            this.panel_body.Controls.Add(this.panel_UpdateHouseStatus);
            this.panel_body.Controls.Add(this.panel_Level);
            this.panel_body.Controls.Add(this.panel_Delete);
            this.panel_body.Controls.Add(this.panel_Migrate);
            this.panel_body.Controls.Add(this.panel_Attention);
            this.panel_body.Controls.Add(this.dataGridView);
            this.panel_body.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_body.Size = new System.Drawing.Size(398, 800);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(410, 868);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(410, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "批量操作";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(385, 5);
            // 
            // panel_Weidian
            // 
            this.panel_Weidian.Controls.Add(this.label7);
            this.panel_Weidian.Controls.Add(this.button_Weidian);
            this.panel_Weidian.Controls.Add(this.comboBox_Weidian);
            this.panel_Weidian.Location = new System.Drawing.Point(186, 701);
            this.panel_Weidian.Name = "panel_Weidian";
            this.panel_Weidian.Size = new System.Drawing.Size(200, 92);
            this.panel_Weidian.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 5);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "设置微店房源";
            this.label7.Visible = false;
            // 
            // button_Weidian
            // 
            this.button_Weidian.Location = new System.Drawing.Point(32, 55);
            this.button_Weidian.Name = "button_Weidian";
            this.button_Weidian.Size = new System.Drawing.Size(69, 23);
            this.button_Weidian.TabIndex = 3;
            this.button_Weidian.Text = "设置";
            this.button_Weidian.UseVisualStyleBackColor = true;
            this.button_Weidian.Click += new System.EventHandler(this.button_Weidian_Click);
            // 
            // comboBox_Weidian
            // 
            this.comboBox_Weidian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Weidian.FormattingEnabled = true;
            this.comboBox_Weidian.Location = new System.Drawing.Point(32, 20);
            this.comboBox_Weidian.Name = "comboBox_Weidian";
            this.comboBox_Weidian.Size = new System.Drawing.Size(93, 20);
            this.comboBox_Weidian.TabIndex = 2;
            // 
            // panel_UpdatePubPrivStatus
            // 
            this.panel_UpdatePubPrivStatus.Controls.Add(this.label6);
            this.panel_UpdatePubPrivStatus.Controls.Add(this.button_UpdatePubPrivStatus);
            this.panel_UpdatePubPrivStatus.Controls.Add(this.comboBox_PubPrivStatus);
            this.panel_UpdatePubPrivStatus.Location = new System.Drawing.Point(186, 596);
            this.panel_UpdatePubPrivStatus.Name = "panel_UpdatePubPrivStatus";
            this.panel_UpdatePubPrivStatus.Size = new System.Drawing.Size(200, 88);
            this.panel_UpdatePubPrivStatus.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 5);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "修改房源公私盘";
            this.label6.Visible = false;
            // 
            // button_UpdatePubPrivStatus
            // 
            this.button_UpdatePubPrivStatus.Location = new System.Drawing.Point(32, 52);
            this.button_UpdatePubPrivStatus.Name = "button_UpdatePubPrivStatus";
            this.button_UpdatePubPrivStatus.Size = new System.Drawing.Size(69, 23);
            this.button_UpdatePubPrivStatus.TabIndex = 3;
            this.button_UpdatePubPrivStatus.Text = "设置";
            this.button_UpdatePubPrivStatus.UseVisualStyleBackColor = true;
            this.button_UpdatePubPrivStatus.Click += new System.EventHandler(this.button_UpdatePubPrivStatus_Click);
            // 
            // comboBox_PubPrivStatus
            // 
            this.comboBox_PubPrivStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PubPrivStatus.FormattingEnabled = true;
            this.comboBox_PubPrivStatus.Location = new System.Drawing.Point(32, 20);
            this.comboBox_PubPrivStatus.Name = "comboBox_PubPrivStatus";
            this.comboBox_PubPrivStatus.Size = new System.Drawing.Size(93, 20);
            this.comboBox_PubPrivStatus.TabIndex = 2;
            // 
            // panel_UpdateHouseStatus
            // 
            this.panel_UpdateHouseStatus.Controls.Add(this.label1);
            this.panel_UpdateHouseStatus.Controls.Add(this.button_UpdateHouseStatus);
            this.panel_UpdateHouseStatus.Controls.Add(this.comboBox_HouseStatus);
            this.panel_UpdateHouseStatus.Location = new System.Drawing.Point(186, 491);
            this.panel_UpdateHouseStatus.Name = "panel_UpdateHouseStatus";
            this.panel_UpdateHouseStatus.Size = new System.Drawing.Size(200, 88);
            this.panel_UpdateHouseStatus.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "修改房源状态";
            this.label1.Visible = false;
            // 
            // button_UpdateHouseStatus
            // 
            this.button_UpdateHouseStatus.Location = new System.Drawing.Point(32, 53);
            this.button_UpdateHouseStatus.Name = "button_UpdateHouseStatus";
            this.button_UpdateHouseStatus.Size = new System.Drawing.Size(69, 23);
            this.button_UpdateHouseStatus.TabIndex = 3;
            this.button_UpdateHouseStatus.Text = "设置";
            this.button_UpdateHouseStatus.UseVisualStyleBackColor = true;
            this.button_UpdateHouseStatus.Click += new System.EventHandler(this.button_UpdateHouseStatus_Click);
            // 
            // comboBox_HouseStatus
            // 
            this.comboBox_HouseStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_HouseStatus.FormattingEnabled = true;
            this.comboBox_HouseStatus.Location = new System.Drawing.Point(32, 20);
            this.comboBox_HouseStatus.Name = "comboBox_HouseStatus";
            this.comboBox_HouseStatus.Size = new System.Drawing.Size(93, 20);
            this.comboBox_HouseStatus.TabIndex = 2;
            // 
            // panel_Level
            // 
            this.panel_Level.Controls.Add(this.label2);
            this.panel_Level.Controls.Add(this.button_Level);
            this.panel_Level.Controls.Add(this.comboBox_Level);
            this.panel_Level.Location = new System.Drawing.Point(186, 382);
            this.panel_Level.Name = "panel_Level";
            this.panel_Level.Size = new System.Drawing.Size(200, 90);
            this.panel_Level.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "修改房源等级";
            this.label2.Visible = false;
            // 
            // button_Level
            // 
            this.button_Level.Location = new System.Drawing.Point(32, 52);
            this.button_Level.Name = "button_Level";
            this.button_Level.Size = new System.Drawing.Size(69, 23);
            this.button_Level.TabIndex = 3;
            this.button_Level.Text = "设置";
            this.button_Level.UseVisualStyleBackColor = true;
            this.button_Level.Click += new System.EventHandler(this.button_Level_Click);
            // 
            // comboBox_Level
            // 
            this.comboBox_Level.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Level.FormattingEnabled = true;
            this.comboBox_Level.Location = new System.Drawing.Point(32, 20);
            this.comboBox_Level.Name = "comboBox_Level";
            this.comboBox_Level.Size = new System.Drawing.Size(93, 20);
            this.comboBox_Level.TabIndex = 2;
            // 
            // panel_Delete
            // 
            this.panel_Delete.Controls.Add(this.label3);
            this.panel_Delete.Controls.Add(this.button_Delete);
            this.panel_Delete.Location = new System.Drawing.Point(186, 284);
            this.panel_Delete.Name = "panel_Delete";
            this.panel_Delete.Size = new System.Drawing.Size(200, 80);
            this.panel_Delete.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(185, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "删除到回收站，可在回收站中恢复";
            // 
            // button_Delete
            // 
            this.button_Delete.Location = new System.Drawing.Point(32, 36);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(69, 23);
            this.button_Delete.TabIndex = 5;
            this.button_Delete.Text = "确认删除";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // panel_Migrate
            // 
            this.panel_Migrate.Controls.Add(this.comboBox_Store);
            this.panel_Migrate.Controls.Add(this.label4);
            this.panel_Migrate.Controls.Add(this.button_Migrate);
            this.panel_Migrate.Controls.Add(this.comboBox_Agent);
            this.panel_Migrate.Location = new System.Drawing.Point(186, 130);
            this.panel_Migrate.Name = "panel_Migrate";
            this.panel_Migrate.Size = new System.Drawing.Size(200, 129);
            this.panel_Migrate.TabIndex = 2;
            // 
            // comboBox_Store
            // 
            this.comboBox_Store.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Store.FormattingEnabled = true;
            this.comboBox_Store.Location = new System.Drawing.Point(32, 20);
            this.comboBox_Store.Name = "comboBox_Store";
            this.comboBox_Store.Size = new System.Drawing.Size(93, 20);
            this.comboBox_Store.TabIndex = 46;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 5);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "分配房源";
            this.label4.Visible = false;
            // 
            // button_Migrate
            // 
            this.button_Migrate.Location = new System.Drawing.Point(32, 86);
            this.button_Migrate.Name = "button_Migrate";
            this.button_Migrate.Size = new System.Drawing.Size(69, 23);
            this.button_Migrate.TabIndex = 3;
            this.button_Migrate.Text = "分配";
            this.button_Migrate.UseVisualStyleBackColor = true;
            this.button_Migrate.Click += new System.EventHandler(this.button_Migrate_Click);
            // 
            // comboBox_Agent
            // 
            this.comboBox_Agent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Agent.FormattingEnabled = true;
            this.comboBox_Agent.Location = new System.Drawing.Point(32, 53);
            this.comboBox_Agent.Name = "comboBox_Agent";
            this.comboBox_Agent.Size = new System.Drawing.Size(93, 20);
            this.comboBox_Agent.TabIndex = 2;
            // 
            // panel_Attention
            // 
            this.panel_Attention.Controls.Add(this.label5);
            this.panel_Attention.Controls.Add(this.button_Attention);
            this.panel_Attention.Controls.Add(this.comboBox_Attention);
            this.panel_Attention.Location = new System.Drawing.Point(186, 19);
            this.panel_Attention.Name = "panel_Attention";
            this.panel_Attention.Size = new System.Drawing.Size(200, 91);
            this.panel_Attention.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 5);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "关注房源";
            this.label5.Visible = false;
            // 
            // button_Attention
            // 
            this.button_Attention.Location = new System.Drawing.Point(32, 52);
            this.button_Attention.Name = "button_Attention";
            this.button_Attention.Size = new System.Drawing.Size(69, 23);
            this.button_Attention.TabIndex = 1;
            this.button_Attention.Text = "关注";
            this.button_Attention.UseVisualStyleBackColor = true;
            this.button_Attention.Click += new System.EventHandler(this.button_Attention_Click);
            // 
            // comboBox_Attention
            // 
            this.comboBox_Attention.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Attention.FormattingEnabled = true;
            this.comboBox_Attention.Location = new System.Drawing.Point(32, 20);
            this.comboBox_Attention.Name = "comboBox_Attention";
            this.comboBox_Attention.Size = new System.Drawing.Size(93, 20);
            this.comboBox_Attention.TabIndex = 0;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_HouseId});
            this.dataGridView.Location = new System.Drawing.Point(4, 19);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(153, 285);
            this.dataGridView.TabIndex = 0;
            // 
            // Col_HouseId
            // 
            this.Col_HouseId.HeaderText = "选择的房源编号";
            this.Col_HouseId.Name = "Col_HouseId";
            this.Col_HouseId.ReadOnly = true;
            this.Col_HouseId.Width = 120;
            // 
            // BatchOperationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 868);
            this.Name = "BatchOperationForm";
            this.Text = "BatchOperationForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.panel_Weidian.ResumeLayout(false);
            this.panel_Weidian.PerformLayout();
            this.panel_UpdatePubPrivStatus.ResumeLayout(false);
            this.panel_UpdatePubPrivStatus.PerformLayout();
            this.panel_UpdateHouseStatus.ResumeLayout(false);
            this.panel_UpdateHouseStatus.PerformLayout();
            this.panel_Level.ResumeLayout(false);
            this.panel_Level.PerformLayout();
            this.panel_Delete.ResumeLayout(false);
            this.panel_Delete.PerformLayout();
            this.panel_Migrate.ResumeLayout(false);
            this.panel_Migrate.PerformLayout();
            this.panel_Attention.ResumeLayout(false);
            this.panel_Attention.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Delete;
        private System.Windows.Forms.Panel panel_Migrate;
        private System.Windows.Forms.Panel panel_Attention;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_HouseId;
        private System.Windows.Forms.ComboBox comboBox_Attention;
        private System.Windows.Forms.Button button_Attention;
        private System.Windows.Forms.Panel panel_Level;
        private System.Windows.Forms.Button button_Level;
        private System.Windows.Forms.ComboBox comboBox_Level;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.Button button_Migrate;
        private System.Windows.Forms.ComboBox comboBox_Agent;
        private System.Windows.Forms.Panel panel_UpdateHouseStatus;
        private System.Windows.Forms.Button button_UpdateHouseStatus;
        private System.Windows.Forms.ComboBox comboBox_HouseStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel_UpdatePubPrivStatus;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button_UpdatePubPrivStatus;
        private System.Windows.Forms.ComboBox comboBox_PubPrivStatus;
        private System.Windows.Forms.ComboBox comboBox_Store;
        private System.Windows.Forms.Panel panel_Weidian;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button_Weidian;
        private System.Windows.Forms.ComboBox comboBox_Weidian;
    }
}
