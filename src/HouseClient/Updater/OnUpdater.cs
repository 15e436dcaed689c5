namespace HouseClient.Updater
{
    /// <summary>
    /// 检查升级的结果：needUpgrade为true时需要升级
    /// </summary>
    public delegate void OnUpdater(bool needUpgrade);
}
