/*
 * Maps 5khouse district names to site subdomains and builds first list-page URLs from them. The
 * static constructor fills the name-to-subdomain table before any member runs. TryGetPageNOOneUrl
 * and Support accept only city 苏州 with sub-type Who and spider type Rent or Sell. GetWymc reverses
 * the mapping from a URL.
 */
using System.Collections.Generic;
using HouseClient;
using HouseClient.WebInfoExtracter;
namespace Partner.Obletix.Task.Common
{
    public class P5khouseListPageTaskPrototype
    {
        /// <summary>
        /// Keys are district names and values are the subdomains used in list-page hosts. It is
        /// only written in the static constructor.
        /// </summary>
        private static Dictionary<string, string> _CityText_CityKey_Dic;
        static P5khouseListPageTaskPrototype()
        {
            P5khouseListPageTaskPrototype._CityText_CityKey_Dic = new Dictionary<string, string>();
            P5khouseListPageTaskPrototype.InitCitys();
        }
        public static bool TryGetPageNOOneUrl(string cityText, string wymcText, HouseDataSubType subType, SpiderType spiderType, ref string url)
        {
            url = string.Empty;
            if (cityText == "苏州")
            {
                if (subType == HouseDataSubType.Who)
                {
                    string arg = string.Empty;
                    // An empty or unknown wymcText falls back to the 苏州 subdomain sz. For example,
                    // 常熟 gives cs, while 无锡 gives sz.
                    if (string.IsNullOrEmpty(wymcText) || !P5khouseListPageTaskPrototype._CityText_CityKey_Dic.TryGetValue(wymcText, out arg))
                    {
                        P5khouseListPageTaskPrototype._CityText_CityKey_Dic.TryGetValue("苏州", out arg);
                    }
                    // Any spider type other than Rent or Sell leaves url empty, so the method
                    // returns false.
                    if (spiderType == SpiderType.Rent)
                    {
                        url = string.Format("http://{0}.5khouse.com/rent/rentlist_-e1.aspx", arg);
                    }
                    else if (spiderType == SpiderType.Sell)
                    {
                        url = string.Format("http://{0}.5khouse.com/sell/selllist_-e1.aspx", arg);
                    }
                }
            }
            return !string.IsNullOrEmpty(url);
        }
        public static List<string> GetWymcList()
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, string> current in P5khouseListPageTaskPrototype._CityText_CityKey_Dic)
            {
                list.Add(current.Key);
            }
            return list;
        }
        /// <summary>
        /// Returns the first table entry, in enumeration order, whose subdomain occurs anywhere in
        /// url. If none does, it returns 苏州.
        /// </summary>
        public static string GetWymc(string url)
        {
            foreach (KeyValuePair<string, string> current in P5khouseListPageTaskPrototype._CityText_CityKey_Dic)
            {
                if (url.Contains(current.Value))
                {
                    return current.Key;
                }
            }
            return "苏州";
        }
        public static bool Support(string cityText, string wymcText, HouseDataSubType subType, SpiderType spiderType)
        {
            // Unlike TryGetPageNOOneUrl, this rejects an unknown wymcText instead of mapping it to
            // sz.
            return cityText == "苏州" && subType == HouseDataSubType.Who && (spiderType == SpiderType.Rent || spiderType == SpiderType.Sell) && P5khouseListPageTaskPrototype._CityText_CityKey_Dic.ContainsKey(wymcText);
        }
        private static void InitCitys()
        {
            P5khouseListPageTaskPrototype._CityText_CityKey_Dic.Add("苏州", "sz");
            P5khouseListPageTaskPrototype._CityText_CityKey_Dic.Add("昆山", "www");
            P5khouseListPageTaskPrototype._CityText_CityKey_Dic.Add("张家港", "zjg");
            P5khouseListPageTaskPrototype._CityText_CityKey_Dic.Add("常熟", "cs");
            P5khouseListPageTaskPrototype._CityText_CityKey_Dic.Add("太仓", "tc");
        }
    }
}
