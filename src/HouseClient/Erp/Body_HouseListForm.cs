using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Ui;
using Evsaria.House.Erp.Ui.HouseManager;
using Partner.Common;

namespace HouseClient
{
    /// <summary>
    /// 门店的出售或出租房源列表(微店:只列放到微店的房源):登记、查看、跟进,批量操作,设置显示的列
    /// </summary>
    public class Body_HouseListForm : ErpPageForm
    {
        /// <summary>
        /// 刚保存的房源,列表加载后选中它的行
        /// </summary>
        public static int UpdateMarkupHouseId = 0;

        private HouseDataType _houseDataType = HouseDataType.Sell;
        private bool _isShowWd = false;

        public Body_HouseListForm(CompanyPageForm root)
            : base(root, true)
        {
            AddButton("登记房源", delegate
            {
                Body_HouseInfoForm.ShowAdd(Root, (result, data) => { UpdateMarkupHouseId = data.HouseData.DbId; LoadData(); }, _houseDataType);
            });
            AddButton("查看", delegate(object sender, EventArgs e)
            {
                CompanyHouseData data = Selected<CompanyHouseData>(sender);
                if (data != null)
                {
                    Body_HouseInfoForm.ShowUpdate(Root, data.HouseData.DbId, (result, d) => LoadData());
                }
            });
            AddButton("跟进", delegate(object sender, EventArgs e)
            {
                CompanyHouseData data = Selected<CompanyHouseData>(sender);
                if (data != null)
                {
                    Body_HouseInfoForm.ShowFollowUp(Root, data.HouseData.DbId, (result, d) => LoadData());
                }
            });
            AddBatch("关注", BatchOperationForm.OperModelEnum.Attention);
            AddBatch("分配", BatchOperationForm.OperModelEnum.Migrate);
            AddBatch("删除", BatchOperationForm.OperModelEnum.Delete);
            AddBatch("等级", BatchOperationForm.OperModelEnum.Level);
            AddBatch("状态", BatchOperationForm.OperModelEnum.UpdateHouseStatus);
            AddBatch("公私盘", BatchOperationForm.OperModelEnum.UpdatePubPrivStatus);
            AddBatch("微店", BatchOperationForm.OperModelEnum.UpdateWeidianStatus);
            AddButton("设置列", delegate
            {
                using (Body_HouseList_SetColumnForm form = new Body_HouseList_SetColumnForm(Root))
                {
                    form.ShowDialog();
                }
                InitColumns();
                LoadData();
            });
            AddButton("刷新", delegate { LoadData(); });
            Grid.MultiSelect = true;
            Grid.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex > -1)
                {
                    Body_HouseInfoForm.ShowUpdate(Root, ((CompanyHouseData)Grid.Rows[e.RowIndex].Tag).HouseData.DbId, (result, d) => LoadData());
                }
            };
            InitColumns();
        }

        private void AddBatch(string text, BatchOperationForm.OperModelEnum mode)
        {
            AddButton(text, delegate(object sender, EventArgs e)
            {
                List<CompanyHouseData> list = Grid.GetSelectedRowsTag<CompanyHouseData>();
                if (list.Count == 0)
                {
                    ShowMessage("请选择房源", sender);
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

        /// <summary>
        /// 系统的列(SystemConfig),用户设置为不显示的列隐藏
        /// </summary>
        private void InitColumns()
        {
            Grid.Columns.Clear();
            foreach (KeyValuePair<string, string> col in Root.SystemConfig.SystemColumnList)
            {
                AddColumn(col.Key, col.Value);
                bool show;
                if (Root.CompanyUserConfig != null && Root.CompanyUserConfig.ColumnDic != null && Root.CompanyUserConfig.ColumnDic.TryGetValue(col.Key, out show))
                {
                    Grid.Columns[col.Key].Visible = show;
                }
            }
        }

        public void LoadDataByInitArgs(HouseDataType houseDataType, bool isShowWd)
        {
            this._houseDataType = houseDataType;
            this._isShowWd = isShowWd;
            Pager.PageIndex = 1;
            LoadData();
        }

        public override void LoadData()
        {
            House_GetList_Req req = new House_GetList_Req();
            req.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            req.HouseDataType = this._houseDataType;
            req.WeidianStatus = this._isShowWd ? 1 : 0;
            req.PageSize = CompanyUserHousePageSize.PageSize;
            req.PageIndex = Pager.PageIndex;
            House_GetList_Resp resp = null;
            Root.AsynCall(Grid, MainPanel, () => resp = ErpService.House_GetList(Root.JoinCompanyInfo, req), () =>
            {
                Pager.SetPager(resp.PageCount, resp.DataCount);
                Grid.Rows.Clear();
                foreach (CompanyHouseData data in resp.DataList)
                {
                    DataGridViewRow row = AddRow(data);
                    foreach (DataGridViewColumn col in Grid.Columns)
                    {
                        row.Cells[col.Index].Value = CellText(col.Name, data);
                    }
                    row.Selected = data.HouseData.DbId == UpdateMarkupHouseId;
                }
                UpdateMarkupHouseId = 0;
            });
        }

        private string CellText(string column, CompanyHouseData data)
        {
            HouseData h = data.HouseData;
            switch (column)
            {
                case "Col_HouseId": return data.HouseSysNO;
                case "Col_HouseDataType": return data.DataTypeText;
                case "Col_FollowUp": return data.FollowUpCount.ToString();
                case "Col_PubPrivStatus": return data.PubPrivStatus == PubPrivStatusEnum.Public ? "公" : "私";
                case "Col_HouseLevel": return EnumText.Get<HouseLevelEnum>(data.HouseLevel);
                case "Col_IsHaveKey": return h.IsHaveKey ? "匙" : "";
                case "Col_IsMorePic": return data.IsMorePic ? "图" : "";
                case "Col_RootType": return CompanyHouseData.GetSubTypeText(h.SubType);
                case "Col_AreaName": return h.AreaName;
                case "Col_BuildArea": return h.BuildArea.ToString();
                case "Col_HouseType": return h.HouseType.ToString();
                case "Col_FitmentType": return h.FitmentType;
                case "Col_Price": return data.TypePriceText;
                case "Col_UnitPrice": return h.BuildArea > 0 && h.DataType == HouseDataType.Sell ? ((int)(h.Price * 10000 / h.BuildArea)).ToString() : "";
                case "Col_Floor": return h.HouseFloor.ProFloor + "/" + h.HouseFloor.FloorNum;
                case "Col_Building": return data.BuildingNO + "-" + data.BuildingUnit + "-" + data.BuildingDoorplate;
                case "Col_HouseCreateDate": return h.CreateTime.ToString("yyyy.MM.dd");
                case "Col_HouseUpdateDate": return h.UpdateTime.ToString("yyyy.MM.dd");
                case "Col_Store":
                    StoreInfo store = Root.GetStoreInfo(data.StoreId);
                    return store == null ? "" : store.StoreName;
                case "Col_AgentUserId": return Root.FormatAgentDisplayName(h.UserId);
                case "Col_HouseStatus": return EnumText.Get<HouseStatusEnum>(data.HouseStatus);
                case "Col_WeidianStatus": return h.WeStore == 1 ? "微店" : "";
                default: return "";
            }
        }
    }
}
