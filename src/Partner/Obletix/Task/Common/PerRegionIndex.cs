/*
 * Builds province and city lookup tables once, in the static constructor, from CityManager's
 * province list, keyed both by a normalized pinyin key and by Chinese name. PinyinConver holds a
 * fixed table of pinyin rewrites that both the index and the lookups apply, so callers can pass
 * raw pinyin. The Get methods read the tables through the dictionary indexer and throw when a key
 * is absent; GetPerRegion instead builds a region from CityManager directly and only normalizes
 * its keys.
 */
using HouseCommon;
using System;
using System.Collections.Generic;

namespace Partner.Obletix.Task.Common
{
    public class PerRegionIndex
    {
        /// <summary>
        /// Province tables are keyed by normalized pinyin and by Chinese name; city tables by
        /// "province_city" pinyin and by Chinese name. All four are filled only in the static
        /// constructor and only read afterwards.
        /// </summary>
        private static Dictionary<string,PerProvince> _ProvinceByKeyDic = null;
        private static Dictionary<string,PerProvince> _ProvinceByTextDic = null;
        private static Dictionary<string, PerCity> _PerCityByKeyDic = null;
        private static Dictionary<string, PerCity> _PerCityByTextDic = null;

        static PerRegionIndex()
        {
            _ProvinceByKeyDic = new Dictionary<string, PerProvince>();
            _ProvinceByTextDic = new Dictionary<string, PerProvince>();
            _PerCityByKeyDic = new Dictionary<string, PerCity>();
            _PerCityByTextDic = new Dictionary<string, PerCity>();

            List<CityItem> provinceList = HouseCommon.CityManager.Instance.GetProvinceList();
            foreach (CityItem p in provinceList)
            {
                string proPinyin = string.Empty;
                // 山西 and 陕西 get different suffixes, so the two provinces have distinct keys in
                // _ProvinceByKeyDic; any other duplicate key or name lets the later entry
                // overwrite the earlier one.
                if (p.Text == "山西")
                {
                    proPinyin = string.Format("{0}_1",p.Pingyin);
                }
                else if (p.Text == "陕西")
                {
                    proPinyin = string.Format("{0}_3", p.Pingyin);
                }
                else if (p.Pingyin == "zhongqing")//改后缀名为c,否则抓不到信息
                {
                    proPinyin = "chongqing";
                }
                else
                {
                    proPinyin = p.Pingyin;
                }


                PerProvince pp = new PerProvince();
                pp.Key = proPinyin;
                pp.Text = p.Text;
                _ProvinceByKeyDic[pp.Key] = pp;
                _ProvinceByTextDic[pp.Text] = pp;
                foreach (CityItem c in p.ChildList)
                {
                    string cityPinyin = string.Empty;
                    string normalCity = string.Empty;
                    // cityPinyin receives PinyinConver's province output, not a city value, and
                    // becomes the first half of the composite key.
                    PinyinConver(proPinyin, c.Pingyin, out cityPinyin,out normalCity);
                    // Both halves of the city key are lowercased while the province key keeps its
                    // case, so GetCityByKey callers must pass lowercase values.
                    cityPinyin = cityPinyin.ToLower();
                    normalCity = normalCity.ToLower();

                    PerCity pc = new PerCity()
                    {
                        Key = normalCity,
                        Text = c.Text
                    };
                    // Example: province "jilin" with child "zhangchun" is stored under
                    // "jilin_changchun" with PerCity.Key "changchun". A city name found under two
                    // provinces keeps only the last one in _PerCityByTextDic.
                    _PerCityByKeyDic[string.Format("{0}_{1}",cityPinyin,normalCity)] = pc;
                    _PerCityByTextDic[pc.Text] = pc;
                }
            }
        }

        /// <summary>
        /// Null or empty input on either side falls back to beijing/beijing; otherwise only the
        /// listed province/city pairs are rewritten and every other pair passes through unchanged,
        /// e.g. ("fujian","xiamen") becomes ("fujian","shamen") while ("fujian","fuzhou") is
        /// returned as is.
        /// </summary>
        public static void PinyinConver(string proPY, string cityPY, out string outProPY, out string outCityPY)
        {
            outProPY = string.Empty;
            outCityPY = string.Empty;
            if (string.IsNullOrEmpty(proPY) || string.IsNullOrEmpty(cityPY))
            {
                outProPY = "beijing";
                outCityPY = "beijing";
            }
            else
            {
                if (proPY == "zhongqing" && cityPY == "zhongqing")
                {
                    outProPY = "chongqing";
                    outCityPY = "chongqing";
                }
                else if (proPY == "chongqing" && cityPY == "zhongqing")
                {
                    outProPY = "chongqing";
                    outCityPY = "chongqing";
                }
                else if(proPY == "jilin" && cityPY == "zhangchun")
                {
                    outProPY = "jilin";
                    outCityPY = "changchun";
                }
                else if (proPY == "zenbeno" && cityPY == "zhangsha")
                {
                    outProPY = "zenbeno";
                    outCityPY = "changsha";
                }
                else if (proPY == "shanxi_1" && cityPY == "zhangzhi")
                {
                    outProPY = "shanxi_1";
                    outCityPY = "changzhi";
                }
                else if(proPY == "fujian" && cityPY == "xiamen")
                {
                    outProPY = "fujian";
                    outCityPY = "shamen";
                }
                else if (proPY == "jiangsu" && cityPY == "xiuqian")
                {
                    outProPY = "jiangsu";
                    outCityPY = "suqian";
                }
                else
                {
                    outProPY = proPY;
                    outCityPY = cityPY;
                }
            }
        }

        public static PerProvince GetProvinceByKey(string key)
        {
            return _ProvinceByKeyDic[key];
        }

        /// <summary>
        /// Unlike the other getters, a missing name is rethrown as a plain Exception whose message
        /// carries the name.
        /// </summary>
        public static PerProvince GetProvinceByText(string text)
        {
            try
            {
                return _ProvinceByTextDic[text];
            }
            catch 
            {
                throw new Exception("KeyNotFoundException:" + text);
            }
        }

        /// <summary>
        /// pkey and ckey are joined as "pkey_ckey" with no conversion, so they must already be
        /// normalized.
        /// </summary>
        public static PerCity GetCityByKey(string pkey, string ckey)
        {
            return _PerCityByKeyDic[string.Format("{0}_{1}",pkey,ckey)];
        }

        public static PerCity GetCityByText(string text)
        {
            return _PerCityByTextDic[text];
        }

        /// <summary>
        /// 获取区域名称
        /// </summary>
        public static PerRegion GetRegionByPinyin(string proPY, string cityPY)
        {
            string pinyinProvince = string.Empty;
            string pinyinCity = string.Empty;
            // Normalizing first lets raw pinyin such as ("jilin","zhangchun") reach province key
            // "jilin" and city key "jilin_changchun"; either lookup throws if its key is absent.
            PinyinConver(proPY,cityPY,out pinyinProvince,out pinyinCity);
            PerProvince per = GetProvinceByKey(pinyinProvince);
            PerCity perCity = GetCityByKey(pinyinProvince, pinyinCity);
            return new PerRegion() { Province = per, City = perCity };
        }

        public static PerRegion GetPerRegion(string cityText)
        {
            return GetPerRegion(cityText, string.Empty);
        }

        public static PerRegion GetPerRegion(string cityText, string wymcText)
        {
            CityItem city = CityManager.Instance.GetCityItem(cityText);
            PerRegion region = new PerRegion();
            region.Province = new PerProvince(city.Parent);
            region.City = new PerCity(city);
            region.Wymc = new PerWymc(wymcText);

            string pinyinProvince = string.Empty;
            string pinyinCity = string.Empty;
            // Only PinyinConver's pair table is applied here; the 山西/陕西 suffixes and the
            // lowercasing done in the static constructor are not.
            PerRegionIndex.PinyinConver(region.Province.Key, region.City.Key, out pinyinProvince, out pinyinCity);
            region.Province.Key = pinyinProvince;
            region.City.Key = pinyinCity;

            return region;
        }

    }
}
