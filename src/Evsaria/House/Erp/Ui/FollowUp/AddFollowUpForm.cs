/*
 * Records a follow-up for either a customer or a house, chosen by the owning FollowUpForm's
 * SourceType. Init shows only the matching panel, selects the default follow-up type and clears
 * the status. Clicking a follow-up type updates the status group and shows or hides the
 * associated-item picker, then SetLayout recomputes heights and reports the new height to the
 * host. Saving reads the visible panel's selections and the content text into an ErpReqArgsV3,
 * calls ErpService.FollowUp_Add asynchronously, resets the form on OK, and finally sets IsUpdate
 * and raises AddOverHandler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using Evsaria.House.Erp.Common.Entity.FollowUp;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using HouseClient;
using WebInfoExtracter = HouseClient.WebInfoExtracter;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    public partial class AddFollowUpForm : ErpBaseForm
    {
        /// <summary>
        /// Gives the host access to the root panel so it can place this form's content inside its
        /// own layout.
        /// </summary>
        public Panel Panel_Main 
        {
            get { return panel_Main; }
        }

        /// <summary>
        /// Owning follow-up form passed to the constructor; inside this class the name Parent
        /// resolves to this field rather than to the control's container.
        /// </summary>
        private FollowUpForm Parent = null;
        /// <summary>
        /// 跟进内容是否被修改过
        /// </summary>
        public bool IsUpdate = false;

        /// <summary>
        /// 当新增跟进成功添加时触发
        /// </summary>
        public HouseClient.Action AddOverHandler;

        /// <summary>
        /// Called by SetLayout with panel_Main's new height; it has no null check, so it must be
        /// assigned before Init or any follow-up type click.
        /// </summary>
        public HeightChangedDelegate HeightChangedHandler;

        /// <summary>
        /// The Parent field is read by Init, the click handlers and Save, so the form is only
        /// usable once it is set here.
        /// </summary>
        public AddFollowUpForm(FollowUpForm parent)
        {
            InitializeComponent();

            this.Parent = parent;
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        public void Init()
        {
            // Both source panels are hidden and moved to the top-left, so only the one
            // Customer_Init or House_Init shows again is visible and it takes the top position.
            this.panel_Customer.Visible = false;
            this.panel_Customer.Location = new Point(0, 0);
            this.panel_House.Visible = false;
            this.panel_House.Location = new Point(0, 0);
            this.textBox_Content.Text = string.Empty;
            // The save button's size is set here on every reset, overriding the designer's 54 by
            // 30.
            this.button_Save.Width = 50;
            this.button_Save.Height = 30;
            // For any SourceType other than Customer or House, both panels stay hidden and the
            // layout is built from panel_Save alone.
            if (Parent.SourceType == FollowUpSourceTypeEnum.Customer)
            {
                this.Customer_Init();
            }
            else if (Parent.SourceType == FollowUpSourceTypeEnum.House)
            {
                this.House_Init();
            }
            SetLayout();
        }

        /// <summary>
        /// 设置布局
        /// </summary>
        private void SetLayout()
        {
            if (Parent.SourceType == FollowUpSourceTypeEnum.Customer)
            {
                this.Customer_SetLayout();
            }
            else if (Parent.SourceType == FollowUpSourceTypeEnum.House)
            {
                this.House_SetLayout();
            }
            // panel_Main ends one pixel below panel_Save; with panel_Save at Y 37 and height 36
            // this gives 37 + 36 + 1 = 74.
            this.panel_Main.Height = this.panel_Save.Location.Y + this.panel_Save.Height + 1;
            HeightChangedHandler(this.panel_Main.Height);//使外部布局正常
        }

        /// <summary>
        /// Runs the source-specific toggle, which already lays out that panel, then SetLayout so
        /// panel_Main's height and the host follow the change.
        /// </summary>
        private void ShowSelect(bool isShow)
        {
            if (Parent.SourceType == FollowUpSourceTypeEnum.Customer)
            {
                this.Customer_ShowSelect(isShow);
            }
            else if (Parent.SourceType == FollowUpSourceTypeEnum.House)
            {
                this.House_ShowSelect(isShow);
            }
            SetLayout();
        }

        #region 事件

        private void panel_Status_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel solid border around whichever status panel raised the event, since
            // both status panels share this handler.
            ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle, ColorTranslator.FromHtml("#A6D8F9"), ButtonBorderStyle.Solid);
        }

        private void panel_select_Paint(object sender, PaintEventArgs e)
        {
            // Shared by both select panels, which are hidden by default and painted only while
            // shown.
            ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle, ColorTranslator.FromHtml("#EEF1F3"), ButtonBorderStyle.Solid);
        }

        private void obut_FollowUpType_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            FollowUpTypeEnum type = FollowUpTypeEnum.__UnKnown;
            if (this.Parent.SourceType == FollowUpSourceTypeEnum.Customer)
            {
                // The group is read after the click, so this is the type just picked; choosing
                // Clinch preselects InternalDeal as the status and any other type clears the
                // status.
                type = this.customer_obg_FollowUpType.DD_GetValueSingle<FollowUpTypeEnum>();
                if (type == FollowUpTypeEnum.Clinch)
                {
                    this.customer_obg_CustomerStatus.DD_SetGroupByStr(CustomerStatusEnum.InternalDeal.ToString());
                }
                else
                {
                    this.customer_obg_CustomerStatus.DD_SetAllUnSelected();
                }
            }
            else if (this.Parent.SourceType == FollowUpSourceTypeEnum.House)
            {
                type = this.house_obg_FollowUpType.DD_GetValueSingle<FollowUpTypeEnum>();
                if (type == FollowUpTypeEnum.Clinch)
                {
                    this.house_obg_HouseStatus.DD_SetGroupByStr(HouseStatusEnum.InternalDeal.ToString());
                }
                else
                {
                    this.house_obg_HouseStatus.DD_SetAllUnSelected();
                }
            }
            // The picker for linked houses or customers appears when the chosen type needs an
            // association or is Reserve, and is hidden for every other type.
            if (FollowUpInfo.IsNeedAssociated(type)//当选择关联类型
                || type == FollowUpTypeEnum.Reserve//约看
                )
            {
                ShowSelect(true);
            }
            else
            {
                ShowSelect(false);
            }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Content is validated only after the follow-up arguments are read, so an empty
                // text still focuses the box and shows a message before any request is built.
                string content = this.textBox_Content.Text;
                FollowUpTypeEnum followUpType = FollowUpTypeEnum.__UnKnown;
                CustomerStatusEnum customerStatus = CustomerStatusEnum.__UnKnown;
                Dictionary<int, string> houseDic = new Dictionary<int, string>();

                HouseStatusEnum houseStatus = HouseStatusEnum.__UnKnown;
                Dictionary<int, string> customerDic = new Dictionary<int, string>();

                int houseId = 0;
                int customerId = 0;

                string sourceInfo = string.Empty;
                if (this.Parent.SourceType == FollowUpSourceTypeEnum.Customer)
                {
                    // For a customer source the house id stays 0, the house status stays __UnKnown
                    // and the customer dictionary stays empty; the house branch mirrors this.
                    customerId = this.Parent.CustomerInfo.CustomerId;
                    sourceInfo = this.Parent.CustomerInfo.GetSimpleInfo1();
                    if (!TryCustomer_GetArgs(out followUpType, out customerStatus, out houseDic))
                        return;
                }
                else if (this.Parent.SourceType == FollowUpSourceTypeEnum.House)
                {
                    houseId = this.Parent.HouseData.HouseData.DbId;
                    // Builds the summary string for the house being followed up, despite the
                    // Customer_ prefix on the helper.
                    sourceInfo = Customer_GetHouseSimpleInfo(this.Parent.HouseData);
                    if (!TryHouse_GetArgs(out followUpType, out houseStatus, out customerDic))
                        return;
                }

                if (string.IsNullOrEmpty(content))
                {
                    this.textBox_Content.Focus();
                    ShowMessage("请输入: 跟进内容", this.textBox_Content);
                    return;
                }


                // Both sides' fields are always sent, and the side not in use carries its default
                // values.
                ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
                reqArgs.Set("SourceType", (int)this.Parent.SourceType);
                reqArgs.Set("CustomerId", customerId);
                reqArgs.Set("HouseId", houseId);
                reqArgs.Set("FollowUpType", (int)followUpType);
                reqArgs.Set("Content", content);
                reqArgs.Set("CustomerStatus", (int)customerStatus);
                reqArgs.Set("HouseDic", houseDic);
                reqArgs.Set("HouseStatus", (int)houseStatus);
                reqArgs.Set("CustomerDic", customerDic);
                reqArgs.Set("SourceInfo", sourceInfo);

                // Starts as ServerError so that, unless the service call assigns a result, the
                // completion step reports a failure.
                ErpCodeEnum result = ErpCodeEnum.ServerError;
                // The first delegate performs the service call and the second reacts to its
                // result; the fourth delegate marks the form as updated and raises AddOverHandler.
                this.Parent.Root.AsynCall(sender, panel_Main,
                    delegate()
                    {
                        result = ErpService.FollowUp_Add(this.Parent.Root.JoinCompanyInfo, reqArgs);
                    },
                    delegate()
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            // A successful save resets the form, clearing the content and
                            // restoring the default type and empty status.
                            this.Init();
                        }
                        else
                        {
                            this.ShowMessage("操作失败:" + Partner.Common.EnumText.Get(result), sender);
                        }
                    }
                    ,null
                    ,delegate
                    {
                        this.IsUpdate = true;
                        AddOverHandler();
                    });

            }
            catch (Exception ex)
            {
                // Exceptions raised while building the request, including a null customer or house
                // record on the parent, are reported with their message.
                this.ShowMessage("操作失败:" + ex.Message, sender);
            }
        }
        #endregion

        #region 客源

        private void Customer_Init()
        {
            this.panel_Customer.Visible = true;
            this.customer_panel_Select.Visible = false;

            // Gives the status group a different highlight color from the designer's OrangeRed
            // default.
            this.customer_obg_CustomerStatus.DD_Color = ColorTranslator.FromHtml("#36ACFA");
            // Selects TelTCommunication, matching the designer's default button, so a follow-up
            // type is always chosen after a reset.
            this.customer_obg_FollowUpType.DD_SetGroupByStr(FollowUpTypeEnum.TelTCommunication.ToString());
            this.customer_obg_CustomerStatus.DD_SetAllUnSelected();

            // Rebinds the house picker with an empty starting selection, discarding any houses
            // picked before the reset.
            SelectHouseForm.CombineContainer(this.smc_selectHouse, WebInfoExtracter.SpiderType.Pinggu, new Dictionary<int, string>(), 10);
        }

        private void Customer_SetLayout()
        {
            if (this.customer_panel_Select.Visible)
            {
                // When the picker is visible it is positioned relative to the status panel, and
                // the customer panel grows to end one pixel below it.
                SetLayoutForBelowControlLocation(this.customer_panel_Status, this.customer_panel_Select, 8, true);
                this.panel_Customer.Height = this.customer_panel_Select.Location.Y + this.customer_panel_Select.Height + 1;
            }
            else
            {
                // Without the picker the panel ends one pixel below the status panel: 1 + 32 + 1 =
                // 34 with the designer values.
                this.panel_Customer.Height = this.customer_panel_Status.Location.Y + this.customer_panel_Status.Height + 1;
            }
            // panel_Save is then positioned relative to the customer panel, so any height change
            // above moves the save row.
            SetLayoutForBelowControlLocation(this.panel_Customer, this.panel_Save, 3, true);
        }

        private void Customer_ShowSelect(bool isShow)
        {
            this.customer_panel_Select.Visible = isShow;
            this.Customer_SetLayout();
        }

        private string Customer_GetHouseSimpleInfo(CompanyHouseData data)
        {
            // Joins comma-separated fields: system number, area, floor as ProFloor/FloorNum (for
            // example 5/18), layout as rooms-offices-toilets (for example 3-2-1), build area and
            // price text.
            return string.Concat(data.HouseSysNO, ",",
                data.HouseData.AreaName, ",",
                string.Format("{0}/{1}", data.HouseData.HouseFloor.ProFloor, data.HouseData.HouseFloor.FloorNum), ",",
                string.Format("{0}-{1}-{2}", data.HouseData.HouseType.RoomCount, data.HouseData.HouseType.OfficeCount, data.HouseData.HouseType.ToiletCount), ",",
                data.HouseData.BuildArea, ","
                , data.TypePriceText);
        }

        private Dictionary<int, string> Customer_GetSelectedHouseDic()
        {
            Dictionary<int, string> d = SelectHouseForm.GetSelmulContainerValue(this.smc_selectHouse);
            Dictionary<int, string> res = new Dictionary<int, string>();
            // Copies the picker's entries into a new dictionary owned by the caller; keys come
            // from a dictionary, so Add never sees a duplicate.
            foreach (KeyValuePair<int, string> kv in d)
            {
                res.Add(kv.Key, kv.Value);
            }
            return res;
        }

        private bool TryCustomer_GetArgs(out FollowUpTypeEnum followUpType, out CustomerStatusEnum customerStatus, out Dictionary<int, string> houseDic)
        {
            followUpType = this.customer_obg_FollowUpType.DD_GetValueSingle<FollowUpTypeEnum>();
            // When no status button is selected the result falls back to __UnKnown, which Save
            // sends as the status.
            customerStatus = this.customer_obg_CustomerStatus.DD_GetValueSingle<CustomerStatusEnum>(CustomerStatusEnum.__UnKnown);
            houseDic = this.Customer_GetSelectedHouseDic();
            return true;
        }

        #endregion

        #region 房源

        private void House_Init()
        {
            this.panel_House.Visible = true;
            this.house_panel_Select.Visible = false;

            // Mirrors Customer_Init for the house panel, using the same highlight color and
            // default follow-up type.
            this.house_obg_HouseStatus.DD_Color = ColorTranslator.FromHtml("#36ACFA");
            this.house_obg_FollowUpType.DD_SetGroupByStr(FollowUpTypeEnum.TelTCommunication.ToString());
            this.house_obg_HouseStatus.DD_SetAllUnSelected();

            // Rebinds the customer picker with an empty starting selection, scoped to the
            // second-hand house data type.
            SelectCustomerForm.CombineContainer(this.smc_selectCustomer, HouseDataType.SecondHandHouse, new Dictionary<int, string>(), 10);
        }

        private void House_SetLayout()
        {
            if (this.house_panel_Select.Visible)
            {
                SetLayoutForBelowControlLocation(this.house_panel_Status, this.house_panel_Select, 8, true);
                this.panel_House.Height = this.house_panel_Select.Location.Y + this.house_panel_Select.Height + 1;
            }
            else
            {
                this.panel_House.Height = this.house_panel_Status.Location.Y + this.house_panel_Status.Height + 1;
            }
            // As in Customer_SetLayout, panel_Save follows the house panel's recomputed height.
            SetLayoutForBelowControlLocation(this.panel_House, this.panel_Save, 3, true);
        }

        private void House_ShowSelect(bool isShow)
        {
            this.house_panel_Select.Visible = isShow;
            this.House_SetLayout();
        }

        private Dictionary<int, string> House_GetSelectedCustomerDic()
        {
            // Same copy as Customer_GetSelectedHouseDic, applied to the customer picker.
            Dictionary<int, string> d = SelectCustomerForm.GetSelmulContainerValue(this.smc_selectCustomer);
            Dictionary<int, string> res = new Dictionary<int, string>();
            foreach (KeyValuePair<int, string> kv in d)
            {
                res.Add(kv.Key, kv.Value);
            }
            return res;
        }

        private bool TryHouse_GetArgs(out FollowUpTypeEnum followUpType, out HouseStatusEnum houseStatus, out Dictionary<int, string> customerDic)
        {
            followUpType = this.house_obg_FollowUpType.DD_GetValueSingle<FollowUpTypeEnum>();
            // An unselected house status falls back to __UnKnown, for example right after Init or
            // after a non-Clinch type is clicked.
            houseStatus = this.house_obg_HouseStatus.DD_GetValueSingle<HouseStatusEnum>(HouseStatusEnum.__UnKnown);
            customerDic = this.House_GetSelectedCustomerDic();
            return true;
        }
        #endregion
    }
}
