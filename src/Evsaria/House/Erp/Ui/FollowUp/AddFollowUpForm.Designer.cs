using Evsaria.House.Erp.ErpControl;
using SelectMultiple = Evsaria.House.Erp.ErpControl.SelectMultiple;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    public partial class AddFollowUpForm : ErpBaseForm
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
            this.panel_Main = new System.Windows.Forms.Panel();
            this.panel_House = new System.Windows.Forms.Panel();
            this.house_obg_FollowUpType = new Evsaria.House.Erp.ErpControl.ErpOptionalButtonGroup();
            this.house_obut_FollowUpType_FieldView = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_obut_FollowUpType_Clinch = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_obut_FollowUpType_Bargain = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_obut_FollowUpType_TakeLook = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_obut_FollowUpType_Reserve = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_obut_FollowUpType_FaceToFace = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_obut_FollowUpType_TelTCommunication = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.house_panel_Select = new System.Windows.Forms.Panel();
            this.smc_selectCustomer = new Evsaria.House.Erp.ErpControl.SelectMultiple.ErpSelectMultipleContainer();
            this.house_panel_Status = new System.Windows.Forms.Panel();
            this.house_obg_HouseStatus = new Evsaria.House.Erp.ErpControl.ErpOptionalButtonGroup();
            this.obut_HouseStatus_Valid = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_HouseStatus_OutsideDeals = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_HouseStatus_InternalDeal = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_HouseStatus_HoldOff = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_HouserStatus_Invalid = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.panel_Customer = new System.Windows.Forms.Panel();
            this.customer_obg_FollowUpType = new Evsaria.House.Erp.ErpControl.ErpOptionalButtonGroup();
            this.obut_FollowUpType_Clinch = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_FollowUpType_Bargain = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_FollowUpType_TakeLook = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_FollowUpType_Reserve = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_FollowUpType_FaceToFace = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_FollowUpType_TelTCommunication = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.customer_panel_Select = new System.Windows.Forms.Panel();
            this.smc_selectHouse = new Evsaria.House.Erp.ErpControl.SelectMultiple.ErpSelectMultipleContainer();
            this.customer_panel_Status = new System.Windows.Forms.Panel();
            this.customer_obg_CustomerStatus = new Evsaria.House.Erp.ErpControl.ErpOptionalButtonGroup();
            this.obut_CustomerStatus_Valid = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_CustomerStatus_OutsideDeals = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_CustomerStatus_InternalDeal = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_CustomerStatus_HoldOff = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.obut_CustomerStatus_Invalid = new Evsaria.House.Erp.ErpControl.ErpOptionalButton();
            this.panel_Save = new System.Windows.Forms.Panel();
            this.textBox_Content = new Evsaria.House.Erp.ErpControl.ErpSelfDescribingTextBox();
            this.button_Save = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.panel_Main.SuspendLayout();
            this.panel_House.SuspendLayout();
            this.house_obg_FollowUpType.SuspendLayout();
            this.house_panel_Select.SuspendLayout();
            this.house_panel_Status.SuspendLayout();
            this.house_obg_HouseStatus.SuspendLayout();
            this.panel_Customer.SuspendLayout();
            this.customer_obg_FollowUpType.SuspendLayout();
            this.customer_panel_Select.SuspendLayout();
            this.customer_panel_Status.SuspendLayout();
            this.customer_obg_CustomerStatus.SuspendLayout();
            this.panel_Save.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Main.BackColor = System.Drawing.Color.White;
            this.panel_Main.Controls.Add(this.panel_House);
            this.panel_Main.Controls.Add(this.panel_Customer);
            this.panel_Main.Controls.Add(this.panel_Save);
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Margin = new System.Windows.Forms.Padding(2);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(638, 204);
            this.panel_Main.TabIndex = 0;
            // 
            // panel_House
            // 
            this.panel_House.Controls.Add(this.house_obg_FollowUpType);
            this.panel_House.Controls.Add(this.house_panel_Select);
            this.panel_House.Controls.Add(this.house_panel_Status);
            this.panel_House.Location = new System.Drawing.Point(1, 82);
            this.panel_House.Margin = new System.Windows.Forms.Padding(2);
            this.panel_House.Name = "panel_House";
            this.panel_House.Size = new System.Drawing.Size(632, 66);
            this.panel_House.TabIndex = 118;
            // 
            // house_obg_FollowUpType
            // 
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_FieldView);
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_Clinch);
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_Bargain);
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_TakeLook);
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_Reserve);
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_FaceToFace);
            this.house_obg_FollowUpType.Controls.Add(this.house_obut_FollowUpType_TelTCommunication);
            this.house_obg_FollowUpType.DD_Color = System.Drawing.Color.OrangeRed;
            this.house_obg_FollowUpType.DD_IsMultiple = false;
            this.house_obg_FollowUpType.DD_IsMustSelect = true;
            this.house_obg_FollowUpType.DD_LayoutInterval = 6;
            this.house_obg_FollowUpType.Location = new System.Drawing.Point(2, 6);
            this.house_obg_FollowUpType.Margin = new System.Windows.Forms.Padding(2);
            this.house_obg_FollowUpType.Name = "house_obg_FollowUpType";
            this.house_obg_FollowUpType.Size = new System.Drawing.Size(346, 24);
            this.house_obg_FollowUpType.TabIndex = 0;
            // 
            // house_obut_FollowUpType_FieldView
            // 
            this.house_obut_FollowUpType_FieldView.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_FieldView.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_FieldView.DD_Value = "FieldView";
            this.house_obut_FollowUpType_FieldView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.house_obut_FollowUpType_FieldView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_FieldView.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_FieldView.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_FieldView.Location = new System.Drawing.Point(0, 0);
            this.house_obut_FollowUpType_FieldView.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_FieldView.Name = "house_obut_FollowUpType_FieldView";
            this.house_obut_FollowUpType_FieldView.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_FieldView.TabIndex = 1;
            this.house_obut_FollowUpType_FieldView.Text = "实堪";
            this.house_obut_FollowUpType_FieldView.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_FieldView.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_obut_FollowUpType_Clinch
            // 
            this.house_obut_FollowUpType_Clinch.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_Clinch.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_Clinch.DD_Value = "Clinch";
            this.house_obut_FollowUpType_Clinch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.house_obut_FollowUpType_Clinch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_Clinch.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_Clinch.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_Clinch.Location = new System.Drawing.Point(306, 0);
            this.house_obut_FollowUpType_Clinch.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_Clinch.Name = "house_obut_FollowUpType_Clinch";
            this.house_obut_FollowUpType_Clinch.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_Clinch.TabIndex = 7;
            this.house_obut_FollowUpType_Clinch.Text = "成交";
            this.house_obut_FollowUpType_Clinch.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_Clinch.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_obut_FollowUpType_Bargain
            // 
            this.house_obut_FollowUpType_Bargain.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_Bargain.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_Bargain.DD_Value = "Bargain";
            this.house_obut_FollowUpType_Bargain.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.house_obut_FollowUpType_Bargain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_Bargain.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_Bargain.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_Bargain.Location = new System.Drawing.Point(255, 0);
            this.house_obut_FollowUpType_Bargain.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_Bargain.Name = "house_obut_FollowUpType_Bargain";
            this.house_obut_FollowUpType_Bargain.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_Bargain.TabIndex = 6;
            this.house_obut_FollowUpType_Bargain.Text = "约谈";
            this.house_obut_FollowUpType_Bargain.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_Bargain.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_obut_FollowUpType_TakeLook
            // 
            this.house_obut_FollowUpType_TakeLook.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_TakeLook.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_TakeLook.DD_Value = "TakeLook";
            this.house_obut_FollowUpType_TakeLook.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.house_obut_FollowUpType_TakeLook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_TakeLook.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_TakeLook.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_TakeLook.Location = new System.Drawing.Point(204, 0);
            this.house_obut_FollowUpType_TakeLook.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_TakeLook.Name = "house_obut_FollowUpType_TakeLook";
            this.house_obut_FollowUpType_TakeLook.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_TakeLook.TabIndex = 5;
            this.house_obut_FollowUpType_TakeLook.Text = "带看";
            this.house_obut_FollowUpType_TakeLook.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_TakeLook.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_obut_FollowUpType_Reserve
            // 
            this.house_obut_FollowUpType_Reserve.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_Reserve.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_Reserve.DD_Value = "Reserve";
            this.house_obut_FollowUpType_Reserve.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.house_obut_FollowUpType_Reserve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_Reserve.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_Reserve.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_Reserve.Location = new System.Drawing.Point(153, 0);
            this.house_obut_FollowUpType_Reserve.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_Reserve.Name = "house_obut_FollowUpType_Reserve";
            this.house_obut_FollowUpType_Reserve.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_Reserve.TabIndex = 4;
            this.house_obut_FollowUpType_Reserve.Text = "约看";
            this.house_obut_FollowUpType_Reserve.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_Reserve.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_obut_FollowUpType_FaceToFace
            // 
            this.house_obut_FollowUpType_FaceToFace.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_FaceToFace.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_FaceToFace.DD_Value = "FaceToFace";
            this.house_obut_FollowUpType_FaceToFace.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.house_obut_FollowUpType_FaceToFace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_FaceToFace.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_FaceToFace.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_FaceToFace.Location = new System.Drawing.Point(102, 0);
            this.house_obut_FollowUpType_FaceToFace.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_FaceToFace.Name = "house_obut_FollowUpType_FaceToFace";
            this.house_obut_FollowUpType_FaceToFace.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_FaceToFace.TabIndex = 3;
            this.house_obut_FollowUpType_FaceToFace.Text = "面谈";
            this.house_obut_FollowUpType_FaceToFace.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_FaceToFace.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_obut_FollowUpType_TelTCommunication
            // 
            this.house_obut_FollowUpType_TelTCommunication.BackColor = System.Drawing.Color.White;
            this.house_obut_FollowUpType_TelTCommunication.DD_IsDefault = true;
            this.house_obut_FollowUpType_TelTCommunication.DD_IsMultiple_OnlyItem = false;
            this.house_obut_FollowUpType_TelTCommunication.DD_Value = "TelTCommunication";
            this.house_obut_FollowUpType_TelTCommunication.FlatAppearance.BorderColor = System.Drawing.Color.OrangeRed;
            this.house_obut_FollowUpType_TelTCommunication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.house_obut_FollowUpType_TelTCommunication.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.house_obut_FollowUpType_TelTCommunication.ForeColor = System.Drawing.Color.Black;
            this.house_obut_FollowUpType_TelTCommunication.Location = new System.Drawing.Point(51, 0);
            this.house_obut_FollowUpType_TelTCommunication.Margin = new System.Windows.Forms.Padding(2);
            this.house_obut_FollowUpType_TelTCommunication.Name = "house_obut_FollowUpType_TelTCommunication";
            this.house_obut_FollowUpType_TelTCommunication.Size = new System.Drawing.Size(45, 22);
            this.house_obut_FollowUpType_TelTCommunication.TabIndex = 2;
            this.house_obut_FollowUpType_TelTCommunication.Text = "去电";
            this.house_obut_FollowUpType_TelTCommunication.UseVisualStyleBackColor = false;
            this.house_obut_FollowUpType_TelTCommunication.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // house_panel_Select
            // 
            this.house_panel_Select.Controls.Add(this.smc_selectCustomer);
            this.house_panel_Select.Location = new System.Drawing.Point(16, 38);
            this.house_panel_Select.Margin = new System.Windows.Forms.Padding(2);
            this.house_panel_Select.Name = "house_panel_Select";
            this.house_panel_Select.Size = new System.Drawing.Size(526, 26);
            this.house_panel_Select.TabIndex = 115;
            this.house_panel_Select.Visible = false;
            this.house_panel_Select.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_select_Paint);
            // 
            // smc_selectCustomer
            // 
            this.smc_selectCustomer.DD_LayoutInterval = 5;
            this.smc_selectCustomer.DD_Linklabel_Text = "选择客源";
            this.smc_selectCustomer.Location = new System.Drawing.Point(3, 2);
            this.smc_selectCustomer.Name = "smc_selectCustomer";
            this.smc_selectCustomer.Size = new System.Drawing.Size(520, 24);
            this.smc_selectCustomer.TabIndex = 119;
            // 
            // house_panel_Status
            // 
            this.house_panel_Status.Controls.Add(this.house_obg_HouseStatus);
            this.house_panel_Status.Location = new System.Drawing.Point(355, 1);
            this.house_panel_Status.Margin = new System.Windows.Forms.Padding(2);
            this.house_panel_Status.Name = "house_panel_Status";
            this.house_panel_Status.Size = new System.Drawing.Size(273, 32);
            this.house_panel_Status.TabIndex = 2;
            this.house_panel_Status.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Status_Paint);
            // 
            // house_obg_HouseStatus
            // 
            this.house_obg_HouseStatus.Controls.Add(this.obut_HouseStatus_Valid);
            this.house_obg_HouseStatus.Controls.Add(this.obut_HouseStatus_OutsideDeals);
            this.house_obg_HouseStatus.Controls.Add(this.obut_HouseStatus_InternalDeal);
            this.house_obg_HouseStatus.Controls.Add(this.obut_HouseStatus_HoldOff);
            this.house_obg_HouseStatus.Controls.Add(this.obut_HouserStatus_Invalid);
            this.house_obg_HouseStatus.DD_Color = System.Drawing.Color.OrangeRed;
            this.house_obg_HouseStatus.DD_IsMultiple = false;
            this.house_obg_HouseStatus.DD_IsMustSelect = true;
            this.house_obg_HouseStatus.DD_LayoutInterval = 0;
            this.house_obg_HouseStatus.Location = new System.Drawing.Point(6, 5);
            this.house_obg_HouseStatus.Margin = new System.Windows.Forms.Padding(2);
            this.house_obg_HouseStatus.Name = "house_obg_HouseStatus";
            this.house_obg_HouseStatus.Size = new System.Drawing.Size(261, 24);
            this.house_obg_HouseStatus.TabIndex = 1;
            // 
            // obut_HouseStatus_Valid
            // 
            this.obut_HouseStatus_Valid.BackColor = System.Drawing.Color.White;
            this.obut_HouseStatus_Valid.DD_IsMultiple_OnlyItem = false;
            this.obut_HouseStatus_Valid.DD_Value = "Valid";
            this.obut_HouseStatus_Valid.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_HouseStatus_Valid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_HouseStatus_Valid.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_HouseStatus_Valid.ForeColor = System.Drawing.Color.Black;
            this.obut_HouseStatus_Valid.Location = new System.Drawing.Point(213, 0);
            this.obut_HouseStatus_Valid.Margin = new System.Windows.Forms.Padding(2);
            this.obut_HouseStatus_Valid.Name = "obut_HouseStatus_Valid";
            this.obut_HouseStatus_Valid.Size = new System.Drawing.Size(45, 22);
            this.obut_HouseStatus_Valid.TabIndex = 4;
            this.obut_HouseStatus_Valid.Text = "有效";
            this.obut_HouseStatus_Valid.UseVisualStyleBackColor = false;
            // 
            // obut_HouseStatus_OutsideDeals
            // 
            this.obut_HouseStatus_OutsideDeals.BackColor = System.Drawing.Color.White;
            this.obut_HouseStatus_OutsideDeals.DD_IsMultiple_OnlyItem = false;
            this.obut_HouseStatus_OutsideDeals.DD_Value = "OutsideDeals";
            this.obut_HouseStatus_OutsideDeals.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_HouseStatus_OutsideDeals.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_HouseStatus_OutsideDeals.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_HouseStatus_OutsideDeals.ForeColor = System.Drawing.Color.Black;
            this.obut_HouseStatus_OutsideDeals.Location = new System.Drawing.Point(156, 0);
            this.obut_HouseStatus_OutsideDeals.Margin = new System.Windows.Forms.Padding(2);
            this.obut_HouseStatus_OutsideDeals.Name = "obut_HouseStatus_OutsideDeals";
            this.obut_HouseStatus_OutsideDeals.Size = new System.Drawing.Size(52, 22);
            this.obut_HouseStatus_OutsideDeals.TabIndex = 3;
            this.obut_HouseStatus_OutsideDeals.Text = "外成交";
            this.obut_HouseStatus_OutsideDeals.UseVisualStyleBackColor = false;
            // 
            // obut_HouseStatus_InternalDeal
            // 
            this.obut_HouseStatus_InternalDeal.BackColor = System.Drawing.Color.White;
            this.obut_HouseStatus_InternalDeal.DD_IsMultiple_OnlyItem = false;
            this.obut_HouseStatus_InternalDeal.DD_Value = "InternalDeal";
            this.obut_HouseStatus_InternalDeal.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_HouseStatus_InternalDeal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_HouseStatus_InternalDeal.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_HouseStatus_InternalDeal.ForeColor = System.Drawing.Color.Black;
            this.obut_HouseStatus_InternalDeal.Location = new System.Drawing.Point(99, 0);
            this.obut_HouseStatus_InternalDeal.Margin = new System.Windows.Forms.Padding(2);
            this.obut_HouseStatus_InternalDeal.Name = "obut_HouseStatus_InternalDeal";
            this.obut_HouseStatus_InternalDeal.Size = new System.Drawing.Size(52, 22);
            this.obut_HouseStatus_InternalDeal.TabIndex = 2;
            this.obut_HouseStatus_InternalDeal.Text = "内成交";
            this.obut_HouseStatus_InternalDeal.UseVisualStyleBackColor = false;
            // 
            // obut_HouseStatus_HoldOff
            // 
            this.obut_HouseStatus_HoldOff.BackColor = System.Drawing.Color.White;
            this.obut_HouseStatus_HoldOff.DD_IsMultiple_OnlyItem = false;
            this.obut_HouseStatus_HoldOff.DD_Value = "HoldOff";
            this.obut_HouseStatus_HoldOff.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_HouseStatus_HoldOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_HouseStatus_HoldOff.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_HouseStatus_HoldOff.ForeColor = System.Drawing.Color.Black;
            this.obut_HouseStatus_HoldOff.Location = new System.Drawing.Point(50, 0);
            this.obut_HouseStatus_HoldOff.Margin = new System.Windows.Forms.Padding(2);
            this.obut_HouseStatus_HoldOff.Name = "obut_HouseStatus_HoldOff";
            this.obut_HouseStatus_HoldOff.Size = new System.Drawing.Size(45, 22);
            this.obut_HouseStatus_HoldOff.TabIndex = 1;
            this.obut_HouseStatus_HoldOff.Text = "暂缓";
            this.obut_HouseStatus_HoldOff.UseVisualStyleBackColor = false;
            // 
            // obut_HouserStatus_Invalid
            // 
            this.obut_HouserStatus_Invalid.BackColor = System.Drawing.Color.White;
            this.obut_HouserStatus_Invalid.DD_IsMultiple_OnlyItem = false;
            this.obut_HouserStatus_Invalid.DD_Value = "Invalid";
            this.obut_HouserStatus_Invalid.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_HouserStatus_Invalid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_HouserStatus_Invalid.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_HouserStatus_Invalid.ForeColor = System.Drawing.Color.Black;
            this.obut_HouserStatus_Invalid.Location = new System.Drawing.Point(0, 0);
            this.obut_HouserStatus_Invalid.Margin = new System.Windows.Forms.Padding(2);
            this.obut_HouserStatus_Invalid.Name = "obut_HouserStatus_Invalid";
            this.obut_HouserStatus_Invalid.Size = new System.Drawing.Size(45, 22);
            this.obut_HouserStatus_Invalid.TabIndex = 0;
            this.obut_HouserStatus_Invalid.Text = "无效";
            this.obut_HouserStatus_Invalid.UseVisualStyleBackColor = false;
            // 
            // panel_Customer
            // 
            this.panel_Customer.Controls.Add(this.customer_obg_FollowUpType);
            this.panel_Customer.Controls.Add(this.customer_panel_Select);
            this.panel_Customer.Controls.Add(this.customer_panel_Status);
            this.panel_Customer.Location = new System.Drawing.Point(1, 1);
            this.panel_Customer.Margin = new System.Windows.Forms.Padding(2);
            this.panel_Customer.Name = "panel_Customer";
            this.panel_Customer.Size = new System.Drawing.Size(632, 66);
            this.panel_Customer.TabIndex = 117;
            // 
            // customer_obg_FollowUpType
            // 
            this.customer_obg_FollowUpType.Controls.Add(this.obut_FollowUpType_Clinch);
            this.customer_obg_FollowUpType.Controls.Add(this.obut_FollowUpType_Bargain);
            this.customer_obg_FollowUpType.Controls.Add(this.obut_FollowUpType_TakeLook);
            this.customer_obg_FollowUpType.Controls.Add(this.obut_FollowUpType_Reserve);
            this.customer_obg_FollowUpType.Controls.Add(this.obut_FollowUpType_FaceToFace);
            this.customer_obg_FollowUpType.Controls.Add(this.obut_FollowUpType_TelTCommunication);
            this.customer_obg_FollowUpType.DD_Color = System.Drawing.Color.OrangeRed;
            this.customer_obg_FollowUpType.DD_IsMultiple = false;
            this.customer_obg_FollowUpType.DD_IsMustSelect = true;
            this.customer_obg_FollowUpType.DD_LayoutInterval = 6;
            this.customer_obg_FollowUpType.Location = new System.Drawing.Point(2, 6);
            this.customer_obg_FollowUpType.Margin = new System.Windows.Forms.Padding(2);
            this.customer_obg_FollowUpType.Name = "customer_obg_FollowUpType";
            this.customer_obg_FollowUpType.Size = new System.Drawing.Size(297, 24);
            this.customer_obg_FollowUpType.TabIndex = 0;
            // 
            // obut_FollowUpType_Clinch
            // 
            this.obut_FollowUpType_Clinch.BackColor = System.Drawing.Color.White;
            this.obut_FollowUpType_Clinch.DD_IsMultiple_OnlyItem = false;
            this.obut_FollowUpType_Clinch.DD_Value = "Clinch";
            this.obut_FollowUpType_Clinch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_FollowUpType_Clinch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_FollowUpType_Clinch.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_FollowUpType_Clinch.ForeColor = System.Drawing.Color.Black;
            this.obut_FollowUpType_Clinch.Location = new System.Drawing.Point(255, 0);
            this.obut_FollowUpType_Clinch.Margin = new System.Windows.Forms.Padding(2);
            this.obut_FollowUpType_Clinch.Name = "obut_FollowUpType_Clinch";
            this.obut_FollowUpType_Clinch.Size = new System.Drawing.Size(45, 22);
            this.obut_FollowUpType_Clinch.TabIndex = 6;
            this.obut_FollowUpType_Clinch.Text = "成交";
            this.obut_FollowUpType_Clinch.UseVisualStyleBackColor = false;
            this.obut_FollowUpType_Clinch.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // obut_FollowUpType_Bargain
            // 
            this.obut_FollowUpType_Bargain.BackColor = System.Drawing.Color.White;
            this.obut_FollowUpType_Bargain.DD_IsMultiple_OnlyItem = false;
            this.obut_FollowUpType_Bargain.DD_Value = "Bargain";
            this.obut_FollowUpType_Bargain.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_FollowUpType_Bargain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_FollowUpType_Bargain.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_FollowUpType_Bargain.ForeColor = System.Drawing.Color.Black;
            this.obut_FollowUpType_Bargain.Location = new System.Drawing.Point(204, 0);
            this.obut_FollowUpType_Bargain.Margin = new System.Windows.Forms.Padding(2);
            this.obut_FollowUpType_Bargain.Name = "obut_FollowUpType_Bargain";
            this.obut_FollowUpType_Bargain.Size = new System.Drawing.Size(45, 22);
            this.obut_FollowUpType_Bargain.TabIndex = 5;
            this.obut_FollowUpType_Bargain.Text = "约谈";
            this.obut_FollowUpType_Bargain.UseVisualStyleBackColor = false;
            this.obut_FollowUpType_Bargain.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // obut_FollowUpType_TakeLook
            // 
            this.obut_FollowUpType_TakeLook.BackColor = System.Drawing.Color.White;
            this.obut_FollowUpType_TakeLook.DD_IsMultiple_OnlyItem = false;
            this.obut_FollowUpType_TakeLook.DD_Value = "TakeLook";
            this.obut_FollowUpType_TakeLook.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_FollowUpType_TakeLook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_FollowUpType_TakeLook.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_FollowUpType_TakeLook.ForeColor = System.Drawing.Color.Black;
            this.obut_FollowUpType_TakeLook.Location = new System.Drawing.Point(153, 0);
            this.obut_FollowUpType_TakeLook.Margin = new System.Windows.Forms.Padding(2);
            this.obut_FollowUpType_TakeLook.Name = "obut_FollowUpType_TakeLook";
            this.obut_FollowUpType_TakeLook.Size = new System.Drawing.Size(45, 22);
            this.obut_FollowUpType_TakeLook.TabIndex = 4;
            this.obut_FollowUpType_TakeLook.Text = "带看";
            this.obut_FollowUpType_TakeLook.UseVisualStyleBackColor = false;
            this.obut_FollowUpType_TakeLook.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // obut_FollowUpType_Reserve
            // 
            this.obut_FollowUpType_Reserve.BackColor = System.Drawing.Color.White;
            this.obut_FollowUpType_Reserve.DD_IsMultiple_OnlyItem = false;
            this.obut_FollowUpType_Reserve.DD_Value = "Reserve";
            this.obut_FollowUpType_Reserve.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_FollowUpType_Reserve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_FollowUpType_Reserve.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_FollowUpType_Reserve.ForeColor = System.Drawing.Color.Black;
            this.obut_FollowUpType_Reserve.Location = new System.Drawing.Point(102, 0);
            this.obut_FollowUpType_Reserve.Margin = new System.Windows.Forms.Padding(2);
            this.obut_FollowUpType_Reserve.Name = "obut_FollowUpType_Reserve";
            this.obut_FollowUpType_Reserve.Size = new System.Drawing.Size(45, 22);
            this.obut_FollowUpType_Reserve.TabIndex = 3;
            this.obut_FollowUpType_Reserve.Text = "约看";
            this.obut_FollowUpType_Reserve.UseVisualStyleBackColor = false;
            this.obut_FollowUpType_Reserve.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // obut_FollowUpType_FaceToFace
            // 
            this.obut_FollowUpType_FaceToFace.BackColor = System.Drawing.Color.White;
            this.obut_FollowUpType_FaceToFace.DD_IsMultiple_OnlyItem = false;
            this.obut_FollowUpType_FaceToFace.DD_Value = "FaceToFace";
            this.obut_FollowUpType_FaceToFace.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_FollowUpType_FaceToFace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_FollowUpType_FaceToFace.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_FollowUpType_FaceToFace.ForeColor = System.Drawing.Color.Black;
            this.obut_FollowUpType_FaceToFace.Location = new System.Drawing.Point(51, 0);
            this.obut_FollowUpType_FaceToFace.Margin = new System.Windows.Forms.Padding(2);
            this.obut_FollowUpType_FaceToFace.Name = "obut_FollowUpType_FaceToFace";
            this.obut_FollowUpType_FaceToFace.Size = new System.Drawing.Size(45, 22);
            this.obut_FollowUpType_FaceToFace.TabIndex = 2;
            this.obut_FollowUpType_FaceToFace.Text = "面谈";
            this.obut_FollowUpType_FaceToFace.UseVisualStyleBackColor = false;
            this.obut_FollowUpType_FaceToFace.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // obut_FollowUpType_TelTCommunication
            // 
            this.obut_FollowUpType_TelTCommunication.BackColor = System.Drawing.Color.White;
            this.obut_FollowUpType_TelTCommunication.DD_IsDefault = true;
            this.obut_FollowUpType_TelTCommunication.DD_IsMultiple_OnlyItem = false;
            this.obut_FollowUpType_TelTCommunication.DD_Value = "TelTCommunication";
            this.obut_FollowUpType_TelTCommunication.FlatAppearance.BorderColor = System.Drawing.Color.OrangeRed;
            this.obut_FollowUpType_TelTCommunication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_FollowUpType_TelTCommunication.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_FollowUpType_TelTCommunication.ForeColor = System.Drawing.Color.Black;
            this.obut_FollowUpType_TelTCommunication.Location = new System.Drawing.Point(0, 0);
            this.obut_FollowUpType_TelTCommunication.Margin = new System.Windows.Forms.Padding(2);
            this.obut_FollowUpType_TelTCommunication.Name = "obut_FollowUpType_TelTCommunication";
            this.obut_FollowUpType_TelTCommunication.Size = new System.Drawing.Size(45, 22);
            this.obut_FollowUpType_TelTCommunication.TabIndex = 1;
            this.obut_FollowUpType_TelTCommunication.Text = "去电";
            this.obut_FollowUpType_TelTCommunication.UseVisualStyleBackColor = false;
            this.obut_FollowUpType_TelTCommunication.Click += new System.EventHandler(this.obut_FollowUpType_Click);
            // 
            // customer_panel_Select
            // 
            this.customer_panel_Select.Controls.Add(this.smc_selectHouse);
            this.customer_panel_Select.Location = new System.Drawing.Point(16, 38);
            this.customer_panel_Select.Margin = new System.Windows.Forms.Padding(2);
            this.customer_panel_Select.Name = "customer_panel_Select";
            this.customer_panel_Select.Size = new System.Drawing.Size(526, 26);
            this.customer_panel_Select.TabIndex = 115;
            this.customer_panel_Select.Visible = false;
            this.customer_panel_Select.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_select_Paint);
            // 
            // smc_selectHouse
            // 
            this.smc_selectHouse.DD_LayoutInterval = 5;
            this.smc_selectHouse.DD_Linklabel_Text = "选择房源";
            this.smc_selectHouse.Location = new System.Drawing.Point(3, 2);
            this.smc_selectHouse.Name = "smc_selectHouse";
            this.smc_selectHouse.Size = new System.Drawing.Size(520, 24);
            this.smc_selectHouse.TabIndex = 65;
            // 
            // customer_panel_Status
            // 
            this.customer_panel_Status.Controls.Add(this.customer_obg_CustomerStatus);
            this.customer_panel_Status.Location = new System.Drawing.Point(304, 1);
            this.customer_panel_Status.Margin = new System.Windows.Forms.Padding(2);
            this.customer_panel_Status.Name = "customer_panel_Status";
            this.customer_panel_Status.Size = new System.Drawing.Size(273, 32);
            this.customer_panel_Status.TabIndex = 2;
            this.customer_panel_Status.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Status_Paint);
            // 
            // customer_obg_CustomerStatus
            // 
            this.customer_obg_CustomerStatus.Controls.Add(this.obut_CustomerStatus_Valid);
            this.customer_obg_CustomerStatus.Controls.Add(this.obut_CustomerStatus_OutsideDeals);
            this.customer_obg_CustomerStatus.Controls.Add(this.obut_CustomerStatus_InternalDeal);
            this.customer_obg_CustomerStatus.Controls.Add(this.obut_CustomerStatus_HoldOff);
            this.customer_obg_CustomerStatus.Controls.Add(this.obut_CustomerStatus_Invalid);
            this.customer_obg_CustomerStatus.DD_Color = System.Drawing.Color.OrangeRed;
            this.customer_obg_CustomerStatus.DD_IsMultiple = false;
            this.customer_obg_CustomerStatus.DD_IsMustSelect = true;
            this.customer_obg_CustomerStatus.DD_LayoutInterval = 0;
            this.customer_obg_CustomerStatus.Location = new System.Drawing.Point(6, 5);
            this.customer_obg_CustomerStatus.Margin = new System.Windows.Forms.Padding(2);
            this.customer_obg_CustomerStatus.Name = "customer_obg_CustomerStatus";
            this.customer_obg_CustomerStatus.Size = new System.Drawing.Size(261, 24);
            this.customer_obg_CustomerStatus.TabIndex = 1;
            // 
            // obut_CustomerStatus_Valid
            // 
            this.obut_CustomerStatus_Valid.BackColor = System.Drawing.Color.White;
            this.obut_CustomerStatus_Valid.DD_IsMultiple_OnlyItem = false;
            this.obut_CustomerStatus_Valid.DD_Value = "Valid";
            this.obut_CustomerStatus_Valid.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_CustomerStatus_Valid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_CustomerStatus_Valid.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_CustomerStatus_Valid.ForeColor = System.Drawing.Color.Black;
            this.obut_CustomerStatus_Valid.Location = new System.Drawing.Point(213, 0);
            this.obut_CustomerStatus_Valid.Margin = new System.Windows.Forms.Padding(2);
            this.obut_CustomerStatus_Valid.Name = "obut_CustomerStatus_Valid";
            this.obut_CustomerStatus_Valid.Size = new System.Drawing.Size(45, 22);
            this.obut_CustomerStatus_Valid.TabIndex = 4;
            this.obut_CustomerStatus_Valid.Text = "有效";
            this.obut_CustomerStatus_Valid.UseVisualStyleBackColor = false;
            // 
            // obut_CustomerStatus_OutsideDeals
            // 
            this.obut_CustomerStatus_OutsideDeals.BackColor = System.Drawing.Color.White;
            this.obut_CustomerStatus_OutsideDeals.DD_IsMultiple_OnlyItem = false;
            this.obut_CustomerStatus_OutsideDeals.DD_Value = "OutsideDeals";
            this.obut_CustomerStatus_OutsideDeals.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_CustomerStatus_OutsideDeals.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_CustomerStatus_OutsideDeals.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_CustomerStatus_OutsideDeals.ForeColor = System.Drawing.Color.Black;
            this.obut_CustomerStatus_OutsideDeals.Location = new System.Drawing.Point(156, 0);
            this.obut_CustomerStatus_OutsideDeals.Margin = new System.Windows.Forms.Padding(2);
            this.obut_CustomerStatus_OutsideDeals.Name = "obut_CustomerStatus_OutsideDeals";
            this.obut_CustomerStatus_OutsideDeals.Size = new System.Drawing.Size(52, 22);
            this.obut_CustomerStatus_OutsideDeals.TabIndex = 3;
            this.obut_CustomerStatus_OutsideDeals.Text = "外成交";
            this.obut_CustomerStatus_OutsideDeals.UseVisualStyleBackColor = false;
            // 
            // obut_CustomerStatus_InternalDeal
            // 
            this.obut_CustomerStatus_InternalDeal.BackColor = System.Drawing.Color.White;
            this.obut_CustomerStatus_InternalDeal.DD_IsMultiple_OnlyItem = false;
            this.obut_CustomerStatus_InternalDeal.DD_Value = "InternalDeal";
            this.obut_CustomerStatus_InternalDeal.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_CustomerStatus_InternalDeal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_CustomerStatus_InternalDeal.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_CustomerStatus_InternalDeal.ForeColor = System.Drawing.Color.Black;
            this.obut_CustomerStatus_InternalDeal.Location = new System.Drawing.Point(99, 0);
            this.obut_CustomerStatus_InternalDeal.Margin = new System.Windows.Forms.Padding(2);
            this.obut_CustomerStatus_InternalDeal.Name = "obut_CustomerStatus_InternalDeal";
            this.obut_CustomerStatus_InternalDeal.Size = new System.Drawing.Size(52, 22);
            this.obut_CustomerStatus_InternalDeal.TabIndex = 2;
            this.obut_CustomerStatus_InternalDeal.Text = "内成交";
            this.obut_CustomerStatus_InternalDeal.UseVisualStyleBackColor = false;
            // 
            // obut_CustomerStatus_HoldOff
            // 
            this.obut_CustomerStatus_HoldOff.BackColor = System.Drawing.Color.White;
            this.obut_CustomerStatus_HoldOff.DD_IsMultiple_OnlyItem = false;
            this.obut_CustomerStatus_HoldOff.DD_Value = "HoldOff";
            this.obut_CustomerStatus_HoldOff.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_CustomerStatus_HoldOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_CustomerStatus_HoldOff.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_CustomerStatus_HoldOff.ForeColor = System.Drawing.Color.Black;
            this.obut_CustomerStatus_HoldOff.Location = new System.Drawing.Point(50, 0);
            this.obut_CustomerStatus_HoldOff.Margin = new System.Windows.Forms.Padding(2);
            this.obut_CustomerStatus_HoldOff.Name = "obut_CustomerStatus_HoldOff";
            this.obut_CustomerStatus_HoldOff.Size = new System.Drawing.Size(45, 22);
            this.obut_CustomerStatus_HoldOff.TabIndex = 1;
            this.obut_CustomerStatus_HoldOff.Text = "暂缓";
            this.obut_CustomerStatus_HoldOff.UseVisualStyleBackColor = false;
            // 
            // obut_CustomerStatus_Invalid
            // 
            this.obut_CustomerStatus_Invalid.BackColor = System.Drawing.Color.White;
            this.obut_CustomerStatus_Invalid.DD_IsMultiple_OnlyItem = false;
            this.obut_CustomerStatus_Invalid.DD_Value = "Invalid";
            this.obut_CustomerStatus_Invalid.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.obut_CustomerStatus_Invalid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.obut_CustomerStatus_Invalid.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.obut_CustomerStatus_Invalid.ForeColor = System.Drawing.Color.Black;
            this.obut_CustomerStatus_Invalid.Location = new System.Drawing.Point(0, 0);
            this.obut_CustomerStatus_Invalid.Margin = new System.Windows.Forms.Padding(2);
            this.obut_CustomerStatus_Invalid.Name = "obut_CustomerStatus_Invalid";
            this.obut_CustomerStatus_Invalid.Size = new System.Drawing.Size(45, 22);
            this.obut_CustomerStatus_Invalid.TabIndex = 0;
            this.obut_CustomerStatus_Invalid.Text = "无效";
            this.obut_CustomerStatus_Invalid.UseVisualStyleBackColor = false;
            // 
            // panel_Save
            // 
            this.panel_Save.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Save.Controls.Add(this.textBox_Content);
            this.panel_Save.Controls.Add(this.button_Save);
            this.panel_Save.Location = new System.Drawing.Point(1, 164);
            this.panel_Save.Margin = new System.Windows.Forms.Padding(2);
            this.panel_Save.Name = "panel_Save";
            this.panel_Save.Size = new System.Drawing.Size(610, 36);
            this.panel_Save.TabIndex = 116;
            // 
            // textBox_Content
            // 
            this.textBox_Content.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Content.DD_Describing = "请输入跟进内容";
            this.textBox_Content.Location = new System.Drawing.Point(0, 1);
            this.textBox_Content.Multiline = true;
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.Size = new System.Drawing.Size(548, 33);
            this.textBox_Content.TabIndex = 3;
            // 
            // button_Save
            // 
            this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Save.ForeColor = System.Drawing.Color.White;
            this.button_Save.Location = new System.Drawing.Point(554, 2);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(54, 30);
            this.button_Save.TabIndex = 4;
            this.button_Save.Text = "保存\r\n";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // AddFollowUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 206);
            this.Controls.Add(this.panel_Main);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "AddFollowUpForm";
            this.Text = "AddFollowUpForm";
            this.panel_Main.ResumeLayout(false);
            this.panel_House.ResumeLayout(false);
            this.house_obg_FollowUpType.ResumeLayout(false);
            this.house_panel_Select.ResumeLayout(false);
            this.house_panel_Status.ResumeLayout(false);
            this.house_obg_HouseStatus.ResumeLayout(false);
            this.panel_Customer.ResumeLayout(false);
            this.customer_obg_FollowUpType.ResumeLayout(false);
            this.customer_panel_Select.ResumeLayout(false);
            this.customer_panel_Status.ResumeLayout(false);
            this.customer_obg_CustomerStatus.ResumeLayout(false);
            this.panel_Save.ResumeLayout(false);
            this.panel_Save.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ErpOptionalButton obut_CustomerStatus_Valid;
        private ErpOptionalButton obut_CustomerStatus_InternalDeal;
        private ErpOptionalButton obut_CustomerStatus_OutsideDeals;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.Panel customer_panel_Select;
        private System.Windows.Forms.Panel panel_Save;
        private ErpSelfDescribingTextBox textBox_Content;
        private ErpButton1 button_Save;
        private System.Windows.Forms.Panel customer_panel_Status;
        private ErpOptionalButtonGroup customer_obg_CustomerStatus;
        private ErpOptionalButton obut_CustomerStatus_HoldOff;
        private ErpOptionalButton obut_CustomerStatus_Invalid;
        private ErpOptionalButtonGroup customer_obg_FollowUpType;
        private ErpOptionalButton obut_FollowUpType_Clinch;
        private ErpOptionalButton obut_FollowUpType_Bargain;
        private ErpOptionalButton obut_FollowUpType_TakeLook;
        private ErpOptionalButton obut_FollowUpType_Reserve;
        private ErpOptionalButton obut_FollowUpType_FaceToFace;
        private ErpOptionalButton obut_FollowUpType_TelTCommunication;
        private System.Windows.Forms.Panel panel_Customer;
        private System.Windows.Forms.Panel panel_House;
        private ErpOptionalButtonGroup house_obg_FollowUpType;
        private ErpOptionalButton house_obut_FollowUpType_Clinch;
        private ErpOptionalButton house_obut_FollowUpType_Bargain;
        private ErpOptionalButton house_obut_FollowUpType_TakeLook;
        private ErpOptionalButton house_obut_FollowUpType_Reserve;
        private ErpOptionalButton house_obut_FollowUpType_FaceToFace;
        private ErpOptionalButton house_obut_FollowUpType_TelTCommunication;
        private System.Windows.Forms.Panel house_panel_Select;
        private System.Windows.Forms.Panel house_panel_Status;
        private ErpOptionalButtonGroup house_obg_HouseStatus;
        private ErpOptionalButton obut_HouseStatus_Valid;
        private ErpOptionalButton obut_HouseStatus_OutsideDeals;
        private ErpOptionalButton obut_HouseStatus_InternalDeal;
        private ErpOptionalButton obut_HouseStatus_HoldOff;
        private ErpOptionalButton obut_HouserStatus_Invalid;
        private ErpOptionalButton house_obut_FollowUpType_FieldView;
        private SelectMultiple.ErpSelectMultipleContainer smc_selectCustomer;
        private SelectMultiple.ErpSelectMultipleContainer smc_selectHouse;
    }
}
