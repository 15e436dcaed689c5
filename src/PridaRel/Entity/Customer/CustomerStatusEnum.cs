using System.ComponentModel;

namespace PridaRel.Entity.Customer
{
    /// <summary>
    /// 客源状态枚举
    /// </summary>
    public enum  CustomerStatusEnum
    {
        /// <summary>
        /// 有效
        /// </summary>
        [Description("有效")]
        Valid = 0,
        /// <summary>
        /// 无效
        /// </summary>
        [Description("无效")]
        Invalid = 1,
        /// <summary>
        /// 暂缓
        /// </summary>
        [Description("暂缓")]
        HoldOff = 2,
        /// <summary>
        ///  内成交
        /// </summary>
        [Description("内成交")]
        InternalDeal = 3,
        /// <summary>
        ///  外成交
        /// </summary>
        [Description("外成交")]
        OutsideDeals = 4,
    }
}
