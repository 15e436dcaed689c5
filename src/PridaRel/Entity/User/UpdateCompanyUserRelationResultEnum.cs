/*
 * Obsolete results of changing an employee relation, including a permission failure; any use
 * triggers a compiler warning.
 */
using System;

namespace PridaRel.Entity.User
{
    /// <summary>
    /// 修改员工关系的结果
    /// </summary>
    /// ★★★★★-说明:公司创建者角色的总个数总是等于1    
    [Obsolete]//已作废
    public enum UpdateCompanyUserRelationResultEnum
    {
        Success = 0,
        ServerError = 1,
        UnPermission = 2,
    }
}
