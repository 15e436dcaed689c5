using System.Collections.Generic;

namespace HouseClient.WebInfoExtracter.A
{
    /// <summary>
    /// 有爬虫的网站：Key、名称、爬虫所在的程序集和类名、开通的城市、可提醒的子站点。
    /// </summary>
    public class Website
    {
        public string WebsiteKey;

        public string WebsiteName;

        /// <summary>爬虫所在的程序集（程序目录下的文件名，或已载入的程序集名）</summary>
        public string SpiderAssembly;

        /// <summary>爬虫的类名（含命名空间）</summary>
        public string SpiderClassName;

        /// <summary>开通的城市；含 "*" 表示全部城市</summary>
        public List<string> CityList = new List<string>();

        public List<WebsiteSub> SubList = new List<WebsiteSub>();
    }
}
