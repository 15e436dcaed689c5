namespace HouseClient.UpdaterV2.AutoDownload
{
    public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);
}
