/*
 * Uses the presence of the file PSVUIUseWinform.config under CityManager.ZalvavanPath as an on/off
 * switch kept across runs. Create makes an empty file, Delete removes it, and PSVUIUseWinform
 * checks the disk on every read.
 */
using System.IO;
using HouseClient;
using HouseCommon;

namespace HouseClient.WebInfoExtracter.UI.ObleTix
{
    //这个辅助类就是开关
    /// <summary>
    /// 处理临时参数设定
    /// </summary>
    public class PSVTempComfig
    {
        /// <summary>
        /// Built once when the class is first used, so later changes to ZalvavanPath are not seen.
        /// </summary>
        private static string PSVUIUseWinformConfig_FullName = Path.Combine(CityManager.ZalvavanPath, "PSVUIUseWinform.config");

        public static bool PSVUIUseWinform
        {
            get
            {
                return File.Exists(PSVUIUseWinformConfig_FullName);
            }
        }
        /// <summary>
        /// File errors are swallowed, so the switch may stay on with nothing to show for it.
        /// </summary>
        public static  void PSVUIUseWinformConfig_Delete()
        {
            try
            {
                if (File.Exists(PSVUIUseWinformConfig_FullName))
                {
                    File.Delete(PSVUIUseWinformConfig_FullName);
                }
            }
            catch
            { }
        }
        public static void PSVUIUseWinformConfig_Create()
        {
            try
            {
                if (!File.Exists(PSVUIUseWinformConfig_FullName))
                {
                    // Disposing the stream right away keeps the file from staying locked.
                    File.Create(PSVUIUseWinformConfig_FullName).Dispose();
                }
            }
            catch
            { }

        }
    }
}
