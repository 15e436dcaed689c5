using System;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 全局信息：当前用户、服务器时间等，登录成功后由登录窗口设置
    /// </summary>
    public class HouseGlobal
    {
        private static TimeSpan _srvTimeOffset = TimeSpan.Zero;

        /// <summary>
        /// 当前登录用户，未登录时为null
        /// </summary>
        public static LoginUser CurrentUser = null;

        /// <summary>
        /// 图片服务器地址，按用户的ServerId(从1开始)取
        /// </summary>
        public static string[] ServerIps = new string[0];

        /// <summary>
        /// 水印试用期长度
        /// </summary>
        public static int En = 0;

        /// <summary>
        /// 水印试用期单位："m"为月，其它为天
        /// </summary>
        public static string Et = string.Empty;

        /// <summary>
        /// 用户所在地区是否已有代理
        /// </summary>
        public static bool HasAgentInUserArea = false;

        /// <summary>
        /// 服务器时间：登录时取服务器时间，之后按本机时钟走
        /// </summary>
        public static DateTime SrvDateTime
        {
            get { return DateTime.Now + _srvTimeOffset; }
            set { _srvTimeOffset = value - DateTime.Now; }
        }

        public static void OpenUrl(string url)
        {
            IEHelper.OpenUrl(url);
        }
    }
}
