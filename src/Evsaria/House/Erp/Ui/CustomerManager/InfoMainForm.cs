/*
 * Shows one customer in a modal dialog whose body swaps between three sub-forms picked by the nav
 * buttons: follow-up info, edit, and take-look statistics. ShowAdd and ShowUpdate are the only
 * ways to build it. Each one constructs the form, calls LoadData, shows it modally, then reports
 * the outcome to the caller's delegate from IsUpdate flags. LoadData either prepares a blank
 * CustomerInfo stamped from the current session or fetches the customer through AsynCall.
 * Sub-forms are constructed with this instance, and the customer data sits in public fields.
 */
using System;
using System.Windows.Forms;
using Evsaria.House.Erp.ErpControl;
using Evsaria.House.Erp.Common;
using HouseClient;
using System.Drawing;
using Evsaria.House.Erp.Common.Entity.Customer;

namespace Evsaria.House.Erp.Ui.CustomerManager
{
    public class InfoMainForm : DialogBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        public int _customerId = 0;
        /// <summary>
        /// Null until LoadData creates a blank record in Add mode or LoadCustomer's fetch assigns
        /// it. This is the record the entry points hand back to the caller.
        /// </summary>
        public CustomerInfo _customerInfo = null;
        public Body_HouseInfoForm.HouseInfoFormMode Mode = Body_HouseInfoForm.HouseInfoFormMode.Update;
        /// <summary>
        /// Each sub-form field stays null until its tab is first opened, then is reused for the
        /// rest of the dialog's life.
        /// </summary>
        public InfoUpdateForm _updateForm = null;
        public InfoTForm _followUpForm = null;
        public InfoStageForm _stageForm = null;
        private InfoMainForm(int customerId)
        {
            InitializeComponent();
            _customerId = customerId;
            // Id 0 maps to the enum's underlying value 0, and any other id maps to 1. LoadData
            // then branches on whether this equals Add.
            Mode = (Body_HouseInfoForm.HouseInfoFormMode)((customerId == 0) ? 0 : 1);
            Init();
        }
        public System.Windows.Forms.Panel MainPanel
        {
            get
            {
                return panel_body;
            }
        }
        void InitPotForm()
        {

        }
        private void Init()
        {

            InitPotForm();
        }
        private void LoadData()
        {
            // A new record opens the edit tab directly. An existing one opens the info tab only
            // from LoadCustomer's completion callback, after _customerInfo has been fetched.
            if (Mode == Body_HouseInfoForm.HouseInfoFormMode.Add)
            {
                _customerInfo = new CustomerInfo();
                _customerInfo.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
                _customerInfo.StoreId = CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserRelation.StoreId;
                _customerInfo.UserId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyUserIndex.UserId;
                _customerInfo.CreateUserId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyUserIndex.UserId;
                _customerInfo.AddTime = HouseClient.HouseGlobal.SrvDateTime;
                button_TopType_Click(button_Update, null);
            }
            else
            {
                LoadCustomer(() =>
                {
                    button_TopType_Click(button_Info, null);
                });
            }
        }

        public void LoadCustomer(System.Action callBack)
        {
            // The first delegate fetches the customer into _customerInfo; the second runs the
            // optional callback, which may be null.
            CompanyClientGlobal.Root.AsynCall(this, panel_body, () =>
            {
                _customerInfo = ErpService.Customer_Get(CompanyClientGlobal.Root.JoinCompanyInfo, _customerId);
            }, () =>
            {
                if (callBack != null) { callBack(); }
            });
        }

        /// <summary>
        /// Public hook that switches to the take-look tab by routing through the shared click
        /// handler with that button as sender.
        /// </summary>
        public void button_TopType_button_TakeLook_Click()
        {
            button_TopType_Click(button_TakeLook, null);
        }

        private Button button_Info;
        private Panel panel_Nav;
        private Button button_TakeLook;
        private Button button_Update;
        private void button_TopType_Click(object sender, EventArgs e)
        {
            // Sender must be one of the three nav buttons, since it is cast directly and matched
            // by Name. Internal callers pass the button with null event args.
            System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
            SetButtonSelected(button);
            this.button_submit.Visible = false;
            // Clearing first keeps a single sub-form panel hosted. Cached sub-forms keep their
            // state because only their panels are removed.
            this.panel_body_body.Controls.Clear();
            if (button.Name == button_Info.Name)
            {
                if (_followUpForm == null)
                {
                    _followUpForm = InfoTForm.CreateFollowUpForm(this);
                    _followUpForm.LoadFollowUpData();
                }
                // BindInfo runs on every visit to this tab, while LoadFollowUpData runs only when
                // the sub-form is first created.
                _followUpForm.BindInfo();
                panel_body_body.Controls.Add(_followUpForm.MainPanel);
            }
            else if (button.Name == button_Update.Name)
            {
                if (_updateForm == null)
                {
                    _updateForm = new InfoUpdateForm(CompanyClientGlobal.Root, this);
                    _updateForm.LoadData();
                }
                // Submit is shown only on the edit tab, so _updateForm already exists whenever
                // button_Save_Click forwards to it.
                this.button_submit.Visible = true;
                panel_body_body.Controls.Add(_updateForm.MainPanel);
            }
            else if (button.Name == button_TakeLook.Name)
            {
                if (_stageForm == null)
                {
                    _stageForm = new InfoStageForm( this);
                    _stageForm.LoadData();
                }
                panel_body_body.Controls.Add(_stageForm.MainPanel);
            }
        }

        /// <summary>
        /// Resets all three buttons to the plain style before marking the chosen one, so exactly
        /// one looks selected.
        /// </summary>
        private void SetButtonSelected(System.Windows.Forms.Button SelectedButton)
        {
            ErpWinFormStyle.SetButtonSelectedStyle1_0(button_Info);
            ErpWinFormStyle.SetButtonSelectedStyle1_0(button_TakeLook);
            ErpWinFormStyle.SetButtonSelectedStyle1_0(button_Update);
            ErpWinFormStyle.SetButtonSelectedStyle1_1(SelectedButton);
        }

        private Panel panel_body_body;
        private void button_Save_Click(object sender, EventArgs e)
        {
            _updateForm.button_Save_Click(sender, e);
        }
        public static void ShowAdd(HouseClient.Action<UpdateResultEnum, Evsaria.House.Erp.Common.Entity.Customer.CustomerInfo> updatedAction)
        {

            using (InfoMainForm statusForm = new InfoMainForm(0))
            {
                statusForm.LoadData();
                statusForm.ShowDialog();
                if (statusForm.IsUpdate)
                {
                    updatedAction(UpdateResultEnum.UpdateSuccess, statusForm._customerInfo);
                }
            }
        }
        public static void ShowUpdate(int customerId, HouseClient.Action<UpdateResultEnum, Evsaria.House.Erp.Common.Entity.Customer.CustomerInfo> updatedAction)
        {
            using (InfoMainForm statusForm = new InfoMainForm(customerId))
            {
                statusForm.LoadData();
                statusForm.ShowDialog();
                // Saved edits take precedence. Otherwise a change made through the follow-up tab's
                // add dialog is reported as UpdateFollowUp.
                if (statusForm.IsUpdate)
                {
                    updatedAction(UpdateResultEnum.UpdateSuccess, statusForm._customerInfo);
                }
                else if (statusForm._followUpForm._followUpPart._addFollowUpForm.IsUpdate)
                {
                    updatedAction(UpdateResultEnum.UpdateFollowUp, statusForm._customerInfo);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three nav buttons share button_TopType_Click, and the inherited submit button is
        /// wired to button_Save_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_body_body = new System.Windows.Forms.Panel();
            this.panel_Nav = new System.Windows.Forms.Panel();
            this.button_Update = new System.Windows.Forms.Button();
            this.button_TakeLook = new System.Windows.Forms.Button();
            this.button_Info = new System.Windows.Forms.Button();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.panel_Nav.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(797, 3);
            this.button_submit.Text = "保存";
            this.button_submit.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 690);
            this.panel_bottom.Size = new System.Drawing.Size(850, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.panel_body_body);
            this.panel_body.Controls.Add(this.panel_Nav);
            this.panel_body.Size = new System.Drawing.Size(838, 648);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(850, 720);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(850, 30);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "客户详情";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(825, 5);
            // 
            // panel_body_body
            // 
            this.panel_body_body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_body_body.Location = new System.Drawing.Point(0, 25);
            this.panel_body_body.Name = "panel_body_body";
            this.panel_body_body.Size = new System.Drawing.Size(838, 623);
            this.panel_body_body.TabIndex = 0;
            // 
            // panel_Nav
            // 
            this.panel_Nav.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Nav.Controls.Add(this.button_Update);
            this.panel_Nav.Controls.Add(this.button_TakeLook);
            this.panel_Nav.Controls.Add(this.button_Info);
            this.panel_Nav.Location = new System.Drawing.Point(0, 0);
            this.panel_Nav.Name = "panel_Nav";
            this.panel_Nav.Size = new System.Drawing.Size(838, 25);
            this.panel_Nav.TabIndex = 7;
            // 
            // button_Update
            // 
            this.button_Update.Location = new System.Drawing.Point(89, 0);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(90, 24);
            this.button_Update.TabIndex = 8;
            this.button_Update.Text = "修改信息";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new System.EventHandler(this.button_TopType_Click);
            // 
            // button_TakeLook
            // 
            this.button_TakeLook.Location = new System.Drawing.Point(178, 0);
            this.button_TakeLook.Name = "button_TakeLook";
            this.button_TakeLook.Size = new System.Drawing.Size(90, 24);
            this.button_TakeLook.TabIndex = 7;
            this.button_TakeLook.Text = "带看统计";
            this.button_TakeLook.UseVisualStyleBackColor = true;
            this.button_TakeLook.Click += new System.EventHandler(this.button_TopType_Click);
            // 
            // button_Info
            // 
            this.button_Info.Location = new System.Drawing.Point(0, 0);
            this.button_Info.Name = "button_Info";
            this.button_Info.Size = new System.Drawing.Size(90, 24);
            this.button_Info.TabIndex = 0;
            this.button_Info.Text = "客户信息";
            this.button_Info.UseVisualStyleBackColor = true;
            this.button_Info.Click += new System.EventHandler(this.button_TopType_Click);
            // 
            // InfoMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 720);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "InfoMainForm";
            this.Text = "CustomerInfoForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.panel_Nav.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
