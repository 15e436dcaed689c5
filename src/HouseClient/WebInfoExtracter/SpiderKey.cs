namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 爬虫的键：网站Key和城市，同一网站在每个城市各建一个爬虫。
    /// </summary>
    public class SpiderKey
    {
        public SpiderKey(string websiteKey, string city)
        {
            WebsiteKey = websiteKey;
            City = city;
        }

        /// <summary>网站Key（如 58agent、soufun）</summary>
        public string WebsiteKey { get; private set; }

        /// <summary>城市名称（如 北京）</summary>
        public string City { get; private set; }
    }
}
