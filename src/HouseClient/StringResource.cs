using System.IO;
using System.Text;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 程序用到的字符串；服务器地址取自程序目录下的serverhost.txt
    /// </summary>
    public class StringResource
    {
        public const string FormError = "提交失败，网站返回的页面无法识别，请检查房源信息后重试";
        public const string AreaError = "没有找到对应的小区，请检查小区名称或区域";
        public const string LoginErrorUser = "用户名或密码错误";
        public const string CheckMobileInfo = "{0}的账号需要验证手机号码，请先到网站上完成手机验证";
        /// <summary>
        /// 小区名后缀(两个字)
        /// </summary>
        public const string AreaName = "小区";
        /// <summary>
        /// 图片原图备份文件的扩展名
        /// </summary>
        public const string ImageExtName = ".org";

        /// <summary>
        /// 服务器地址，以"/"结尾
        /// </summary>
        public static string ServerHost
        {
            get
            {
                string path = Path.Combine(CityManager.CurrentPath, "serverhost.txt");
                string host = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8).Trim() : string.Empty;
                if (host.Length > 0 && !host.EndsWith("/"))
                {
                    host += "/";
                }
                return host;
            }
        }
    }
}
