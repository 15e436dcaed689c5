namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 删除公司的结果
    /// </summary>
    public enum DeleteCompanyResultEnum
    {
        /// <summary>
        /// 成功提交
        /// </summary>
        Success = 0,
        /// <summary>
        /// 开始
        /// </summary>
        Begin = 1,
        /// <summary>
        /// 处理中
        /// </summary>
        Ing = 2,
        /// <summary>
        /// 错误
        /// </summary>
        Error = 3,
        /// <summary>
        /// 公司不存在 
        /// </summary>
        UnExists = 4,
    }
}
