/*
 * Obsolete result codes for adding a house follow-up; any use triggers a compiler warning.
 */
using System;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 添加房源跟进的结果
    /// </summary>
    [Obsolete]//已作废
    public enum AddErpHouseFollowUpResultEnum
    {
        Success = 0,
        ServerError = 1,
        UnValidData = 2,
    }
}
