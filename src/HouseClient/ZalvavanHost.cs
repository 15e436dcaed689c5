using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 不检查升级(notupgrade.txt)时的启动准备：升级检查之外，程序的数据目录也要就绪
    /// </summary>
    public class ZalvavanHost
    {
        public static void Init()
        {
            LogManager.Error("ZalvavanHost.Init: notupgrade, " + CityManager.ZalvavanPath);
        }
    }
}
