/*
 * Holds two static slots shared process-wide: a callback taking house data, a string and a
 * follow-up action, plus a Control.
 */
using System;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter.Website;

namespace HouseClient.WebInfoImport
{
    public class WebInfoImportBase
    {
        public static Action<HouseData, string, System.Action<HouseData>> DownloadImgAndSaveDBHandler;
        public static Control DownloadImgAndSaveDBHandlerControl;
        public WebInfoImportBase()
        {
        }

    }
}
