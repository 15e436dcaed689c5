namespace HouseClient
{
    /// <summary>
    /// 两个参数的回调(公司版的页面回调:结果和数据)
    /// </summary>
    public delegate void Action<T1, T2>(T1 arg1, T2 arg2);

    /// <summary>
    /// 三个参数的回调
    /// </summary>
    public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
}
