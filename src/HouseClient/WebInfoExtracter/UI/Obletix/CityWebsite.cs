/*
 * Builds and caches, per city text, the list of websites returned by WebsiteConfig, along with a
 * lookup by WebsiteKey. GetCityWebsite is the only place entries are created. The first request
 * for a city loads its list under a lock and stores it in a static dictionary that is never
 * cleared, so later calls return the same instance. GetWebsite goes through that cache and then
 * looks up the site key inside the city's entry.
 */
using System.Collections.Generic;
using System.Web;
using HouseClient.WebInfoExtracter.A;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    using Website = HouseClient.WebInfoExtracter.A.Website;
    public class CityWebsite
    {
        public List<Website> WebsiteList = new List<Website>();

        /// <summary>
        /// Per-city index by WebsiteKey. If two sites share a key, the later one wins here, while
        /// WebsiteList keeps both.
        /// </summary>
        Dictionary<string, Website> _WebsiteDic = new Dictionary<string, Website>();

        /// <summary>
        /// Shared across all threads and guarded by locking on itself. A null city text would make
        /// the dictionary throw.
        /// </summary>
        static Dictionary<string, CityWebsite> _CityWebsiteDic = new Dictionary<string, CityWebsite>();

        public static CityWebsite GetCityWebsite(string cityText)
        {
            CityWebsite cityWebsite = null;

            bool found;
            lock (_CityWebsiteDic)
            {
                found = _CityWebsiteDic.TryGetValue(cityText, out cityWebsite);
            }

            if (found)
            {
                
            }
            else
            {
                // Checked again inside the second lock because another thread may have added the
                // city between the two locks. Without this check the list would be loaded twice
                // and one instance overwritten.
                lock (_CityWebsiteDic)
                {
                    if (!_CityWebsiteDic.TryGetValue(cityText, out cityWebsite))
                    {
                        cityWebsite = new CityWebsite();

                        //获取网站列表
                        List<Website> list = WebsiteConfig.GetCityWebsiteList(cityText);

                        foreach (Website website in list)
                        {
                            cityWebsite._WebsiteDic[website.WebsiteKey] = website;
                            cityWebsite.WebsiteList.Add(website);
                        }

                        // Stored even when the list is empty, so a city with no sites is not
                        // reloaded.
                        _CityWebsiteDic[cityText] =cityWebsite;

                    }
                   
                }
            }

            return cityWebsite;
        }

        public static Website GetWebsite(string cityText, string websiteKey)
        {
            Website website = null;

            CityWebsite cw = GetCityWebsite(cityText);

            if (cw != null)
            {
                // Leaves website null when the key is not among the city's sites.
                cw._WebsiteDic.TryGetValue(websiteKey, out website);
             
            }
            return website;

        }
    }
}
