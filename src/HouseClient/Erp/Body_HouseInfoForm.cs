using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.FollowUp;
using Evsaria.House.Erp.ErpControl;
using Evsaria.House.Erp.Ui;
using Evsaria.House.Erp.Ui.FollowUp;
using Partner.Common;
using PridaRel.Entity.Permission;

namespace HouseClient
{
    /// <summary>
    /// 门店房源:登记、查看修改和跟进。新房源超过门店存储上限时提示续费(PayAlertForm)
    /// </summary>
    public class Body_HouseInfoForm : DialogBaseForm
    {
        public enum HouseInfoFormMode
        {
            Add = 0,
            Update = 1,
        }

        public CompanyPageForm Root;
        public HouseInfoFormMode Mode;
        public CompanyHouseData HouseData;
        private int _houseId;
        private Panel panel_Info;
        private FollowUpForm _followUpForm;
        private Button button_Info;
        private Button button_FollowUp;
        private ComboBox cbox_DataType;
        private ComboBox cbox_SubType;
        private TextBox textBox_AreaName;
        private TextBox textBox_BuildingNO;
        private TextBox textBox_BuildingUnit;
        private TextBox textBox_BuildingDoorplate;
        private NumericUpDown num_Price;
        private NumericUpDown num_BuildArea;
        private NumericUpDown num_Room;
        private NumericUpDown num_Office;
        private NumericUpDown num_Toilet;
        private NumericUpDown num_Floor;
        private NumericUpDown num_FloorNum;
        private TextBox textBox_Customer;
        private TextBox textBox_CustomerTel;
        private ComboBox cbox_Source;
        private ComboBox cbox_Level;
        private ComboBox cbox_Status;
        private ComboBox cbox_PubPriv;
        private TextBox textBox_Title;
        private TextBox textBox_Content;
        private int _y = 8;

        private Body_HouseInfoForm(CompanyPageForm root, HouseInfoFormMode mode, int houseId)
        {
            this.Root = root;
            this.Mode = mode;
            this._houseId = houseId;
            this.Size = new Size(720, 640);
            this.StartPosition = FormStartPosition.CenterParent;
            this.label_Title.Text = mode == HouseInfoFormMode.Add ? "登记房源" : "房源 " + CompanyHouseData.CreateHouseSysNO(houseId);
            this.button_submit.Text = "保存";
            this.button_submit.Click += new EventHandler(button_Save_Click);

            Panel nav = new Panel() { Dock = DockStyle.Top, Height = 26 };
            this.button_Info = new Button() { Text = "房源信息", Location = new Point(0, 0), Size = new Size(90, 24) };
            this.button_FollowUp = new Button() { Text = "跟进", Location = new Point(89, 0), Size = new Size(90, 24), Visible = mode == HouseInfoFormMode.Update };
            this.button_Info.Click += delegate { ShowPart(false); };
            this.button_FollowUp.Click += delegate { ShowPart(true); };
            nav.Controls.Add(this.button_Info);
            nav.Controls.Add(this.button_FollowUp);
            this.panel_Info = new Panel() { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            this.panel_body.Controls.Add(this.panel_Info);
            this.panel_body.Controls.Add(nav);

            this.cbox_DataType = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbox_DataType.Items.AddRange(new object[] { "出售", "出租" });
            this.cbox_SubType = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbox_SubType.Items.AddRange(new object[] { "住宅", "别墅", "商铺", "写字楼" });
            Add("类型", this.cbox_DataType, this.cbox_SubType);
            this.textBox_AreaName = new TextBox();
            Add("小区", this.textBox_AreaName);
            this.textBox_BuildingNO = new TextBox() { Width = 80 };
            this.textBox_BuildingUnit = new TextBox() { Width = 80 };
            this.textBox_BuildingDoorplate = new TextBox() { Width = 80 };
            Add("栋/单元/门牌", this.textBox_BuildingNO, this.textBox_BuildingUnit, this.textBox_BuildingDoorplate);
            this.num_Price = Number(100000000);
            this.num_BuildArea = Number(100000);
            Add("价格/面积", this.num_Price, this.num_BuildArea);
            this.num_Room = Number(99);
            this.num_Office = Number(99);
            this.num_Toilet = Number(99);
            Add("室/厅/卫", this.num_Room, this.num_Office, this.num_Toilet);
            this.num_Floor = Number(999);
            this.num_FloorNum = Number(999);
            Add("楼层/总层", this.num_Floor, this.num_FloorNum);
            this.textBox_Customer = new TextBox() { Width = 120 };
            this.textBox_CustomerTel = new TextBox() { Width = 160 };
            Add("业主/电话", this.textBox_Customer, this.textBox_CustomerTel);
            this.cbox_Source = new ComboBox() { Width = 120 };
            ErpWinControlUtility.BindComboBoxByEnum<SourceEnum>(this.cbox_Source, false);
            this.cbox_Level = new ComboBox() { Width = 120 };
            ErpWinControlUtility.BindHouseLevel(this.cbox_Level, false);
            Add("来源/等级", this.cbox_Source, this.cbox_Level);
            this.cbox_Status = new ComboBox() { Width = 120 };
            ErpWinControlUtility.BindHouseStatus(this.cbox_Status, HouseDataType.Sell, false);
            this.cbox_PubPriv = new ComboBox() { Width = 120 };
            ErpWinControlUtility.BindPubPrivStatus(this.cbox_PubPriv, "盘", false);
            Add("状态/公私", this.cbox_Status, this.cbox_PubPriv);
            this.textBox_Title = new TextBox() { Width = 420 };
            Add("标题", this.textBox_Title);
            this.textBox_Content = new TextBox() { Width = 420, Height = 100, Multiline = true, ScrollBars = ScrollBars.Vertical };
            Add("描述", this.textBox_Content);
        }

        private static NumericUpDown Number(int max)
        {
            return new NumericUpDown() { Maximum = max, Width = 80, DecimalPlaces = max > 99 ? 1 : 0 };
        }

        private void Add(string text, params Control[] controls)
        {
            this.panel_Info.Controls.Add(new Label() { Text = text, AutoSize = true, Location = new Point(12, _y + 4) });
            int x = 110;
            int height = 22;
            foreach (Control c in controls)
            {
                if (controls.Length == 1 && c.Width < 200)
                {
                    c.Width = 260;
                }
                c.Location = new Point(x, _y);
                this.panel_Info.Controls.Add(c);
                x = c.Right + 8;
                height = Math.Max(height, c.Height);
            }
            _y += height + 8;
        }

        private void ShowPart(bool followUp)
        {
            ErpWinFormStyle.SetButtonSelectedStyle1_0(this.button_Info);
            ErpWinFormStyle.SetButtonSelectedStyle1_0(this.button_FollowUp);
            ErpWinFormStyle.SetButtonSelectedStyle1_1(followUp ? this.button_FollowUp : this.button_Info);
            this.button_submit.Visible = !followUp;
            if (followUp && this._followUpForm == null)
            {
                this._followUpForm = new FollowUpForm(Root, FollowUpSourceTypeEnum.House);
                this._followUpForm.SetHouseData(this.HouseData);
                this._followUpForm.MainPanel.Dock = DockStyle.Fill;
                this.panel_body.Controls.Add(this._followUpForm.MainPanel);
                this._followUpForm.MainPanel.BringToFront();
                this._followUpForm.LoadData();
            }
            this.panel_Info.Visible = !followUp;
            if (this._followUpForm != null)
            {
                this._followUpForm.MainPanel.Visible = followUp;
            }
        }

        /// <summary>
        /// 新房源:当前门店、当前用户、私盘;已有房源从服务器读取
        /// </summary>
        private void LoadData(HouseDataType dataType, bool followUp)
        {
            if (this.Mode == HouseInfoFormMode.Add)
            {
                this.HouseData = new CompanyHouseData();
                this.HouseData.HouseData.DataType = dataType;
                this.HouseData.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
                this.HouseData.StoreId = Root.CurrentCompanyUserInfo.UserRelation.StoreId;
                this.HouseData.HouseData.UserId = HouseGlobal.CurrentUser.UserId;
                this.HouseData.PubPrivStatus = PubPrivStatusEnum.Private;
                BindData();
                ShowPart(false);
                return;
            }
            CompanyHouseData data = null;
            Root.AsynCall(this, this.panel_body, () => data = ErpService.House_Get(Root.JoinCompanyInfo, this._houseId), () =>
            {
                if (data == null)
                {
                    ShowMessage("房源已经不存在.", this.button_submit);
                    this.button_submit.Enabled = false;
                    return;
                }
                this.HouseData = data;
                BindData();
                ShowPart(followUp);
            });
        }

        private void BindData()
        {
            HouseData h = this.HouseData.HouseData;
            this.cbox_DataType.SelectedIndex = h.DataType == HouseDataType.Rent ? 1 : 0;
            this.cbox_DataType.Enabled = this.Mode == HouseInfoFormMode.Add;
            this.cbox_SubType.SelectedIndex = h.SubType >= HouseDataSubType.House && (int)h.SubType <= 3 ? (int)h.SubType : 0;
            this.textBox_AreaName.Text = h.AreaName;
            this.textBox_BuildingNO.Text = this.HouseData.BuildingNO;
            this.textBox_BuildingUnit.Text = this.HouseData.BuildingUnit;
            this.textBox_BuildingDoorplate.Text = this.HouseData.BuildingDoorplate;
            this.num_Price.Value = (decimal)Math.Max(0, h.Price);
            this.num_BuildArea.Value = (decimal)Math.Max(0, h.BuildArea);
            this.num_Room.Value = Math.Max(0, h.HouseType.RoomCount);
            this.num_Office.Value = Math.Max(0, h.HouseType.OfficeCount);
            this.num_Toilet.Value = Math.Max(0, h.HouseType.ToiletCount);
            this.num_Floor.Value = Math.Max(0, h.HouseFloor.ProFloor);
            this.num_FloorNum.Value = Math.Max(0, h.HouseFloor.FloorNum);
            bool canRead = this.Mode == HouseInfoFormMode.Add || PermissionCheck.CompanyHouseData_HasReadLandlordLimit(this.HouseData, Root.CurrentCompanyUserInfo, Root.CurrentUserRole);
            bool canWriteLandlord = this.Mode == HouseInfoFormMode.Add || PermissionCheck.CompanyHouseData_HasWriteLandlordLimit(this.HouseData, Root.CurrentCompanyUserInfo, Root.CurrentUserRole);
            this.textBox_Customer.Text = canRead ? h.CustomerData.Customer : "***";
            this.textBox_CustomerTel.Text = canRead ? h.CustomerData.CustomerTel : "***";
            this.textBox_Customer.Enabled = canWriteLandlord;
            this.textBox_CustomerTel.Enabled = canWriteLandlord;
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Source, this.HouseData.Source.ToString());
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Level, this.HouseData.HouseLevel.ToString());
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Status, this.HouseData.HouseStatus.ToString());
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_PubPriv, this.HouseData.PubPrivStatus.ToString());
            this.textBox_Title.Text = h.Title;
            this.textBox_Content.Text = h.Content;
            this.button_submit.Enabled = PermissionCheck.CompanyHouseData_HasWriteLimit(this.HouseData, Root.CurrentCompanyUserInfo, Root.CurrentUserRole);
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            string areaName = this.textBox_AreaName.Text.Trim();
            if (areaName.Length == 0)
            {
                ShowMessageFocus("请输入: 小区", this.textBox_AreaName);
                return;
            }
            CompanyHouseData data = this.HouseData;
            HouseData h = data.HouseData;
            h.DataType = this.cbox_DataType.SelectedIndex == 1 ? HouseDataType.Rent : HouseDataType.Sell;
            h.SubType = (HouseDataSubType)this.cbox_SubType.SelectedIndex;
            h.AreaName = areaName;
            data.BuildingNO = this.textBox_BuildingNO.Text.Trim();
            data.BuildingUnit = this.textBox_BuildingUnit.Text.Trim();
            data.BuildingDoorplate = this.textBox_BuildingDoorplate.Text.Trim();
            h.Price = (float)this.num_Price.Value;
            if (h.DataType == HouseDataType.Rent)
            {
                data.RentPrice = h.Price;
            }
            else
            {
                data.SellPrice = h.Price;
            }
            h.BuildArea = (float)this.num_BuildArea.Value;
            h.HouseType.RoomCount = ErpWinControlUtility.GetInt(this.num_Room);
            h.HouseType.OfficeCount = ErpWinControlUtility.GetInt(this.num_Office);
            h.HouseType.ToiletCount = ErpWinControlUtility.GetInt(this.num_Toilet);
            h.HouseFloor.ProFloor = (int)this.num_Floor.Value;
            h.HouseFloor.FloorNum = (int)this.num_FloorNum.Value;
            if (this.textBox_Customer.Enabled)
            {
                h.CustomerData.Customer = this.textBox_Customer.Text.Trim();
                h.CustomerData.CustomerTel = this.textBox_CustomerTel.Text.Trim();
            }
            data.Source = ErpWinControlUtility.GetComboBoxValue<SourceEnum>(this.cbox_Source);
            data.HouseLevel = ErpWinControlUtility.GetHouseLevel(this.cbox_Level);
            data.HouseStatus = ErpWinControlUtility.GetHouseStatus(this.cbox_Status);
            data.PubPrivStatus = ErpWinControlUtility.GetPubPrivStatus(this.cbox_PubPriv);
            h.Title = this.textBox_Title.Text.Trim();
            h.Content = this.textBox_Content.Text.Trim();

            House_Update_Resp resp = null;
            Root.AsynCall(sender, this.panel_body, () => resp = ErpService.House_Update(Root.JoinCompanyInfo, data), () =>
            {
                ErpCodeEnum result = resp == null ? ErpCodeEnum.ServerError : resp.Result;
                if (result == ErpCodeEnum.OK)
                {
                    this.HouseData = resp.HouseData ?? data;
                    this.IsUpdate = true;
                    this.Close();
                }
                else if (result == ErpCodeEnum.ReachLimit)
                {
                    PayAlertForm.ShowAlert(Root);
                }
                else
                {
                    ShowMessage("保存失败:" + EnumText.Get<ErpCodeEnum>(result), sender);
                }
            });
        }

        private static void Show(CompanyPageForm root, HouseInfoFormMode mode, int houseId, HouseDataType dataType, bool followUp, HouseClient.Action<UpdateResultEnum, CompanyHouseData> updatedAction)
        {
            using (Body_HouseInfoForm form = new Body_HouseInfoForm(root, mode, houseId))
            {
                form.LoadData(dataType, followUp);
                form.ShowDialog();
                if (updatedAction == null)
                {
                    return;
                }
                if (form.IsUpdate)
                {
                    updatedAction(UpdateResultEnum.UpdateSuccess, form.HouseData);
                }
                else if (form._followUpForm != null && form._followUpForm._addFollowUpForm.IsUpdate)
                {
                    updatedAction(UpdateResultEnum.UpdateFollowUp, form.HouseData);
                }
            }
        }

        public static void ShowAdd(CompanyPageForm root, HouseClient.Action<UpdateResultEnum, CompanyHouseData> updatedAction, HouseDataType dataType)
        {
            Show(root, HouseInfoFormMode.Add, 0, dataType, false, updatedAction);
        }

        public static void ShowUpdate(CompanyPageForm root, int houseId, HouseClient.Action<UpdateResultEnum, CompanyHouseData> updatedAction)
        {
            Show(root, HouseInfoFormMode.Update, houseId, HouseDataType.Sell, false, updatedAction);
        }

        public static void ShowFollowUp(CompanyPageForm root, int houseId, HouseClient.Action<UpdateResultEnum, CompanyHouseData> updatedAction)
        {
            Show(root, HouseInfoFormMode.Update, houseId, HouseDataType.Sell, true, updatedAction);
        }
    }
}
