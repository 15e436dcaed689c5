using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.Task
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskStateEnum
    {
        /// <summary>
        /// 待执行
        /// </summary>
        [Description("待执行")]
        Wait = 0,

        /// <summary>
        /// 执行中
        /// </summary>
        [Description("执行中")]
        Start = 1,

        /// <summary>
        /// 完成
        /// </summary>
        [Description("完成")]
        End = 2,

        /// <summary>
        /// 取消
        /// </summary>
        [Description("取消")]
        Cancel = 3
    }
}
