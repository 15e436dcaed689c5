using System;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 删除公司的结果
    /// </summary>
    [Obsolete]//已作废
    public enum UpdateCompanyIsDeleteResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 服务器错误或其它 
        /// </summary>
        Error = 1,
        /// <summary>
        /// 公司不存在
        /// </summary>
        UnExists = 2,
        /// <summary>
        /// 无管理员权限（仅限管理员可以删除公司）
        /// </summary>
        UnPermission = 3,
        /// <summary>
        /// 密码错误
        /// </summary>
        PwdError = 4,
        /// <summary>
        /// 还在有效期内-vip用户
        /// </summary>
        InVipTime = 5,
        /// <summary>
        /// 还在有效期内-最后登录时间没有超过半年，被保护
        /// </summary>
        InActiveTime = 6,                
    }
}
