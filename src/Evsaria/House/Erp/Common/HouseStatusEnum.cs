/*
 * House listing statuses 0 to 8, each with a Chinese Description label, plus -1 for an unknown
 * status.
 */
using System.ComponentModel;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 房源状态
    /// </summary>
    public enum HouseStatusEnum
    {
        [Description("有效")]
        Valid = 0,
        [Description("无效")]
        Invalid = 1,
        [Description("暂缓")]
        HoldOff = 2,
        [Description("内成交")]
        InternalDeal = 3,
        [Description("外成交")]
        OutsideDeals = 4,
        [Description("电话无效")]
        TelInvalid = 5,
        [Description("自住")]
        LiveAlone = 6,
        /// <summary>
        /// 待审
        /// </summary>
        [Description("待审")]
        WaitVerify = 7,
        /// <summary>
        /// 待跟进
        /// </summary>
        [Description("待跟进")]
        WaitFollowUp = 8,
        /// <summary>
        /// The aliases below share values with earlier members, so value 0 has three names and
        /// ToString on it may return any of them; the aliases also carry no Description.
        /// </summary>
        __UnKnown = -1,
        出售 = Valid,
        Effective = Valid,
        UnEffective = Invalid,
        Pause = HoldOff,
        Already = OutsideDeals,
    }
}
