using System.ComponentModel;

namespace PridaRel.Entity.Remind
{
    /// <summary>
    /// 提醒重复类型
    /// </summary>
    public enum RemindRepeatTypeEnum
    {
        /// <summary>
        /// 不重复
        /// </summary>
        [Description("不重复")]
        NoRepeat = 0,
        /// <summary>
        /// 每天
        /// </summary>
        [Description("每天")]
        EveryDay = 1,
        /// <summary>
        /// 每周
        /// </summary>
        [Description("每周")]
        EveryWeek = 2,
        /// <summary>
        /// 每月
        /// </summary>
        [Description("每月")]
        EveryMonth = 3,
        /// <summary>
        /// 每年
        /// </summary>
        [Description("每年")]
        EveryYear = 4,
    }
}
