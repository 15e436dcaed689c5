using System.ComponentModel;

namespace PridaRel.Entity.Company
{
    /// <summary>
    /// 电脑授权状态枚举
    /// </summary>
    public enum ComputerAuthorizeStatusEnum
    {
        /// <summary>
        /// 待审核 
        /// </summary>
        [Description("待审核")]
        WaitReview = 0,
        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("已授权")]
        Pass = 1,
        /// <summary>
        ///  审核未通过
        /// </summary>
        [Description("已禁止")]
        Refuse = 2,
    }
}
