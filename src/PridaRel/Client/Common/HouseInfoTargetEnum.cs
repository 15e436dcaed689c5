namespace PridaRel.Client.Common
{
    /// <summary>
    /// 房源详细编辑窗口打开 目标
    /// </summary>
    public enum HouseInfoTargetEnum
    {
        /// <summary>
        /// 基本信息
        /// </summary>
        BaseInfo,
        /// <summary>
        /// 跟进
        /// </summary>
        FollowUp
    }
}
