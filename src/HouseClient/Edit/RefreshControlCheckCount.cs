namespace HouseClient
{
    /// <summary>
    /// 预约刷新：再勾一个分钟前问设置窗口是否还能选（总数有上限）。
    /// </summary>
    public delegate bool RefreshControlCheckCount(HouseRefreshControl c);
}
