/*
 * Static helpers that pass site checks to CityManager after making sure it is initialized, and
 * build paths beside the executing assembly.
 */
using System.IO;
using System.Reflection;

namespace HouseCommon
{
    public class HouseAreaManager
    {
        public static bool CheckSite(string siteName, string city)
        {
            // This overload discards py.
            string py = null;
            return CheckSite(siteName, city, out py);
        }

        public static bool CheckSite(string siteName, string city, out string py)
        {
            CityManager.Instance.Initial();

            return CityManager.Instance.CheckSite(siteName, city, out py);
        }

        public static string GetCurrentPath
        {
            get
            {
                // Ends with a separator, so callers can append a file name by plain concatenation.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToString() + Path.DirectorySeparatorChar;
            }
        }

        public static string DownloadDirectory
        {
            get
            {
                // Creates the TempDownload folder on first use; every read checks the disk.
                string path = Path.Combine(GetCurrentPath, "TempDownload");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }


    }
}
