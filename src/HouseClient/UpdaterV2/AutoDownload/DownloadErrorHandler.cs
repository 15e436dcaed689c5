using System;

namespace HouseClient.UpdaterV2.AutoDownload
{
    public delegate void DownloadErrorHandler(object sender, Exception ex);
}
