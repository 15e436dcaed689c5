using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.UserManager
{
    /// <summary>
    /// 员工管理:邀请员工(按手机号),调整门店和角色,删除员工
    /// </summary>
    public class UserListForm : ErpPageForm
    {
        public UserListForm(CompanyPageForm root)
            : base(root, false)
        {
            AddButton("邀请员工", Invite_Click);
            AddButton("调整门店", delegate(object sender, EventArgs e) { Relation(sender, UpdateCompanyUserRelationType.StoreId); });
            AddButton("设置角色", delegate(object sender, EventArgs e) { Relation(sender, UpdateCompanyUserRelationType.RoleId); });
            AddButton("删除", Delete_Click);
            AddButton("刷新", delegate { LoadData(); });
            AddColumn("Col_Name", "姓名");
            AddColumn("Col_MobileNO", "手机");
            AddColumn("Col_Store", "门店");
            AddColumn("Col_Role", "角色");
            AddColumn("Col_Status", "状态");
            LoadData();
        }

        public override void LoadData()
        {
            Root.AsynCall(Grid, MainPanel, () => Root.LoadCompanyUserUnSafe(), () =>
            {
                Grid.Rows.Clear();
                foreach (CompanyUserInfo user in Root.CompanyUserDic.Values)
                {
                    StoreInfo store = Root.GetStoreInfo(user.UserRelation.StoreId);
                    PermissionRole role = Root.PermissionRoleList.Find(r => r.RoleId == user.UserRelation.RoleId);
                    AddRow(user, user.UserInfo.DisplayName, user.UserInfo.MobileNO, store == null ? "" : store.StoreName,
                        role == null ? "" : role.RoleName, EnumText.Get<CompanyUserStatusEnum>(user.CompanyUserIndex.UserStatus));
                }
                Grid.InitEnd();
            });
        }

        private void Invite_Click(object sender, EventArgs e)
        {
            ComboBox store = new ComboBox();
            ErpWinControlUtility.BindStore(store, Root.StoreList);
            TextBox mobile = new TextBox();
            using (ErpFieldsForm form = new ErpFieldsForm("邀请员工"))
            {
                form.AddField("门店", store);
                form.AddField("手机号", mobile);
                if (!form.ShowOk())
                {
                    return;
                }
            }
            int storeId = ErpWinControlUtility.GetStore(store);
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.UserInvite_Join(Root.JoinCompanyInfo, storeId, mobile.Text.Trim()), () => Done(sender, code));
        }

        private void Relation(object sender, UpdateCompanyUserRelationType type)
        {
            CompanyUserInfo user = Selected<CompanyUserInfo>(sender);
            if (user == null)
            {
                return;
            }
            ComboBox box = new ComboBox();
            if (type == UpdateCompanyUserRelationType.StoreId)
            {
                ErpWinControlUtility.BindStore(box, Root.StoreList);
            }
            else
            {
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.DataSource = Root.PermissionRoleList;
                box.DisplayMember = "RoleName";
            }
            using (ErpFieldsForm form = new ErpFieldsForm(user.UserInfo.DisplayName))
            {
                form.AddField(type == UpdateCompanyUserRelationType.StoreId ? "门店" : "角色", box);
                if (!form.ShowOk())
                {
                    return;
                }
            }
            int storeId = type == UpdateCompanyUserRelationType.StoreId ? ErpWinControlUtility.GetStore(box) : 0;
            int roleId = type == UpdateCompanyUserRelationType.RoleId ? ((PermissionRole)box.SelectedItem).RoleId : 0;
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.UserRelation_Update(Root.JoinCompanyInfo, storeId, roleId, type, new List<int>() { user.UserInfo.UserId }),
                () => Done(sender, code));
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            CompanyUserInfo user = Selected<CompanyUserInfo>(sender);
            if (user == null || MessageBox.Show("删除员工: " + user.UserInfo.DisplayName + "?", "删除员工", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.User_Delete(Root.JoinCompanyInfo, new List<int>() { user.UserInfo.UserId }), () => Done(sender, code));
        }

        private void Done(object sender, ErpCodeEnum code)
        {
            if (code == ErpCodeEnum.OK)
            {
                LoadData();
            }
            else
            {
                ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
            }
        }
    }
}
