/*
 * Keeps one shared instance that works out the updater's file paths from the running assembly's
 * folder and the configured download path. DownloadDirectory creates a TempDownload folder beside
 * the executable each time it is read. The install file names come from UpdaterConfig.Path, with
 * any query string and any underscore suffix removed. UpdaterConfig must be assigned before the
 * name-based properties are read, because GetDestFileName reads its Path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace HouseClient.UpdaterV2.AutoDownload
{
    public class UpdaterContext
    {
        private static readonly UpdaterContext _instance = new UpdaterContext();

        #region ctor
        private UpdaterContext()
        {
        }
        #endregion

        #region properties
        public static UpdaterContext Instance
        {
            get
            {
                return _instance;
            }
        }

        public UpdaterConfig UpdaterConfig;

        public string ApplicationPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        public string DownloadDirectory
        {
            get
            {
                string downloaddir = Path.Combine(ApplicationPath, "TempDownload");
                if (!Directory.Exists(downloaddir))
                {
                    Directory.CreateDirectory(downloaddir);
                }
                // Removes any file URI prefix from the path; the folder existence check above runs
                // on the unstripped value.
                downloaddir = downloaddir.Replace("file:///", "").Replace("file://", "");

                return downloaddir;
            }
        }

        public string InstallFileClientFullName
        {
            get 
            {
                var filename = GetDestFileName();
                return Path.Combine(this.DownloadDirectory, filename);
            }

        }

        public string GetDestFileName()
        {
            string filename = Path.GetFileName(this.UpdaterConfig.Path);
            if(filename.Contains("?"))
            {
                filename = filename.Substring(0,filename.IndexOf("?"));
            }

            // Example: "setup_1.2.exe?x=1" is trimmed to "setup_1.2.exe", split to "setup", and
            // given the extension ".exe" from the full name, so it becomes "setup.exe".
            var files = filename.Split('_');
            if(files.Length>1)
            {
                var ext = Path.GetExtension(filename);
                filename = files[0] + ext;
            }
            return filename;
        }

        public string InstallFileClientNameIng
        {
            get
            {
                var filename = GetDestFileName();
                // The user id and process id make the name differ per user and per process, e.g.
                // "setup.exe_42_1234_ing".
                var newfilename = String.Format("{0}_{1}_{2}_ing", filename, HouseGlobal.CurrentUser.UserId, System.Diagnostics.Process.GetCurrentProcess().Id);

                return newfilename;
            }
        }

        public string InstallFileClientFullNameIng
        {
            get
            {
                return Path.Combine(this.DownloadDirectory, this.InstallFileClientNameIng);
            }
        }

        public string ExtractTo
        {
            get
            {

                // Reading DownloadDirectory here creates TempDownload, but the AutoUpdater
                // subfolder itself is not created.
                return Path.Combine(Instance.DownloadDirectory, "AutoUpdater");
            }
        }
        #endregion
    }
}
