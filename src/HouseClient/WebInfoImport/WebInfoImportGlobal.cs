using HouseClient.WebInfoImport.Website;
using HouseClient.Collect.Import;

namespace HouseClient.WebInfoImport
{
    /// <summary>
    /// 浏览站点数据全局类
    /// </summary>
    public class WebInfoImportGlobal
    {
        /// <summary>
        /// Passes straight through to the Collect.Import version of the same check.
        /// </summary>
        public static bool ContainsWebsit(string websiteKey)
        {
            return HouseClient.Collect.Import.WebInfoImportGlobal.ContainsWebsit(websiteKey);

        }
    }
}
