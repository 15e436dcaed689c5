namespace Evsaria.House.Erp.Ui.Todo
{
    partial class TodoForm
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
            this.linkLabel_goRemind = new System.Windows.Forms.LinkLabel();
            this.linkLabel_goTask = new System.Windows.Forms.LinkLabel();
            this.label_remindCount = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.label_task_todoCount = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.label2 = new System.Windows.Forms.Label();
            this.label_task_1 = new System.Windows.Forms.Label();
            this.label_task_endCount = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.label_task_2 = new System.Windows.Forms.Label();
            this.erpMarkLabel11 = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.erpMarkLabel12 = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.erpMarkLabel13 = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.erpMarkLabel14 = new Evsaria.House.Erp.ErpControl.ErpMarkLabel1();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(390, 3);
            this.button_submit.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 282);
            this.panel_bottom.Size = new System.Drawing.Size(444, 30);
            this.panel_bottom.Visible = false;
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.erpMarkLabel14);
            this.panel_body.Controls.Add(this.linkLabel2);
            this.panel_body.Controls.Add(this.erpMarkLabel13);
            this.panel_body.Controls.Add(this.linkLabel1);
            this.panel_body.Controls.Add(this.erpMarkLabel12);
            this.panel_body.Controls.Add(this.erpMarkLabel11);
            this.panel_body.Controls.Add(this.label_task_endCount);
            this.panel_body.Controls.Add(this.label_task_2);
            this.panel_body.Controls.Add(this.linkLabel_goRemind);
            this.panel_body.Controls.Add(this.linkLabel_goTask);
            this.panel_body.Controls.Add(this.label_remindCount);
            this.panel_body.Controls.Add(this.label_task_todoCount);
            this.panel_body.Controls.Add(this.label2);
            this.panel_body.Controls.Add(this.label_task_1);
            this.panel_body.Size = new System.Drawing.Size(431, 244);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(444, 313);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(444, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "我的待办";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(421, 3);
            this.button_close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // linkLabel_goRemind
            // 
            this.linkLabel_goRemind.AutoSize = true;
            this.linkLabel_goRemind.Location = new System.Drawing.Point(317, 36);
            this.linkLabel_goRemind.Name = "linkLabel_goRemind";
            this.linkLabel_goRemind.Size = new System.Drawing.Size(41, 12);
            this.linkLabel_goRemind.TabIndex = 11;
            this.linkLabel_goRemind.TabStop = true;
            this.linkLabel_goRemind.Text = "去处理";
            this.linkLabel_goRemind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_goRemind_LinkClicked);
            // 
            // linkLabel_goTask
            // 
            this.linkLabel_goTask.AutoSize = true;
            this.linkLabel_goTask.Location = new System.Drawing.Point(128, 39);
            this.linkLabel_goTask.Name = "linkLabel_goTask";
            this.linkLabel_goTask.Size = new System.Drawing.Size(41, 12);
            this.linkLabel_goTask.TabIndex = 10;
            this.linkLabel_goTask.TabStop = true;
            this.linkLabel_goTask.Text = "去处理";
            this.linkLabel_goTask.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_goTask_LinkClicked);
            // 
            // label_remindCount
            // 
            this.label_remindCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label_remindCount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_remindCount.ForeColor = System.Drawing.Color.White;
            this.label_remindCount.Location = new System.Drawing.Point(323, 66);
            this.label_remindCount.Name = "label_remindCount";
            this.label_remindCount.Size = new System.Drawing.Size(17, 20);
            this.label_remindCount.TabIndex = 9;
            this.label_remindCount.Text = "0";
            this.label_remindCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_task_todoCount
            // 
            this.label_task_todoCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label_task_todoCount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_task_todoCount.ForeColor = System.Drawing.Color.White;
            this.label_task_todoCount.Location = new System.Drawing.Point(134, 66);
            this.label_task_todoCount.Name = "label_task_todoCount";
            this.label_task_todoCount.Size = new System.Drawing.Size(17, 20);
            this.label_task_todoCount.TabIndex = 8;
            this.label_task_todoCount.Text = "0";
            this.label_task_todoCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "待处理的提醒";
            // 
            // label_task_1
            // 
            this.label_task_1.AutoSize = true;
            this.label_task_1.Location = new System.Drawing.Point(45, 70);
            this.label_task_1.Name = "label_task_1";
            this.label_task_1.Size = new System.Drawing.Size(77, 12);
            this.label_task_1.TabIndex = 6;
            this.label_task_1.Text = "待处理的任务";
            // 
            // label_task_endCount
            // 
            this.label_task_endCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label_task_endCount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_task_endCount.ForeColor = System.Drawing.Color.White;
            this.label_task_endCount.Location = new System.Drawing.Point(134, 94);
            this.label_task_endCount.Name = "label_task_endCount";
            this.label_task_endCount.Size = new System.Drawing.Size(17, 20);
            this.label_task_endCount.TabIndex = 13;
            this.label_task_endCount.Text = "0";
            this.label_task_endCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_task_2
            // 
            this.label_task_2.AutoSize = true;
            this.label_task_2.Location = new System.Drawing.Point(33, 98);
            this.label_task_2.Name = "label_task_2";
            this.label_task_2.Size = new System.Drawing.Size(89, 12);
            this.label_task_2.TabIndex = 12;
            this.label_task_2.Text = "今天到期的任务";
            // 
            // erpMarkLabel11
            // 
            this.erpMarkLabel11.BackColor = System.Drawing.Color.Silver;
            this.erpMarkLabel11.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.erpMarkLabel11.ForeColor = System.Drawing.Color.White;
            this.erpMarkLabel11.Location = new System.Drawing.Point(63, 36);
            this.erpMarkLabel11.Name = "erpMarkLabel11";
            this.erpMarkLabel11.Size = new System.Drawing.Size(59, 18);
            this.erpMarkLabel11.TabIndex = 14;
            this.erpMarkLabel11.Text = "工作任务";
            this.erpMarkLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // erpMarkLabel12
            // 
            this.erpMarkLabel12.BackColor = System.Drawing.Color.Silver;
            this.erpMarkLabel12.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.erpMarkLabel12.ForeColor = System.Drawing.Color.White;
            this.erpMarkLabel12.Location = new System.Drawing.Point(252, 33);
            this.erpMarkLabel12.Name = "erpMarkLabel12";
            this.erpMarkLabel12.Size = new System.Drawing.Size(59, 18);
            this.erpMarkLabel12.TabIndex = 15;
            this.erpMarkLabel12.Text = "工作提醒";
            this.erpMarkLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // erpMarkLabel13
            // 
            this.erpMarkLabel13.BackColor = System.Drawing.Color.Silver;
            this.erpMarkLabel13.Enabled = false;
            this.erpMarkLabel13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.erpMarkLabel13.ForeColor = System.Drawing.Color.White;
            this.erpMarkLabel13.Location = new System.Drawing.Point(63, 171);
            this.erpMarkLabel13.Name = "erpMarkLabel13";
            this.erpMarkLabel13.Size = new System.Drawing.Size(59, 18);
            this.erpMarkLabel13.TabIndex = 17;
            this.erpMarkLabel13.Text = "待我审核";
            this.erpMarkLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Enabled = false;
            this.linkLabel1.Location = new System.Drawing.Point(128, 174);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(41, 12);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "去处理";
            // 
            // erpMarkLabel14
            // 
            this.erpMarkLabel14.BackColor = System.Drawing.Color.Silver;
            this.erpMarkLabel14.Enabled = false;
            this.erpMarkLabel14.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.erpMarkLabel14.ForeColor = System.Drawing.Color.White;
            this.erpMarkLabel14.Location = new System.Drawing.Point(252, 171);
            this.erpMarkLabel14.Name = "erpMarkLabel14";
            this.erpMarkLabel14.Size = new System.Drawing.Size(59, 18);
            this.erpMarkLabel14.TabIndex = 19;
            this.erpMarkLabel14.Text = "我待审核";
            this.erpMarkLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Enabled = false;
            this.linkLabel2.Location = new System.Drawing.Point(317, 174);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(41, 12);
            this.linkLabel2.TabIndex = 18;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "去处理";
            // 
            // TodoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 313);
            this.Name = "TodoForm";
            this.Text = "ToDoForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabel_goRemind;
        private System.Windows.Forms.LinkLabel linkLabel_goTask;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 label_remindCount;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 label_task_todoCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_task_1;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 label_task_endCount;
        private System.Windows.Forms.Label label_task_2;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 erpMarkLabel12;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 erpMarkLabel11;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 erpMarkLabel14;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private Evsaria.House.Erp.ErpControl.ErpMarkLabel1 erpMarkLabel13;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
