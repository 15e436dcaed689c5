/*
 * Restores the files in _FileList when they are missing from the program directory, downloading
 * each from config.UpdateExceptionUrl into a new temporary folder and copying it into place. Files
 * that already exist are neither checked nor replaced. Each file has its own try, so a failure is
 * logged and the loop moves on to the next file.
 */
using System;
using System.IO;
using HouseClient.UpdaterV2;
using HouseClient.UpdaterV2.AutoDownload;

namespace HouseClient.UpdaterV2
{
    public class UpgradeException
    {
        public static string[] _FileList = new[] 
        {
            "antivc2.3.dll"
        };
        public static void Upgrade(UpdaterConfig config)
        {
            foreach (var fileName in _FileList)
            {
                try
                {
                    var fullName = Path.Combine(HouseCommon.HouseAreaManager.GetCurrentPath, fileName);
                    // Adds exactly one slash between base and name: a base ending in '/' gets the
                    // name appended, otherwise '/' is inserted first. An empty UpdateExceptionUrl
                    // throws on the index and is logged for that file.
                    var updateExceptionFullUrl = config.UpdateExceptionUrl[config.UpdateExceptionUrl.Length - 1] == '/'
                                                     ? config.UpdateExceptionUrl + fileName
                                                     : config.UpdateExceptionUrl + "/" + fileName;
                    if (!File.Exists(fullName))
                    {
                        UpgradeLog.Error(String.Format("UpgradeException:{0}|{1}|{2}  unexists.", fileName, fullName, fullName));
                        // A GUID-named subfolder keeps each download apart, and the finally
                        // deletes it whether or not the copy succeeded.
                        var destPath = Path.Combine(new DirectoryInfo(HouseCommon.HouseAreaManager.DownloadDirectory).FullName, Guid.NewGuid().ToString());
                        if (!Directory.Exists(destPath)) Directory.CreateDirectory(destPath);
                        try
                        {
                            var downloadr = new FileDownloader();
                            // Download reports failures through its DownloadError event rather
                            // than by throwing, and nothing subscribes to that event here.
                            downloadr.Download(updateExceptionFullUrl, destPath, fileName);

                            var fileNameFull = Path.Combine(destPath, fileName);
                            File.Copy(fileNameFull, fullName, true);
                        }
                        finally
                        {
                            Directory.Delete(destPath, true);
                        }
                        UpgradeLog.Error(String.Format("UpgradeException:{0} over.", fileName));

                    }
                }
                catch (Exception ex)
                {
                    UpgradeLog.Error("UpgradeException error :" + fileName, ex);
                }
            }
        }
    }
}
