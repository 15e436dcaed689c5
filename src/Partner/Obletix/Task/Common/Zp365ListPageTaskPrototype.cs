/*
 * Maps Chinese city names to site domains and builds the first list-page URL for second-hand or
 * rent listings in those cities. The static constructor fills the map once through InitCitys;
 * GetDomain looks a city up, and TryGetPageNOOneUrl appends a fixed page path to the domain it
 * returns.
 */
using HouseClient;
using System.Collections.Generic;

namespace Partner.Obletix.Task.Common
{
    public class Zp365ListPageTaskPrototype
    {
        private static Dictionary<string, string> _CityText_Domain_Dic = null;

        static Zp365ListPageTaskPrototype()
        {
            _CityText_Domain_Dic = new Dictionary<string, string>();
            InitCitys();
        }

        public static string GetDomain(string cityText)
        {
            string domain = string.Empty;
            // On a miss TryGetValue sets domain to null, not string.Empty; a null cityText throws
            // ArgumentNullException.
            _CityText_Domain_Dic.TryGetValue(cityText, out domain);
            return domain;
        }

        public static bool TryGetPageNOOneUrl(string cityText, HouseDataSubType subType, HouseClient.WebInfoExtracter.SpiderType spiderType, ref string url)
        {
            url = string.Empty;
            // Only the SecondHand data subtype can produce a URL; any other subtype returns false
            // with url empty.
            if (subType == HouseDataSubType.SecondHand)
            {
                string domain = GetDomain(cityText);
                if (string.IsNullOrEmpty(domain))
                {
                    return false;
                }
                else
                {
                    // Rent picks the rent_ path and SecondHand the esf_ path; any other spider
                    // type leaves url empty, so the method returns false.
                    if (spiderType == HouseClient.WebInfoExtracter.SpiderType.Rent)
                    {
                        url = string.Format("{0}rent_0_0_0_0_0_0_0_0_0_0_0_0_0_0_1_0_0_0_0_0_0.shtml",domain);
                    }
                    else if (spiderType == HouseClient.WebInfoExtracter.SpiderType.SecondHand)
                    {
                        url = string.Format("{0}esf_0_0_0_0_0_0_0_0_0_0_0_0_0_0_1_0_0_0_0_0_0.shtml",domain);
                    }
                }
            }
            return string.IsNullOrEmpty(url) ? false : true;
        }

        /// <summary>
        /// Add throws on a repeated city name, so each name may appear once; every domain ends with
        /// a slash because the URL formats append their path directly.
        /// </summary>
        private static void InitCitys()
        {
            _CityText_Domain_Dic.Add("南宁", "http://nn.zpb365.com/");
            _CityText_Domain_Dic.Add("北海", "http://bh.zpb365.com/");
            _CityText_Domain_Dic.Add("桂林", "http://gl.zpb365.com/");
            _CityText_Domain_Dic.Add("防城港", "http://fcg.zpb365.com/");
            _CityText_Domain_Dic.Add("贵港", "http://gg.zpb365.com/");
            _CityText_Domain_Dic.Add("柳州", "http://lz.zpb365.com/");
            _CityText_Domain_Dic.Add("钦州", "http://qz.zpb365.com/");
            _CityText_Domain_Dic.Add("梧州", "http://wz.zpb365.com/");
            _CityText_Domain_Dic.Add("玉林", "http://yl.zpb365.cn/");
            _CityText_Domain_Dic.Add("百色", "http://bs.zpb365.com/");
        }
    }
}
