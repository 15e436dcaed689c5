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
    /// 回收站:删除的房源;还原(Body_RecycleRestoreForm)或彻底删除
    /// </summary>
    public class Body_RecycleForm : ErpPageForm
    {
        public Body_RecycleForm(CompanyPageForm root)
            : base(root, true)
        {
            AddButton("还原", delegate(object sender, EventArgs e)
            {
                List<CompanyHouseData> list = Selection(sender);
                if (list != null)
                {
                    using (Body_RecycleRestoreForm form = new Body_RecycleRestoreForm(Root, list))
                    {
                        form.ShowDialog();
                    }
                    LoadData();
                }
            });
            AddButton("彻底删除", Delete_Click);
            AddButton("刷新", delegate { LoadData(); });
            Grid.MultiSelect = true;
            AddColumn("Col_HouseId", "编号");
            AddColumn("Col_HouseDataType", "类型");
            AddColumn("Col_AreaName", "小区");
            AddColumn("Col_Price", "价格");
            AddColumn("Col_AgentUserId", "业务员");
        }

        private List<CompanyHouseData> Selection(object sender)
        {
            List<CompanyHouseData> list = Grid.GetSelectedRowsTag<CompanyHouseData>();
            if (list.Count == 0)
            {
                ShowMessage("请选择房源", sender);
                return null;
            }
            return list;
        }

        public override void LoadData()
        {
            House_GetList_Req req = new House_GetList_Req();
            req.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            req.IsLogicDelete = true;
            req.PageSize = CompanyUserHousePageSize.PageSize;
            req.PageIndex = Pager.PageIndex;
            House_GetList_Resp resp = null;
            Root.AsynCall(Grid, MainPanel, () => resp = ErpService.House_GetList(Root.JoinCompanyInfo, req), () =>
            {
                Pager.SetPager(resp.PageCount, resp.DataCount);
                Grid.Rows.Clear();
                foreach (CompanyHouseData data in resp.DataList)
                {
                    AddRow(data, data.HouseSysNO, data.DataTypeText, data.HouseData.AreaName, data.TypePriceText, Root.FormatAgentDisplayName(data.HouseData.UserId));
                }
                Grid.InitEnd();
            });
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            List<CompanyHouseData> list = Selection(sender);
            if (list == null || MessageBox.Show("彻底删除选中的房源?", "彻底删除", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            List<int> ids = list.ConvertAll(d => d.HouseData.DbId);
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.House_Delete_Physical(Root.JoinCompanyInfo, HouseGlobal.CurrentUser.UserId, ids), () =>
            {
                if (code != ErpCodeEnum.OK)
                {
                    ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
                }
                LoadData();
            });
        }
    }
}
