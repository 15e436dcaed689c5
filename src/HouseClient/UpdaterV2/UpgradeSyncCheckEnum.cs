namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 升级程序检查新版本的状态(upgradesync.out)
    /// </summary>
    public enum UpgradeSyncCheckEnum
    {
        Wait = 0,
        CheckOut = 1
    }
}
