using System.IO;
using System.Text;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 公司版用到的程序设置:网站地址取自程序目录下的websitehost.txt
    /// </summary>
    public static partial class Program
    {
        /// <summary>
        /// 网站地址(公司版服务),以"/"结尾
        /// </summary>
        public static string WebSiteHost
        {
            get
            {
                string path = Path.Combine(CityManager.CurrentPath, "websitehost.txt");
                string host = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8).Trim() : string.Empty;
                if (host.Length > 0 && !host.EndsWith("/"))
                {
                    host += "/";
                }
                return host;
            }
        }

        /// <summary>
        /// 调试输出:对象的JSON文本
        /// </summary>
        public static void Debug(object obj)
        {
            System.Diagnostics.Debug.WriteLine(Partner.Common.Protobuf.Json.JsonHttpConvert.Serialize(obj));
        }
    }
}
