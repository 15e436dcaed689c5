using System.IO;
using System.Text;
using HouseClient;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 任务服务器地址的设置：程序目录下的 obletixhost.txt（一行网址，以"/"结尾）。
    /// 路由表取不到而用内置路由表时，内置表中的各服务器地址都换成这个地址；没有这个文件时换成服务器地址（serverhost.txt）。
    /// </summary>
    public static class ObletixHostSetting
    {
        public const string FileName = "obletixhost.txt";

        public static string ServerHost
        {
            get
            {
                string path = Path.Combine(CityManager.CurrentPath, FileName);
                string host = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8).Trim() : string.Empty;
                if (host.Length == 0)
                {
                    return StringResource.ServerHost;
                }
                return host.EndsWith("/") ? host : host + "/";
            }
        }

        /// <summary>
        /// 把路由表中的各服务器地址换成设置的地址。
        /// </summary>
        public static void Apply(ObletixServerRouting routing)
        {
            string host = ServerHost;
            routing.TaskGlobal.Host.ServerHost = host;
            foreach (ObletixHost item in routing.TaskPool.HostDic.Values)
            {
                item.ServerHost = host;
            }
            foreach (ObletixHost item in routing.ObletixPool.HostDic.Values)
            {
                item.ServerHost = host;
            }
        }
    }
}
