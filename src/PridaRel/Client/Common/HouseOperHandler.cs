namespace PridaRel.Client.Common
{
    /// <summary>
    /// 批量操作模式
    /// </summary>
    public enum HouseBatchOperModelEnum
    {
        /// <summary>
        /// 我的关注
        /// </summary>
        Attention,
        /// <summary>
        /// 房源转移
        /// </summary>
        Migrate,
        /// <summary>
        /// 删除
        /// </summary>
        Delete,
        /// <summary>
        /// 房源等级
        /// </summary>
        Level,
        /// <summary>
        /// 修改房源状态
        /// </summary>
        UpdateHouseStatus,
        /// <summary>
        /// 修改公私盘状态
        /// </summary>
        UpdatePubPrivStatus,
        /// <summary>
        /// 修改未验真状态
        /// </summary>
        UpdateWeidianStatus
    }
}
