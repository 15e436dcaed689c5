/*
 * Forwards update checks and launches to HouseClient.UpdaterV2.UpdaterManager, adapting its config
 * and callback types.
 */
using HouseClient.UpdaterV2;

namespace HouseClient.Updater
{
    public class UpdaterManager
    {
        /// <summary>
        /// Runs once before this class is first used and copies the V2 client version into
        /// SystemSettingManager.Setting.
        /// </summary>
        static UpdaterManager()
        {
            SystemSettingManager.Setting.ClientVersion = HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion;
        }
        public static UpdaterConfig GetUpdaterConfig()
        {
            var v = HouseClient.UpdaterV2.UpdaterManager.GetUpdaterConfig();
            // Only LastVersion is copied, and a null V2 config stays null.
            return v == null ? null : new UpdaterConfig() { LastVersion = v.LastVersion };
        }

        public static void StartUpdater()
        {
            HouseClient.UpdaterV2.UpdaterManager.StartUpdater();
        }
        public static void StartUpdater(OnUpdater onUpdater)
        {
            // Wraps the OnUpdater callback in a delegate that passes the needUpgrade flag through.
            HouseClient.UpdaterV2.UpdaterManager.StartUpdater(delegate(bool needUpgrade)
            {
                onUpdater(needUpgrade);
            });
        }
    }
}
