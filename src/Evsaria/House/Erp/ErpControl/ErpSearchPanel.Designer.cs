namespace Evsaria.House.Erp.ErpControl
{
    partial class ErpSearchPanel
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
            this._dd_panel_condition = new System.Windows.Forms.Panel();
            this._dd_panel_selected_label = new System.Windows.Forms.Label();
            this._dd_panel_selected = new System.Windows.Forms.Panel();
            this._dd_button_search = new ErpButton1();
            this._dd_button_more = new ErpButton2();
            this._dd_panel_condition.SuspendLayout();
            this._dd_panel_selected.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dd_panel_condition
            // 
            this._dd_panel_condition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dd_panel_condition.BackColor = System.Drawing.Color.White;
            this._dd_panel_condition.Controls.Add(this._dd_button_search);
            this._dd_panel_condition.Controls.Add(this._dd_button_more);
            this._dd_panel_condition.Location = new System.Drawing.Point(1, 1);
            this._dd_panel_condition.Name = "_dd_panel_condition";
            this._dd_panel_condition.Size = new System.Drawing.Size(529, 79);
            this._dd_panel_condition.TabIndex = 0;
            // 
            // _dd_panel_selected_label
            // 
            this._dd_panel_selected_label.AutoSize = true;
            this._dd_panel_selected_label.Location = new System.Drawing.Point(13, 9);
            this._dd_panel_selected_label.Name = "_dd_panel_selected_label";
            this._dd_panel_selected_label.Size = new System.Drawing.Size(59, 12);
            this._dd_panel_selected_label.TabIndex = 0;
            this._dd_panel_selected_label.Text = "已选条件:";
            // 
            // _dd_panel_selected
            // 
            this._dd_panel_selected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dd_panel_selected.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._dd_panel_selected.Controls.Add(this._dd_panel_selected_label);
            this._dd_panel_selected.Location = new System.Drawing.Point(1, 81);
            this._dd_panel_selected.Name = "_dd_panel_selected";
            this._dd_panel_selected.Size = new System.Drawing.Size(529, 30);
            this._dd_panel_selected.TabIndex = 1;
            // 
            // _dd_button_search
            // 
            this._dd_button_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._dd_button_search.BackColor = System.Drawing.Color.FromArgb(249, 155, 101);
            this._dd_button_search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._dd_button_search.ForeColor = System.Drawing.Color.White;
            this._dd_button_search.Location = new System.Drawing.Point(427, 2);
            this._dd_button_search.Name = "_dd_button_search";
            this._dd_button_search.Size = new System.Drawing.Size(40, 23);
            this._dd_button_search.TabIndex = 1;
            this._dd_button_search.Text = "搜索";
            this._dd_button_search.UseVisualStyleBackColor = false;
            this._dd_button_search.Click += new System.EventHandler(this._dd_button_search_Click);
            // 
            // _dd_button_more
            // 
            this._dd_button_more.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._dd_button_more.BackColor = System.Drawing.Color.FromArgb(119, 175, 214);
            this._dd_button_more.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._dd_button_more.ForeColor = System.Drawing.Color.White;
            this._dd_button_more.Location = new System.Drawing.Point(471, 3);
            this._dd_button_more.Name = "_dd_button_more";
            this._dd_button_more.Size = new System.Drawing.Size(52, 22);
            this._dd_button_more.TabIndex = 0;
            this._dd_button_more.Text = "+ 更多";
            this._dd_button_more.UseVisualStyleBackColor = false;
            this._dd_button_more.Click += new System.EventHandler(this._dd_button_more_Click);
            // 
            // ErpSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.Controls.Add(this._dd_panel_selected);
            this.Controls.Add(this._dd_panel_condition);
            this.Name = "ErpSearchPanel";
            this.Size = new System.Drawing.Size(531, 113);
            this.Load += new System.EventHandler(this.ErpSearchPanel_Load);
            this.Resize += new System.EventHandler(this.ErpSearchPanel_Resize);
            this._dd_panel_condition.ResumeLayout(false);
            this._dd_panel_selected.ResumeLayout(false);
            this._dd_panel_selected.PerformLayout();
            this.ResumeLayout(false);
        }

        private ErpButton2 _dd_button_more;
        private System.Windows.Forms.Label _dd_panel_selected_label;
        private System.Windows.Forms.Panel _dd_panel_selected;
        public System.Windows.Forms.Panel _dd_panel_condition;
        public ErpButton1 _dd_button_search;
    }
}
