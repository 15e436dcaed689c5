namespace HouseClient
{
    /// <summary>
    /// 登录网站界面中一个账号的登录状态行（AddImageCodeRowDelegate 把它和账号交给界面）。
    /// </summary>
    public class SiteUserInfoStatusObject
    {
    }
}
