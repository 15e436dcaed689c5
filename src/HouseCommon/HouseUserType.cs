namespace HouseCommon
{
    /// <summary>
    /// 房屋发布用户类型
    /// </summary>
    public enum HouseUserType
    {
        /// <summary>
        /// 普通用户
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 审核员
        /// </summary>
        Audit = 1,
        /// <summary>
        /// Vip用户
        /// </summary>
        Vip = 2,
        /// <summary>
        /// Admin
        /// </summary>
        Admin = 3,
        /// <summary>
        /// Agent
        /// </summary>
        Agent = 4
    }
}
