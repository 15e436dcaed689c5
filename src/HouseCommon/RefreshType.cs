namespace HouseCommon
{
    /// <summary>
    /// 刷新类型
    /// </summary>
    public enum RefreshType
    {
        /// <summary>
        /// Refresh without a booking; Bespeak is the booked refresh.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 预约刷新
        /// </summary>
        Bespeak=1
    }
}
