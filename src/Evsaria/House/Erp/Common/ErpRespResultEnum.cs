/*
 * Obsolete result codes for adding a house; any use triggers a compiler warning.
 */
using System;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 添加房源时的返回结果
    /// </summary>
    [Obsolete]//已作废
    public enum ErpRespResultEnum
    {
        Success = 0,
        ServerError = 1,
        UnLimit = 2,
        UnValidData = 3,
    }
}
