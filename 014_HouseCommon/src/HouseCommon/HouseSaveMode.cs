namespace HouseCommon
{
    /// <summary>
    /// 保存方式
    /// </summary>
    public enum HouseSaveMode
    {
        /// <summary>
        /// 不保存
        /// </summary>
        None = 0,

        /// <summary>
        /// 本地
        /// </summary>
        Local=1,
       
        /// <summary>
        /// 网络
        /// </summary>
        Net = 2
    }
}
