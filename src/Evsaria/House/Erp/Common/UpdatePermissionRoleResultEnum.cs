/*
 * Obsolete result codes for changing a role's permissions; any use triggers a compiler warning.
 */
using System;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 修改角色的权限结果
    /// </summary>
    [Obsolete]//已作废
    public enum UpdatePermissionRoleResultEnum
    {
        Success = 0, 
        ServerError = 1, 
        UnPermission = 2,
    }
}
