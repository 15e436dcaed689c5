using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Rented;
using HouseClient;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.Rented
{
    /// <summary>
    /// 出租房源管理:公司的出租房源和已出租的间数;登记出租、设置满租
    /// </summary>
    public class HouseListForm : ErpPageForm
    {
        private int _isRentedFull = -1;

        public HouseListForm(CompanyPageForm root)
            : base(root, true)
        {
            AddButton("登记出租", delegate(object sender, EventArgs e)
            {
                RentedHouse house = Selected<RentedHouse>(sender);
                if (house == null)
                {
                    return;
                }
                RentedItem item = new RentedItem();
                item.HouseId = house.HouseId;
                if (ItemListForm.ShowItem(Root, item, sender))
                {
                    LoadData();
                }
            });
            AddButton("设为满租", delegate(object sender, EventArgs e) { SetFull(sender, true); });
            AddButton("取消满租", delegate(object sender, EventArgs e) { SetFull(sender, false); });
            AddButton("全部", delegate { LoadDataByInitArgs(); });
            AddColumn("Col_HouseId", "房源编号");
            AddColumn("Col_AreaName", "小区");
            AddColumn("Col_Building", "门牌");
            AddColumn("Col_Price", "租金");
            AddColumn("Col_ItemCount", "已出租");
            AddColumn("Col_IsRentedFull", "满租");
            AddColumn("Col_Remarks", "备注");
        }

        public void LoadDataByInitArgs()
        {
            this._isRentedFull = -1;
            Pager.PageIndex = 1;
            LoadData();
        }

        public void LoadDataByInitArgs(bool isRentedFull)
        {
            this._isRentedFull = isRentedFull ? 1 : 0;
            Pager.PageIndex = 1;
            LoadData();
        }

        public override void LoadData()
        {
            House_GetList_Req req = new House_GetList_Req();
            req.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            req.HouseDataType = HouseDataType.Rent;
            req.IsRentedFull = this._isRentedFull;
            req.PageSize = CompanyUserHousePageSize.PageSize;
            req.PageIndex = Pager.PageIndex;
            Rent_House_GetList_Resp resp = null;
            Root.AsynCall(Grid, MainPanel, () => resp = ErpService.Rented_House_GetList(Root.JoinCompanyInfo, req), () =>
            {
                Pager.SetPager(resp.PageCount, resp.DataCount);
                Grid.Rows.Clear();
                foreach (RentedHouse house in resp.DataList)
                {
                    CompanyHouseData data = house.CompanyHouseData;
                    AddRow(house, CompanyHouseData.CreateHouseSysNO(house.HouseId), data == null ? "" : data.HouseData.AreaName,
                        data == null ? "" : data.BuildingNO + "-" + data.BuildingUnit + "-" + data.BuildingDoorplate,
                        data == null ? "" : data.HouseData.Price.ToString(), house.ItemCount, house.IsRentedFull ? "满租" : "", house.Remarks);
                }
                Grid.InitEnd();
            });
        }

        private void SetFull(object sender, bool full)
        {
            RentedHouse house = Selected<RentedHouse>(sender);
            if (house == null)
            {
                return;
            }
            house.IsRentedFull = full;
            house.CompanyHouseData = null;
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.Rented_House_Update(Root.JoinCompanyInfo, house), () => LoadData());
        }
    }
}
