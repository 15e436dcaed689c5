using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Company;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.CompanyManager
{
    /// <summary>
    /// 电脑授权:申请使用门店的电脑,管理员通过或拒绝
    /// </summary>
    public class CompAuthManagerForm : ErpPageForm
    {
        public CompAuthManagerForm(CompanyPageForm root)
            : base(root, false)
        {
            AddButton("通过", delegate(object sender, EventArgs e) { SetStatus(sender, ComputerAuthorizeStatusEnum.Pass); });
            AddButton("拒绝", delegate(object sender, EventArgs e) { SetStatus(sender, ComputerAuthorizeStatusEnum.Refuse); });
            AddButton("刷新", delegate { LoadData(); });
            AddColumn("Col_ComputerNO", "电脑编码");
            AddColumn("Col_MAC", "网卡地址");
            AddColumn("Col_AddTime", "申请时间");
            AddColumn("Col_LastLoginTime", "最后登录");
            AddColumn("Col_Status", "状态");
            LoadData();
        }

        public override void LoadData()
        {
            List<ComputerAuthorize> list = null;
            Root.AsynCall(Grid, MainPanel, () => list = ErpService.CompAuth_Getlist(Root.JoinCompanyInfo), () =>
            {
                Grid.Rows.Clear();
                foreach (ComputerAuthorize item in list)
                {
                    AddRow(item, "NO" + item.ComputerNO, item.MAC, item.AddTime.ToString("yyyy.MM.dd HH:mm"),
                        item.LastLoginTime <= ConvertUtils.MinDateTime ? "-" : item.LastLoginTime.ToString("yyyy.MM.dd HH:mm"),
                        EnumText.Get<ComputerAuthorizeStatusEnum>(item.Status));
                }
                Grid.InitEnd();
            });
        }

        private void SetStatus(object sender, ComputerAuthorizeStatusEnum status)
        {
            ComputerAuthorize item = Selected<ComputerAuthorize>(sender);
            if (item == null)
            {
                return;
            }
            item.Status = status;
            bool ok = false;
            Root.AsynCall(sender, MainPanel, () => ok = ErpService.Compauth_UpdateStatus(Root.JoinCompanyInfo, item), () =>
            {
                if (!ok)
                {
                    ShowMessage("操作失败", sender);
                }
                LoadData();
            });
        }
    }
}
