/*
 * Builds first list-page URLs for one group of sites. It fills a city key into a URL template
 * chosen by the sub-type and spider-type pair. The static constructor fills two dictionaries
 * before the first call: the templates and the city text-to-key table. TryGetPageNOOneUrl returns
 * false for an unknown city and for any sub-type and spider-type pair that has no template.
 */
using System.Collections.Generic;
using HouseClient;
using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// Sina，乐居，365，搜狐，透明地产，房天下
    /// </summary>
    public class SinalejufreeListPageTaskPrototype
    {
        /// <summary>
        /// 城市拼音字典
        /// </summary>
        private static Dictionary<string, string> _CityText_CityKey_Dic = new Dictionary<string, string>();

        /// <summary>
        /// Keys are made by SubTypeSpiderTypeKey, for example "ResidenceHouseRent-MobilePage", and
        /// the values are format strings with a {0} slot for the city key.
        /// </summary>
        private static Dictionary<string, string> _SubType_SpiderType_Url = new Dictionary<string, string>();

        /// <summary>
        /// Returns false when the city is unknown, or when a known city's sub-type/spider-type pair
        /// has no template.
        /// </summary>
        public static bool TryGetPageNOOneUrl(string cityText, HouseDataSubType subType, SpiderType spiderType, ref string url)
        {
            url = string.Empty;
            var cityKey = string.Empty;
            // The lookup is an exact, case-sensitive match on the Chinese city text, and a null
            // cityText makes TryGetValue throw.
            if (_CityText_CityKey_Dic.TryGetValue(cityText, out cityKey))
            {
                // Only two ResidenceHouseRent pairs are registered, so any other combination
                // leaves url empty.
                _SubType_SpiderType_Url.TryGetValue(SubTypeSpiderTypeKey(subType, spiderType), out url);
                // A missing template leaves url null, so the ?? guard formats an empty string and
                // the method returns false. For example, 北京 with the MobilePage template gets "bj"
                // filled into the subdomain slot.
                url = string.Format(url ?? string.Empty, cityKey);
            }
            return !string.IsNullOrEmpty(url);
        }

        /// <summary>
        /// Any duplicate key passed to Add here would throw, and that would make the class unusable
        /// through a TypeInitializationException.
        /// </summary>
        static SinalejufreeListPageTaskPrototype()
        {
            // These two entries are the only templates, so only ResidenceHouseRent with MobilePage
            // or MobileContactPage can produce a URL.
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.ResidenceHouseRent, SpiderType.MobilePage), "http://{0}.zufang.sina.com.cn/house/v0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.ResidenceHouseRent, SpiderType.MobileContactPage), "http://{0}.esf.sina.com.cn/house/v0/");

            InitCitys();
        }

        static string SubTypeSpiderTypeKey(HouseDataSubType subType, SpiderType spiderType)
        {
            // The key uses the enum member names, so renaming a HouseDataSubType or SpiderType
            // member changes the key both here and in the lookup.
            return string.Format("{0}-{1}", subType, spiderType);
        }

        /// <summary>
        /// The city keys are site-specific subdomain labels taken as given; they do not follow one
        /// pattern, so each one stands on its own.
        /// </summary>
        static void InitCitys()
        {
            #region 华北

            // Every city text must appear only once across all the regions below, because Add
            // throws on a duplicate.
            _CityText_CityKey_Dic.Add("北京", "bj");
            _CityText_CityKey_Dic.Add("天津", "tj");
            _CityText_CityKey_Dic.Add("大连", "dl");
            _CityText_CityKey_Dic.Add("石家庄", "sjz");
            _CityText_CityKey_Dic.Add("哈尔滨", "h");
            _CityText_CityKey_Dic.Add("沈阳", "sy");
            _CityText_CityKey_Dic.Add("太原", "shanxi");
            _CityText_CityKey_Dic.Add("青岛", "qd");
            _CityText_CityKey_Dic.Add("烟台", "yt");
            _CityText_CityKey_Dic.Add("长春", "cc");
            _CityText_CityKey_Dic.Add("潍坊", "weifang");
            _CityText_CityKey_Dic.Add("秦皇岛", "qhd");
            _CityText_CityKey_Dic.Add("唐山", "tangshan");
            _CityText_CityKey_Dic.Add("抚顺", "fushun");

            #endregion
             
            #region 下面是苏沪皖
             
            // These entries continue the same table.
            _CityText_CityKey_Dic.Add("上海", "sh");
            _CityText_CityKey_Dic.Add("杭州", "hz");
            _CityText_CityKey_Dic.Add("苏州", "suzhou");
            _CityText_CityKey_Dic.Add("无锡", "wx"); 
            _CityText_CityKey_Dic.Add("南京", "nj"); 
            _CityText_CityKey_Dic.Add("武汉", "wh"); 
            _CityText_CityKey_Dic.Add("济南", "sd");
            _CityText_CityKey_Dic.Add("合肥", "hf"); 
            _CityText_CityKey_Dic.Add("南昌", "nc");
            _CityText_CityKey_Dic.Add("福州", "fz");
            _CityText_CityKey_Dic.Add("芜湖", "wuhu"); 
            _CityText_CityKey_Dic.Add("昆山", "ks");
            _CityText_CityKey_Dic.Add("宁波", "nb"); 
            _CityText_CityKey_Dic.Add("常州", "cz"); 
            _CityText_CityKey_Dic.Add("徐州", "xz");
            _CityText_CityKey_Dic.Add("莱芜", "lw");
            _CityText_CityKey_Dic.Add("南通", "nt");  
            _CityText_CityKey_Dic.Add("威海", "weihai"); 
            _CityText_CityKey_Dic.Add("枣庄", "zz");  
            _CityText_CityKey_Dic.Add("扬州", "yangzhou");
            #endregion
             
            #region 下面是华南
             
            // A listed city only yields a URL when a template matches the pair.
            _CityText_CityKey_Dic.Add("深圳", "sz");
            _CityText_CityKey_Dic.Add("广州", "gz"); 
            _CityText_CityKey_Dic.Add("昆明", "yn"); 
            _CityText_CityKey_Dic.Add("东莞", "dg"); 
            _CityText_CityKey_Dic.Add("珠海", "zhuhai"); 
            _CityText_CityKey_Dic.Add("佛山", "fs");  
            _CityText_CityKey_Dic.Add("中山", "zhongshan"); 
            _CityText_CityKey_Dic.Add("海南", "haikou");
            _CityText_CityKey_Dic.Add("厦门", "xm"); 
            _CityText_CityKey_Dic.Add("南宁", "nn"); 
            _CityText_CityKey_Dic.Add("惠州", "huizhou"); 
            _CityText_CityKey_Dic.Add("桂林", "gl");  
            _CityText_CityKey_Dic.Add("贵港", "gg");  
             
            #endregion
             
            #region 下面是华中
             
            // This is the last group added.
            _CityText_CityKey_Dic.Add("成都", "cd");
            _CityText_CityKey_Dic.Add("重庆", "cq"); 
            _CityText_CityKey_Dic.Add("西安", "sx"); 
            _CityText_CityKey_Dic.Add("郑州", "hn"); 
            _CityText_CityKey_Dic.Add("贵阳", "gy");
            _CityText_CityKey_Dic.Add("兰州", "lanzhou"); 
            _CityText_CityKey_Dic.Add("长沙", "cs"); 
            _CityText_CityKey_Dic.Add("呼和浩特", "hhht"); 
            _CityText_CityKey_Dic.Add("银川", "yinchuan");
            _CityText_CityKey_Dic.Add("乌鲁木齐", "wlmq");
            #endregion
        }
    }
}
