using System.ComponentModel;

namespace PridaRel.Entity.Task
{
    /// <summary>
    /// 任务 业务类型
    /// </summary>
    public enum TaskBusinessTypeEnum
    {
        /// <summary>
        /// 房源跟进
        /// </summary>
        [Description("房源跟进")]
        HouseFollowUp = 0,
        /// <summary>
        /// 客源跟进
        /// </summary>
        [Description("客源跟进")]
        CustomerFollowUp = 1,
    }
}
