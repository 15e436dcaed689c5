using System.Drawing;
using System.Windows.Forms;
namespace HouseClient.WebInfoExtracter.UI.ObleTix
{
    partial class ShowTC58PrivatePhoneForm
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
            this.label_PrivateTel = new System.Windows.Forms.Label();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.label_Msg = new System.Windows.Forms.Label();
            this.panel_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_PrivateTel
            // 
            this.label_PrivateTel.AutoSize = true;
            this.label_PrivateTel.Font = new System.Drawing.Font("SimSun", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_PrivateTel.ForeColor = System.Drawing.Color.Green;
            this.label_PrivateTel.Location = new System.Drawing.Point(81, 65);
            this.label_PrivateTel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_PrivateTel.Name = "label_PrivateTel";
            this.label_PrivateTel.Size = new System.Drawing.Size(75, 24);
            this.label_PrivateTel.TabIndex = 0;
            this.label_PrivateTel.Text = "label";
            // 
            // panel_Main
            // 
            this.panel_Main.Controls.Add(this.label_Msg);
            this.panel_Main.Controls.Add(this.label_PrivateTel);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(404, 117);
            this.panel_Main.TabIndex = 1;
            // 
            // label_Msg
            // 
            this.label_Msg.AutoSize = true;
            this.label_Msg.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Msg.ForeColor = System.Drawing.Color.Red;
            this.label_Msg.Location = new System.Drawing.Point(18, 20);
            this.label_Msg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Msg.Name = "label_Msg";
            this.label_Msg.Size = new System.Drawing.Size(80, 16);
            this.label_Msg.TabIndex = 1;
            this.label_Msg.Text = "请稍等...";
            // 
            // ShowTC58PrivatePhoneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(404, 117);
            this.Controls.Add(this.panel_Main);
            this.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowTC58PrivatePhoneForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShowTC58PrivatePhoneForm";
            this.Load += new System.EventHandler(this.ShowTC58PrivatePhoneForm_Load);
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public string PageUrl;
        public string Tel;
        private Label label_PrivateTel;
        private Panel panel_Main;
        private Label label_Msg;
    }
}
