namespace HouseCommon
{
    /// <summary>
    /// VIP用户具有的权限
    /// </summary>
    public enum VipType
    {
        /// <summary>
        /// 普通VIP
        /// </summary>
        None = 0,
        /// <summary>
        /// 多账户可发布
        /// </summary>
        MoreSiteAccountUser = 1
    }
}
