using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.Remind
{
    /// <summary>
    /// 提醒类型
    /// </summary>
    public enum RemindTypeEnum
    {
        /// <summary>
        /// 通知
        /// </summary>
        [Description("通知")]
        Notify = 0
    }
}
