using System.ComponentModel;

namespace PridaRel.Entity.Customer
{
    /// <summary>
    /// 购房意向枚举
    /// </summary>
    public enum  CustomerGoalEnum
    {
        /// <summary>
        /// 刚需
        /// </summary>
        [Description("刚需")]
        JustNeed = 0,
        /// <summary>
        /// 改善
        /// </summary>
        [Description("改善")]
        Improve = 1,
        /// <summary>
        /// 置换
        /// </summary>
        [Description("置换")]
        Change = 2,
        /// <summary>
        ///  投资
        /// </summary>
        [Description("投资")]
        Investment = 3,
        /// <summary>
        /// 学区
        /// </summary>
        [Description("学区")]
        School = 4,
        /// <summary>
        /// 办公
        /// </summary>
        [Description("办公")]
        Office = 5,
    }
}
