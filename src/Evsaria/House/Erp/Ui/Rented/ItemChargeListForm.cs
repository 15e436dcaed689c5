using System;
using System.Collections;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Rented;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.Rented
{
    /// <summary>
    /// 收租管理:各间每期应收的租金,可按应收日期筛选,标记已收或未收
    /// </summary>
    public class ItemChargeListForm : ErpPageForm
    {
        private ErpPageListReq _req = new ErpPageListReq(new ErpReqArgsV3());

        public ItemChargeListForm(CompanyPageForm root)
            : base(root, true)
        {
            AddButton("收租", delegate(object sender, EventArgs e) { Charge(sender, "charge"); });
            AddButton("撤销收租", delegate(object sender, EventArgs e) { Charge(sender, "uncharge"); });
            AddButton("全部", delegate { LoadDataByInitArgs(ConvertUtils.MinDateTime, ConvertUtils.MinDateTime); });
            Grid.MultiSelect = true;
            AddColumn("Col_HouseId", "房源编号");
            AddColumn("Col_ItemName", "名称");
            AddColumn("Col_TenantsName", "租客");
            AddColumn("Col_RentPrice", "月租金");
            AddColumn("Col_ChargeTime", "应收日期");
            AddColumn("Col_IsCharge", "已收");
        }

        public void LoadDataByInitArgs(DateTime chargeTime_B, DateTime chargeTime_E)
        {
            _req.Args.Set("ChargeTime_B", chargeTime_B);
            _req.Args.Set("ChargeTime_E", chargeTime_E);
            Pager.PageIndex = 1;
            LoadData();
        }

        public override void LoadData()
        {
            _req.PageSize = CompanyUserHousePageSize.PageSize;
            _req.PageIndex = Pager.PageIndex;
            ErpPageListResp resp = null;
            Root.AsynCall(Grid, MainPanel, () => resp = ErpService.Rented_ItemCharge_GetList1(Root.JoinCompanyInfo, _req), () =>
            {
                Pager.SetPager(resp.PageCount, resp.DataCount);
                Grid.Rows.Clear();
                foreach (Hashtable item in resp.GetDataList<Hashtable>())
                {
                    HashtableConvert h = new HashtableConvert(item);
                    RentedItemCharge charge = new RentedItemCharge();
                    charge.CompanyId = h.GetInt("CompanyId");
                    charge.HouseId = h.GetInt("HouseId");
                    charge.ItemId = h.GetInt("ItemId");
                    charge.ChargeIndex = h.GetInt("ChargeIndex");
                    charge.ChargeTime = h.GetDateTime("ChargeTime");
                    charge.IsCharge = h.GetBool("IsCharge");
                    AddRow(charge, CompanyHouseData.CreateHouseSysNO(charge.HouseId), h.GetString("ItemName"), h.GetString("TenantsName"),
                        h.GetInt("RentPrice"), charge.ChargeTime.ToString("yyyy.MM.dd"), charge.IsCharge ? "已收" : "未收");
                }
                Grid.InitEnd();
            });
        }

        private void Charge(object sender, string update)
        {
            List<RentedItemCharge> list = Grid.GetSelectedRowsTag<RentedItemCharge>();
            if (list.Count == 0)
            {
                ShowMessage("请选择", sender);
                return;
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.Rented_ItemCharge_Update(Root.JoinCompanyInfo, list, update), () => LoadData());
        }
    }
}
