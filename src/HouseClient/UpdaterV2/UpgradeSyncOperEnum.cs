namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 升级程序要求主程序做的操作(upgradesync.out)；Replace时主程序退出以便替换文件
    /// </summary>
    public enum UpgradeSyncOperEnum
    {
        Wait = 0,
        Replace = 1
    }
}
