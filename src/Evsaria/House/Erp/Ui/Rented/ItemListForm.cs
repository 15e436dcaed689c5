using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Rented;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.Rented
{
    /// <summary>
    /// 已出租管理:出租的各间(租客、租金、租期),可按到期时间筛选
    /// </summary>
    public class ItemListForm : ErpPageForm
    {
        private ErpPageListReq _req = new ErpPageListReq(new ErpReqArgsV3());

        public ItemListForm(CompanyPageForm root)
            : base(root, true)
        {
            AddButton("修改", delegate(object sender, EventArgs e)
            {
                RentedItem item = Selected<RentedItem>(sender);
                if (item != null && ShowItem(Root, item, sender))
                {
                    LoadData();
                }
            });
            AddButton("删除", Delete_Click);
            AddButton("全部", delegate { LoadDataByInitArgs(ConvertUtils.MinDateTime, ConvertUtils.MinDateTime); });
            AddColumn("Col_HouseId", "房源编号");
            AddColumn("Col_ItemName", "名称");
            AddColumn("Col_TenantsName", "租客");
            AddColumn("Col_TenantsTel", "电话");
            AddColumn("Col_RentPrice", "租金");
            AddColumn("Col_StartTime", "起租");
            AddColumn("Col_EndTime", "到期");
            AddColumn("Col_PayCycle", "付款周期(月)");
        }

        public void LoadDataByInitArgs(DateTime endTime_B, DateTime endTime_E)
        {
            _req.Args.Set("EndTime_B", endTime_B);
            _req.Args.Set("EndTime_E", endTime_E);
            Pager.PageIndex = 1;
            LoadData();
        }

        public override void LoadData()
        {
            _req.PageSize = CompanyUserHousePageSize.PageSize;
            _req.PageIndex = Pager.PageIndex;
            ErpPageListResp resp = null;
            Root.AsynCall(Grid, MainPanel, () => resp = ErpService.Rented_Item_GetList1(Root.JoinCompanyInfo, _req), () =>
            {
                Pager.SetPager(resp.PageCount, resp.DataCount);
                Grid.Rows.Clear();
                foreach (RentedItem item in resp.GetDataList<RentedItem>())
                {
                    AddRow(item, CompanyHouseData.CreateHouseSysNO(item.HouseId), item.ItemName, item.TenantsName, item.TenantsTel, item.RentPrice,
                        item.StartTime.ToString("yyyy.MM.dd"), item.EndTime.ToString("yyyy.MM.dd"), item.PayCycleOfMonth);
                }
                Grid.InitEnd();
            });
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            RentedItem item = Selected<RentedItem>(sender);
            if (item == null || MessageBox.Show("删除: " + item.ItemName + "?", "删除", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.Rented_Item_Delete(Root.JoinCompanyInfo, item.HouseId, item.ItemId), () => LoadData());
        }

        /// <summary>
        /// 登记或修改出租的一间;保存成功时返回true
        /// </summary>
        public static bool ShowItem(CompanyPageForm root, RentedItem item, object sender)
        {
            TextBox name = new TextBox() { Text = item.ItemName };
            TextBox tenants = new TextBox() { Text = item.TenantsName };
            TextBox tel = new TextBox() { Text = item.TenantsTel };
            NumericUpDown price = new NumericUpDown() { Maximum = 10000000, Value = item.RentPrice };
            DateTimePicker start = new DateTimePicker() { Value = item.StartTime > ConvertUtils.MinDateTime ? item.StartTime : DateTime.Today };
            NumericUpDown months = new NumericUpDown() { Minimum = 1, Maximum = 120, Value = Math.Max(1, item.RentMonths) };
            NumericUpDown cycle = new NumericUpDown() { Minimum = 1, Maximum = 12, Value = Math.Max(1, item.PayCycleOfMonth) };
            NumericUpDown deposit = new NumericUpDown() { Maximum = 10000000, Value = item.Deposit };
            using (ErpFieldsForm form = new ErpFieldsForm(item.ItemId > 0 ? "修改出租" : "登记出租"))
            {
                form.AddField("名称", name);
                form.AddField("租客", tenants);
                form.AddField("电话", tel);
                form.AddField("月租金", price);
                form.AddField("起租日期", start);
                form.AddField("租期(月)", months);
                form.AddField("付款周期(月)", cycle);
                form.AddField("押金", deposit);
                if (!form.ShowOk())
                {
                    return false;
                }
            }
            item.CompanyId = root.JoinCompanyInfo.CompanyInfo.CompanyId;
            item.ItemName = name.Text.Trim();
            item.TenantsName = tenants.Text.Trim();
            item.TenantsTel = tel.Text.Trim();
            item.RentPrice = ErpWinControlUtility.GetInt(price);
            item.StartTime = start.Value.Date;
            item.RentMonths = ErpWinControlUtility.GetInt(months);
            item.PayCycleOfMonth = ErpWinControlUtility.GetInt(cycle);
            item.Deposit = ErpWinControlUtility.GetInt(deposit);
            item.AgentUserId = root.CurrentCompanyUserInfo.UserInfo.UserId;
            return ErpService.Rented_Item_Update(root.JoinCompanyInfo, ref item) == ErpCodeEnum.OK;
        }
    }
}
