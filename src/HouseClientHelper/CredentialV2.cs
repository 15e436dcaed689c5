using System.Web;
using HouseClient;

namespace HouseClientHelper
{
    /// <summary>
    /// 第二版凭据：带用户编号和用户名，加密后再做网址编码；并判断用户是否VIP。
    /// </summary>
    public class CredentialV2
    {
        public static string Encode(LoginUser user)
        {
            string text = string.Format("userId={0}&userName={1}&", user != null ? user.UserId : 0, user != null ? user.UserName : string.Empty);
            text = AESHelper.Encode(text, "YOUR_CREDENTIAL_KEY");
            return HttpUtility.UrlEncode(text);
        }

        /// <summary>
        /// VIP到期日在服务器时间之后才是VIP用户。
        /// </summary>
        public static bool IsVipUser(LoginUser user)
        {
            return user != null && user.PostVipDate > HouseGlobal.SrvDateTime;
        }
    }
}
