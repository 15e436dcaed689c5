namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 本地版本号和升级服务器地址(ClientVersionTemp.config)
    /// </summary>
    public class SystemSetting
    {
        public long ClientVersion;
        public long UpdaterVersion;
        public string UpgradeServerHost;
    }
}
