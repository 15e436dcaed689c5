using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.Remind
{
    /// <summary>
    /// 提醒确认状态枚举
    /// </summary>
    public enum RemindConfirmStateEnum
    {
        /// <summary>
        /// 待办
        /// </summary>
        [Description("待办")]
        Wait = 0,

        /// <summary>
        /// 已确认
        /// </summary>
        [Description("已确认")]
        Confirm = 1,

        /// <summary>
        /// 禁止接收
        /// </summary>
        [Description("禁止")]
        Forbid = 2
    }
}
