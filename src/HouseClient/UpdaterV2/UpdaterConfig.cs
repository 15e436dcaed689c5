namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 升级服务器返回的最新版本信息
    /// </summary>
    public class UpdaterConfig
    {
        /// <summary>
        /// 客户端最新版本号
        /// </summary>
        public long LastVersion;
        /// <summary>
        /// 升级程序(AutoUpdater.exe)最新版本号
        /// </summary>
        public long UpdaterVersion;
        /// <summary>
        /// 升级程序下载地址
        /// </summary>
        public string UpdaterDownloadUrl;
        /// <summary>
        /// 缺失文件的下载目录地址
        /// </summary>
        public string UpdateExceptionUrl;
        /// <summary>
        /// 客户端安装包地址
        /// </summary>
        public string Path;
    }
}
