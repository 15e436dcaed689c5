using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using HouseCommon;

namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 升级：向升级服务器(ClientVersionTemp.config的UpgradeServerHost)查询最新版本，
    /// 需要升级时更新并启动升级程序AutoUpdater.exe
    /// </summary>
    public class UpdaterManager
    {
        /// <summary>
        /// 升级过程的消息
        /// </summary>
        public static event Action<string> OutputMsgHandler;

        /// <summary>
        /// 定时检查新版本的线程，StartUpdater(onUpdater)之前为null
        /// </summary>
        public static UpdaterCheckThread UpdaterThread = null;

        /// <summary>
        /// 升级程序
        /// </summary>
        public static string UpdaterFileName
        {
            get { return Path.Combine(HouseAreaManager.GetCurrentPath, "AutoUpdater.exe"); }
        }

        public static void OutputMsg(string msg)
        {
            UpgradeLog.Info(msg);
            Action<string> handler = OutputMsgHandler;
            if (handler != null)
            {
                handler(msg);
            }
        }

        /// <summary>
        /// 取服务器上的最新版本信息；没有配置升级服务器时返回null
        /// </summary>
        public static UpdaterConfig GetUpdaterConfig()
        {
            string host = SystemSettingManager.Setting.UpgradeServerHost;
            if (string.IsNullOrEmpty(host))
            {
                return null;
            }
            string url = string.Format("{0}/Handler/UpgradeHandler.ashx?o=getconfig&v={1}", host.TrimEnd('/'), SystemSettingManager.Setting.ClientVersion);
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                using (StringReader reader = new StringReader(client.DownloadString(url)))
                {
                    return (UpdaterConfig)new XmlSerializer(typeof(UpdaterConfig)).Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// 更新升级程序和缺失的文件，然后启动升级程序
        /// </summary>
        public static void StartUpdater()
        {
            UpdaterConfig config = GetUpdaterConfig();
            if (config == null)
            {
                throw new InvalidOperationException("没有配置升级服务器");
            }
            UpgradeUpgrader.Upgrade(config);
            UpgradeException.Upgrade(config);
            OutputMsg("StartUpdater: " + UpdaterFileName);
            Process.Start(UpdaterFileName, Process.GetCurrentProcess().Id.ToString());
        }

        /// <summary>
        /// 开始监视upgradesync.out并定时检查新版本，第一次检查的结果(是否需要升级)交给onUpdater
        /// </summary>
        public static void StartUpdater(Action<bool> onUpdater)
        {
            new UpgradeSyncThread().Start();
            UpdaterThread = new UpdaterCheckThread(onUpdater);
            UpdaterThread.Start();
        }
    }
}
