using System;

namespace PridaRel.Entity.Company
{
    /// <summary>
    /// 创建公司返回结果
    /// </summary>
    /// ★★★已作废
    [Obsolete]//已作废
    public enum  CreateCompanyResultEnum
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
        /// 创建次数已到上限  
        /// </summary>
        OverLimit = 3
    }
}
