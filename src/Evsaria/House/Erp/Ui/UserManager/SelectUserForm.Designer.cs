namespace Evsaria.House.Erp.Ui.UserManager
{
    partial class SelectUserForm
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
            this.cbox_company = new System.Windows.Forms.CheckedListBox();
            this.cbox_store = new System.Windows.Forms.CheckedListBox();
            this.cbos_user = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(341, 3);
            this.button_submit.Text = "确定";
            this.button_submit.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 368);
            this.panel_bottom.Size = new System.Drawing.Size(393, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.label3);
            this.panel_body.Controls.Add(this.label2);
            this.panel_body.Controls.Add(this.label1);
            this.panel_body.Controls.Add(this.cbos_user);
            this.panel_body.Controls.Add(this.cbox_store);
            this.panel_body.Controls.Add(this.cbox_company);
            this.panel_body.Size = new System.Drawing.Size(384, 330);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(393, 399);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(393, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(70, 12);
            this.label_Title.Text = "选择业务员";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(368, 5);
            // 
            // cbox_company
            // 
            this.cbox_company.FormattingEnabled = true;
            this.cbox_company.Items.AddRange(new object[] {
            "公司"});
            this.cbox_company.Location = new System.Drawing.Point(6, 30);
            this.cbox_company.Name = "cbox_company";
            this.cbox_company.Size = new System.Drawing.Size(120, 292);
            this.cbox_company.TabIndex = 0;
            // 
            // cbox_store
            // 
            this.cbox_store.FormattingEnabled = true;
            this.cbox_store.Items.AddRange(new object[] {
            "门店"});
            this.cbox_store.Location = new System.Drawing.Point(132, 30);
            this.cbox_store.Name = "cbox_store";
            this.cbox_store.Size = new System.Drawing.Size(120, 292);
            this.cbox_store.TabIndex = 1;
            // 
            // cbos_user
            // 
            this.cbos_user.FormattingEnabled = true;
            this.cbos_user.Items.AddRange(new object[] {
            "业务员"});
            this.cbos_user.Location = new System.Drawing.Point(258, 30);
            this.cbos_user.Name = "cbos_user";
            this.cbos_user.Size = new System.Drawing.Size(120, 292);
            this.cbos_user.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "公司";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(132, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "门店";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(258, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "业务员";
            // 
            // SelectUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 399);
            this.Name = "SelectUserForm";
            this.Text = "SelectUserForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox cbox_company;
        private System.Windows.Forms.CheckedListBox cbos_user;
        private System.Windows.Forms.CheckedListBox cbox_store;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;


    }
}
