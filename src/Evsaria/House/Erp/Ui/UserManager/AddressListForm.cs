using System;
using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp.Ui.UserManager
{
    /// <summary>
    /// 通讯录:在职员工的姓名、手机和门店
    /// </summary>
    public class AddressListForm : ErpPageForm
    {
        public AddressListForm(CompanyPageForm root)
            : base(root, false)
        {
            AddButton("刷新", delegate { LoadData(); });
            AddColumn("Col_Name", "姓名");
            AddColumn("Col_MobileNO", "手机");
            AddColumn("Col_Store", "门店");
            LoadData();
        }

        public override void LoadData()
        {
            Root.AsynCall(Grid, MainPanel, () => Root.LoadCompanyUserUnSafe(), () =>
            {
                Grid.Rows.Clear();
                foreach (CompanyUserInfo user in Root.GetActiveCompanyUserInfoList())
                {
                    AddRow(user, user.UserInfo.DisplayName, user.UserInfo.MobileNO, Root.GetOwnStoreName(user.UserInfo.UserId));
                }
                Grid.InitEnd();
            });
        }
    }
}
