/*
 * Obsolete results of accepting a company invitation; any use triggers a compiler warning.
 */
using System;

namespace PridaRel.Entity.User
{
    /// <summary>
    /// 同意加入公司的结果
    /// </summary>
    [Obsolete]//已作废
    public enum AgreeJoinCompanyResultEnum
    {
        Success = 0,
        ServerError = 1,
        UnExistsInvite = 2,
    }
}
