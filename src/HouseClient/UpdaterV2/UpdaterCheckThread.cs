using System;
using System.Threading;

namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 定时检查服务器上的版本：与本地版本号不同即需要升级
    /// </summary>
    public class UpdaterCheckThread
    {
        private const int CheckMinutes = 60;
        private Action<bool> _onUpdater;

        public DateTime LastCheckUpgradeTime;
        public DateTime NextCheckUpgradeTime;

        public UpdaterCheckThread(Action<bool> onUpdater)
        {
            _onUpdater = onUpdater;
        }

        public void Start()
        {
            Thread thread = new Thread(Do);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Do()
        {
            while (true)
            {
                LastCheckUpgradeTime = DateTime.Now;
                NextCheckUpgradeTime = LastCheckUpgradeTime.AddMinutes(CheckMinutes);
                bool needUpgrade = false;
                try
                {
                    UpdaterConfig config = UpdaterManager.GetUpdaterConfig();
                    needUpgrade = config != null && config.LastVersion != SystemSettingManager.Setting.ClientVersion;
                    UpdaterManager.OutputMsg(string.Format("检查升级：本地版本{0}，最新版本{1}", SystemSettingManager.Setting.ClientVersion, config == null ? "未知" : config.LastVersion.ToString()));
                }
                catch (Exception ex)
                {
                    UpgradeLog.Error("UpdaterCheckThread error.", ex);
                }
                Action<bool> onUpdater = _onUpdater;
                _onUpdater = null;
                if (onUpdater != null)
                {
                    onUpdater(needUpgrade);
                }
                Thread.Sleep(CheckMinutes * 60 * 1000);
            }
        }
    }
}
