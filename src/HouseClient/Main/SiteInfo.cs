using System.Drawing;

namespace HouseClient
{
    /// <summary>
    /// 当前资源站点的标志和发布按钮背景：地址或本地文件，及读出的图片
    /// </summary>
    public class SiteInfo
    {
        public string SiteLogo = string.Empty;
        public Image SiteImage = null;
        public string PostHouseButtonBackgroundImage = string.Empty;
        public Image PostHouseButtonBgImage = null;
    }
}
