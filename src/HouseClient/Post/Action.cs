namespace HouseClient
{
    /// <summary>
    /// 无参数、无返回值的方法，交给 PostThreadManager 在后台线程上运行。
    /// </summary>
    public delegate void Action();
}
