using System;
using System.Collections.Generic;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity;
using Evsaria.House.Erp.Ui;

namespace HouseClient
{
    /// <summary>
    /// 跟进管理:门店全部房源的跟进,最新的在前;双击打开房源的跟进
    /// </summary>
    public class Body_HouseFollowListForm : ErpPageForm
    {
        public Body_HouseFollowListForm(CompanyPageForm root)
            : base(root, true)
        {
            AddButton("刷新", delegate { LoadData(); });
            AddColumn("Col_Time", "时间");
            AddColumn("Col_HouseId", "房源编号");
            AddColumn("Col_AreaName", "小区");
            AddColumn("Col_User", "跟进人");
            AddColumn("Col_Content", "内容");
            Grid.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex > -1)
                {
                    Body_HouseInfoForm.ShowFollowUp(Root, ((ErpHouseFollowUp)Grid.Rows[e.RowIndex].Tag).HouseId, (result, d) => LoadData());
                }
            };
        }

        public override void LoadData()
        {
            HouseFollowUpSerarchArgs args = new HouseFollowUpSerarchArgs();
            args.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            args.LoadHouseData = true;
            args.PageSize = CompanyUserHousePageSize.PageSize;
            args.PageIndex = Pager.PageIndex;
            int dataCount = 0;
            int pageCount = 0;
            List<ErpHouseFollowUp> list = null;
            Root.AsynCall(Grid, MainPanel, () => ErpService.GetErpHouseFollowUp(Root.JoinCompanyInfo, args, out dataCount, out pageCount, out list), () =>
            {
                Pager.SetPager(pageCount, dataCount);
                Grid.Rows.Clear();
                foreach (ErpHouseFollowUp item in list)
                {
                    AddRow(item, item.Time.ToString("yyyy.MM.dd HH:mm"), CompanyHouseData.CreateHouseSysNO(item.HouseId),
                        item.HouseData == null ? "" : item.HouseData.AreaName, Root.FormatAgentDisplayName(item.UserId), item.Content);
                }
                Grid.InitEnd();
            });
        }
    }
}
