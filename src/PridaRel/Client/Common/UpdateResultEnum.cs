namespace PridaRel.Client.Common
{
    /// <summary>
    /// 房源更新结果   公共枚举
    /// </summary>
    public enum UpdateResultEnum
    {
        /// <summary>
        /// 更新失败
        /// </summary>
        Fail,
        /// <summary>
        /// 成功更新房源
        /// </summary>
        UpdateSuccess,
        /// <summary>
        /// 成功更新跟进
        /// </summary>
        UpdateFollowUp
    }
}
