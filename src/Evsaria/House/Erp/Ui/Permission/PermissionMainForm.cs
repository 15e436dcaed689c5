using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.Permission
{
    /// <summary>
    /// 权限管理:每个角色一行,每项系统权限一列(勾选);管理员拥有全部权限,不在此修改
    /// </summary>
    public class PermissionMainForm : ErpPageForm
    {
        public PermissionMainForm(CompanyPageForm root)
            : base(root, false)
        {
            AddButton("保存", Save_Click);
            AddButton("刷新", delegate { LoadData(); });
            Grid.ReadOnly = false;
            AddColumn("Col_RoleName", "角色");
            Grid.Columns[0].ReadOnly = true;
            foreach (SystemPermission sp in SystemPermission.List)
            {
                Grid.Columns.Add(new DataGridViewCheckBoxColumn() { Name = sp.SytemPermissionCode, HeaderText = sp.SystemPermissionEnum.ToString() });
            }
            LoadData();
        }

        public override void LoadData()
        {
            Root.AsynCall(Grid, MainPanel, () => Root.LoadPermissionRole(), () =>
            {
                Grid.Rows.Clear();
                foreach (PermissionRole role in Root.PermissionRoleList)
                {
                    if (role.IsManager)
                    {
                        continue;
                    }
                    DataGridViewRow row = AddRow(role, role.RoleName);
                    List<string> codes = new List<string>((role.Permissions ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    foreach (SystemPermission sp in SystemPermission.List)
                    {
                        row.Cells[sp.SytemPermissionCode].Value = codes.Contains(sp.SytemPermissionCode);
                    }
                }
                Grid.InitEnd();
            });
        }

        private void Save_Click(object sender, EventArgs e)
        {
            Grid.EndEdit();
            List<PermissionRole> list = new List<PermissionRole>();
            foreach (DataGridViewRow row in Grid.Rows)
            {
                PermissionRole role = (PermissionRole)row.Tag;
                List<string> codes = new List<string>();
                foreach (SystemPermission sp in SystemPermission.List)
                {
                    if (true.Equals(row.Cells[sp.SytemPermissionCode].Value))
                    {
                        codes.Add(sp.SytemPermissionCode);
                    }
                }
                role.Permissions = string.Join(",", codes.ToArray());
                list.Add(role);
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.Permission_UpdateRole(Root.JoinCompanyInfo, list), () =>
            {
                ShowMessage(code == ErpCodeEnum.OK ? "保存成功" : "操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
                LoadData();
            });
        }
    }
}
