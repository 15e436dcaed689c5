/*
 * Shows a dialog that applies one batch action to a list of customers passed in by the caller:
 * reassign them to a store and agent, delete them, follow or unfollow them, change their
 * public/private status, or change their status. The constructor stores the parent form, the mode
 * and the list. Init then styles the controls, fills the combo boxes and calls ShowPanel, which
 * shows only the panel for the chosen mode. LoadData lists each customer's number in the grid.
 * Each button handler builds the id list from List, rejects an empty one, runs one ErpService call
 * through Root.AsynCall on panel_body, and closes with IsUpdate set when the result is OK.
 */
namespace Evsaria.House.Erp.Ui.CustomerManager
{
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity.Customer;
    using Evsaria.House.Erp.ErpControl;
    using Partner.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BatchOperationForm : DialogBaseForm
    {
        private ComboBox comboBox_Store;
        private Panel panel_Delete;
        private Label label3;
        private ErpButton1 button_Delete;
        private Panel panel_Migrate;
        private ErpButton1 button_Migrate;
        private ComboBox comboBox_Agent;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn Col_HouseId;
        private Panel panel_UpdatePubPrivStatus;
        private Label label6;
        private ErpButton1 button_UpdatePubPrivStatus;
        private ComboBox comboBox_PubPrivStatus;
        private Panel panel_Attention;
        private Label label5;
        private ErpButton1 button_Attention;
        private ComboBox comboBox_Attention;
        private Label label4;
        private Panel panel_UpdateStatus;
        private Label label1;
        private ErpButton1 button_UpdateStatus;
        private ComboBox comboBox_Status;
        /// <summary>
        /// Holds the Migrate default only until the constructor overwrites it, which happens before
        /// ShowPanel branches on it.
        /// </summary>
        private BatchOperationForm.OperModelEnum OperModel = BatchOperationForm.OperModelEnum.Migrate;
        /// <summary>
        /// Holds the selected customers. LoadData and CustomerIdList both walk it, so it must be
        /// set before either runs. Duplicate entries are kept, each as its own grid row and id.
        /// </summary>
        public List<CustomerInfo> List = null;
        /// <summary>
        /// Supplies JoinCompanyInfo, StoreList, the per-store user lookup and AsynCall. A null Root
        /// fails in Migrate mode as soon as ShowPanel reads StoreList.
        /// </summary>
        public CompanyPageForm Root = null;
        private IContainer components = null;

        /// <summary>
        /// The order matters here. InitializeComponent must create the controls first, and Root and
        /// OperModel must be assigned before Init, because ShowPanel reads both of them.
        /// </summary>
        public BatchOperationForm(CompanyPageForm root, BatchOperationForm.OperModelEnum operModel, List<CustomerInfo> list)
        {
            this.InitializeComponent();
            this.Root = root;
            this.OperModel = operModel;
            this.List = list;
            // Sets the height to 450, replacing the 740-pixel client height set in
            // InitializeComponent.
            this.InitPotForm();
            this.Init();
            this.LoadData();
        }

        /// <summary>
        /// Rows.Add() appends an empty row and returns its index, and that index fetches the row.
        /// The cell is addressed by column name, and the CustomerInfo is kept in Tag.
        /// </summary>
        private void AddDataGridViewRow(CustomerInfo info)
        {
            DataGridViewRow row = this.dataGridView.Rows[this.dataGridView.Rows.Add()];
            row.Cells[this.Col_HouseId.Name].Value = info.GetSysNO();
            row.Cells[this.Col_HouseId.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            row.Tag = info;
        }
        private void button_Attention_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomerIdList.Count < 1)
                {
                    this.ShowMessage("选择的客源列表为空", this.button_Delete);
                }
                else
                {
                    // Index 0 is the first entry added in Init, so the first choice sends true and
                    // the second sends false.
                    bool b = ((this.comboBox_Attention.SelectedIndex == 0) ? true : false);
                    // Starts as ServerError, so anything other than a successful assignment inside
                    // the first delegate is reported as a failure.
                    ErpCodeEnum result = ErpCodeEnum.ServerError;
                    // The first delegate makes the service call and stores its code in the
                    // captured result. The second delegate checks that captured value to decide
                    // between closing and showing an error.
                    this.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Customer_Attention(this.Root.JoinCompanyInfo, b, this.CustomerIdList), delegate
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            this.IsUpdate = true;
                            base.Close();
                        }
                        else
                        {
                            this.ShowMessage("操做失败", sender);
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                // Only catches exceptions thrown while this handler runs, such as building the id
                // list or starting AsynCall. A failure inside the delegates does not reach here.
                this.ShowMessage("操做失败:" + exception.Message, sender);
            }
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomerIdList.Count < 1)
                {
                    this.ShowMessage("选择的客源列表为空", this.button_Delete);
                }
                else
                {
                    ErpCodeEnum result = ErpCodeEnum.ServerError;
                    this.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Customer_Delete(this.Root.JoinCompanyInfo, this.CustomerIdList), delegate
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            this.IsUpdate = true;
                            base.Close();
                        }
                        else
                        {
                            // Unlike the other handlers, this shows the error text that EnumText
                            // gives for the returned code.
                            this.ShowMessage("操作失败:" + EnumText.Get(result), sender);
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                this.ShowMessage("操做失败:" + exception.Message, sender);
            }
        }

        private void button_Migrate_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomerIdList.Count < 1)
                {
                    this.ShowMessage("选择的客源列表为空", this.button_Migrate);
                }
                else
                {
                    int store = ErpWinControlUtility.GetStore(this.comboBox_Store);
                    int companyUser = ErpWinControlUtility.GetCompanyUser(this.comboBox_Agent);
                    // GetStore and GetCompanyUser results below 1 mean nothing is selected. The
                    // store is checked first, so a missing store is reported before a missing
                    // agent.
                    if (store < 1)
                    {
                        this.ShowMessage("请选择门店", this.button_Migrate);
                    }
                    else if (companyUser < 1)
                    {
                        this.ShowMessage("请选择业务员", this.button_Migrate);
                    }
                    else
                    {
                        ErpCodeEnum result = ErpCodeEnum.ServerError;
                        this.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Customer_Migrate(this.Root.JoinCompanyInfo, store, companyUser, this.CustomerIdList), delegate
                        {
                            if (result == ErpCodeEnum.OK)
                            {
                                this.IsUpdate = true;
                                base.Close();
                            }
                            else
                            {
                                this.ShowMessage("操做失败", sender);
                            }
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                this.ShowMessage("操做失败:" + exception.Message, sender);
            }
        }

        private void button_UpdatePubPrivStatus_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomerIdList.Count < 1)
                {
                    this.ShowMessage("选择的客源列表为空", sender);
                }
                else
                {
                    // The status is read once at click time and captured for the service call.
                    PubPrivStatusEnum status = ErpWinControlUtility.GetPubPrivStatus(this.comboBox_PubPrivStatus);
                    ErpCodeEnum result = ErpCodeEnum.ServerError;
                    this.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Customer_UpdatePubPriv(this.Root.JoinCompanyInfo, status, this.CustomerIdList), delegate
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            this.IsUpdate = true;
                            base.Close();
                        }
                        else
                        {
                            this.ShowMessage("操做失败", this.button_Migrate);
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                this.ShowMessage("操做失败:" + exception.Message, this.button_Delete);
            }
        }

        private void button_UpdateStatus_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomerIdList.Count < 1)
                {
                    this.ShowMessage("选择的客源列表为空", sender);
                }
                else
                {
                    CustomerStatusEnum status = ErpWinControlUtility.GetCustomerStatus(this.comboBox_Status);
                    ErpCodeEnum result = ErpCodeEnum.ServerError;
                    this.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Customer_UpdateStatus(this.Root.JoinCompanyInfo, status, this.CustomerIdList), delegate
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            this.IsUpdate = true;
                            base.Close();
                        }
                        else
                        {
                            this.ShowMessage("操做失败", this.button_Migrate);
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                this.ShowMessage("操做失败:" + exception.Message, this.button_Delete);
            }
        }

        /// <summary>
        /// Releases the designer container's components, then lets the base form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the shared grid and panel styles, then fills the public/private, attention and
        /// status combo boxes. The attention box gets exactly two entries with the first one
        /// preselected. ShowPanel runs last and sets the title and the visible panel.
        /// </summary>
        private void Init()
        {
            ErpWinFormStyle.ErpDataGridView.InitDataGridView(this.dataGridView);
            ErpWinFormStyle.SetPanelStyle11(this.panel_Migrate);
            ErpWinFormStyle.SetPanelStyle11(this.panel_Delete);
            ErpWinFormStyle.SetPanelStyle11(this.panel_UpdatePubPrivStatus);
            ErpWinFormStyle.SetPanelStyle11(this.panel_Attention);
            ErpWinFormStyle.SetPanelStyle11(this.panel_UpdateStatus);
            ErpWinControlUtility.BindPubPrivStatus(this.comboBox_PubPrivStatus, "客", false);
            this.comboBox_Attention.Items.Clear();
            this.comboBox_Attention.Items.Add("关注");
            this.comboBox_Attention.Items.Add("取消关注");
            this.comboBox_Attention.SelectedIndex = 0;
            ErpWinControlUtility.BindCustomerStatus(this.comboBox_Status, false);
            this.ShowPanel();
        }

        /// <summary>
        /// Builds the layout: five action panels sit at x=180 at different heights, and ShowPanel
        /// later moves them all onto the migrate panel's spot. The base submit button and every
        /// panel heading label are hidden, so each action runs only from its own panel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_UpdateStatus = new Panel();
            this.label1 = new Label();
            this.button_UpdateStatus = new ErpButton1();
            this.comboBox_Status = new ComboBox();
            this.panel_Attention = new Panel();
            this.label5 = new Label();
            this.button_Attention = new ErpButton1();
            this.comboBox_Attention = new ComboBox();
            this.panel_UpdatePubPrivStatus = new Panel();
            this.label6 = new Label();
            this.button_UpdatePubPrivStatus = new ErpButton1();
            this.comboBox_PubPrivStatus = new ComboBox();
            this.panel_Delete = new Panel();
            this.label3 = new Label();
            this.button_Delete = new ErpButton1();
            this.panel_Migrate = new Panel();
            this.comboBox_Store = new ComboBox();
            this.label4 = new Label();
            this.button_Migrate = new ErpButton1();
            this.comboBox_Agent = new ComboBox();
            this.dataGridView = new DataGridView();
            this.Col_HouseId = new DataGridViewTextBoxColumn();
            base.panel_bottom.SuspendLayout();
            base.panel_body.SuspendLayout();
            base.panel_main.SuspendLayout();
            base.panel_Title.SuspendLayout();
            this.panel_UpdateStatus.SuspendLayout();
            this.panel_Attention.SuspendLayout();
            this.panel_UpdatePubPrivStatus.SuspendLayout();
            this.panel_Delete.SuspendLayout();
            this.panel_Migrate.SuspendLayout();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            base.SuspendLayout();
            base.button_submit.Location = new Point(0x160, 4);
            base.button_submit.Visible = false;
            base.panel_bottom.Location = new Point(0, 710);
            base.panel_bottom.Size = new Size(0x195, 30);
            base.panel_body.Controls.Add(this.panel_UpdateStatus);
            base.panel_body.Controls.Add(this.panel_Attention);
            base.panel_body.Controls.Add(this.panel_UpdatePubPrivStatus);
            base.panel_body.Controls.Add(this.panel_Delete);
            base.panel_body.Controls.Add(this.panel_Migrate);
            base.panel_body.Controls.Add(this.dataGridView);
            base.panel_body.Margin = new Padding(4, 5, 4, 5);
            base.panel_body.Size = new Size(0x189, 0x2a0);
            base.panel_main.Size = new Size(0x195, 740);
            base.panel_Title.Size = new Size(0x195, 
               
            0x1a);
            base.label_Title.Size = new Size(0x39, 12);
            base.label_Title.Text = "批量操作";
            base.button_close.FlatAppearance.BorderSize = 0;
            base.button_close.FlatAppearance.MouseDownBackColor = Color.Transparent;
            base.button_close.FlatAppearance.MouseOverBackColor = Color.Transparent;
            base.button_close.Location = new Point(380, 5);
            this.panel_UpdateStatus.Controls.Add(this.label1);
            this.panel_UpdateStatus.Controls.Add(this.button_UpdateStatus);
            this.panel_UpdateStatus.Controls.Add(this.comboBox_Status);
            this.panel_UpdateStatus.Location = new Point(180, 0x213);
            this.panel_UpdateStatus.Name = "panel_UpdateStatus";
            this.panel_UpdateStatus.Size = new Size(200, 0x58);
            this.panel_UpdateStatus.TabIndex = 9;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 5);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x4d, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "修改房源状态";
            this.label1.Visible = false;
            this.button_UpdateStatus.BackColor = Color.FromArgb(0xf9, 0x9b, 0x65);
            this.button_UpdateStatus.FlatStyle = FlatStyle.Flat;
            this.button_UpdateStatus.ForeColor = Color.White;
            this.button_UpdateStatus.Location = new Point(0x20, 0x35);
            this.button_UpdateStatus.Name = "button_UpdateStatus";
            this.button_UpdateStatus.Size = new Size(0x45, 0x17);
            this.button_UpdateStatus.TabIndex = 3;
            this.button_UpdateStatus.Text = "设置";
            this.button_UpdateStatus.UseVisualStyleBackColor = true;
            this.button_UpdateStatus.Click += new EventHandler(this.button_UpdateStatus_Click);
            this.comboBox_Status.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Status.FormattingEnabled = true;
            this.comboBox_Status.Location = new Point(0x20, 20);
            this.comboBox_Status.Name = "comboBox_Status";
            this.comboBox_Status.Size = new Size(0x5d, 20);
            this.comboBox_Status.TabIndex = 2;
            this.panel_Attention.Controls.Add(this.label5);
            this.panel_Attention.Controls.Add(this.button_Attention);
            this.panel_Attention.Controls.Add(this.comboBox_Attention);
            this.panel_Attention.Location = new Point(180, 0x18f);
            this.panel_Attention.Name = "panel_Attention";
            this.panel_Attention.Size = new Size(200, 0x66);
            this.panel_Attention.TabIndex = 8;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(4, 5);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x35, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "关注房源";
            this.label5.Visible = false;
            this.button_Attention.BackColor = Color.FromArgb(0xf9, 0x9b, 0x65);
            this.button_Attention.FlatStyle = FlatStyle.Flat;
            this.button_Attention.ForeColor = Color.White;
            this.button_Attention.Location = new Point(20, 0x3d);
            this.button_Attention.Name = "button_Attention";
            this.button_Attention.Size = new Size(0x45, 0x17);
            this.button_Attention.TabIndex = 1;
            this.button_Attention.Text = "关注";
            this.button_Attention.UseVisualStyleBackColor = true;
            this.button_Attention.Click += new EventHandler(this.button_Attention_Click);
            this.comboBox_Attention.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Attention.FormattingEnabled = true;
            this.comboBox_Attention.Location = new Point(20, 0x1b);
            this.comboBox_Attention.Name = "comboBox_Attention";
            this.comboBox_Attention.Size = new Size(0x5d, 20);
            this.comboBox_Attention.TabIndex = 0;
            this.panel_UpdatePubPrivStatus.Controls.Add(this.label6);
            this.panel_UpdatePubPrivStatus.Controls.Add(this.button_UpdatePubPrivStatus);
            this.panel_UpdatePubPrivStatus.Controls.Add(this.comboBox_PubPrivStatus);
            this.panel_UpdatePubPrivStatus.Location = new Point(180, 0x110);
            this.panel_UpdatePubPrivStatus.Name = "panel_UpdatePubPrivStatus";
            this.panel_UpdatePubPrivStatus.Size = new Size(200, 0x62);
            this.panel_UpdatePubPrivStatus.TabIndex = 7;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(4, 5);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x41, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "修改公私客";
            this.label6.Visible = false;
            this.button_UpdatePubPrivStatus.BackColor = Color.FromArgb(0xf9, 0x9b, 0x65);
            this.button_UpdatePubPrivStatus.FlatStyle = FlatStyle.Flat;
            this.button_UpdatePubPrivStatus.ForeColor = Color.White;
            this.button_UpdatePubPrivStatus.Location = new Point(0x1c, 0x36);
            this.button_UpdatePubPrivStatus.Name = "button_UpdatePubPrivStatus";
            this.button_UpdatePubPrivStatus.Size = new Size(0x45, 0x17);
            this.button_UpdatePubPrivStatus.TabIndex = 3;
            this.button_UpdatePubPrivStatus.Text = "设置";
            this.button_UpdatePubPrivStatus.UseVisualStyleBackColor = true;
            this.button_UpdatePubPrivStatus.Click += new EventHandler(this.button_UpdatePubPrivStatus_Click);
            this.comboBox_PubPrivStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_PubPrivStatus.FormattingEnabled = true;
            this.comboBox_PubPrivStatus.Location = new Point(0x1c, 20);
            this.comboBox_PubPrivStatus.Name = "comboBox_PubPrivStatus";
            this.comboBox_PubPrivStatus.Size = new Size(0x5d, 20);
            this.comboBox_PubPrivStatus.TabIndex = 2;
            this.panel_Delete.Controls.Add(this.label3);
            this.panel_Delete.Controls.Add(this.button_Delete);
            this.panel_Delete.Location = new Point(180, 0xac);
            this.panel_Delete.Name = "panel_Delete";
            this.panel_Delete.Size = new Size(200, 0x49);
            this.panel_Delete.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(4, 5);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x35, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "删除房源";
            this.label3.Visible = false;
            this.button_Delete.BackColor = Color.FromArgb(0xf9, 0x9b, 0x65);
            this.button_Delete.FlatStyle = FlatStyle.Flat;
            this.button_Delete.ForeColor = Color.White;
            this.button_Delete.Location = new Point(0x23, 30);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new Size(0x45, 0x17);
            this.button_Delete.TabIndex = 5;
            this.button_Delete.Text = "确认删除";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new EventHandler(this.button_Delete_Click);
            this.panel_Migrate.Controls.Add(this.comboBox_Store);
            this.panel_Migrate.Controls.Add(this.label4);
            this.panel_Migrate.Controls.Add(this.button_Migrate);
            this.panel_Migrate.Controls.Add(this.comboBox_Agent);
            this.panel_Migrate.Location = new Point(180, 20);
            this.panel_Migrate.Name = "panel_Migrate";
            this.panel_Migrate.Size = new Size(200, 0x7c);
            this.panel_Migrate.TabIndex = 2;
            this.comboBox_Store.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Store.FormattingEnabled = true;
            this.comboBox_Store.Location = new Point(0x1c, 20);
            this.comboBox_Store.Name = "comboBox_Store";
            this.comboBox_Store.Size = new Size(0x5d, 20);
            this.comboBox_Store.TabIndex = 0x2e;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(4, 5);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "分配客源";
            this.label4.Visible = false;
            this.button_Migrate.BackColor = Color.FromArgb(0xf9, 0x9b, 0x65);
            this.button_Migrate.FlatStyle = FlatStyle.Flat;
            this.button_Migrate.ForeColor = Color.White;
            this.button_Migrate.Location = new Point(0x1c, 0x56);
            this.button_Migrate.Name = "button_Migrate";
            this.button_Migrate.Size = new Size(0x45, 0x17);
            this.button_Migrate.TabIndex = 3;
            this.button_Migrate.Text = "分配";
            this.button_Migrate.UseVisualStyleBackColor = true;
            this.button_Migrate.Click += new EventHandler(this.button_Migrate_Click);
            this.comboBox_Agent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Agent.FormattingEnabled = true;
            this.comboBox_Agent.Location = new Point(0x1c, 0x34);
            this.comboBox_Agent.Name = "comboBox_Agent";
            this.comboBox_Agent.Size = new Size(0x5d, 20);
            this.comboBox_Agent.TabIndex = 2;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.Col_HouseId });
            this.dataGridView.Location = new Point(6, 20);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 0x17;
            this.dataGridView.Size = new Size(0x99, 0x11d);
            this.dataGridView.TabIndex = 0;
            this.Col_HouseId.HeaderText = "选择的客源编号";
            this.Col_HouseId.Name = "Col_HouseId";
            this.Col_HouseId.ReadOnly = true;
            this.Col_HouseId.Width = 120;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x195, 740);
            base.Margin = new Padding(2);
            base.Name = "BatchOperationForm";
            this.Text = "BatchOperationForm";
            base.panel_bottom.ResumeLayout(false);
            base.panel_body.ResumeLayout(false);
            base.panel_main.ResumeLayout(false);
            base.panel_Title.ResumeLayout(false);
            base.panel_Title.PerformLayout();
            this.panel_UpdateStatus.ResumeLayout(false);
            this.panel_UpdateStatus.PerformLayout();
            this.panel_Attention.ResumeLayout(false);
            this.panel_Attention.PerformLayout();
            this.panel_UpdatePubPrivStatus.ResumeLayout(false);
            this.panel_UpdatePubPrivStatus.PerformLayout();
            this.panel_Delete.ResumeLayout(false);
            this.panel_Delete.PerformLayout();
            this.panel_Migrate.ResumeLayout(false);
            this.panel_Migrate.PerformLayout();
            ((ISupportInitialize)this.dataGridView).EndInit();
            base.ResumeLayout(false);
        }

        private void InitPotForm()
        {
            base.Height = 450;
        }

        /// <summary>
        /// Appends one row per entry without clearing the grid first, so calling this again
        /// duplicates the rows.
        /// </summary>
        public void LoadData()
        {
            foreach (CustomerInfo info in this.List)
            {
                this.AddDataGridViewRow(info);
            }
        }

        /// <summary>
        /// Hides all five panels and stacks them at the migrate panel's location, so whichever one
        /// is shown appears in the same place. A mode value outside the five cases leaves every
        /// panel hidden and the title unchanged.
        /// </summary>
        private void ShowPanel()
        {
            this.panel_Migrate.Visible = false;
            this.panel_Delete.Visible = false;
            this.panel_UpdatePubPrivStatus.Visible = false;
            this.panel_Attention.Visible = false;
            this.panel_UpdateStatus.Visible = false;
            this.panel_Delete.Location = this.panel_Migrate.Location;
            this.panel_UpdatePubPrivStatus.Location = this.panel_Migrate.Location;
            this.panel_Attention.Location = this.panel_Migrate.Location;
            this.panel_UpdateStatus.Location = this.panel_Migrate.Location;
            switch (this.OperModel)
            {
                case BatchOperationForm.OperModelEnum.Migrate:
                    this.label_Title.Text = "分配客户";
                    this.panel_Migrate.Visible = true;
                    // With zero or one store, the store picker is hidden and the agent picker
                    // moves into its place.
                    if (this.Root.StoreList.Count <= 1)
                    {
                        this.comboBox_Store.Visible = false;
                        this.comboBox_Agent.Location = this.comboBox_Store.Location;
                    }
                    else
                    {
                        this.comboBox_Store.Visible = true;
                    }
                    // Subscribed before BindStore, so any selection change that binding raises
                    // already refills the agent list. A store id of 0 or less binds an empty user
                    // list.
                    this.comboBox_Store.SelectedIndexChanged += delegate
                    {
                        List<CompanyUserInfo> list = new List<CompanyUserInfo>();
                        int store = ErpWinControlUtility.GetStore(this.comboBox_Store);
                        if (store > 0)
                        {
                            list = this.Root.GetActiveCompanyUserInfoListByStoreId(store);
                        }
                        ErpWinControlUtility.BindCompanyUser(this.comboBox_Agent, list, "员工列表");
                    };
                    ErpWinControlUtility.BindStore(this.comboBox_Store, this.Root.StoreList);
                    break;

                case BatchOperationForm.OperModelEnum.Attention:
                    this.label_Title.Text = "关注房源";
                    this.panel_Attention.Visible = true;
                    break;

                case BatchOperationForm.OperModelEnum.Delete:
                    this.label_Title.Text = "删除客户";
                    this.panel_Delete.Visible = true;
                    break;

                case BatchOperationForm.OperModelEnum.UpdatePubPrivStatus:
                    this.label_Title.Text = "修改公/私客";
                    this.panel_UpdatePubPrivStatus.Visible = true;
                    break;

                case BatchOperationForm.OperModelEnum.HouseStatus:
                    this.label_Title.Text = "修改客源状态";
                    this.panel_UpdateStatus.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Exposes the body panel that holds the grid and the action panels.
        /// </summary>
        public Panel MainPanel
        {
            get
            {
                return this.panel_body;
            }
        }

        /// <summary>
        /// Builds a new list on every read, in the same order as List and keeping duplicates. Each
        /// handler reads it twice, once for the empty check and once inside the call delegate. For
        /// example, customers with ids 5 and 9 give [5, 9].
        /// </summary>
        public List<int> CustomerIdList
        {
            get
            {
                List<int> list = new List<int>();
                foreach (CustomerInfo info in this.List)
                {
                    list.Add(info.CustomerId);
                }
                return list;
            }
        }

        /// <summary>
        /// Selects which panel and title ShowPanel uses. HouseStatus maps to the status-update
        /// panel, and Attention maps to the follow/unfollow panel.
        /// </summary>
        public enum OperModelEnum
        {
            Migrate,
            Delete,
            UpdatePubPrivStatus,
            Attention,
            HouseStatus
        }
    }
}
