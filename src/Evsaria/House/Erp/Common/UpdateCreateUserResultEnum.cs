using System;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 更新公司创建人的结果
    /// </summary>
    [Obsolete]//已作废
    public  enum UpdateCreateUserResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 请求参数错误
        /// </summary>
        ArgsError = 1,
        /// <summary>
        /// 服务器错误
        /// </summary>
        ServerError = 2,

        /// <summary>
        ///  密码错误
        /// </summary>
        PwdError = 3,

        /// <summary>
        ///  公司不存在
        /// </summary>
        CompanyUnExists = 4,

        /// <summary>
        /// 旧的创建人，不是管理员
        /// </summary>
        OldCreateUserIsNotManger = 5,

        /// <summary>
        /// 新的创建人公司个数超过上限
        /// </summary>
        NewCreateUserCompnayCountOverLimit = 6,
        /// <summary>
        /// 新的创建人,在旧的公司里不是员工
        /// </summary>
        NewCreateUserIsNotCompanyUser = 7,
    }
}
