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
        Net = 2,

        // 各处对网络（云端）保存方式的叫法
        Couldy = Net, DB = Net, CloudSave = Net, ShowInWeStore = Net, Ame = Net, AresOff = Net, LAN = Net
    }
}
