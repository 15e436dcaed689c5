namespace HouseClient
{
    /// <summary>
    /// 加入客户库后领取积分奖励的线程。奖励服务不在本程序中，没有要启动的线程。
    /// </summary>
    public class BenefitGetHandler
    {
        public static void StartThreads()
        {
        }
    }
}
