/*
 * Builds, once per process, the list of import websites offered to the current user. The static
 * constructor asks HouseAreaManager.CheckSite about each known site key for the current user's
 * city and adds an ImportWebsite for each site it approves, in a fixed order. Each entry records
 * the key, a display name and the house sub types the site supports, and one entry also lists
 * spider types. ContainsWebsit lets callers test a key against this filtered list. Because a
 * static constructor builds the list, it reflects the user and city current at first use and is
 * never rebuilt later.
 */
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using HouseCommon;

namespace HouseClient.Collect.Import
{
    public class WebInfoImportGlobal
    {
        /// <summary>
        /// The property has only a getter, but it returns the List itself, so callers can still add
        /// or remove entries.
        /// </summary>
        private static List<ImportWebsite> _websiteList;
        public static List<ImportWebsite> WebsiteList { get { return _websiteList; } }

        static WebInfoImportGlobal()
        {
            _websiteList = null;
            _websiteList = new List<ImportWebsite>();

            // HouseGlobal.CurrentUser must already be set when this class is first used, because
            // every check reads its City.
            if (HouseAreaManager.CheckSite("58vip", HouseGlobal.CurrentUser.City))
            {
                // This is the only site given spider types, new data and refresh; the
                // three-argument constructor gives every other entry an empty spider-type list.
                List<SpiderType> spiderTypeList = new List<SpiderType>();
                spiderTypeList.Add(SpiderType.NewData);
                spiderTypeList.Add(SpiderType.Refresh);

                // Each entry builds its own sub-type list, so no two entries share a list, and
                // changing one site's sub types never affects another site.
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);
                supportSubTypeList.Add(HouseDataSubType.Office);
                supportSubTypeList.Add(HouseDataSubType.Store);
                supportSubTypeList.Add(HouseDataSubType.Factory);

                // Left empty, so this site offers no spread-inventory options even though it uses
                // the constructor that takes them.
                List<SpreadInventoryEnum> spreadInventoryList = new List<SpreadInventoryEnum>();

                // Uses the five-argument constructor; every later entry uses the three-argument
                // one, which supplies empty spider-type and spread-inventory lists.
                _websiteList.Add(new ImportWebsite("58vip", "58网邻通", spiderTypeList, supportSubTypeList, spreadInventoryList));
            }
            if (HouseAreaManager.CheckSite("58agent", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                // Residence only, like most entries below; callers offering sub types can read
                // them from SupportSubTypeList.
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("58agent", "58经纪人", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("anjuke", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);
                supportSubTypeList.Add(HouseDataSubType.Office);
                // Residence, office and store, but not factory.
                supportSubTypeList.Add(HouseDataSubType.Store);

                _websiteList.Add(new ImportWebsite("anjuke", "安居客", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("soufun", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);
                supportSubTypeList.Add(HouseDataSubType.Office);
                // Same three sub types as the entry above: residence, office and store.
                supportSubTypeList.Add(HouseDataSubType.Store);

                _websiteList.Add(new ImportWebsite("soufun", "房天下经纪云", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("wirelesssfb", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                // This entry covers only commercial sub types (office, store and factory) and has
                // no residence.
                supportSubTypeList.Add(HouseDataSubType.Office);
                supportSubTypeList.Add(HouseDataSubType.Store);
                supportSubTypeList.Add(HouseDataSubType.Factory);

                _websiteList.Add(new ImportWebsite("wirelesssfb", "房天下商办云", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("sinaleju", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                // Residence only; the entries that follow use the same single-sub-type pattern
                // unless their list says otherwise.
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("sinaleju", "新浪乐居", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("sinalejufree", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);
                // One of the few later entries with more than residence: it adds office and store.
                supportSubTypeList.Add(HouseDataSubType.Office);
                supportSubTypeList.Add(HouseDataSubType.Store);

                _websiteList.Add(new ImportWebsite("sinalejufree", "新浪二手房", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("focusagent", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("focusagent", "焦点经纪人", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("qfang", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("qfang", "Q房网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("fccs", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("fccs", "房产超市", supportSubTypeList));
            }
            // The order of these checks sets the order of WebsiteList, and so the order in which
            // any control bound to it shows the sites.
            if (HouseAreaManager.CheckSite("jnhouse", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("jnhouse", "济南房地产网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("360fdc", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("360fdc", "中房网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("jiaodong", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("jiaodong", "胶东房产网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("mytophome", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("mytophome", "满堂红", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("lianhefangchan", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("lianhefangchan", "联合房产", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("917", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("917", "917房产网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("house365", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("house365", "365房地产信息", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("5khouse", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("5khouse", "看房网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("hualongxiang", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("hualongxiang", "化龙巷房产", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("0577home", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("0577home", "温州房网", supportSubTypeList));
            }
            if (HouseAreaManager.CheckSite("cnyw", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);

                _websiteList.Add(new ImportWebsite("cnyw", "义乌热线", supportSubTypeList));
            }
            // The last entry, and another one supporting residence, office and store.
            if (HouseAreaManager.CheckSite("baixin", HouseGlobal.CurrentUser.City))
            {
                List<HouseDataSubType> supportSubTypeList = new List<HouseDataSubType>();
                supportSubTypeList.Add(HouseDataSubType.Residence);
                supportSubTypeList.Add(HouseDataSubType.Office);
                supportSubTypeList.Add(HouseDataSubType.Store);

                _websiteList.Add(new ImportWebsite("baixin", "百姓网", supportSubTypeList));
            }
        }

        /// <summary>
        /// Scans the list linearly and compares keys with FFHelper.EqualsString; with no approved
        /// sites it always returns false.
        /// </summary>
        public static bool ContainsWebsit(string websiteKey)
        {
            foreach (ImportWebsite item in _websiteList)
            {
                if (FFHelper.EqualsString(item.Key, websiteKey))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Describes one import website: its key, the name shown to the user, and the spider types, sub
    /// types and spread-inventory options it supports.
    /// </summary>
    public class ImportWebsite
    {
        public string Key;

        public string Name;

        public List<SpiderType> SpiderTypeList;

        public List<HouseDataSubType> SupportSubTypeList;

        public List<SpreadInventoryEnum> SpreadInventoryList;

        /// <summary>
        /// Constructor for sites with no spider types or spread-inventory options; it passes new
        /// empty lists, never null, so callers can iterate them without a null check.
        /// </summary>
        public ImportWebsite(string key, string name, List<HouseDataSubType> supportSubTypeList)
            :this(key, name, new List<SpiderType>(), supportSubTypeList, new List<SpreadInventoryEnum>())
        {
            
        }

        /// <summary>
        /// Stores the given lists by reference, so later changes made through the caller's list
        /// references show up here.
        /// </summary>
        public ImportWebsite(string key, string name, List<SpiderType> spiderTypeList, List<HouseDataSubType> supportSubTypeList, List<SpreadInventoryEnum> spreadInventoryList)
        {
            Key = key;
            Name = name;

            SpiderTypeList = spiderTypeList;
            SupportSubTypeList = supportSubTypeList;
            SpreadInventoryList = spreadInventoryList;
        }

        /// <summary>
        /// Returns the display name, so a list control bound to these objects shows the name and
        /// not the type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
