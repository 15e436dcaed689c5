/*
 * Replaces the updater executable at UpdaterManager.UpdaterFileName when the stored updater
 * version differs from config.UpdaterVersion or the file is missing. The download goes to a
 * GUID-named temporary folder and is then copied over the target. The new version is saved only
 * after that copy, so a failed attempt leaves the stored version unchanged and the same check
 * fires again on the next call.
 */
using System;
using System.IO;
using HouseClient.UpdaterV2;
using HouseClient.UpdaterV2.AutoDownload;

namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 升级更新器
    /// </summary>
    public class UpgradeUpgrader
    {
        /// <summary>
        /// 升级AutoUpdater.exe
        /// </summary>
        /// <param name="config"></param>
        public static void Upgrade(UpdaterConfig config)
        {
            var updaterExist = false;
            // Any difference triggers a download, not only a newer server version.
            if (SystemSettingManager.Setting.UpdaterVersion == config.UpdaterVersion) UpgradeLog.Error("UpgradeUpgrader is new.");
            else updaterExist = true;

            if (!File.Exists(UpdaterManager.UpdaterFileName))
            {
                UpgradeLog.Error("UpgradeUpgrader unexists.");
                updaterExist = true;
            }

            if (updaterExist)
            {
                // At most three attempts are made. An exception is logged and moves on to the next
                // attempt, and the break after the try ends the loop on the first success.
                for (int i = 0; i < 3; i++)
                {
                    UpgradeLog.Error("UpgradeUpgrader start times : " + i);
                    try
                    {
                        var destPath = Path.Combine(new DirectoryInfo(HouseCommon.HouseAreaManager.DownloadDirectory).FullName, Guid.NewGuid().ToString());
                        if (!Directory.Exists(destPath)) Directory.CreateDirectory(destPath);
                        UpgradeLog.Error("UpgradeUpgrader destPath : " + destPath);
                        var downloadr = new FileDownloader();
                        // The local name is the last URL segment: Substring keeps everything from
                        // the last '/' and Trim drops that slash, so "a/b/file.exe" gives
                        // "file.exe". A URL with no '/' makes Substring throw, which uses up an
                        // attempt.
                        downloadr.Download(config.UpdaterDownloadUrl, destPath, config.UpdaterDownloadUrl.Substring(config.UpdaterDownloadUrl.LastIndexOf("/")).Trim('/'));

                        var fileName = Path.Combine(destPath, config.UpdaterDownloadUrl.Substring(config.UpdaterDownloadUrl.LastIndexOf("/")).Trim('/'));
                        UpgradeLog.Error("UpgradeUpgrader fileName : " + fileName);
                        File.Copy(fileName, UpdaterManager.UpdaterFileName, true);
                        Directory.Delete(destPath, true);
                        // Runs only after the copy succeeded, so the saved version always matches
                        // an executable that was actually written.
                        SystemSettingManager.SaveUpdaterVersion(config.UpdaterVersion);
                    }
                    catch (Exception ex)
                    {
                        UpgradeLog.Error("UpgradeUpgrader error", ex);
                        continue;
                    }
                    break;
                }
                UpgradeLog.Error("UpgradeUpgrader over .");
            }
        }
    }
}
