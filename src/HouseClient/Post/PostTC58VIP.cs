using System.Text;

namespace HouseClient
{
    /// <summary>
    /// 58 同城 VIP 账号的发布类。第一版没有带来这个网站的登录和发布代码，HouseEdit 只用它判断
    /// 试用用户（IsFreeUser）；登录和发布都答复网站不能使用。
    /// </summary>
    public class PostTC58VIP : HousePostBase
    {
        public PostTC58VIP()
            : base(Encoding.UTF8)
        {
        }

        protected override void LoginProc()
        {
            LoginCallback(false, NoResponseMessage);
        }

        protected override void PostHouseData()
        {
            PostNext(NoResponseMessage);
        }
    }
}
