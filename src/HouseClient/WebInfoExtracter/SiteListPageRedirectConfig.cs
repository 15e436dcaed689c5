/*
 * Loads subdomain redirect rules from SiteListPageRedirect.json once, in the static constructor,
 * and rewrites URLs with them. The JSON is read as site → city → {list: [{cityArea, redirect}]},
 * and rules are grouped by site key only, so the city level is dropped after reading. Adapter
 * finds the site whose key appears as ".key." in the URL's host and looks up the current user's
 * city area. It then replaces the leading subdomain with that rule's redirect. Load and rewrite
 * failures are swallowed, keeping whatever rules were added before the error or leaving the URL
 * unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using HouseCommon;

namespace HouseClient.WebInfoExtracter
{
    public class SiteListPageRedirectConfig
    {
        private static Dictionary<string, List<Item>> _Doc = new Dictionary<string, List<Item>>();

        static SiteListPageRedirectConfig()
        {
            try
            {
                _Doc.Clear();

                string path = Path.Combine(CityManager.ZalvavanPath, "SiteListPageRedirect.json");

                if (File.Exists(path))
                {
                    string json = File.ReadAllText(path);

                    Hashtable root = (Hashtable)JSON.JsonDecode(json);

                    foreach (DictionaryEntry site in root)
                    {
                        Hashtable cities = site.Value as Hashtable;
                        string webSite = site.Key.ToString();

                        if (!_Doc.ContainsKey(webSite))
                        {
                            _Doc[webSite] = new List<Item>();
                        }

                        foreach (DictionaryEntry city in cities)
                        {
                            ArrayList list = (city.Value as Hashtable)["list"] as ArrayList;

                            foreach (object obj in list)
                            {
                                Hashtable entry = obj as Hashtable;

                                Item item = new Item
                                {
                                    WebSite = webSite,
                                    CityArea = entry["cityArea"].ToString(),
                                    Redirect = entry["redirect"].ToString()
                                };

                                _Doc[item.WebSite].Add(item);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the first site whose dotted key occurs in the host is searched, e.g. host
        /// "sh.example.com" matches key "example". If that site has no rule for the city area, the
        /// method returns false without trying the other sites.
        /// </summary>
        public static bool TryAdapger(string host, string cityArea, out Item redirect)
        {
            redirect = null;

            foreach (KeyValuePair<string, List<Item>> pair in _Doc)
            {
                string key = string.Format(".{0}.", pair.Key);

                if (FFHelper.ContainsString(host, key))
                {
                    foreach (Item item in pair.Value)
                    {
                        if (FFHelper.EqualsString(cityArea, item.CityArea))
                        {
                            redirect = item;
                            break;
                        }
                    }
                    break;
                }
            }

            return redirect != null;
        }

        public static void Adapter(ref string url)
        {
            try
            {
                Uri uri = new Uri(url);
                Item item = null;

                if (TryAdapger(uri.Host, HouseGlobal.CurrentUser.CityArea, out item))
                {
                    string subDomain = string.Empty;
                    FFHelper.TrySubString1(url, "//", ".", out subDomain);
                    // string.Replace rewrites every occurrence of "//" + subDomain + ".", so any
                    // later text with the same prefix, such as an embedded URL, is rewritten too.
                    url = url.Replace("//" + subDomain + ".", "//" + item.Redirect + ".");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// One redirect rule. WebSite repeats the dictionary key it is filed under.
        /// </summary>
        public class Item
        {
            public string WebSite = string.Empty;
            public string CityArea = string.Empty;
            public string Redirect = string.Empty;
        }
    }
}
