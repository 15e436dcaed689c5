namespace PridaRel.Entity.Company
{
    /// <summary>
    /// 公司清除数据 通知结果
    /// </summary>
    public enum ClearCompanyDataNotifyResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 服务器错误
        /// </summary>
        ServerError = 1,
    }
}
