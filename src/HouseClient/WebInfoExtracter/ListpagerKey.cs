namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 列表页的键：哪个爬虫、哪个区域（物业名称、商圈）、哪种物业、哪种采集类型，及搜索关键字。
    /// </summary>
    public class ListpagerKey
    {
        public ListpagerKey(SpiderKey spiderKey, string wymc, string comm, HouseDataSubType subType, SpiderType spiderType)
            : this(spiderKey, wymc, comm, subType, spiderType, string.Empty)
        {
        }

        public ListpagerKey(SpiderKey spiderKey, string wymc, string comm, HouseDataSubType subType, SpiderType spiderType, string keyword)
        {
            SpiderKey = spiderKey;
            Wymc = wymc;
            Comm = comm;
            SubType = subType;
            SpiderType = spiderType;
            Keyword = keyword;
        }

        public SpiderKey SpiderKey { get; private set; }

        /// <summary>区域名称，为空表示整个城市</summary>
        public string Wymc { get; private set; }

        /// <summary>区域下的商圈，为空表示整个区域</summary>
        public string Comm { get; private set; }

        public HouseDataSubType SubType { get; private set; }

        public SpiderType SpiderType { get; private set; }

        /// <summary>搜索关键字，为空表示不按关键字搜索</summary>
        public string Keyword { get; private set; }
    }
}
