namespace HouseClient
{
    /// <summary>
    /// 登录网站界面中一个账号的登录状态行（AddImageCodeRowDelegate 把它和账号交给界面）：
    /// 网站要的验证码（图片、提示、发布类）。
    /// </summary>
    public class SiteUserInfoStatusObject
    {
        public SiteUserInfoStatusObject(InputImageCodeArgs imageCodeArgs)
        {
            ImageCodeArgs = imageCodeArgs;
        }

        public InputImageCodeArgs ImageCodeArgs { get; private set; }
    }
}
