namespace HouseClient
{
    /// <summary>
    /// 内嵌浏览器管理(代替：浏览器内核无法获得)。没有内核就没有浏览器子进程，
    /// 每次启动都是主程序，退出时也没有内核要关闭。
    /// </summary>
    public static class DddWebbrowserManager
    {
        /// <summary>
        /// 返回false表示本进程是浏览器子进程，处理完即退出
        /// </summary>
        public static bool ProcesContinue(string[] args)
        {
            return true;
        }

        public static void Shutdown()
        {
        }
    }
}
