using System.ComponentModel;

namespace PridaRel.Entity.Remind
{
    /// <summary>
    /// 获取公司提醒列表的类型
    /// </summary>
    public enum RemindGetListTypeEnum
    {
        /// <summary>
        /// 待办
        /// </summary>
        [Description("全部待办")]
        Wait = 0,
        /// <summary>
        /// 今天，指定日期
        /// </summary>
        [Description("{0}")]
        Day = 1,
        /// <summary>
        /// 我创建的
        /// </summary>
        [Description("我发起的")]
        Create = 2,
    }
}
