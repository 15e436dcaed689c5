using System.ComponentModel;

namespace PridaRel.Entity.Customer
{
    /// <summary>
    /// 客户等级
    /// </summary>
    public enum  CustomerLevelEnum
    {
        /// <summary>
        /// A 级
        /// </summary>
        [Description("A级")]
        A = 0,
        /// <summary>
        /// B级
        /// </summary>
        [Description("B级")]
        B = 1,
        /// <summary>
        ///  C级
        /// </summary>
        [Description("C级")]
        C = 2,
        /// <summary>
        /// D级
        /// </summary>
        [Description("D级")]
        D = 3,
    }
}
