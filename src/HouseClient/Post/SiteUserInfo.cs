namespace HouseClient
{
    /// <summary>
    /// 用户在某个发布网站上的账号。
    /// </summary>
    public class SiteUserInfo
    {
        /// <summary>网站的键名（CreateManager.Create 用的名字，如 "zbfdc"）。</summary>
        public string SiteName;
        public string UserName;
        public string Password;
        /// <summary>登录方式：0 密码，2 短信验证码。</summary>
        public int LoginModel;
        public PostWebSite WebSite;

        /// <summary>用短信验证码登录。</summary>
        public bool IsSmsModel
        {
            get { return LoginModel == 2; }
        }
    }
}
