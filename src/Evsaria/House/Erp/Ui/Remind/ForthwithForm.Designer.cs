namespace Evsaria.House.Erp.Ui.Remind
{
    partial class ForthwithForm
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.but_Delay = new Evsaria.House.Erp.ErpControl.ErpButton2();
            this.cbox_Delay = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.dgv = new Evsaria.House.Erp.Common.ErpDataGridView();
            this.Col_RemindId = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_CreateUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_RemindTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Confirm = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(702, 3);
            this.button_submit.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.Controls.Add(this.but_Delay);
            this.panel_bottom.Controls.Add(this.label16);
            this.panel_bottom.Controls.Add(this.cbox_Delay);
            this.panel_bottom.Location = new System.Drawing.Point(1, 508);
            this.panel_bottom.Size = new System.Drawing.Size(652, 30);
            this.panel_bottom.Controls.SetChildIndex(this.cbox_Delay, 0);
            this.panel_bottom.Controls.SetChildIndex(this.label16, 0);
            this.panel_bottom.Controls.SetChildIndex(this.but_Delay, 0);
            this.panel_bottom.Controls.SetChildIndex(this.button_submit, 0);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.dgv);
            this.panel_body.Size = new System.Drawing.Size(638, 470);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(653, 540);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(653, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "工作提醒";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(624, 2);
            this.button_close.Visible = false;
            // 
            // but_Delay
            // 
            this.but_Delay.BackColor = System.Drawing.Color.FromArgb(249, 155, 101);
            this.but_Delay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_Delay.ForeColor = System.Drawing.Color.White;
            this.but_Delay.Location = new System.Drawing.Point(521, 4);
            this.but_Delay.Name = "but_Delay";
            this.but_Delay.Size = new System.Drawing.Size(66, 23);
            this.but_Delay.TabIndex = 126;
            this.but_Delay.Text = "延迟提醒";
            this.but_Delay.UseVisualStyleBackColor = false;
            this.but_Delay.Click += new System.EventHandler(this.but_Delay_Click);
            // 
            // cbox_Delay
            // 
            this.cbox_Delay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_Delay.FormattingEnabled = true;
            this.cbox_Delay.Items.AddRange(new object[] {
            "5",
            "10",
            "30",
            "60"});
            this.cbox_Delay.Location = new System.Drawing.Point(466, 5);
            this.cbox_Delay.Name = "cbox_Delay";
            this.cbox_Delay.Size = new System.Drawing.Size(53, 20);
            this.cbox_Delay.TabIndex = 125;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(429, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 12);
            this.label16.TabIndex = 124;
            this.label16.Text = "延迟:";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.ColumnHeadersHeight = 22;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_RemindId,
            this.Col_CreateUserId,
            this.Col_RemindTime,
            this.Col_Content,
            this.Col_Confirm});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(229, 243, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(0, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.Size = new System.Drawing.Size(638, 470);
            this.dgv.TabIndex = 1;
            // 
            // Col_RemindId
            // 
            this.Col_RemindId.FillWeight = 15F;
            this.Col_RemindId.HeaderText = "编号";
            this.Col_RemindId.Name = "Col_RemindId";
            this.Col_RemindId.ReadOnly = true;
            this.Col_RemindId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Col_CreateUserId
            // 
            this.Col_CreateUserId.FillWeight = 15F;
            this.Col_CreateUserId.HeaderText = "发起人";
            this.Col_CreateUserId.Name = "Col_CreateUserId";
            this.Col_CreateUserId.ReadOnly = true;
            this.Col_CreateUserId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_RemindTime
            // 
            this.Col_RemindTime.FillWeight = 15F;
            this.Col_RemindTime.HeaderText = "提醒时间";
            this.Col_RemindTime.Name = "Col_RemindTime";
            this.Col_RemindTime.ReadOnly = true;
            this.Col_RemindTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_Content
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Col_Content.DefaultCellStyle = dataGridViewCellStyle3;
            this.Col_Content.FillWeight = 45F;
            this.Col_Content.HeaderText = "内容";
            this.Col_Content.Name = "Col_Content";
            this.Col_Content.ReadOnly = true;
            this.Col_Content.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_Confirm
            // 
            this.Col_Confirm.FillWeight = 10F;
            this.Col_Confirm.HeaderText = "确认";
            this.Col_Confirm.Name = "Col_Confirm";
            // 
            // ForthwithForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 540);
            this.Name = "ForthwithForm";
            this.Text = "ForthwithForm";
            this.Load += new System.EventHandler(this.ForthwithForm_Load);
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom.PerformLayout();
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Evsaria.House.Erp.ErpControl.ErpButton2 but_Delay;
        private System.Windows.Forms.ComboBox cbox_Delay;
        private System.Windows.Forms.Label label16;
        private Evsaria.House.Erp.Common.ErpDataGridView dgv;
        private System.Windows.Forms.DataGridViewLinkColumn Col_RemindId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_CreateUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_RemindTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Content;
        private System.Windows.Forms.DataGridViewLinkColumn Col_Confirm;
    }
}
