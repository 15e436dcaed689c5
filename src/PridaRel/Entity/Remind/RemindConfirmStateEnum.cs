using System.ComponentModel;

namespace PridaRel.Entity.Remind
{
    /// <summary>
    /// 确认提醒状态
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
        /// 取消
        /// </summary>
        [Description("取消")]
        Forbid = 2,
    }
}
