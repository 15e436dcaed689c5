/*
 * Builds the first list-page URL of the fccs site for a city and a house/spider type pair. A
 * static constructor fills two lookup tables once: city text to the city key used in the site's
 * host name, and a "subtype-spidertype" key to a URL template. TryGetPageNOOneUrl reads both
 * tables and puts the city key into the template's {0} slot. Nothing here changes the tables after
 * static initialisation.
 */
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using HouseClient;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 富城家园列表推送任务项
    /// </summary>
    public class FccsListPageTaskPrototype
    {
        /// <summary>
        /// 富城家园：citytext-city
        /// </summary>
        private static Dictionary<string, string> _CityText_CityKey_Dic;

        /// <summary>
        /// 富城家园：<subtype-spidertype,url>
        /// </summary>
        private static Dictionary<string, string> _SubType_SpiderType_Url;

        /// <summary>
        /// 获取城市第一页的Url
        /// </summary>
        public static bool TryGetPageNOOneUrl(string cityText, HouseDataSubType subType, HouseClient.WebInfoExtracter.SpiderType spiderType, ref string url)
        {
            // The ref argument is cleared first, so a caller never keeps a URL from an earlier
            // call when this one returns false.
            url = string.Empty;
            var cityKey = string.Empty;
            // Lookup is exact and case-sensitive on the Chinese city text; a null cityText makes
            // the dictionary lookup throw instead of returning false.
            if (_CityText_CityKey_Dic.TryGetValue(cityText, out cityKey))
            {
                // Only NewHouse with RentSpider or SellSpider has an entry; any other pair leaves
                // the URL empty and returns false.
                string template;
                // Worked case: cityText "上海", NewHouse and RentSpider give city key "sh" and key
                // "NewHouse-RentSpider", so "sh" fills {0} in the rent template.
                if (_SubType_SpiderType_Url.TryGetValue(SubTypeSpiderTypeKey(subType, spiderType), out template))
                    url = string.Format(template, cityKey);
            }
            // True only when the city and the type pair were found; both URL templates are non-empty after
            // formatting.
            return (!string.IsNullOrEmpty(url));
        }

        /// <summary>
        /// 静态构造：加载网站详情的Url配置
        /// </summary>
        static FccsListPageTaskPrototype()
        {
            // Both tables are created before any entry is added because InitCitys and the template
            // adds below write into them.
            _CityText_CityKey_Dic = new Dictionary<string, string>();
            _SubType_SpiderType_Url = new Dictionary<string, string>();

            // Only two template entries exist, both under NewHouse: RentSpider maps to the rent
            // search page and SellSpider to the second-hand search page.
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.NewHouse, HouseClient.WebInfoExtracter.SpiderType.RentSpider), "http://{0}.fccs.com/rent/search/so1.html");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.NewHouse, HouseClient.WebInfoExtracter.SpiderType.SellSpider), "http://{0}.fccs.com/second/search/so1.html");

            // Dictionary.Add throws on a duplicate key, so adding a city twice here fails the
            // static constructor and leaves the whole type unusable.
            InitCitys();
        }

        #region

        /// <summary>
        /// 网站详情配置Key
        /// </summary>
        private static string SubTypeSpiderTypeKey(HouseDataSubType subType, HouseClient.WebInfoExtracter.SpiderType spiderType)
        {
            // Joins the two values' text with a hyphen, for example "NewHouse-SellSpider"; the
            // constructor and TryGetPageNOOneUrl must build keys through this same method for
            // lookups to match.
            return string.Format("{0}-{1}", subType, spiderType);
        }

        /// <summary>
        /// 加载城市映射
        /// </summary>
        private static void InitCitys()
        {
            // City keys are used as given, with no common format: most are letter codes, while
            // some cities use numeric codes instead.
            _CityText_CityKey_Dic.Add("上海", "sh");
            _CityText_CityKey_Dic.Add("杭州", "0571");
            _CityText_CityKey_Dic.Add("石家庄", "sjz");
            _CityText_CityKey_Dic.Add("天津", "tj");
            _CityText_CityKey_Dic.Add("长春", "cc");
            _CityText_CityKey_Dic.Add("大连", "dl");
            _CityText_CityKey_Dic.Add("银川", "yc");
            _CityText_CityKey_Dic.Add("南通", "nt");
            _CityText_CityKey_Dic.Add("嘉兴", "jx");
            _CityText_CityKey_Dic.Add("湖州", "hz");
            _CityText_CityKey_Dic.Add("金华", "jh");
            _CityText_CityKey_Dic.Add("镇江", "zj");
            _CityText_CityKey_Dic.Add("临沂", "ly");
            _CityText_CityKey_Dic.Add("淄博", "zb");
            _CityText_CityKey_Dic.Add("包头", "bt");
            _CityText_CityKey_Dic.Add("潍坊", "wf");
            _CityText_CityKey_Dic.Add("襄阳", "xf");
            _CityText_CityKey_Dic.Add("烟台", "yt");
            _CityText_CityKey_Dic.Add("东营", "dy");
            _CityText_CityKey_Dic.Add("北海", "bh");
            _CityText_CityKey_Dic.Add("威海", "0631");
            _CityText_CityKey_Dic.Add("宜昌", "0717");
            _CityText_CityKey_Dic.Add("秦皇岛", "qhd");
            _CityText_CityKey_Dic.Add("绍兴", "sx");
            _CityText_CityKey_Dic.Add("舟山", "zs");
            _CityText_CityKey_Dic.Add("九江", "jj");
            _CityText_CityKey_Dic.Add("济宁", "0537");
            _CityText_CityKey_Dic.Add("廊坊", "lf");
            _CityText_CityKey_Dic.Add("聊城", "lc");
            _CityText_CityKey_Dic.Add("衢州", "qz");
            _CityText_CityKey_Dic.Add("日照", "rz");
            _CityText_CityKey_Dic.Add("漳州", "0596");
            _CityText_CityKey_Dic.Add("信阳", "xy");
            _CityText_CityKey_Dic.Add("枣庄", "0632");
            _CityText_CityKey_Dic.Add("南阳", "ny");
            _CityText_CityKey_Dic.Add("滨州", "bz");
            _CityText_CityKey_Dic.Add("宿迁", "sq");
            _CityText_CityKey_Dic.Add("盐城", "jsyc");
            _CityText_CityKey_Dic.Add("泰安", "ta");
            _CityText_CityKey_Dic.Add("防城港", "fcg");
            _CityText_CityKey_Dic.Add("衡水", "hbhs");
            _CityText_CityKey_Dic.Add("滁州", "0550");
            _CityText_CityKey_Dic.Add("黄山", "hs");
            _CityText_CityKey_Dic.Add("海宁", "jxhn");
            _CityText_CityKey_Dic.Add("桐乡", "jxtx");
            _CityText_CityKey_Dic.Add("嘉善", "jxjs");
            _CityText_CityKey_Dic.Add("平湖", "jxph");
            _CityText_CityKey_Dic.Add("金坛", "jt");
            _CityText_CityKey_Dic.Add("莱芜", "lw");
            _CityText_CityKey_Dic.Add("长兴", "chx");
            _CityText_CityKey_Dic.Add("琼海", "qh");
            _CityText_CityKey_Dic.Add("石河子", "0993");
            _CityText_CityKey_Dic.Add("乌兰察布", "wlcb");
            _CityText_CityKey_Dic.Add("巴彦淖尔", "bynr");
            _CityText_CityKey_Dic.Add("湘潭", "xt");
            _CityText_CityKey_Dic.Add("海盐", "jxhy");
            _CityText_CityKey_Dic.Add("宜兴", "yx");
            _CityText_CityKey_Dic.Add("溧阳", "0519");
            _CityText_CityKey_Dic.Add("昌黎", "qhdcl");
            _CityText_CityKey_Dic.Add("遂宁", "sn");
            _CityText_CityKey_Dic.Add("宁乡", "nx");
        }
        #endregion
    }
}
