using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp
{
    /// <summary>
    /// 公司版客户端的全局数据
    /// </summary>
    public class CompanyClientGlobal
    {
        /// <summary>
        /// 当前打开的门店页面
        /// </summary>
        public static CompanyPageForm Root;

        /// <summary>
        /// 当前公司的数据(插件版客户端的门店页面填写)
        /// </summary>
        public static PridaRel.Client.Common.CompanyData CompanyData;

        /// <summary>
        /// 设计器中运行(调试显示)时为true
        /// </summary>
        public static bool RuntimeDevenv = false;

        /// <summary>
        /// 用于回到界面线程的控件
        /// </summary>
        public static Control InvokeControl
        {
            get { return Root == null ? null : Root.InvokeControl; }
        }

        private static List<JoinCompanyInfo> _joinCompanyList = null;

        /// <summary>
        /// 用户加入的门店列表(第一次用到时从服务器读取;注销时置为null)
        /// </summary>
        public static List<JoinCompanyInfo> JoinCompanyList
        {
            get
            {
                if (_joinCompanyList == null)
                {
                    InitJoinCompanyList();
                }
                return _joinCompanyList;
            }
            set { _joinCompanyList = value; }
        }

        /// <summary>
        /// 从服务器重新读取用户加入的门店列表
        /// </summary>
        public static void InitJoinCompanyList()
        {
            _joinCompanyList = ErpService.GetJoinCompanyList();
        }

        private static string _mac = null;

        /// <summary>
        /// 本机网卡地址,随每个请求发送,用于电脑授权
        /// </summary>
        public static string Mac
        {
            get
            {
                if (_mac == null)
                {
                    string mac = string.Empty;
                    foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        {
                            continue;
                        }
                        byte[] bytes = ni.GetPhysicalAddress().GetAddressBytes();
                        if (bytes.Length == 0)
                        {
                            continue;
                        }
                        string[] parts = new string[bytes.Length];
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            parts[i] = bytes[i].ToString("X2");
                        }
                        mac = string.Join("-", parts);
                        break;
                    }
                    _mac = mac;
                }
                return _mac;
            }
        }

        /// <summary>
        /// 公司数据的本地目录
        /// </summary>
        public static string GetCompanyPath(int companyId)
        {
            string dir = Path.Combine(Path.Combine(HouseCommon.CityManager.UserPath, "erp"), companyId.ToString());
            if (Directory.Exists(dir) == false)
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }
    }
}
