using System.ComponentModel;

namespace PridaRel.Entity.User
{
    /// <summary>
    /// 公司员工 状态
    /// </summary>
    public enum CompanyUserStatusEnum
    {
        /// <summary>
        /// 激活
        /// </summary>
        [Description("房源跟进")]
        Active = 0,
        /// <summary>
        /// 等待
        /// </summary>
        [Description("房源跟进")]
        Wait = 1,
        /// <summary>
        /// 拒绝
        /// </summary>
        [Description("房源跟进")]
        Refuse = 2,
        /// <summary>
        /// 离职
        /// </summary>
        [Description("房源跟进")]
        Quit = 3,
    }
}
