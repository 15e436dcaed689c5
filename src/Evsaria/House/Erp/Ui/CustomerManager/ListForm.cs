using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using Evsaria.House.Erp.Common.PBArgs.Customer;
using HouseClient.WebInfoExtracter;
using Partner.Common;
using PridaRel.Entity.Permission;

namespace Evsaria.House.Erp.Ui.CustomerManager
{
    /// <summary>
    /// 求租(SpiderType.Rent)或求购(SpiderType.Sales)客源列表:登记、查看,批量分配、删除、公私客、关注、状态
    /// </summary>
    public class ListForm : ErpPageForm
    {
        private SpiderType _spiderType;

        public ListForm(CompanyPageForm root, SpiderType spiderType)
            : base(root, true)
        {
            this._spiderType = spiderType;
            AddButton("登记客源", delegate { InfoMainForm.ShowAdd((result, info) => LoadData()); });
            AddButton("客户详情", delegate(object sender, EventArgs e)
            {
                CustomerInfo info = Selected<CustomerInfo>(sender);
                if (info != null)
                {
                    InfoMainForm.ShowUpdate(info.CustomerId, (result, customerInfo) => LoadData());
                }
            });
            AddBatch("分配", BatchOperationForm.OperModelEnum.Migrate);
            AddBatch("删除", BatchOperationForm.OperModelEnum.Delete);
            AddBatch("公私客", BatchOperationForm.OperModelEnum.UpdatePubPrivStatus);
            AddBatch("关注", BatchOperationForm.OperModelEnum.Attention);
            AddBatch("状态", BatchOperationForm.OperModelEnum.HouseStatus);
            AddButton("刷新", delegate { LoadData(); });
            Grid.MultiSelect = true;
            AddColumn("Col_CustomerId", "编号");
            AddColumn("Col_CustomerName", "客户");
            AddColumn("Col_CustomerTel", "电话");
            AddColumn("Col_AreaName", "意向小区");
            AddColumn("Col_Price", "价格");
            AddColumn("Col_Level", "等级");
            AddColumn("Col_Status", "状态");
            AddColumn("Col_PubPriv", "公私");
            AddColumn("Col_User", "业务员");
            AddColumn("Col_FollowUp", "跟进");
            AddColumn("Col_AddTime", "登记时间");
            Grid.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex > -1)
                {
                    InfoMainForm.ShowUpdate(((CustomerInfo)Grid.Rows[e.RowIndex].Tag).CustomerId, (result, customerInfo) => LoadData());
                }
            };
        }

        private void AddBatch(string text, BatchOperationForm.OperModelEnum mode)
        {
            AddButton(text, delegate(object sender, EventArgs e)
            {
                List<CustomerInfo> list = Grid.GetSelectedRowsTag<CustomerInfo>();
                if (list.Count == 0)
                {
                    ShowMessage("请选择客源", sender);
                    return;
                }
                using (BatchOperationForm form = new BatchOperationForm(Root, mode, list))
                {
                    form.ShowDialog();
                    if (form.IsUpdate)
                    {
                        LoadData();
                    }
                }
            });
        }

        public override void LoadData()
        {
            Customer_GetList_Req req = new Customer_GetList_Req();
            req.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            req.SpiderType = this._spiderType;
            req.PubPrivStatus = PubPrivStatusEnum.all;
            req.PageSize = CompanyUserHousePageSize.PageSize;
            req.PageIndex = Pager.PageIndex;
            Customer_GetList_Resp resp = null;
            Root.AsynCall(Grid, MainPanel, () => resp = ErpService.Customer_GetList(Root.JoinCompanyInfo, req), () =>
            {
                Grid.Rows.Clear();
                if (resp == null)
                {
                    return;
                }
                Pager.SetPager(resp.PageCount, resp.DataCount);
                foreach (CustomerInfo info in resp.DataList ?? new List<CustomerInfo>())
                {
                    string tel = PermissionCheck.Customer_HasReadLandlordLimit(info, Root.CurrentCompanyUserInfo, Root.CurrentUserRole)
                        ? info.CustomerTel : Regex.Replace(info.CustomerTel ?? string.Empty, "(\\d{3})\\d{4}(\\d{4})", "$1****$2");
                    AddRow(info, info.GetSysNO(), info.CustomerName, tel, info.Require.AreaName, info.Require.Price_B + "-" + info.Require.Price_E,
                        EnumText.Get<CustomerLevelEnum>(info.Level), EnumText.Get<CustomerStatusEnum>(info.Status),
                        info.PubPrivStatus == PubPrivStatusEnum.Public ? "公客" : "私客", Root.FormatAgentDisplayName(info.UserId),
                        info.Statistics.FollowUpCount, info.AddTime.ToString("yyyy.MM.dd"));
                }
                Grid.InitEnd();
            });
        }
    }
}
