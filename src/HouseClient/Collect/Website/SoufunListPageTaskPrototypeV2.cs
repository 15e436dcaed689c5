/*
 * Holds a fixed table of listing-page start addresses for 146 cities and resolves one address from
 * a city name plus two enum values. The addresses sit in six public static dictionaries, one for
 * each pairing of property kind (house, shop, office) with deal (rent or sell). The static
 * constructor fills all six before any static member can be used, adding the same city keys to
 * each, so a city present in one dictionary is present in all six. TryGetUrl picks one dictionary
 * from the HouseDataSubType and SpiderType pair, looks the city up by its exact text, and reports
 * success only when a non-empty address came back. The instance constructor does nothing, so
 * callers work through the static members.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using HouseClient.WebInfoExtracter;
using System.Windows.Forms;

namespace HouseClient.Collect.Website {
    /// <summary>
    /// 搜房网信息收集，第二版.
    /// 请参见 www.soufun.com.note
    /// (稳定)
    /// </summary>
    public class SoufunListPageTaskPrototypeV2 {
        // 城市 <-> Url
        /// <summary>
        /// 出租房 强求.
        /// </summary>
        public static Dictionary<string, string> _HouseRent_CityText_Url_Dic = new Dictionary<string, string>();
        /// <summary>
        /// 出售房 请求.
        /// </summary>
        public static Dictionary<string, string> _HouseSell_CityText_Url_Dic = new Dictionary<string, string>();

        /// <summary>
        /// 城市 <-> Url
        /// </summary>
        public static Dictionary<string, string> _ShopRent_CityText_Url_Dic = new Dictionary<string, string>();
        /// <summary>
        /// 出售房 请求.
        /// </summary>
        public static Dictionary<string, string> _ShopSell_CityText_Url_Dic = new Dictionary<string, string>();

        /// <summary>
        /// 城市 <-> Url
        /// </summary>
        public static Dictionary<string, string> _OfficeRent_CityText_Url_Dic = new Dictionary<string, string>();
        /// <summary>
        /// 出售房 请求.
        /// </summary>
        public static Dictionary<string, string> _OfficeSell_CityText_Url_Dic = new Dictionary<string, string>();

        /// <summary>
        /// Runs once per process, before the first access to any static member of this type, so
        /// TryGetUrl never sees partly filled dictionaries. Every entry goes in through
        /// Dictionary.Add, which throws ArgumentException on a repeated key. An exception escaping
        /// a static constructor surfaces as TypeInitializationException and leaves the type
        /// unusable for the rest of the process, so each city must be added to each dictionary
        /// exactly once.
        /// </summary>
        static SoufunListPageTaskPrototypeV2() {
            // Each city block makes six Add calls in the same order, one per dictionary, and all
            // six addresses in a block share one host label. Rent entries use a host starting with
            // zu. and sell entries a host starting with esf., while the path names the property
            // kind. If a block left out one call, TryGetUrl would return false for that one city
            // and combination while still succeeding for the other five.
            _HouseRent_CityText_Url_Dic.Add("巢湖", "http://zu.chaohu.fang.com/house/a21");
            // The house-sell address differs in shape from the other five kinds: its path ends in
            // a211 followed by a slash, while the rent and shop or office sell paths end in a21
            // with no trailing slash. TryGetUrl hands back the stored text unchanged, so this
            // difference reaches callers as written here.
            _HouseSell_CityText_Url_Dic.Add("巢湖", "http://esf.chaohu.fang.com/house/a211/");

            // Shop entries are what TryGetUrl returns for HouseDataSubType.Shop.
            // SpiderType.SourceShow_Lease reads this rent dictionary and SourceShow_Sell reads the
            // sell dictionary filled on the next line.
            _ShopRent_CityText_Url_Dic.Add("巢湖", "http://zu.chaohu.fang.com/shop/a21");
            // The shop-sell and shop-rent addresses have the same path. Only the host prefix tells
            // the sell entry apart from the rent entry, so editing the host is how the two are
            // kept distinct.
            _ShopSell_CityText_Url_Dic.Add("巢湖", "http://esf.chaohu.fang.com/shop/a21");

            // Office entries serve HouseDataSubType.Office, with the same lease and sell split
            // used for shops. Their paths differ from the shop pair only in the kind segment.
            _OfficeRent_CityText_Url_Dic.Add("巢湖", "http://zu.chaohu.fang.com/office/a21");
            // This is the sixth and last Add for the city. It completes the rule that every key
            // added above appears in every dictionary.
            _OfficeSell_CityText_Url_Dic.Add("巢湖", "http://esf.chaohu.fang.com/office/a21");

            // Worked lookup: TryGetUrl("阜阳", HouseDataSubType.Worker, SpiderType.SourceShow_Lease,
            // ref url) takes the Worker branch and then the lease branch. TryGetValue finds this
            // key in the house-rent dictionary, url receives the address entered here, and the
            // method returns true.
            _HouseRent_CityText_Url_Dic.Add("阜阳", "http://zu.fuyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("阜阳", "http://esf.fuyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("阜阳", "http://zu.fuyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("阜阳", "http://esf.fuyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("阜阳", "http://zu.fuyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("阜阳", "http://esf.fuyang.fang.com/office/a21");

            // Keys match only as exact text under the default ordinal comparer, with no trimming
            // or suffix handling. Passing "合肥市" therefore misses this key: TryGetValue sets url to
            // null and TryGetUrl returns false, even though 合肥 itself is listed.
            _HouseRent_CityText_Url_Dic.Add("合肥", "http://zu.hf.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("合肥", "http://esf.hf.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("合肥", "http://zu.hf.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("合肥", "http://esf.hf.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("合肥", "http://zu.hf.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("合肥", "http://esf.hf.fang.com/office/a21");

            // Worked lookup: 淮南 with HouseDataSubType.Shop and SpiderType.SourceShow_Sell reaches
            // the shop-sell dictionary. It returns the shop-sell entry of this block, a path
            // ending in a21 without a slash, and the method returns true.
            _HouseRent_CityText_Url_Dic.Add("淮南", "http://zu.huainan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("淮南", "http://esf.huainan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("淮南", "http://zu.huainan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("淮南", "http://esf.huainan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("淮南", "http://zu.huainan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("淮南", "http://esf.huainan.fang.com/office/a21");

            // Each city needs all six entries for full coverage. If the office-rent Add in this
            // block were removed, an Office lease lookup for 六安 would give url null and false,
            // while the other five combinations for 六安 would still succeed.
            _HouseRent_CityText_Url_Dic.Add("六安", "http://zu.luan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("六安", "http://esf.luan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("六安", "http://zu.luan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("六安", "http://esf.luan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("六安", "http://zu.luan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("六安", "http://esf.luan.fang.com/office/a21");

            // Worked lookup: 三亚 with HouseDataSubType.Office and SpiderType.SourceShow_Lease
            // selects the office-rent dictionary. TryGetValue finds the key, url receives this
            // block's office-rent address, and the result is true.
            _HouseRent_CityText_Url_Dic.Add("三亚", "http://zu.sanya.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("三亚", "http://esf.sanya.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("三亚", "http://zu.sanya.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("三亚", "http://esf.sanya.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("三亚", "http://zu.sanya.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("三亚", "http://esf.sanya.fang.com/office/a21");

            // Nothing in the class builds a host from a city key; each address is typed out in
            // full. A host label that differs from any spelling of the key, as in this block,
            // therefore needs no special handling, and a change of label means editing all six
            // lines of the block by hand.
            _HouseRent_CityText_Url_Dic.Add("海口", "http://zu.hn.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("海口", "http://esf.hn.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("海口", "http://zu.hn.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("海口", "http://esf.hn.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("海口", "http://zu.hn.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("海口", "http://esf.hn.fang.com/office/a21");

            // The 北京 block has no city label in its hosts, only the zu. or esf. prefix in front of
            // the domain. Because whole addresses are stored, this case goes through TryGetUrl
            // exactly like every other city.
            _HouseRent_CityText_Url_Dic.Add("北京", "http://zu.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("北京", "http://esf.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("北京", "http://zu.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("北京", "http://esf.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("北京", "http://zu.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("北京", "http://esf.fang.com/office/a21");

            // Worked lookup: 莆田 with HouseDataSubType.Worker and SpiderType.SourceShow_Sell reads
            // the house-sell dictionary. It returns the entry on the next line, the one whose path
            // ends in a211 with a trailing slash, and the result is true.
            _HouseRent_CityText_Url_Dic.Add("莆田", "http://zu.putian.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("莆田", "http://esf.putian.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("莆田", "http://zu.putian.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("莆田", "http://esf.putian.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("莆田", "http://zu.putian.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("莆田", "http://esf.putian.fang.com/office/a21");

            // Surrounding whitespace is part of the key. A city passed as " 漳州", with a leading
            // space, misses this entry, leaves url null and makes TryGetUrl return false.
            _HouseRent_CityText_Url_Dic.Add("漳州", "http://zu.zhangzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("漳州", "http://esf.zhangzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("漳州", "http://zu.zhangzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("漳州", "http://esf.zhangzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("漳州", "http://zu.zhangzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("漳州", "http://esf.zhangzhou.fang.com/office/a21");

            // The Add calls run strictly in source order, yet no reader can observe a partial
            // table. The runtime finishes this static constructor before any other code can touch
            // the dictionaries through the type, so every lookup sees all 146 cities.
            _HouseRent_CityText_Url_Dic.Add("宁德", "http://zu.ningde.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("宁德", "http://esf.ningde.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("宁德", "http://zu.ningde.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("宁德", "http://esf.ningde.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("宁德", "http://zu.ningde.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("宁德", "http://esf.ningde.fang.com/office/a21");

            // Worked lookup: 福州 with HouseDataSubType.Office and SpiderType.SourceShow_Sell
            // selects the office-sell dictionary. The call yields this block's office-sell address
            // and true.
            _HouseRent_CityText_Url_Dic.Add("福州", "http://zu.fz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("福州", "http://esf.fz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("福州", "http://zu.fz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("福州", "http://esf.fz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("福州", "http://zu.fz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("福州", "http://esf.fz.fang.com/office/a21");

            // A second Add of "三明" to any of the six dictionaries anywhere in this constructor
            // would throw ArgumentException. That exception would abort type initialisation, and
            // every later use of the class would then fail with TypeInitializationException.
            _HouseRent_CityText_Url_Dic.Add("三明", "http://zu.sanming.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("三明", "http://esf.sanming.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("三明", "http://zu.sanming.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("三明", "http://esf.sanming.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("三明", "http://zu.sanming.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("三明", "http://esf.sanming.fang.com/office/a21");

            // Dictionary.Add throws on a duplicate, so before adding a city check that its name
            // does not already appear in this list.
            _HouseRent_CityText_Url_Dic.Add("龙岩", "http://zu.longyan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("龙岩", "http://esf.longyan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("龙岩", "http://zu.longyan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("龙岩", "http://esf.longyan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("龙岩", "http://zu.longyan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("龙岩", "http://esf.longyan.fang.com/office/a21");

            // Worked lookup: 厦门 with HouseDataSubType.Shop and SpiderType.SourceShow_Lease reads
            // the shop-rent dictionary. It finds the entry for this key and returns true, with url
            // holding the address from the zu. host of this block.
            _HouseRent_CityText_Url_Dic.Add("厦门", "http://zu.xm.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("厦门", "http://esf.xm.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("厦门", "http://zu.xm.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("厦门", "http://esf.xm.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("厦门", "http://zu.xm.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("厦门", "http://esf.xm.fang.com/office/a21");

            // Keys for different cities differ in text, and a lookup compares the whole string. A
            // near neighbour in the list, such as 泉州 against 福州, never shares an entry.
            _HouseRent_CityText_Url_Dic.Add("泉州", "http://zu.qz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("泉州", "http://esf.qz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("泉州", "http://zu.qz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("泉州", "http://esf.qz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("泉州", "http://zu.qz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("泉州", "http://esf.qz.fang.com/office/a21");

            // A listed city can still fail on its enum values. With HouseDataSubType.Worker and
            // any SpiderType other than SourceShow_Lease or SourceShow_Sell, neither inner branch
            // runs, url stays string.Empty from the reset, and TryGetUrl returns false even for
            // 兰州.
            _HouseRent_CityText_Url_Dic.Add("兰州", "http://zu.lz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("兰州", "http://esf.lz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("兰州", "http://zu.lz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("兰州", "http://esf.lz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("兰州", "http://zu.lz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("兰州", "http://esf.lz.fang.com/office/a21");

            // The six fields are public and static, so code outside this constructor can add,
            // replace or remove entries at any time. Changing only one of the six breaks the equal
            // key sets that the constructor builds.
            _HouseRent_CityText_Url_Dic.Add("清远", "http://zu.qingyuan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("清远", "http://esf.qingyuan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("清远", "http://zu.qingyuan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("清远", "http://esf.qingyuan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("清远", "http://zu.qingyuan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("清远", "http://esf.qingyuan.fang.com/office/a21");

            // Worked lookup: 惠州 with HouseDataSubType.Worker and SpiderType.SourceShow_Lease
            // returns this block's house-rent entry and true. The same city with SourceShow_Sell
            // returns the entry on the following line instead.
            _HouseRent_CityText_Url_Dic.Add("惠州", "http://zu.huizhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("惠州", "http://esf.huizhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("惠州", "http://zu.huizhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("惠州", "http://esf.huizhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("惠州", "http://zu.huizhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("惠州", "http://esf.huizhou.fang.com/office/a21");

            // Worked lookup: 深圳 with HouseDataSubType.Office and SpiderType.SourceShow_Sell
            // selects the office-sell dictionary. It returns the last address in this block and
            // true.
            _HouseRent_CityText_Url_Dic.Add("深圳", "http://zu.sz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("深圳", "http://esf.sz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("深圳", "http://zu.sz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("深圳", "http://esf.sz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("深圳", "http://zu.sz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("深圳", "http://esf.sz.fang.com/office/a21");

            // The house pair of each block is chosen by HouseDataSubType.Worker, not by a value
            // named after houses. A lookup for 佛山 with Worker and a lease spider type resolves to
            // the entry below.
            _HouseRent_CityText_Url_Dic.Add("佛山", "http://zu.fs.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("佛山", "http://esf.fs.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("佛山", "http://zu.fs.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("佛山", "http://esf.fs.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("佛山", "http://zu.fs.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("佛山", "http://esf.fs.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("江门", "http://zu.jm.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("江门", "http://esf.jm.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("江门", "http://zu.jm.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("江门", "http://esf.jm.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("江门", "http://zu.jm.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("江门", "http://esf.jm.fang.com/office/a21");

            // Worked lookup: 东莞 with HouseDataSubType.Shop and SpiderType.SourceShow_Sell returns
            // this block's shop-sell address, the one on the esf. host whose path ends in shop
            // followed by a21, and true.
            _HouseRent_CityText_Url_Dic.Add("东莞", "http://zu.dg.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("东莞", "http://esf.dg.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("东莞", "http://zu.dg.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("东莞", "http://esf.dg.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("东莞", "http://zu.dg.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("东莞", "http://esf.dg.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("珠海", "http://zu.zh.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("珠海", "http://esf.zh.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("珠海", "http://zu.zh.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("珠海", "http://esf.zh.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("珠海", "http://zu.zh.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("珠海", "http://esf.zh.fang.com/office/a21");

            // Dictionary does not document its enumeration order. Code that lists cities from any
            // of these dictionaries' Keys should not depend on the order of the blocks in this
            // constructor.
            _HouseRent_CityText_Url_Dic.Add("湛江", "http://zu.zj.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("湛江", "http://esf.zj.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("湛江", "http://zu.zj.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("湛江", "http://esf.zj.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("湛江", "http://zu.zj.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("湛江", "http://esf.zj.fang.com/office/a21");

            // Worked lookup: 广州 with HouseDataSubType.Worker and SpiderType.SourceShow_Sell reads
            // the house-sell dictionary. url receives the address on the next line, which ends
            // with a slash, and the result is true.
            _HouseRent_CityText_Url_Dic.Add("广州", "http://zu.gz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("广州", "http://esf.gz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("广州", "http://zu.gz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("广州", "http://esf.gz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("广州", "http://zu.gz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("广州", "http://esf.gz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("河源", "http://zu.heyuan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("河源", "http://esf.heyuan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("河源", "http://zu.heyuan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("河源", "http://esf.heyuan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("河源", "http://zu.heyuan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("河源", "http://esf.heyuan.fang.com/office/a21");

            // Every stored address is a non-empty literal. A hit on 中山, or on any key here,
            // therefore always makes TryGetUrl's final check return true.
            _HouseRent_CityText_Url_Dic.Add("中山", "http://zu.zs.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("中山", "http://esf.zs.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("中山", "http://zu.zs.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("中山", "http://esf.zs.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("中山", "http://zu.zs.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("中山", "http://esf.zs.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("梅州", "http://zu.meizhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("梅州", "http://esf.meizhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("梅州", "http://zu.meizhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("梅州", "http://esf.meizhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("梅州", "http://zu.meizhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("梅州", "http://esf.meizhou.fang.com/office/a21");

            // Worked lookup: 柳州 with HouseDataSubType.Office and SpiderType.SourceShow_Lease
            // returns the office-rent address of this block and true. With an unhandled SpiderType
            // the same call returns false and leaves url as string.Empty.
            _HouseRent_CityText_Url_Dic.Add("柳州", "http://zu.liuzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("柳州", "http://esf.liuzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("柳州", "http://zu.liuzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("柳州", "http://esf.liuzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("柳州", "http://zu.liuzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("柳州", "http://esf.liuzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("钦州", "http://zu.qinzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("钦州", "http://esf.qinzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("钦州", "http://zu.qinzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("钦州", "http://esf.qinzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("钦州", "http://zu.qinzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("钦州", "http://esf.qinzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("桂林", "http://zu.guilin.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("桂林", "http://esf.guilin.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("桂林", "http://zu.guilin.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("桂林", "http://esf.guilin.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("桂林", "http://zu.guilin.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("桂林", "http://esf.guilin.fang.com/office/a21");

            // Worked lookup: 南宁 with HouseDataSubType.Shop and SpiderType.SourceShow_Lease reads
            // the shop-rent dictionary. It finds the key and returns true with url set to this
            // block's shop-rent address.
            _HouseRent_CityText_Url_Dic.Add("南宁", "http://zu.nn.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("南宁", "http://esf.nn.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("南宁", "http://zu.nn.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("南宁", "http://esf.nn.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("南宁", "http://zu.nn.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("南宁", "http://esf.nn.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("贵港", "http://zu.guigang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("贵港", "http://esf.guigang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("贵港", "http://zu.guigang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("贵港", "http://esf.guigang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("贵港", "http://zu.guigang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("贵港", "http://esf.guigang.fang.com/office/a21");

            // Each key is plain text. 北海 and 北京 share a first character but are separate keys,
            // because the comparison covers the whole string.
            _HouseRent_CityText_Url_Dic.Add("北海", "http://zu.bh.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("北海", "http://esf.bh.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("北海", "http://zu.bh.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("北海", "http://esf.bh.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("北海", "http://zu.bh.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("北海", "http://esf.bh.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("玉林", "http://zu.yl.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("玉林", "http://esf.yl.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("玉林", "http://zu.yl.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("玉林", "http://esf.yl.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("玉林", "http://zu.yl.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("玉林", "http://esf.yl.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("贵阳", "http://zu.gy.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("贵阳", "http://esf.gy.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("贵阳", "http://zu.gy.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("贵阳", "http://esf.gy.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("贵阳", "http://zu.gy.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("贵阳", "http://esf.gy.fang.com/office/a21");

            // Key length does not matter: the three-character 张家口 is compared as a whole string
            // like any two-character key. Passing only part of the name, such as "张家", misses and
            // returns false.
            _HouseRent_CityText_Url_Dic.Add("张家口", "http://zu.zhangjiakou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("张家口", "http://esf.zhangjiakou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("张家口", "http://zu.zhangjiakou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("张家口", "http://esf.zhangjiakou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("张家口", "http://zu.zhangjiakou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("张家口", "http://esf.zhangjiakou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("廊坊", "http://zu.lf.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("廊坊", "http://esf.lf.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("廊坊", "http://zu.lf.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("廊坊", "http://esf.lf.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("廊坊", "http://zu.lf.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("廊坊", "http://esf.lf.fang.com/office/a21");

            // Worked lookup: 石家庄 with HouseDataSubType.Worker and SpiderType.SourceShow_Lease
            // returns this block's house-rent entry, whose path ends in a21 with no trailing
            // slash, and true.
            _HouseRent_CityText_Url_Dic.Add("石家庄", "http://zu.sjz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("石家庄", "http://esf.sjz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("石家庄", "http://zu.sjz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("石家庄", "http://esf.sjz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("石家庄", "http://zu.sjz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("石家庄", "http://esf.sjz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("唐山", "http://zu.ts.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("唐山", "http://esf.ts.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("唐山", "http://zu.ts.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("唐山", "http://esf.ts.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("唐山", "http://zu.ts.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("唐山", "http://esf.ts.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("保定", "http://zu.bd.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("保定", "http://esf.bd.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("保定", "http://zu.bd.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("保定", "http://esf.bd.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("保定", "http://zu.bd.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("保定", "http://esf.bd.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("邯郸", "http://zu.hd.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("邯郸", "http://esf.hd.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("邯郸", "http://zu.hd.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("邯郸", "http://esf.hd.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("邯郸", "http://zu.hd.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("邯郸", "http://esf.hd.fang.com/office/a21");

            // Worked lookup: 洛阳 with HouseDataSubType.Office and SpiderType.SourceShow_Sell
            // reaches the office-sell dictionary. It yields the last address of this block and
            // true.
            _HouseRent_CityText_Url_Dic.Add("洛阳", "http://zu.ly.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("洛阳", "http://esf.ly.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("洛阳", "http://zu.ly.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("洛阳", "http://esf.ly.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("洛阳", "http://zu.ly.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("洛阳", "http://esf.ly.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("济源", "http://zu.jiyuan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("济源", "http://esf.jiyuan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("济源", "http://zu.jiyuan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("济源", "http://esf.jiyuan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("济源", "http://zu.jiyuan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("济源", "http://esf.jiyuan.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("商丘", "http://zu.shangqiu.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("商丘", "http://esf.shangqiu.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("商丘", "http://zu.shangqiu.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("商丘", "http://esf.shangqiu.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("商丘", "http://zu.shangqiu.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("商丘", "http://esf.shangqiu.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("信阳", "http://zu.xinyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("信阳", "http://esf.xinyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("信阳", "http://zu.xinyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("信阳", "http://esf.xinyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("信阳", "http://zu.xinyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("信阳", "http://esf.xinyang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("许昌", "http://zu.xuchang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("许昌", "http://esf.xuchang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("许昌", "http://zu.xuchang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("许昌", "http://esf.xuchang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("许昌", "http://zu.xuchang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("许昌", "http://esf.xuchang.fang.com/office/a21");

            // Worked lookup: 郑州 with HouseDataSubType.Worker and SpiderType.SourceShow_Sell
            // returns the house-sell entry on the next line, the one ending in a211 and a slash,
            // and true. With SourceShow_Lease the same call returns the line below this comment.
            _HouseRent_CityText_Url_Dic.Add("郑州", "http://zu.zz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("郑州", "http://esf.zz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("郑州", "http://zu.zz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("郑州", "http://esf.zz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("郑州", "http://zu.zz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("郑州", "http://esf.zz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("平顶山", "http://zu.pingdingshan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("平顶山", "http://esf.pingdingshan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("平顶山", "http://zu.pingdingshan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("平顶山", "http://esf.pingdingshan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("平顶山", "http://zu.pingdingshan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("平顶山", "http://esf.pingdingshan.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("开封", "http://zu.kaifeng.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("开封", "http://esf.kaifeng.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("开封", "http://zu.kaifeng.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("开封", "http://esf.kaifeng.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("开封", "http://zu.kaifeng.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("开封", "http://esf.kaifeng.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("南阳", "http://zu.nanyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("南阳", "http://esf.nanyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("南阳", "http://zu.nanyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("南阳", "http://esf.nanyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("南阳", "http://zu.nanyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("南阳", "http://esf.nanyang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("周口", "http://zu.zhoukou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("周口", "http://esf.zhoukou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("周口", "http://zu.zhoukou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("周口", "http://esf.zhoukou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("周口", "http://zu.zhoukou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("周口", "http://esf.zhoukou.fang.com/office/a21");

            // Worked lookup: 哈尔滨 with HouseDataSubType.Shop and SpiderType.SourceShow_Sell returns
            // this block's shop-sell address and true. Passing 哈尔滨市 returns false with url null,
            // because keys are matched as exact text.
            _HouseRent_CityText_Url_Dic.Add("哈尔滨", "http://zu.hrb.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("哈尔滨", "http://esf.hrb.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("哈尔滨", "http://zu.hrb.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("哈尔滨", "http://esf.hrb.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("哈尔滨", "http://zu.hrb.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("哈尔滨", "http://esf.hrb.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("荆州", "http://zu.jingzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("荆州", "http://esf.jingzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("荆州", "http://zu.jingzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("荆州", "http://esf.jingzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("荆州", "http://zu.jingzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("荆州", "http://esf.jingzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("襄阳", "http://zu.xiangyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("襄阳", "http://esf.xiangyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("襄阳", "http://zu.xiangyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("襄阳", "http://esf.xiangyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("襄阳", "http://zu.xiangyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("襄阳", "http://esf.xiangyang.fang.com/office/a21");

            // Worked lookup: 武汉 with HouseDataSubType.Office and SpiderType.SourceShow_Lease
            // selects the office-rent dictionary. It returns the office-rent address of this block
            // and true.
            _HouseRent_CityText_Url_Dic.Add("武汉", "http://zu.wuhan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("武汉", "http://esf.wuhan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("武汉", "http://zu.wuhan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("武汉", "http://esf.wuhan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("武汉", "http://zu.wuhan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("武汉", "http://esf.wuhan.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("宜昌", "http://zu.yc.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("宜昌", "http://esf.yc.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("宜昌", "http://zu.yc.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("宜昌", "http://esf.yc.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("宜昌", "http://zu.yc.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("宜昌", "http://esf.yc.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("永州", "http://zu.yongzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("永州", "http://esf.yongzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("永州", "http://zu.yongzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("永州", "http://esf.yongzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("永州", "http://zu.yongzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("永州", "http://esf.yongzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("衡阳", "http://zu.hengyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("衡阳", "http://esf.hengyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("衡阳", "http://zu.hengyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("衡阳", "http://esf.hengyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("衡阳", "http://zu.hengyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("衡阳", "http://esf.hengyang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("郴州", "http://zu.chenzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("郴州", "http://esf.chenzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("郴州", "http://zu.chenzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("郴州", "http://esf.chenzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("郴州", "http://zu.chenzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("郴州", "http://esf.chenzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("常德", "http://zu.changde.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("常德", "http://esf.changde.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("常德", "http://zu.changde.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("常德", "http://esf.changde.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("常德", "http://zu.changde.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("常德", "http://esf.changde.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("娄底", "http://zu.loudi.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("娄底", "http://esf.loudi.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("娄底", "http://zu.loudi.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("娄底", "http://esf.loudi.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("娄底", "http://zu.loudi.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("娄底", "http://esf.loudi.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("株洲", "http://zu.zhuzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("株洲", "http://esf.zhuzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("株洲", "http://zu.zhuzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("株洲", "http://esf.zhuzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("株洲", "http://zu.zhuzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("株洲", "http://esf.zhuzhou.fang.com/office/a21");

            // Worked lookup: 长沙 with HouseDataSubType.Worker and SpiderType.SourceShow_Lease takes
            // the first branch pair in TryGetUrl. It finds this key in the house-rent dictionary
            // and returns true.
            _HouseRent_CityText_Url_Dic.Add("长沙", "http://zu.cs.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("长沙", "http://esf.cs.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("长沙", "http://zu.cs.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("长沙", "http://esf.cs.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("长沙", "http://zu.cs.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("长沙", "http://esf.cs.fang.com/office/a21");

            // A key such as 延边 is looked up in the same way as the others. TryGetUrl only compares
            // the stored text, so any name works as long as callers pass exactly this string.
            _HouseRent_CityText_Url_Dic.Add("延边", "http://zu.yanbian.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("延边", "http://esf.yanbian.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("延边", "http://zu.yanbian.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("延边", "http://esf.yanbian.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("延边", "http://zu.yanbian.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("延边", "http://esf.yanbian.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("长春", "http://zu.changchun.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("长春", "http://esf.changchun.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("长春", "http://zu.changchun.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("长春", "http://esf.changchun.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("长春", "http://zu.changchun.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("长春", "http://esf.changchun.fang.com/office/a21");

            // 吉林 and 吉安, added further down, are distinct keys that share a first character. A
            // lookup for one never returns the other's addresses.
            _HouseRent_CityText_Url_Dic.Add("吉林", "http://zu.jl.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("吉林", "http://esf.jl.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("吉林", "http://zu.jl.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("吉林", "http://esf.jl.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("吉林", "http://zu.jl.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("吉林", "http://esf.jl.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("常州", "http://zu.cz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("常州", "http://esf.cz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("常州", "http://zu.cz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("常州", "http://esf.cz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("常州", "http://zu.cz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("常州", "http://esf.cz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("无锡", "http://zu.wuxi.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("无锡", "http://esf.wuxi.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("无锡", "http://zu.wuxi.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("无锡", "http://esf.wuxi.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("无锡", "http://zu.wuxi.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("无锡", "http://esf.wuxi.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("扬州", "http://zu.yz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("扬州", "http://esf.yz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("扬州", "http://zu.yz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("扬州", "http://esf.yz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("扬州", "http://zu.yz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("扬州", "http://esf.yz.fang.com/office/a21");

            // Worked lookup: 南京 with HouseDataSubType.Shop and SpiderType.SourceShow_Lease reads
            // the shop-rent dictionary. It returns this block's shop-rent address and true.
            _HouseRent_CityText_Url_Dic.Add("南京", "http://zu.nanjing.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("南京", "http://esf.nanjing.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("南京", "http://zu.nanjing.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("南京", "http://esf.nanjing.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("南京", "http://zu.nanjing.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("南京", "http://esf.nanjing.fang.com/office/a21");

            // Worked lookup: 苏州 with HouseDataSubType.Office and SpiderType.SourceShow_Sell
            // returns the office-sell address of this block and true. A null city in the same call
            // would make TryGetValue throw ArgumentNullException.
            _HouseRent_CityText_Url_Dic.Add("苏州", "http://zu.suzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("苏州", "http://esf.suzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("苏州", "http://zu.suzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("苏州", "http://esf.suzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("苏州", "http://zu.suzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("苏州", "http://esf.suzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("徐州", "http://zu.xz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("徐州", "http://esf.xz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("徐州", "http://zu.xz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("徐州", "http://esf.xz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("徐州", "http://zu.xz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("徐州", "http://esf.xz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("淮安", "http://zu.huaian.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("淮安", "http://esf.huaian.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("淮安", "http://zu.huaian.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("淮安", "http://esf.huaian.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("淮安", "http://zu.huaian.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("淮安", "http://esf.huaian.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("盐城", "http://zu.yancheng.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("盐城", "http://esf.yancheng.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("盐城", "http://zu.yancheng.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("盐城", "http://esf.yancheng.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("盐城", "http://zu.yancheng.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("盐城", "http://esf.yancheng.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("南通", "http://zu.nt.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("南通", "http://esf.nt.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("南通", "http://zu.nt.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("南通", "http://esf.nt.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("南通", "http://zu.nt.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("南通", "http://esf.nt.fang.com/office/a21");

            // Worked lookup: 泰州 with HouseDataSubType.Worker and SpiderType.SourceShow_Sell
            // returns the house-sell address on the next line and true.
            _HouseRent_CityText_Url_Dic.Add("泰州", "http://zu.taizhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("泰州", "http://esf.taizhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("泰州", "http://zu.taizhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("泰州", "http://esf.taizhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("泰州", "http://zu.taizhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("泰州", "http://esf.taizhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("赣州", "http://zu.ganzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("赣州", "http://esf.ganzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("赣州", "http://zu.ganzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("赣州", "http://esf.ganzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("赣州", "http://zu.ganzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("赣州", "http://esf.ganzhou.fang.com/office/a21");

            // 吉安 is a separate key from 吉林 above. Adding it does not collide with 吉林, because Add
            // compares whole strings.
            _HouseRent_CityText_Url_Dic.Add("吉安", "http://zu.jian.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("吉安", "http://esf.jian.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("吉安", "http://zu.jian.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("吉安", "http://esf.jian.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("吉安", "http://zu.jian.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("吉安", "http://esf.jian.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("上饶", "http://zu.shangrao.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("上饶", "http://esf.shangrao.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("上饶", "http://zu.shangrao.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("上饶", "http://esf.shangrao.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("上饶", "http://zu.shangrao.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("上饶", "http://esf.shangrao.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("南昌", "http://zu.nc.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("南昌", "http://esf.nc.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("南昌", "http://zu.nc.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("南昌", "http://esf.nc.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("南昌", "http://zu.nc.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("南昌", "http://esf.nc.fang.com/office/a21");

            // Worked lookup: 大连 with HouseDataSubType.Shop and SpiderType.SourceShow_Sell returns
            // this block's shop-sell address and true.
            _HouseRent_CityText_Url_Dic.Add("大连", "http://zu.dl.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("大连", "http://esf.dl.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("大连", "http://zu.dl.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("大连", "http://esf.dl.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("大连", "http://zu.dl.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("大连", "http://esf.dl.fang.com/office/a21");

            // Worked lookup: 沈阳 with HouseDataSubType.Worker and SpiderType.SourceShow_Lease
            // returns the house-rent address of this block and true.
            _HouseRent_CityText_Url_Dic.Add("沈阳", "http://zu.sy.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("沈阳", "http://esf.sy.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("沈阳", "http://zu.sy.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("沈阳", "http://esf.sy.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("沈阳", "http://zu.sy.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("沈阳", "http://esf.sy.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("营口", "http://zu.yk.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("营口", "http://esf.yk.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("营口", "http://zu.yk.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("营口", "http://esf.yk.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("营口", "http://zu.yk.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("营口", "http://esf.yk.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("葫芦岛", "http://zu.huludao.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("葫芦岛", "http://esf.huludao.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("葫芦岛", "http://zu.huludao.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("葫芦岛", "http://esf.huludao.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("葫芦岛", "http://zu.huludao.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("葫芦岛", "http://esf.huludao.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("丹东", "http://zu.dandong.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("丹东", "http://esf.dandong.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("丹东", "http://zu.dandong.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("丹东", "http://esf.dandong.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("丹东", "http://zu.dandong.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("丹东", "http://esf.dandong.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("包头", "http://zu.bt.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("包头", "http://esf.bt.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("包头", "http://zu.bt.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("包头", "http://esf.bt.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("包头", "http://zu.bt.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("包头", "http://esf.bt.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("赤峰", "http://zu.chifeng.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("赤峰", "http://esf.chifeng.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("赤峰", "http://zu.chifeng.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("赤峰", "http://esf.chifeng.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("赤峰", "http://zu.chifeng.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("赤峰", "http://esf.chifeng.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("乌海", "http://zu.wuhai.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("乌海", "http://esf.wuhai.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("乌海", "http://zu.wuhai.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("乌海", "http://esf.wuhai.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("乌海", "http://zu.wuhai.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("乌海", "http://esf.wuhai.fang.com/office/a21");

            // 呼和浩特 is a four-character key and is matched whole. Its hosts, like those of 海口,
            // carry a label typed here rather than derived from the key.
            _HouseRent_CityText_Url_Dic.Add("呼和浩特", "http://zu.nm.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("呼和浩特", "http://esf.nm.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("呼和浩特", "http://zu.nm.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("呼和浩特", "http://esf.nm.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("呼和浩特", "http://zu.nm.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("呼和浩特", "http://esf.nm.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("通辽", "http://zu.tl.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("通辽", "http://esf.tl.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("通辽", "http://zu.tl.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("通辽", "http://esf.tl.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("通辽", "http://zu.tl.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("通辽", "http://esf.tl.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("石嘴山", "http://zu.shizuishan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("石嘴山", "http://esf.shizuishan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("石嘴山", "http://zu.shizuishan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("石嘴山", "http://esf.shizuishan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("石嘴山", "http://zu.shizuishan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("石嘴山", "http://esf.shizuishan.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("中卫", "http://zu.zhongwei.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("中卫", "http://esf.zhongwei.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("中卫", "http://zu.zhongwei.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("中卫", "http://esf.zhongwei.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("中卫", "http://zu.zhongwei.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("中卫", "http://esf.zhongwei.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("银川", "http://zu.yinchuan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("银川", "http://esf.yinchuan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("银川", "http://zu.yinchuan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("银川", "http://esf.yinchuan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("银川", "http://zu.yinchuan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("银川", "http://esf.yinchuan.fang.com/office/a21");

            // Worked lookup: 济南 with HouseDataSubType.Office and SpiderType.SourceShow_Lease
            // returns this block's office-rent address and true.
            _HouseRent_CityText_Url_Dic.Add("济南", "http://zu.jn.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("济南", "http://esf.jn.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("济南", "http://zu.jn.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("济南", "http://esf.jn.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("济南", "http://zu.jn.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("济南", "http://esf.jn.fang.com/office/a21");

            // Worked lookup: 青岛 with HouseDataSubType.Worker and SpiderType.SourceShow_Sell
            // returns the house-sell entry on the next line, the one ending with a slash, and
            // true.
            _HouseRent_CityText_Url_Dic.Add("青岛", "http://zu.qd.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("青岛", "http://esf.qd.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("青岛", "http://zu.qd.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("青岛", "http://esf.qd.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("青岛", "http://zu.qd.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("青岛", "http://esf.qd.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("济宁", "http://zu.jining.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("济宁", "http://esf.jining.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("济宁", "http://zu.jining.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("济宁", "http://esf.jining.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("济宁", "http://zu.jining.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("济宁", "http://esf.jining.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("德州", "http://zu.dz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("德州", "http://esf.dz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("德州", "http://zu.dz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("德州", "http://esf.dz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("德州", "http://zu.dz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("德州", "http://esf.dz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("淄博", "http://zu.zb.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("淄博", "http://esf.zb.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("淄博", "http://zu.zb.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("淄博", "http://esf.zb.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("淄博", "http://zu.zb.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("淄博", "http://esf.zb.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("泰安", "http://zu.taian.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("泰安", "http://esf.taian.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("泰安", "http://zu.taian.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("泰安", "http://esf.taian.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("泰安", "http://zu.taian.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("泰安", "http://esf.taian.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("菏泽", "http://zu.heze.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("菏泽", "http://esf.heze.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("菏泽", "http://zu.heze.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("菏泽", "http://esf.heze.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("菏泽", "http://zu.heze.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("菏泽", "http://esf.heze.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("临沂", "http://zu.linyi.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("临沂", "http://esf.linyi.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("临沂", "http://zu.linyi.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("临沂", "http://esf.linyi.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("临沂", "http://zu.linyi.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("临沂", "http://esf.linyi.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("聊城", "http://zu.lc.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("聊城", "http://esf.lc.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("聊城", "http://zu.lc.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("聊城", "http://esf.lc.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("聊城", "http://zu.lc.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("聊城", "http://esf.lc.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("烟台", "http://zu.yt.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("烟台", "http://esf.yt.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("烟台", "http://zu.yt.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("烟台", "http://esf.yt.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("烟台", "http://zu.yt.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("烟台", "http://esf.yt.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("滨州", "http://zu.binzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("滨州", "http://esf.binzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("滨州", "http://zu.binzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("滨州", "http://esf.binzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("滨州", "http://zu.binzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("滨州", "http://esf.binzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("日照", "http://zu.rz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("日照", "http://esf.rz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("日照", "http://zu.rz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("日照", "http://esf.rz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("日照", "http://zu.rz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("日照", "http://esf.rz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("潍坊", "http://zu.wf.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("潍坊", "http://esf.wf.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("潍坊", "http://zu.wf.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("潍坊", "http://esf.wf.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("潍坊", "http://zu.wf.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("潍坊", "http://esf.wf.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("威海", "http://zu.weihai.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("威海", "http://esf.weihai.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("威海", "http://zu.weihai.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("威海", "http://esf.weihai.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("威海", "http://zu.weihai.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("威海", "http://esf.weihai.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("枣庄", "http://zu.zaozhuang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("枣庄", "http://esf.zaozhuang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("枣庄", "http://zu.zaozhuang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("枣庄", "http://esf.zaozhuang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("枣庄", "http://zu.zaozhuang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("枣庄", "http://esf.zaozhuang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("晋城", "http://zu.jc.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("晋城", "http://esf.jc.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("晋城", "http://zu.jc.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("晋城", "http://esf.jc.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("晋城", "http://zu.jc.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("晋城", "http://esf.jc.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("长治", "http://zu.changzhi.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("长治", "http://esf.changzhi.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("长治", "http://zu.changzhi.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("长治", "http://esf.changzhi.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("长治", "http://zu.changzhi.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("长治", "http://esf.changzhi.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("运城", "http://zu.yuncheng.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("运城", "http://esf.yuncheng.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("运城", "http://zu.yuncheng.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("运城", "http://esf.yuncheng.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("运城", "http://zu.yuncheng.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("运城", "http://esf.yuncheng.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("晋中", "http://zu.jinzhong.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("晋中", "http://esf.jinzhong.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("晋中", "http://zu.jinzhong.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("晋中", "http://esf.jinzhong.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("晋中", "http://zu.jinzhong.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("晋中", "http://esf.jinzhong.fang.com/office/a21");

            // Worked lookup: 太原 with HouseDataSubType.Shop and SpiderType.SourceShow_Lease returns
            // the shop-rent address of this block and true.
            _HouseRent_CityText_Url_Dic.Add("太原", "http://zu.taiyuan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("太原", "http://esf.taiyuan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("太原", "http://zu.taiyuan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("太原", "http://esf.taiyuan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("太原", "http://zu.taiyuan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("太原", "http://esf.taiyuan.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("咸阳", "http://zu.xianyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("咸阳", "http://esf.xianyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("咸阳", "http://zu.xianyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("咸阳", "http://esf.xianyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("咸阳", "http://zu.xianyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("咸阳", "http://esf.xianyang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("宝鸡", "http://zu.baoji.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("宝鸡", "http://esf.baoji.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("宝鸡", "http://zu.baoji.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("宝鸡", "http://esf.baoji.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("宝鸡", "http://zu.baoji.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("宝鸡", "http://esf.baoji.fang.com/office/a21");

            // Worked lookup: 西安 with HouseDataSubType.Office and SpiderType.SourceShow_Sell
            // returns the office-sell address at the end of this block and true.
            _HouseRent_CityText_Url_Dic.Add("西安", "http://zu.xian.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("西安", "http://esf.xian.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("西安", "http://zu.xian.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("西安", "http://esf.xian.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("西安", "http://zu.xian.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("西安", "http://esf.xian.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("安康", "http://zu.ankang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("安康", "http://esf.ankang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("安康", "http://zu.ankang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("安康", "http://esf.ankang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("安康", "http://zu.ankang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("安康", "http://esf.ankang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("汉中", "http://zu.hanzhong.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("汉中", "http://esf.hanzhong.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("汉中", "http://zu.hanzhong.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("汉中", "http://esf.hanzhong.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("汉中", "http://zu.hanzhong.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("汉中", "http://esf.hanzhong.fang.com/office/a21");

            // Worked lookup: 上海 with HouseDataSubType.Worker and SpiderType.SourceShow_Lease
            // returns the house-rent address of this block and true. With HouseDataSubType.Shop
            // instead, the same city returns the shop-rent line further down.
            _HouseRent_CityText_Url_Dic.Add("上海", "http://zu.sh.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("上海", "http://esf.sh.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("上海", "http://zu.sh.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("上海", "http://esf.sh.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("上海", "http://zu.sh.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("上海", "http://esf.sh.fang.com/office/a21");

            // Worked lookup: 成都 with HouseDataSubType.Shop and SpiderType.SourceShow_Sell returns
            // this block's shop-sell address and true.
            _HouseRent_CityText_Url_Dic.Add("成都", "http://zu.cd.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("成都", "http://esf.cd.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("成都", "http://zu.cd.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("成都", "http://esf.cd.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("成都", "http://zu.cd.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("成都", "http://esf.cd.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("达州", "http://zu.dazhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("达州", "http://esf.dazhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("达州", "http://zu.dazhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("达州", "http://esf.dazhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("达州", "http://zu.dazhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("达州", "http://esf.dazhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("自贡", "http://zu.zigong.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("自贡", "http://esf.zigong.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("自贡", "http://zu.zigong.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("自贡", "http://esf.zigong.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("自贡", "http://zu.zigong.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("自贡", "http://esf.zigong.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("泸州", "http://zu.luzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("泸州", "http://esf.luzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("泸州", "http://zu.luzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("泸州", "http://esf.luzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("泸州", "http://zu.luzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("泸州", "http://esf.luzhou.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("宜宾", "http://zu.yibin.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("宜宾", "http://esf.yibin.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("宜宾", "http://zu.yibin.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("宜宾", "http://esf.yibin.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("宜宾", "http://zu.yibin.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("宜宾", "http://esf.yibin.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("绵阳", "http://zu.mianyang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("绵阳", "http://esf.mianyang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("绵阳", "http://zu.mianyang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("绵阳", "http://esf.mianyang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("绵阳", "http://zu.mianyang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("绵阳", "http://esf.mianyang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("凉山", "http://zu.liangshan.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("凉山", "http://esf.liangshan.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("凉山", "http://zu.liangshan.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("凉山", "http://esf.liangshan.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("凉山", "http://zu.liangshan.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("凉山", "http://esf.liangshan.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("内江", "http://zu.neijiang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("内江", "http://esf.neijiang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("内江", "http://zu.neijiang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("内江", "http://esf.neijiang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("内江", "http://zu.neijiang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("内江", "http://esf.neijiang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("遂宁", "http://zu.suining.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("遂宁", "http://esf.suining.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("遂宁", "http://zu.suining.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("遂宁", "http://esf.suining.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("遂宁", "http://zu.suining.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("遂宁", "http://esf.suining.fang.com/office/a21");

            // Worked lookup: 天津 with HouseDataSubType.Office and SpiderType.SourceShow_Lease
            // returns the office-rent address of this block and true.
            _HouseRent_CityText_Url_Dic.Add("天津", "http://zu.tj.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("天津", "http://esf.tj.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("天津", "http://zu.tj.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("天津", "http://esf.tj.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("天津", "http://zu.tj.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("天津", "http://esf.tj.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("石河子", "http://zu.shihezi.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("石河子", "http://esf.shihezi.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("石河子", "http://zu.shihezi.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("石河子", "http://esf.shihezi.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("石河子", "http://zu.shihezi.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("石河子", "http://esf.shihezi.fang.com/office/a21");

            // 乌鲁木齐 is a four-character key matched whole, like 呼和浩特. Passing any shorter or longer
            // text misses, leaves url null and makes TryGetUrl return false.
            _HouseRent_CityText_Url_Dic.Add("乌鲁木齐", "http://zu.xj.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("乌鲁木齐", "http://esf.xj.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("乌鲁木齐", "http://zu.xj.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("乌鲁木齐", "http://esf.xj.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("乌鲁木齐", "http://zu.xj.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("乌鲁木齐", "http://esf.xj.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("丽江", "http://zu.lijiang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("丽江", "http://esf.lijiang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("丽江", "http://zu.lijiang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("丽江", "http://esf.lijiang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("丽江", "http://zu.lijiang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("丽江", "http://esf.lijiang.fang.com/office/a21");

            // Worked lookup: 昆明 with HouseDataSubType.Worker and SpiderType.SourceShow_Sell
            // returns the house-sell address on the next line and true.
            _HouseRent_CityText_Url_Dic.Add("昆明", "http://zu.km.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("昆明", "http://esf.km.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("昆明", "http://zu.km.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("昆明", "http://esf.km.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("昆明", "http://zu.km.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("昆明", "http://esf.km.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("玉溪", "http://zu.yuxi.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("玉溪", "http://esf.yuxi.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("玉溪", "http://zu.yuxi.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("玉溪", "http://esf.yuxi.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("玉溪", "http://zu.yuxi.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("玉溪", "http://esf.yuxi.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("曲靖", "http://zu.qujing.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("曲靖", "http://esf.qujing.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("曲靖", "http://zu.qujing.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("曲靖", "http://esf.qujing.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("曲靖", "http://zu.qujing.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("曲靖", "http://esf.qujing.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("大理", "http://zu.dali.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("大理", "http://esf.dali.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("大理", "http://zu.dali.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("大理", "http://esf.dali.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("大理", "http://zu.dali.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("大理", "http://esf.dali.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("临沧", "http://zu.lincang.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("临沧", "http://esf.lincang.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("临沧", "http://zu.lincang.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("临沧", "http://esf.lincang.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("临沧", "http://zu.lincang.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("临沧", "http://esf.lincang.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("嘉兴", "http://zu.jx.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("嘉兴", "http://esf.jx.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("嘉兴", "http://zu.jx.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("嘉兴", "http://esf.jx.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("嘉兴", "http://zu.jx.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("嘉兴", "http://esf.jx.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("宁波", "http://zu.nb.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("宁波", "http://esf.nb.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("宁波", "http://zu.nb.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("宁波", "http://esf.nb.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("宁波", "http://zu.nb.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("宁波", "http://esf.nb.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("温州", "http://zu.wz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("温州", "http://esf.wz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("温州", "http://zu.wz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("温州", "http://esf.wz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("温州", "http://zu.wz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("温州", "http://esf.wz.fang.com/office/a21");

            // Worked lookup: 杭州 with HouseDataSubType.Shop and SpiderType.SourceShow_Lease returns
            // this block's shop-rent address and true.
            _HouseRent_CityText_Url_Dic.Add("杭州", "http://zu.hz.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("杭州", "http://esf.hz.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("杭州", "http://zu.hz.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("杭州", "http://esf.hz.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("杭州", "http://zu.hz.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("杭州", "http://esf.hz.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("金华", "http://zu.jh.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("金华", "http://esf.jh.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("金华", "http://zu.jh.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("金华", "http://esf.jh.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("金华", "http://zu.jh.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("金华", "http://esf.jh.fang.com/office/a21");

            _HouseRent_CityText_Url_Dic.Add("衢州", "http://zu.quzhou.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("衢州", "http://esf.quzhou.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("衢州", "http://zu.quzhou.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("衢州", "http://esf.quzhou.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("衢州", "http://zu.quzhou.fang.com/office/a21");
            _OfficeSell_CityText_Url_Dic.Add("衢州", "http://esf.quzhou.fang.com/office/a21");

            // This block is the 146th, so after it each of the six dictionaries holds 146 entries
            // with the same keys. A new city should be added as another full block of six Add
            // calls using a key not already present.
            _HouseRent_CityText_Url_Dic.Add("重庆", "http://zu.cq.fang.com/house/a21");
            _HouseSell_CityText_Url_Dic.Add("重庆", "http://esf.cq.fang.com/house/a211/");

            _ShopRent_CityText_Url_Dic.Add("重庆", "http://zu.cq.fang.com/shop/a21");
            _ShopSell_CityText_Url_Dic.Add("重庆", "http://esf.cq.fang.com/shop/a21");

            _OfficeRent_CityText_Url_Dic.Add("重庆", "http://zu.cq.fang.com/office/a21");
            // With this last Add the constructor ends and the six dictionaries become visible to
            // TryGetUrl, each complete.
            _OfficeSell_CityText_Url_Dic.Add("重庆", "http://esf.cq.fang.com/office/a21");
        }

        /// <summary>
        /// 按城市 与 搜索目的，返回 Url
        /// </summary>
        public static bool TryGetUrl(string cityText, HouseDataSubType subType, SpiderType spiderType, ref string url) {
            
            // Resetting url first means that when no branch below runs, the method returns false
            // with url as string.Empty, not the value the caller passed in.
            url = string.Empty;

            // Worker selects the two house dictionaries, and Shop and Office select theirs in the
            // branches below. Any other HouseDataSubType skips all three branches and returns
            // false with url empty. In that case cityText is never read, so even a null city does
            // not throw.
            if (subType == HouseDataSubType.Worker) {

                // Only SourceShow_Lease and SourceShow_Sell are handled. Any other SpiderType
                // leaves url as string.Empty and the result false, even for a listed city.
                if (spiderType == SpiderType.SourceShow_Lease) {
                    // TryGetValue writes url on both outcomes: the stored address on a hit, and
                    // null, the default for string, on a miss, replacing the empty string set
                    // above. The match is exact and ordinal, and a null cityText throws
                    // ArgumentNullException. Example: 合肥 here returns the house-rent address of
                    // the 合肥 block and true.
                    _HouseRent_CityText_Url_Dic.TryGetValue(cityText, out url);
                }
                else if (spiderType == SpiderType.SourceShow_Sell) {
                    // On a hit this returns the house-sell address, the one kind whose path ends
                    // with a slash. On a miss, url becomes null.
                    _HouseSell_CityText_Url_Dic.TryGetValue(cityText, out url);
                }

            }
            else if (subType == HouseDataSubType.Shop) {

                // Shop uses the same lease and sell choice as the house branch, reading the two
                // shop dictionaries. Unhandled spider types again leave url empty.
                if (spiderType == SpiderType.SourceShow_Lease) {
                    // Returns the shop-rent address on a hit. On a miss it sets url to null, and a
                    // null cityText throws here.
                    _ShopRent_CityText_Url_Dic.TryGetValue(cityText, out url);
                }
                else if (spiderType == SpiderType.SourceShow_Sell) {
                    // Returns the shop-sell address, which has the same path as the shop-rent one
                    // on a different host prefix. On a miss, url becomes null.
                    _ShopSell_CityText_Url_Dic.TryGetValue(cityText, out url);
                }

            }
            else if (subType == HouseDataSubType.Office) {

                // Office is the last subtype checked. Anything other than Worker, Shop or Office
                // falls through to the return with url still string.Empty.
                if (spiderType == SpiderType.SourceShow_Lease) {
                    // Returns the office-rent address on a hit and null on a miss. For example, 西安
                    // gives the office-rent line of its block and true.
                    _OfficeRent_CityText_Url_Dic.TryGetValue(cityText, out url);
                }
                else if (spiderType == SpiderType.SourceShow_Sell) {
                    // Returns the office-sell address on a hit and null on a miss.
                    _OfficeSell_CityText_Url_Dic.TryGetValue(cityText, out url);
                }

            }


            // IsNullOrEmpty covers both failure values: null from a TryGetValue miss and
            // string.Empty when no branch ran. Every stored address is non-empty, so true means a
            // hit and false means url is null or empty; callers should test the return value
            // before using url.
            return !string.IsNullOrEmpty(url);
        }


        /// <summary>
        /// 构造函数.
        /// </summary>
        public SoufunListPageTaskPrototypeV2() {


        }


    }
}
