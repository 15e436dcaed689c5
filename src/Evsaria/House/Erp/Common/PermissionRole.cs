/*
 * Describes a company's permission role and checks whether it grants a given system permission.
 * Roles are loaded from SQL rows or built for the manager, and three fields carry the ids and
 * names of the built-in roles. A role with the manager id passes every check. Any other role
 * passes only when the permission's code appears in its comma-separated Permissions string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PridaRel.Entity.Permission;
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// Protocol Buffers contract: only the four tagged instance fields are serialized. The static
    /// built-in role ids and names are not.
    /// </summary>
    [ProtoContract]
    public class PermissionRole
    {
        [ProtoMember(1)]
        public int RoleId;

        [ProtoMember(2)]
        public int CompanyId;

        [ProtoMember(3)]
        public string RoleName;

        [ProtoMember(4)]
        public string Permissions;

        /// <summary>
        /// 与System.Collections.Generic.List<SystemPermission>.SystemPermissionId相呼应
        /// </summary>
        public static int SystemManagerRoleId=0;
        /// <summary>
        /// Built-in role names that go with the ids 0, 1 and 2. These are static fields but not
        /// readonly or const.
        /// </summary>
        public static string SystemManagerRoleName = "管理员";

        public static int SystemStoreManagerRoleId = 1;
        public static string SystemStoreManagerRoleName = "店长";

        public static int SystemAgentRoleId = 2;
        public static string SystemAgentRoleName = "业务员";

        /// <summary>
        /// True only for the fixed manager id 0, whatever RoleName says.
        /// </summary>
        public bool IsManager
        {
            get
            {
                return RoleId == SystemManagerRoleId;
            }
        }

        public bool IsStoreManager
        {
            get
            {
                return RoleId == SystemStoreManagerRoleId;
            }
        }

        //是否存在特定功能的权限
        //不需要加载所有角色的具体规则，而是在该角色需要的时候进行
        public bool ContainsPermissions(SystemPermissionEnum systemPermissionEnum)
        {
            // The manager role passes without reading Permissions, which is why CreateManagerRole
            // can leave that string empty.
            if (IsManager) return true;
            SystemPermission sp = SystemPermission.GetSystemPermission(systemPermissionEnum);
            // Permissions is a comma-separated list of codes with empty entries dropped. For
            // example, "A01,,B02" gives A01 and B02, and the code must match one of them exactly.
            var priArr = new List<string>(Permissions.Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries));
            return priArr.Contains(sp.SytemPermissionCode);
        }

        /// <summary>
        /// Reads the reader's current row. RoleId and CompanyId are parsed from text, so a NULL in
        /// either of them throws.
        /// </summary>
        public static PermissionRole Create(SqlDataReader dr)
        {
            return new PermissionRole
            {
                RoleId = int.Parse(dr["RoleId"].ToString()),
                CompanyId = int.Parse(dr["CompanyId"].ToString()),
                RoleName = dr["RoleName"].ToString(),
                Permissions = dr["Permissions"].ToString()
            };
        }

        /// <summary>
        /// Builds the manager role without a database row. Its empty Permissions string is never
        /// consulted, because ContainsPermissions returns early for this id.
        /// </summary>
        public static PermissionRole CreateManagerRole(int companyId)
        {
            return new PermissionRole
            {
                CompanyId = companyId,
                RoleId = PermissionRole.SystemManagerRoleId,
                RoleName = PermissionRole.SystemManagerRoleName,
                Permissions = string.Empty
            };
        }
    }
}
