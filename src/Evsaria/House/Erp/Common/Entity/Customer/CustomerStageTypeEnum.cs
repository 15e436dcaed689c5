using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.Customer
{
    /// <summary>
    /// 客源阶段类型
    /// </summary>
    public enum CustomerStageTypeEnum
    {
        /// <summary>
        /// 新上
        /// </summary>
        [Description("新上")]
        New = 0,

        /// <summary>
        /// 约看
        /// </summary>
        [Description("约看")]
        Reserve = 5,

        /// <summary>
        /// 带看
        /// </summary>
        [Description("带看")]
        TakeLook = 10,

        /// <summary>
        /// 议价
        /// </summary>
        [Description("议价")]
        Bargain = 15,

        /// <summary>
        /// 成交
        /// </summary>
        [Description("成交")]
        Clinch = 20,
    }
}
