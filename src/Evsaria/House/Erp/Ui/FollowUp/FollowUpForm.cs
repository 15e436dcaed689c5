using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using Evsaria.House.Erp.Common.Entity.FollowUp;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    /// <summary>
    /// 跟进:上面写跟进(AddFollowUpForm),下面是这条客源(或房源)的跟进记录
    /// </summary>
    public class FollowUpForm : Form
    {
        public CompanyPageForm Root;
        public FollowUpSourceTypeEnum SourceType;
        public CustomerInfo CustomerInfo;
        public CompanyHouseData HouseData;
        public AddFollowUpForm _addFollowUpForm;

        public Panel MainPanel;
        private ErpDataGridView dgv;

        public FollowUpForm(CompanyPageForm root, FollowUpSourceTypeEnum sourceType)
        {
            this.Root = root;
            this.SourceType = sourceType;

            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White };
            this.dgv = new ErpDataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.dgv.Columns.Add("Col_Time", "时间");
            this.dgv.Columns.Add("Col_Type", "方式");
            this.dgv.Columns.Add("Col_User", "跟进人");
            this.dgv.Columns.Add("Col_Content", "内容");
            this.MainPanel.Controls.Add(this.dgv);

            this._addFollowUpForm = new AddFollowUpForm(this);
            Panel addPanel = this._addFollowUpForm.Panel_Main;
            addPanel.Dock = DockStyle.Top;
            this._addFollowUpForm.HeightChangedHandler = (height) =>
            {
                addPanel.Height = height;
            };
            this._addFollowUpForm.AddOverHandler += () =>
            {
                LoadData();
            };
            this.MainPanel.Controls.Add(addPanel);
            this.Controls.Add(this.MainPanel);
        }

        public void SetCustomerInfo(CustomerInfo customerInfo)
        {
            this.CustomerInfo = customerInfo;
        }

        public void SetHouseData(CompanyHouseData houseData)
        {
            this.HouseData = houseData;
        }

        /// <summary>
        /// 重置写跟进的部分并读取跟进记录
        /// </summary>
        public void LoadData()
        {
            this._addFollowUpForm.Init();
            FollowUp_GetList_Req req = new FollowUp_GetList_Req();
            req.CompanyId = this.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            req.SourceType = this.SourceType;
            req.PageIndex = 1;
            req.PageSize = 60;
            if (this.SourceType == FollowUpSourceTypeEnum.Customer && this.CustomerInfo != null)
            {
                req.CustomerId = this.CustomerInfo.CustomerId;
            }
            else if (this.SourceType == FollowUpSourceTypeEnum.House && this.HouseData != null)
            {
                req.HouseId = this.HouseData.HouseData.DbId;
            }
            FollowUp_GetList_Resp resp = null;
            this.Root.AsynCall(this.dgv, this.MainPanel,
                () =>
                {
                    resp = ErpService.FollowUp_GetList(this.Root.JoinCompanyInfo, req);
                },
                () =>
                {
                    this.dgv.Rows.Clear();
                    if (resp == null)
                    {
                        return;
                    }
                    foreach (FollowUpInfo item in resp.GetFollowList())
                    {
                        int i = this.dgv.Rows.Add();
                        DataGridViewRow row = this.dgv.Rows[i];
                        row.Cells["Col_Time"].Value = item.Time.ToString("yyyy-MM-dd HH:mm");
                        row.Cells["Col_Type"].Value = EnumText.Get<FollowUpTypeEnum>(item.FollowUpType);
                        row.Cells["Col_User"].Value = this.Root.FormatAgentDisplayName(item.UserId);
                        row.Cells["Col_Content"].Value = item.Content;
                        row.Tag = item;
                    }
                    this.dgv.InitEnd();
                });
        }
    }
}
