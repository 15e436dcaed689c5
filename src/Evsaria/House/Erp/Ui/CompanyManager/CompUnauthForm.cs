/*
 * Form shown when this computer lacks authorization for a company, letting the user file a
 * request. The constructor asks ErpService for the current request for Root.JoinCompanyInfo and
 * sets the message and the Apply button according to its status. The click handler submits a
 * request and switches to the waiting message. Any exception in either call is shown as a server
 * error in label_Msg instead of being thrown.
 */
namespace Evsaria.House.Erp.Ui.CompanyManager
{
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity.Company;
    using Evsaria.House.Erp.ErpControl;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CompUnauthForm : ErpBaseForm
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel mainPanel;
        private Evsaria.House.Erp.ErpControl.ErpButton1 button_Submit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Msg;
        public System.Windows.Forms.Panel MainPanel
        {
            get { return this.mainPanel; }
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Root must be set before the constructor's query runs; a null root throws inside the try
        /// and shows up as a server error message.
        /// </summary>
        public CompanyPageForm Root = null;
        public CompUnauthForm(CompanyPageForm root)
        {
            this.Root = root;
            this.InitializeComponent();
            // Clears the designer's placeholder text before any status message is set.
            this.label_Msg.Text = "";
            this.label2.Text = Partner.Common.EnumText.Get<Evsaria.House.Erp.Common.ErpCodeEnum>(Evsaria.House.Erp.Common.ErpCodeEnum.ComputerUnauthorized);
            try
            {
                Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorize authorize = Evsaria.House.Erp.ErpService.CompAuth_Get(this.Root.JoinCompanyInfo);
                // With no request on record, the button stays available so the user can apply.
                if (authorize == null)
                {
                    this.button_Submit.Visible = true;
                }
                else
                {
                    switch (authorize.Status)
                    {
                        // Pass, and any status not listed, change no button visibility, so the
                        // button keeps its designer default of visible.
                        case Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorizeStatusEnum.Pass:
                            this.label_Msg.Text = "服务器异常请联系管理员.Pass";
                            break;

                        case Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorizeStatusEnum.Refuse:
                            this.label_Msg.Text = string.Format("您的电脑编码: NO{0}. 您提交的申请已被管理员拒绝.您可以点击\"申请\"重新提交.", authorize.ComputerNO);
                            this.button_Submit.Visible = true;
                            break;

                        case Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorizeStatusEnum.WaitReview:
                            this.label_Msg.Text = string.Format("您的电脑编码: NO{0}. 您提交的申请正在审核中.", authorize.ComputerNO);
                            this.button_Submit.Visible = false;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                this.label_Msg.Text = "服务器异常请联系管理员." + exception.Message;
            }
        }
        private void button_Submit_Click(object sender, EventArgs e)
        {
            try
            {
                Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorize authorize = Evsaria.House.Erp.ErpService.CompAuth_Apply(this.Root.JoinCompanyInfo);
                // A null reply throws here and is caught, so the server error text is shown and
                // the button stays visible.
                this.label_Msg.Text = string.Format("您的电脑编码: NO{0}. 您提交的申请正在审核中.", authorize.ComputerNO);
                this.button_Submit.Visible = false;
            }
            catch (Exception exception)
            {
                this.label_Msg.Text = "服务器异常请联系管理员." + exception.Message;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the labels and button on a white panel docked to fill the form, and wires the
        /// button's Click to button_Submit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.label_Msg = new System.Windows.Forms.Label();
            this.button_Submit = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.label1 = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(104, 41);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.label_Msg);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.button_Submit);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(2);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(971, 706);
            this.mainPanel.TabIndex = 1;
            // 
            // label_Msg
            // 
            this.label_Msg.AutoSize = true;
            this.label_Msg.ForeColor = System.Drawing.Color.Red;
            this.label_Msg.Location = new System.Drawing.Point(104, 122);
            this.label_Msg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_Msg.Name = "label_Msg";
            this.label_Msg.Size = new System.Drawing.Size(23, 12);
            this.label_Msg.TabIndex = 3;
            this.label_Msg.Text = "xxx";
            // 
            // button_Submit
            // 
            this.button_Submit.BackColor = System.Drawing.Color.FromArgb(249, 155, 101);
            this.button_Submit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Submit.ForeColor = System.Drawing.Color.White;
            this.button_Submit.Location = new System.Drawing.Point(106, 158);
            this.button_Submit.Margin = new System.Windows.Forms.Padding(2);
            this.button_Submit.Name = "button_Submit";
            this.button_Submit.Size = new System.Drawing.Size(56, 23);
            this.button_Submit.TabIndex = 1;
            this.button_Submit.Text = "申请";
            this.button_Submit.UseVisualStyleBackColor = true;
            this.button_Submit.Click += new System.EventHandler(this.button_Submit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(104, 78);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(305, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请点击\"申请\"后,告知管理员授权. 授权后重新打开门店.";
            // 
            // CompUnauthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 706);
            this.Controls.Add(this.mainPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CompUnauthForm";
            this.Text = "CompUnauthForm";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
