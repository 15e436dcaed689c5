using System.Web;
using HouseClient;

namespace HouseClientHelper
{
    /// <summary>
    /// 客户端访问服务器时带的凭据（c=参数）：当前登录用户的编号，加密后再做网址编码。
    /// </summary>
    public class Credential
    {
        public static string Encode()
        {
            int userId = HouseGlobal.CurrentUser != null ? HouseGlobal.CurrentUser.UserId : 0;
            string text = string.Format("userId={0}&", userId);
            text = AESHelper.Encode(text, "YOUR_CREDENTIAL_KEY");
            return HttpUtility.UrlEncode(text);
        }
    }
}
