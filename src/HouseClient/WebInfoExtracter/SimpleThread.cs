using System.Threading;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集时两次访问网站之间的停顿。
    /// </summary>
    public static class SimpleThread
    {
        public static void SleepBySeconds(int seconds)
        {
            Thread.Sleep(seconds * 1000);
        }
    }
}
