using System;

namespace PridaRel.Entity.Company
{
    /// <summary>
    /// 修改公司基本信息的返回结果
    /// </summary>
    /// ★★★已作废
    [Obsolete]//已作废
    public enum UpdateCompanyInfResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 服务器错误 
        /// </summary>
        ServerError = 1,
        /// <summary>
        /// 请求参数错误 
        /// </summary>
        ReqError = 2,
        /// <summary>
        /// 无管理员权限
        /// </summary>
        UnPermission = 3,
    }
}
