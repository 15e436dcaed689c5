namespace HouseClient
{
    partial class Pager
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pager));
            this.lblSp = new System.Windows.Forms.Label();
            this.lbTotalPage = new System.Windows.Forms.Label();
            this.txtPageIndex = new System.Windows.Forms.TextBox();
            this.pnlNav = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotolRecord = new System.Windows.Forms.Label();
            this.ibForward = new ImageButton();
            this.ibFirst = new ImageButton();
            this.ibLast = new ImageButton();
            this.ibNext = new ImageButton();
            this.pnlNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSp
            // 
            this.lblSp.AutoSize = true;
            this.lblSp.Location = new System.Drawing.Point(92, 11);
            this.lblSp.Name = "lblSp";
            this.lblSp.Size = new System.Drawing.Size(11, 12);
            this.lblSp.TabIndex = 3;
            this.lblSp.Text = "/";
            // 
            // lbTotalPage
            // 
            this.lbTotalPage.AutoSize = true;
            this.lbTotalPage.Location = new System.Drawing.Point(101, 10);
            this.lbTotalPage.Name = "lbTotalPage";
            this.lbTotalPage.Size = new System.Drawing.Size(11, 12);
            this.lbTotalPage.TabIndex = 4;
            this.lbTotalPage.Text = "0";
            // 
            // txtPageIndex
            // 
            this.txtPageIndex.BackColor = System.Drawing.Color.LightGray;
            this.txtPageIndex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPageIndex.Location = new System.Drawing.Point(48, 10);
            this.txtPageIndex.Name = "txtPageIndex";
            this.txtPageIndex.Size = new System.Drawing.Size(44, 14);
            this.txtPageIndex.TabIndex = 1;
            this.txtPageIndex.Text = "0";
            this.txtPageIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPageIndex.TextChanged += new System.EventHandler(this.txtPageIndex_TextChanged);
            this.txtPageIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageIndex_KeyPress);
            this.txtPageIndex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPageIndex_KeyUp);
            // 
            // pnlNav
            // 
            this.pnlNav.BackColor = System.Drawing.Color.LightGray;
            this.pnlNav.Controls.Add(this.label2);
            this.pnlNav.Controls.Add(this.tbPage);
            this.pnlNav.Controls.Add(this.label1);
            this.pnlNav.Controls.Add(this.lbTotalPage);
            this.pnlNav.Controls.Add(this.ibForward);
            this.pnlNav.Controls.Add(this.txtPageIndex);
            this.pnlNav.Controls.Add(this.ibFirst);
            this.pnlNav.Controls.Add(this.ibLast);
            this.pnlNav.Controls.Add(this.ibNext);
            this.pnlNav.Controls.Add(this.lblSp);
            this.pnlNav.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNav.Location = new System.Drawing.Point(0, 0);
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new System.Drawing.Size(324, 36);
            this.pnlNav.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(305, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "页";
            // 
            // tbPage
            // 
            this.tbPage.Location = new System.Drawing.Point(245, 5);
            this.tbPage.Name = "tbPage";
            this.tbPage.Size = new System.Drawing.Size(60, 21);
            this.tbPage.TabIndex = 24;
            this.tbPage.TextChanged += new System.EventHandler(this.tbPage_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(198, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "跳转到：";
            // 
            // lblTotolRecord
            // 
            this.lblTotolRecord.AutoSize = true;
            this.lblTotolRecord.BackColor = System.Drawing.Color.Transparent;
            this.lblTotolRecord.Location = new System.Drawing.Point(326, 10);
            this.lblTotolRecord.Name = "lblTotolRecord";
            this.lblTotolRecord.Size = new System.Drawing.Size(59, 12);
            this.lblTotolRecord.TabIndex = 19;
            this.lblTotolRecord.Text = "共0条记录";
            // 
            // ibForward
            // 
            this.ibForward.Checked = false;
            this.ibForward.EnableChecked = true;
            this.ibForward.Enabled = false;
            this.ibForward.FlatAppearance.BorderSize = 0;
            this.ibForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ibForward.Image = ((System.Drawing.Image)(resources.GetObject("ibForward.Image")));
            this.ibForward.ImageColor = System.Drawing.Color.Empty;
            this.ibForward.IsGray = true;
            this.ibForward.Location = new System.Drawing.Point(31, 6);
            this.ibForward.Name = "ibForward";
            this.ibForward.Size = new System.Drawing.Size(20, 20);
            this.ibForward.TabIndex = 14;
            this.ibForward.UseVisualStyleBackColor = true;
            this.ibForward.Click += new System.EventHandler(this.pbForward_Click);
            // 
            // ibFirst
            // 
            this.ibFirst.Checked = false;
            this.ibFirst.EnableChecked = true;
            this.ibFirst.FlatAppearance.BorderSize = 0;
            this.ibFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ibFirst.Image = ((System.Drawing.Image)(resources.GetObject("ibFirst.Image")));
            this.ibFirst.ImageColor = System.Drawing.Color.Empty;
            this.ibFirst.IsGray = true;
            this.ibFirst.Location = new System.Drawing.Point(9, 6);
            this.ibFirst.Name = "ibFirst";
            this.ibFirst.Size = new System.Drawing.Size(20, 20);
            this.ibFirst.TabIndex = 13;
            this.ibFirst.UseVisualStyleBackColor = true;
            this.ibFirst.Click += new System.EventHandler(this.pbFirst_Click);
            // 
            // ibLast
            // 
            this.ibLast.Checked = false;
            this.ibLast.EnableChecked = true;
            this.ibLast.FlatAppearance.BorderSize = 0;
            this.ibLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ibLast.Image = ((System.Drawing.Image)(resources.GetObject("ibLast.Image")));
            this.ibLast.ImageColor = System.Drawing.Color.Empty;
            this.ibLast.IsGray = true;
            this.ibLast.Location = new System.Drawing.Point(176, 6);
            this.ibLast.Name = "ibLast";
            this.ibLast.Size = new System.Drawing.Size(20, 20);
            this.ibLast.TabIndex = 16;
            this.ibLast.UseVisualStyleBackColor = true;
            this.ibLast.Click += new System.EventHandler(this.pbLast_Click);
            // 
            // ibNext
            // 
            this.ibNext.Checked = false;
            this.ibNext.EnableChecked = true;
            this.ibNext.Enabled = false;
            this.ibNext.FlatAppearance.BorderSize = 0;
            this.ibNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ibNext.Image = ((System.Drawing.Image)(resources.GetObject("ibNext.Image")));
            this.ibNext.ImageColor = System.Drawing.Color.Empty;
            this.ibNext.IsGray = true;
            this.ibNext.Location = new System.Drawing.Point(153, 6);
            this.ibNext.Name = "ibNext";
            this.ibNext.Size = new System.Drawing.Size(20, 20);
            this.ibNext.TabIndex = 15;
            this.ibNext.UseVisualStyleBackColor = true;
            this.ibNext.Click += new System.EventHandler(this.pbNext_Click);
            // 
            // Pager
            // 
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlNav);
            this.Controls.Add(this.lblTotolRecord);
            this.Font = new System.Drawing.Font("SimSun", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Pager";
            this.Size = new System.Drawing.Size(558, 36);
            this.pnlNav.ResumeLayout(false);
            this.pnlNav.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSp;
        private System.Windows.Forms.Label lbTotalPage;
        private ImageButton ibFirst;
        private ImageButton ibForward;
        private ImageButton ibNext;
        private ImageButton ibLast;
        private System.Windows.Forms.TextBox txtPageIndex;
        private System.Windows.Forms.Panel pnlNav;
        private System.Windows.Forms.Label lblTotolRecord;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPage;
        private System.Windows.Forms.Label label1;

    }
}
