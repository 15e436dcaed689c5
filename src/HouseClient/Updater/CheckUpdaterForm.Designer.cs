namespace HouseClient.Updater
{
    partial class CheckUpdaterForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_ClientVersion = new System.Windows.Forms.Label();
            this.lab_ServerVersion = new System.Windows.Forms.Label();
            this.but_Updater = new System.Windows.Forms.Button();
            this.but_UpdaterAll = new System.Windows.Forms.Button();
            this.label_checkCycle = new System.Windows.Forms.Label();
            this.textBox_AutoDownloadLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lab_ClientVersion
            // 
            this.lab_ClientVersion.AutoSize = true;
            this.lab_ClientVersion.Location = new System.Drawing.Point(37, 34);
            this.lab_ClientVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_ClientVersion.Name = "lab_ClientVersion";
            this.lab_ClientVersion.Size = new System.Drawing.Size(129, 15);
            this.lab_ClientVersion.TabIndex = 0;
            this.lab_ClientVersion.Text = "当前版本号： XXX";
            // 
            // lab_ServerVersion
            // 
            this.lab_ServerVersion.AutoSize = true;
            this.lab_ServerVersion.Location = new System.Drawing.Point(37, 68);
            this.lab_ServerVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_ServerVersion.Name = "lab_ServerVersion";
            this.lab_ServerVersion.Size = new System.Drawing.Size(129, 15);
            this.lab_ServerVersion.TabIndex = 1;
            this.lab_ServerVersion.Text = "最新版本号： XXX";
            this.lab_ServerVersion.Click += new System.EventHandler(this.lab_ServerVersion_Click);
            // 
            // but_Updater
            // 
            this.but_Updater.BackColor = System.Drawing.Color.LightBlue;
            this.but_Updater.Location = new System.Drawing.Point(340, 114);
            this.but_Updater.Margin = new System.Windows.Forms.Padding(4);
            this.but_Updater.Name = "but_Updater";
            this.but_Updater.Size = new System.Drawing.Size(100, 29);
            this.but_Updater.TabIndex = 2;
            this.but_Updater.Text = "升级";
            this.but_Updater.UseVisualStyleBackColor = false;
            this.but_Updater.Click += new System.EventHandler(this.but_Updater_Click);
            // 
            // but_UpdaterAll
            // 
            this.but_UpdaterAll.BackColor = System.Drawing.Color.LightBlue;
            this.but_UpdaterAll.Location = new System.Drawing.Point(340, 151);
            this.but_UpdaterAll.Margin = new System.Windows.Forms.Padding(4);
            this.but_UpdaterAll.Name = "but_UpdaterAll";
            this.but_UpdaterAll.Size = new System.Drawing.Size(100, 29);
            this.but_UpdaterAll.TabIndex = 3;
            this.but_UpdaterAll.Text = "全量升级";
            this.but_UpdaterAll.UseVisualStyleBackColor = false;
            this.but_UpdaterAll.Click += new System.EventHandler(this.but_UpdaterAll_Click);
            // 
            // label_checkCycle
            // 
            this.label_checkCycle.AutoSize = true;
            this.label_checkCycle.Location = new System.Drawing.Point(37, 251);
            this.label_checkCycle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_checkCycle.Name = "label_checkCycle";
            this.label_checkCycle.Size = new System.Drawing.Size(87, 15);
            this.label_checkCycle.TabIndex = 4;
            this.label_checkCycle.Text = "checkcycle";
            // 
            // textBox_AutoDownloadLog
            // 
            this.textBox_AutoDownloadLog.Location = new System.Drawing.Point(40, 310);
            this.textBox_AutoDownloadLog.Multiline = true;
            this.textBox_AutoDownloadLog.Name = "textBox_AutoDownloadLog";
            this.textBox_AutoDownloadLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_AutoDownloadLog.Size = new System.Drawing.Size(379, 170);
            this.textBox_AutoDownloadLog.TabIndex = 5;
            // 
            // CheckUpdaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(457, 492);
            this.Controls.Add(this.textBox_AutoDownloadLog);
            this.Controls.Add(this.label_checkCycle);
            this.Controls.Add(this.but_UpdaterAll);
            this.Controls.Add(this.but_Updater);
            this.Controls.Add(this.lab_ServerVersion);
            this.Controls.Add(this.lab_ClientVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckUpdaterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检查更新";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CheckUpdaterForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_ClientVersion;
        private System.Windows.Forms.Label lab_ServerVersion;
        private System.Windows.Forms.Button but_Updater;
        private System.Windows.Forms.Button but_UpdaterAll;
        private System.Windows.Forms.Label label_checkCycle;
        private System.Windows.Forms.TextBox textBox_AutoDownloadLog;
    }
}
