using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.Remind
{
    /// <summary>
    /// 提醒获取类型枚举
    /// </summary>
    public enum RemindGetListTypeEnum
    {
        /// <summary>
        /// 全部待办
        /// </summary>
        [Description("全部待办")]
        Wait = 0,


        /// <summary>
        /// 指定提醒日期
        /// </summary>
        [Description("{0}")]
        Day = 1,

        /// <summary>
        /// 我发起的
        /// </summary>
        [Description("我发起的")]
        Create = 2,

        /// <summary>
        /// 发给我的
        /// </summary>
        [Description("发给我的")]
        TargetUser = 3
    }
}
