namespace Evsaria.House.Erp.Ui
{
    /// <summary>
    /// 更新结果枚举
    /// </summary>
    public enum UpdateResultEnum
    {
        /// <summary>
        /// 失败
        /// </summary>
        Fail = 0,

        /// <summary>
        /// 更新了重要的数据，可能需要刷新数据的
        /// </summary>
        UpdateSuccess = 1,

        /// <summary>
        /// 更新了跟进，需要刷新跟进明细
        /// </summary>
        UpdateFollowUp = 2,
    }
}
