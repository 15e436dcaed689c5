/*
 * Builds the first list-page URL for a city, a property subtype and a spider type, and downloads
 * pages as UTF-8 text. A static constructor fills two lookup tables once, before any member runs.
 * One table maps a Chinese city name to a host label. The other maps a "SubType-SpiderType" string
 * to a URL template with one {0} slot. TryGetPageNOOneUrl looks up both tables and formats the
 * template, and a caller can then pass the result to DownloadHtml. Nothing writes to either table
 * after construction.
 */
using HouseClient;
using HouseClient.WebInfoExtracter;
using System.Collections.Generic;

namespace Partner.Obletix.Task.Common {
    /// <summary>
    /// Holds only static members, so an instance carries no state and all calls go through the type
    /// itself.
    /// </summary>
    public class TC58ListPageTaskPrototype {

        /// <summary>
        /// Maps a city name, exactly as a caller passes it, to the label that fills {0} in a
        /// template. InitCitys fills it, and only TryGetPageNOOneUrl reads it.
        /// </summary>
        private static Dictionary<string, string> _CityText_CityKey_Dic;

        /// <summary>
        /// Maps keys built by SubTypeSpiderTypeKey to format strings with a single {0} slot for the
        /// city label. It holds twelve entries: four spider types for each of three subtypes.
        /// </summary>
        private static Dictionary<string, string> _SubType_SpiderType_Url;

        /// <summary>
        /// 下载58的网页（UTF-8）。
        /// </summary>
        public static string DownloadHtml(string url) {
            // Creates a new HousePostData with UTF-8 and a new HttpClient on every call. Nothing
            // here catches a failure from DownloadString, so any exception reaches the caller
            // unchanged.
            return new HousePostData(System.Text.Encoding.UTF8, new HttpClient()).DownloadString(url);
        }


        /// <summary>
        /// Returns true and sets url only when both the city and the subtype/spider-type pair are
        /// known. Otherwise url stays empty and the result is false. Example: "杭州", Shop and
        /// EsfQiuZu build the key "Shop-EsfQiuZu", find its template and fill {0} with "hz". A null
        /// cityText makes the dictionary lookup throw ArgumentNullException instead of returning
        /// false.
        /// </summary>
        public static bool TryGetPageNOOneUrl(string cityText, HouseDataSubType subType, SpiderType spiderType, ref string url) {
            // Cleared first so a failed lookup never leaves the caller's earlier value in place.
            // The return statement at the end relies on url being empty after a miss.
            url = string.Empty;

            // Both locals are overwritten through the out parameters of TryGetValue, so their
            // starting values are never read.
            string cityKey = string.Empty;
            string urlFormat = null;

            // The && short-circuits, so an unknown city skips the template lookup. Matching uses
            // the default ordinal string comparer and is exact: a trailing space or a
            // traditional-character spelling counts as an unknown city.
            if (_CityText_CityKey_Dic.TryGetValue(cityText, out cityKey)
                && _SubType_SpiderType_Url.TryGetValue(SubTypeSpiderTypeKey(subType, spiderType), out urlFormat)) {
                // Only the {0} slot is substituted. A template containing any other brace would
                // make string.Format throw FormatException.
                url = string.Format(urlFormat, cityKey);
            }


            // Success is judged by url being non-empty. After the clearing on entry, that happens
            // only when both lookups hit.
            return false == string.IsNullOrEmpty(url);
        }

        /// <summary>
        /// Runs once, before the first use of any static member, DownloadHtml included. Each table
        /// is allocated before it is filled. Add throws on a repeated key, so a duplicate city name
        /// or subtype/spider-type pair would fail this constructor, and every later use of the type
        /// would then throw TypeInitializationException.
        /// </summary>
        static TC58ListPageTaskPrototype() {
            // 城市中文名 Url路径名
            _CityText_CityKey_Dic = new System.Collections.Generic.Dictionary<string, string>();
            // Must come after the allocation above. InitCitys adds straight into the field and
            // would throw NullReferenceException on an unassigned dictionary.
            InitCitys();

            // Filled after the city table, but neither fill reads the other table, so their
            // relative order does not matter.
            _SubType_SpiderType_Url = new Dictionary<string, string>();

            // Keys are built with the same helper used at lookup time, so both sides agree on the
            // string form, e.g. "One-EsfFull".
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.One, SpiderType.EsfFull), "http://{0}.58.com/zufang/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.One, SpiderType.EsfItem), "http://{0}.58.com/ershoufang/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.One, SpiderType.EsfQiuZu), "http://{0}.58.com/qiuzu/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.One, SpiderType.Fk58), "http://{0}.58.com/ershoufang/0/h2/");

            // All four Office templates share one base path and differ only in the trailing
            // segment, so each spider type still gets its own URL.
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Office, SpiderType.EsfFull), "http://{0}.58.com/zhaozu/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Office, SpiderType.EsfItem), "http://{0}.58.com/zhaozu/0/pve_1092_2/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Office, SpiderType.EsfQiuZu), "http://{0}.58.com/zhaozu/0/pve_1092_1/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Office, SpiderType.Fk58), "http://{0}.58.com/zhaozu/0/pve_1092_3/");

            // Shop templates use a different path section for each spider type instead of a
            // trailing segment. A subtype other than One, Office or Shop has no entries, so
            // TryGetPageNOOneUrl returns false for it whatever the city.
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Shop, SpiderType.EsfFull), "http://{0}.58.com/shangpucz/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Shop, SpiderType.EsfItem), "http://{0}.58.com/shangpucs/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Shop, SpiderType.EsfQiuZu), "http://{0}.58.com/shangpuqz/0/");
            _SubType_SpiderType_Url.Add(SubTypeSpiderTypeKey(HouseDataSubType.Shop, SpiderType.Fk58), "http://{0}.58.com/shangpuqg/0/");
        }

        /// <summary>
        /// Joins the two enum values with a hyphen, e.g. Office and Fk58 give "Office-Fk58". Enum
        /// formatting yields the member name for a defined value and the number for an undefined
        /// one, so an undefined value never matches a stored key.
        /// </summary>
        private static string SubTypeSpiderTypeKey(HouseDataSubType subType, SpiderType spiderType) {
            return string.Format("{0}-{1}", subType, spiderType);
        }

        /// <summary>
        /// Adds each supported city name with its host label, and a name must match caller input
        /// character for character. Add checks only keys for uniqueness, not values. The blank-line
        /// groups only aid reading, since Dictionary order plays no part in lookup.
        /// </summary>
        private static void InitCitys() {
            // Example: "北京" maps to "bj", so a request for 北京 with One and EsfFull fills {0} in
            // the "One-EsfFull" template with "bj".
            _CityText_CityKey_Dic.Add("北京", "bj");
            _CityText_CityKey_Dic.Add("上海", "sh");
            _CityText_CityKey_Dic.Add("广州", "gz");
            _CityText_CityKey_Dic.Add("深圳", "sz");
            _CityText_CityKey_Dic.Add("成都", "cd");
            _CityText_CityKey_Dic.Add("杭州", "hz");
            _CityText_CityKey_Dic.Add("南京", "nj");

            _CityText_CityKey_Dic.Add("天津", "tj");
            _CityText_CityKey_Dic.Add("武汉", "wh");
            _CityText_CityKey_Dic.Add("重庆", "cq");
            _CityText_CityKey_Dic.Add("青岛", "qd");

            _CityText_CityKey_Dic.Add("济南", "jn");
            _CityText_CityKey_Dic.Add("烟台", "yt");
            _CityText_CityKey_Dic.Add("潍坊", "wf");
            _CityText_CityKey_Dic.Add("临沂","linyi");
            _CityText_CityKey_Dic.Add("淄博", "zb");
            _CityText_CityKey_Dic.Add("济宁", "jining");
            _CityText_CityKey_Dic.Add("泰安", "ta");
            _CityText_CityKey_Dic.Add("聊城", "lc");
            _CityText_CityKey_Dic.Add("威海", "weihai");
            _CityText_CityKey_Dic.Add("枣庄", "zaozhuang");
            _CityText_CityKey_Dic.Add("德州", "dz");
            _CityText_CityKey_Dic.Add("日照", "rizhao");
            _CityText_CityKey_Dic.Add("东营", "dy");
            _CityText_CityKey_Dic.Add("菏泽", "heze");
            _CityText_CityKey_Dic.Add("滨州", "bz");
            _CityText_CityKey_Dic.Add("莱芜", "lw");
            _CityText_CityKey_Dic.Add("章丘", "zhangqiu");
            _CityText_CityKey_Dic.Add("垦利", "kl");
            _CityText_CityKey_Dic.Add("诸城", "zc");

            // The Chinese text, not its romanisation, selects the label: 苏州 is stored as "su",
            // while 宿州 further down is stored as "suzhou".
            _CityText_CityKey_Dic.Add("苏州", "su");
            _CityText_CityKey_Dic.Add("无锡", "wx");
            _CityText_CityKey_Dic.Add("常州", "cz");
            _CityText_CityKey_Dic.Add("徐州", "xz");
            _CityText_CityKey_Dic.Add("南通", "nt");
            _CityText_CityKey_Dic.Add("扬州", "yz");
            _CityText_CityKey_Dic.Add("盐城", "yancheng");
            _CityText_CityKey_Dic.Add("淮安", "ha");
            _CityText_CityKey_Dic.Add("连云港", "lyg");
            _CityText_CityKey_Dic.Add("泰州", "taizhou");
            _CityText_CityKey_Dic.Add("宿迁", "suqian");
            _CityText_CityKey_Dic.Add("镇江", "zj");
            _CityText_CityKey_Dic.Add("沭阳", "shuyang");
            _CityText_CityKey_Dic.Add("大丰", "dafeng");

            _CityText_CityKey_Dic.Add("宁波", "nb");
            _CityText_CityKey_Dic.Add("温州", "wz");
            _CityText_CityKey_Dic.Add("金华", "jh");
            _CityText_CityKey_Dic.Add("嘉兴", "jx");
            _CityText_CityKey_Dic.Add("台州", "tz");
            _CityText_CityKey_Dic.Add("绍兴", "sx");
            _CityText_CityKey_Dic.Add("湖州", "huzhou");
            _CityText_CityKey_Dic.Add("丽水", "lishui");
            _CityText_CityKey_Dic.Add("衢州", "quzhou");
            _CityText_CityKey_Dic.Add("舟山", "zhoushan");
            _CityText_CityKey_Dic.Add("乐清", "yueqingcity");
            _CityText_CityKey_Dic.Add("瑞安", "ruiancity");
            _CityText_CityKey_Dic.Add("义乌", "yiwu");

            _CityText_CityKey_Dic.Add("合肥", "hf");
            _CityText_CityKey_Dic.Add("芜湖", "wuhu");
            _CityText_CityKey_Dic.Add("蚌埠", "bengbu");
            _CityText_CityKey_Dic.Add("阜阳", "fy");
            _CityText_CityKey_Dic.Add("淮南", "hn");
            _CityText_CityKey_Dic.Add("安庆", "anqing");
            _CityText_CityKey_Dic.Add("宿州", "suzhou");
            _CityText_CityKey_Dic.Add("六安", "la");
            _CityText_CityKey_Dic.Add("淮北", "huaibei");
            _CityText_CityKey_Dic.Add("滁州", "chuzhou");
            _CityText_CityKey_Dic.Add("马鞍山", "mas");
            _CityText_CityKey_Dic.Add("铜陵", "tongling");
            _CityText_CityKey_Dic.Add("宣城", "xuancheng");
            _CityText_CityKey_Dic.Add("亳州", "bozhou");
            _CityText_CityKey_Dic.Add("黄山", "huangshan");
            _CityText_CityKey_Dic.Add("池州", "chizhou");
            _CityText_CityKey_Dic.Add("巢湖", "ch");
            _CityText_CityKey_Dic.Add("和县", "hexian");
            _CityText_CityKey_Dic.Add("霍邱", "hq");
            _CityText_CityKey_Dic.Add("桐城", "tongcheng");

            // Example: 东莞 with Office and EsfItem builds the key "Office-EsfItem" and fills {0} in
            // that template with "dg".
            _CityText_CityKey_Dic.Add("东莞", "dg");
            _CityText_CityKey_Dic.Add("佛山", "fs");
            _CityText_CityKey_Dic.Add("中山", "zs");
            _CityText_CityKey_Dic.Add("珠海", "zh");
            _CityText_CityKey_Dic.Add("惠州", "huizhou");
            _CityText_CityKey_Dic.Add("江门", "jm");
            _CityText_CityKey_Dic.Add("汕头", "st");
            _CityText_CityKey_Dic.Add("湛江", "zhanjiang");
            _CityText_CityKey_Dic.Add("肇庆", "zq");
            _CityText_CityKey_Dic.Add("茂名", "mm");
            _CityText_CityKey_Dic.Add("揭阳", "jy");
            _CityText_CityKey_Dic.Add("梅州", "mz");
            _CityText_CityKey_Dic.Add("清远", "qingyuan");
            _CityText_CityKey_Dic.Add("阳江", "yj");
            _CityText_CityKey_Dic.Add("韶关", "sg");
            _CityText_CityKey_Dic.Add("河源", "heyuan");
            _CityText_CityKey_Dic.Add("云浮", "yf");
            _CityText_CityKey_Dic.Add("汕尾", "sw");
            _CityText_CityKey_Dic.Add("潮州", "chaozhou");
            _CityText_CityKey_Dic.Add("台山", "taishan");
            _CityText_CityKey_Dic.Add("阳春", "yangchun");
            _CityText_CityKey_Dic.Add("顺德", "sd");

            _CityText_CityKey_Dic.Add("福州", "fz");
            _CityText_CityKey_Dic.Add("厦门", "xm");
            _CityText_CityKey_Dic.Add("泉州", "qz");
            _CityText_CityKey_Dic.Add("莆田", "pt");
            _CityText_CityKey_Dic.Add("漳州", "zhangzhou");
            _CityText_CityKey_Dic.Add("宁德", "nd");
            _CityText_CityKey_Dic.Add("三明", "sm");
            _CityText_CityKey_Dic.Add("南平", "np");
            _CityText_CityKey_Dic.Add("龙岩", "ly");

            _CityText_CityKey_Dic.Add("武夷山", "wuyishan");

            _CityText_CityKey_Dic.Add("南宁", "nn");
            _CityText_CityKey_Dic.Add("柳州", "liuzhou");
            _CityText_CityKey_Dic.Add("桂林", "gl");
            _CityText_CityKey_Dic.Add("玉林", "yulin");
            _CityText_CityKey_Dic.Add("梧州", "wuzhou");
            _CityText_CityKey_Dic.Add("北海", "bh");
            _CityText_CityKey_Dic.Add("贵港", "gg");
            _CityText_CityKey_Dic.Add("钦州", "qinzhou");
            _CityText_CityKey_Dic.Add("百色", "baise");
            _CityText_CityKey_Dic.Add("河池", "hc");
            _CityText_CityKey_Dic.Add("来宾", "lb");
            _CityText_CityKey_Dic.Add("贺州", "hezhou");
            _CityText_CityKey_Dic.Add("防城港", "fcg");
            _CityText_CityKey_Dic.Add("崇左", "chongzuo");

            _CityText_CityKey_Dic.Add("海口", "haikou");
            _CityText_CityKey_Dic.Add("三亚", "sanya");
            _CityText_CityKey_Dic.Add("五指山", "wzs");
            _CityText_CityKey_Dic.Add("三沙", "sansha");

            _CityText_CityKey_Dic.Add("郑州", "zz");
            _CityText_CityKey_Dic.Add("洛阳", "luoyang");
            _CityText_CityKey_Dic.Add("新乡", "xx");
            _CityText_CityKey_Dic.Add("南阳", "ny");
            _CityText_CityKey_Dic.Add("许昌", "xc");
            _CityText_CityKey_Dic.Add("平顶山", "pds");
            _CityText_CityKey_Dic.Add("安阳", "ay");
            _CityText_CityKey_Dic.Add("焦作", "jiaozuo");
            _CityText_CityKey_Dic.Add("商丘", "sq");
            _CityText_CityKey_Dic.Add("开封", "kaifeng");
            _CityText_CityKey_Dic.Add("濮阳", "puyang");
            _CityText_CityKey_Dic.Add("周口", "zk");
            _CityText_CityKey_Dic.Add("信阳", "xy");
            _CityText_CityKey_Dic.Add("驻马店", "zmd");
            _CityText_CityKey_Dic.Add("漯河", "luohe");
            _CityText_CityKey_Dic.Add("三门峡", "smx");
            _CityText_CityKey_Dic.Add("鹤壁", "hb");
            _CityText_CityKey_Dic.Add("济源", "jiyuan");
            _CityText_CityKey_Dic.Add("明港", "mg");
            _CityText_CityKey_Dic.Add("鄢陵", "yanling");
            _CityText_CityKey_Dic.Add("禹州", "yuzhou");
            _CityText_CityKey_Dic.Add("长葛", "changge");

            _CityText_CityKey_Dic.Add("宜昌", "yc");
            _CityText_CityKey_Dic.Add("襄阳", "xf");
            _CityText_CityKey_Dic.Add("荆州", "jingzhou");
            _CityText_CityKey_Dic.Add("十堰", "shiyan");
            _CityText_CityKey_Dic.Add("黄石", "hshi");
            _CityText_CityKey_Dic.Add("孝感", "xiaogan");
            _CityText_CityKey_Dic.Add("黄冈", "hg");
            _CityText_CityKey_Dic.Add("恩施", "es");
            _CityText_CityKey_Dic.Add("荆门", "jingmen");
            _CityText_CityKey_Dic.Add("咸宁", "xianning");
            _CityText_CityKey_Dic.Add("鄂州", "ez");
            _CityText_CityKey_Dic.Add("随州", "suizhou");
            _CityText_CityKey_Dic.Add("潜江", "qianjiang");
            _CityText_CityKey_Dic.Add("天门", "tm");
            _CityText_CityKey_Dic.Add("仙桃", "xiantao");
            _CityText_CityKey_Dic.Add("神农架", "snj");

            _CityText_CityKey_Dic.Add("长沙", "cs");
            _CityText_CityKey_Dic.Add("株洲", "zhuzhou");
            _CityText_CityKey_Dic.Add("益阳", "yiyang");
            _CityText_CityKey_Dic.Add("常德", "changde");
            _CityText_CityKey_Dic.Add("衡阳", "hy");
            _CityText_CityKey_Dic.Add("湘潭", "xiangtan");
            _CityText_CityKey_Dic.Add("岳阳", "yy");
            _CityText_CityKey_Dic.Add("郴州", "chenzhou");
            _CityText_CityKey_Dic.Add("邵阳", "shaoyang");
            _CityText_CityKey_Dic.Add("怀化", "hh");
            _CityText_CityKey_Dic.Add("永州", "yongzhou");
            _CityText_CityKey_Dic.Add("娄底", "ld");
            _CityText_CityKey_Dic.Add("湘西", "xiangxi");
            _CityText_CityKey_Dic.Add("张家界", "zjj");

            _CityText_CityKey_Dic.Add("南昌", "nc");
            _CityText_CityKey_Dic.Add("赣州", "ganzhou");
            _CityText_CityKey_Dic.Add("九江", "jj");
            _CityText_CityKey_Dic.Add("宜春", "yichun");
            _CityText_CityKey_Dic.Add("吉安", "ja");
            _CityText_CityKey_Dic.Add("上饶", "sr");
            _CityText_CityKey_Dic.Add("萍乡", "px");
            _CityText_CityKey_Dic.Add("抚州", "fuzhou");
            _CityText_CityKey_Dic.Add("景德镇", "jdz");
            _CityText_CityKey_Dic.Add("新余", "xinyu");
            _CityText_CityKey_Dic.Add("鹰潭", "yingtan");
            _CityText_CityKey_Dic.Add("永新", "yxx");

            _CityText_CityKey_Dic.Add("沈阳", "sy");
            _CityText_CityKey_Dic.Add("大连", "dl");
            _CityText_CityKey_Dic.Add("锦州", "jinzhou");
            _CityText_CityKey_Dic.Add("抚顺", "fushun");
            _CityText_CityKey_Dic.Add("营口", "yk");
            _CityText_CityKey_Dic.Add("盘锦", "pj");
            _CityText_CityKey_Dic.Add("朝阳", "cy");
            _CityText_CityKey_Dic.Add("丹东", "dandong");
            _CityText_CityKey_Dic.Add("辽阳", "liaoyang");
            _CityText_CityKey_Dic.Add("本溪", "benxi");
            _CityText_CityKey_Dic.Add("葫芦岛", "hld");
            _CityText_CityKey_Dic.Add("铁岭", "tl");
            _CityText_CityKey_Dic.Add("阜新", "fx");
            _CityText_CityKey_Dic.Add("庄河", "pld");
            _CityText_CityKey_Dic.Add("瓦房店", "wfd");

            // Longer names such as 哈尔滨 or 齐齐哈尔 are whole-string keys. Lookup does not match
            // prefixes, so 哈尔 alone finds nothing.
            _CityText_CityKey_Dic.Add("哈尔滨", "hrb");
            _CityText_CityKey_Dic.Add("大庆", "dq");
            _CityText_CityKey_Dic.Add("齐齐哈尔", "qqhr");
            _CityText_CityKey_Dic.Add("牡丹江", "mdj");
            _CityText_CityKey_Dic.Add("绥化", "suihua");
            _CityText_CityKey_Dic.Add("佳木斯", "jms");
            _CityText_CityKey_Dic.Add("鸡西", "jixi");
            _CityText_CityKey_Dic.Add("双鸭山", "sys");
            _CityText_CityKey_Dic.Add("鹤岗", "hegang");
            _CityText_CityKey_Dic.Add("黑河", "heihe");
            _CityText_CityKey_Dic.Add("伊春", "yich");
            _CityText_CityKey_Dic.Add("七台河", "qth");
            _CityText_CityKey_Dic.Add("大兴安岭", "dxal");

            _CityText_CityKey_Dic.Add("长春", "cc");
            _CityText_CityKey_Dic.Add("吉林", "jl");
            _CityText_CityKey_Dic.Add("四平", "sp");
            _CityText_CityKey_Dic.Add("延边", "yanbian");
            _CityText_CityKey_Dic.Add("松原", "songyuan");
            _CityText_CityKey_Dic.Add("白城", "bc");
            _CityText_CityKey_Dic.Add("通化", "th");
            _CityText_CityKey_Dic.Add("白山", "baishan");
            _CityText_CityKey_Dic.Add("辽源", "liaoyuan");

            _CityText_CityKey_Dic.Add("绵阳", "mianyang");
            _CityText_CityKey_Dic.Add("德阳", "deyang");
            _CityText_CityKey_Dic.Add("南充", "nanchong");
            _CityText_CityKey_Dic.Add("宜宾", "yb");
            _CityText_CityKey_Dic.Add("自贡", "zg");
            _CityText_CityKey_Dic.Add("乐山", "ls");
            _CityText_CityKey_Dic.Add("泸州", "luzhou");
            _CityText_CityKey_Dic.Add("达州", "dazhou");
            _CityText_CityKey_Dic.Add("内江", "scnj");
            _CityText_CityKey_Dic.Add("遂宁", "suining");
            _CityText_CityKey_Dic.Add("攀枝花", "panzhihua");
            _CityText_CityKey_Dic.Add("眉山", "ms");
            _CityText_CityKey_Dic.Add("广安", "ga");
            _CityText_CityKey_Dic.Add("资阳", "zy");
            _CityText_CityKey_Dic.Add("凉山", "liangshan");
            _CityText_CityKey_Dic.Add("广元", "guangyuan");
            _CityText_CityKey_Dic.Add("雅安", "ya");
            _CityText_CityKey_Dic.Add("巴中", "bazhong");
            _CityText_CityKey_Dic.Add("阿坝", "ab");
            _CityText_CityKey_Dic.Add("甘孜", "ganzi");

            _CityText_CityKey_Dic.Add("昆明", "km");
            _CityText_CityKey_Dic.Add("曲靖", "qj");
            _CityText_CityKey_Dic.Add("大理", "dali");
            _CityText_CityKey_Dic.Add("红河", "honghe");
            _CityText_CityKey_Dic.Add("玉溪", "yx");
            _CityText_CityKey_Dic.Add("丽江", "lj");
            _CityText_CityKey_Dic.Add("文山", "ws");
            _CityText_CityKey_Dic.Add("楚雄", "cx");
            _CityText_CityKey_Dic.Add("西双版纳", "bn");
            _CityText_CityKey_Dic.Add("昭通", "zt");
            _CityText_CityKey_Dic.Add("德宏", "dh");
            _CityText_CityKey_Dic.Add("普洱", "pe");
            _CityText_CityKey_Dic.Add("保山", "bs");
            _CityText_CityKey_Dic.Add("临沧", "lincang");
            _CityText_CityKey_Dic.Add("迪庆", "diqing");
            _CityText_CityKey_Dic.Add("怒江", "nujiang");

            _CityText_CityKey_Dic.Add("贵阳", "gy");
            _CityText_CityKey_Dic.Add("遵义", "zunyi");
            _CityText_CityKey_Dic.Add("黔东南", "qdn");
            _CityText_CityKey_Dic.Add("黔南", "qn");
            _CityText_CityKey_Dic.Add("六盘水", "lps");
            _CityText_CityKey_Dic.Add("毕节", "bijie");
            _CityText_CityKey_Dic.Add("铜仁", "tr");
            _CityText_CityKey_Dic.Add("安顺", "anshun");
            _CityText_CityKey_Dic.Add("黔西南", "qxn");

            _CityText_CityKey_Dic.Add("拉萨", "lasa");
            _CityText_CityKey_Dic.Add("日喀则", "rkz");
            _CityText_CityKey_Dic.Add("山南", "sn");
            _CityText_CityKey_Dic.Add("林芝", "linzhi");
            _CityText_CityKey_Dic.Add("昌都", "changdu");
            _CityText_CityKey_Dic.Add("那曲", "nq");
            _CityText_CityKey_Dic.Add("阿里", "al");

            _CityText_CityKey_Dic.Add("石家庄", "sjz");
            _CityText_CityKey_Dic.Add("保定", "bd");
            _CityText_CityKey_Dic.Add("唐山", "ts");
            _CityText_CityKey_Dic.Add("廊坊", "lf");
            _CityText_CityKey_Dic.Add("邯郸", "hd");
            _CityText_CityKey_Dic.Add("秦皇岛", "qhd");
            _CityText_CityKey_Dic.Add("沧州", "cangzhou");
            _CityText_CityKey_Dic.Add("邢台", "xt");
            _CityText_CityKey_Dic.Add("衡水", "hs");
            _CityText_CityKey_Dic.Add("张家口", "zjk");
            _CityText_CityKey_Dic.Add("承德", "chengde");
            _CityText_CityKey_Dic.Add("定州", "dingzhou");
            _CityText_CityKey_Dic.Add("馆陶", "gt");
            _CityText_CityKey_Dic.Add("张北", "zhangbei");
            _CityText_CityKey_Dic.Add("赵县", "zx");
            _CityText_CityKey_Dic.Add("正定", "zd");

            _CityText_CityKey_Dic.Add("太原", "ty");
            _CityText_CityKey_Dic.Add("临汾", "linfen");
            _CityText_CityKey_Dic.Add("大同", "dt");
            _CityText_CityKey_Dic.Add("运城", "yuncheng");
            _CityText_CityKey_Dic.Add("晋中", "jz");
            _CityText_CityKey_Dic.Add("长治", "changzhi");
            _CityText_CityKey_Dic.Add("晋城", "jincheng");
            _CityText_CityKey_Dic.Add("阳泉", "yq");
            _CityText_CityKey_Dic.Add("吕梁", "lvliang");
            _CityText_CityKey_Dic.Add("忻州", "xinzhou");
            _CityText_CityKey_Dic.Add("朔州", "shuozhou");
            _CityText_CityKey_Dic.Add("临猗", "linyixian");
            _CityText_CityKey_Dic.Add("清徐", "qingxu");

            _CityText_CityKey_Dic.Add("呼和浩特", "hu");
            _CityText_CityKey_Dic.Add("包头", "bt");
            _CityText_CityKey_Dic.Add("赤峰", "chifeng");
            _CityText_CityKey_Dic.Add("鄂尔多斯", "erds");
            _CityText_CityKey_Dic.Add("通辽", "tongliao");
            _CityText_CityKey_Dic.Add("呼伦贝尔", "hlbe");
            // Stored with the trailing 市, so a caller passing 巴彦淖尔 without it gets false. The same
            // exact-match rule applies to the 盟 suffix on the nearby entries.
            _CityText_CityKey_Dic.Add("巴彦淖尔市", "bycem");
            _CityText_CityKey_Dic.Add("乌兰察布", "wlcb");
            _CityText_CityKey_Dic.Add("锡林郭勒盟", "xl");
            _CityText_CityKey_Dic.Add("兴安盟", "xam");
            _CityText_CityKey_Dic.Add("乌海", "wuhai");
            _CityText_CityKey_Dic.Add("阿拉善盟", "alsm");
            _CityText_CityKey_Dic.Add("海拉尔", "hlr");

            _CityText_CityKey_Dic.Add("西安", "xa");
            _CityText_CityKey_Dic.Add("咸阳", "xianyang");
            _CityText_CityKey_Dic.Add("宝鸡", "baoji");
            _CityText_CityKey_Dic.Add("渭南", "wn");
            _CityText_CityKey_Dic.Add("汉中", "hanzhong");
            _CityText_CityKey_Dic.Add("榆林", "yl");
            _CityText_CityKey_Dic.Add("延安", "yanan");
            _CityText_CityKey_Dic.Add("安康", "ankang");
            _CityText_CityKey_Dic.Add("商洛", "sl");
            _CityText_CityKey_Dic.Add("铜川", "tc");

            _CityText_CityKey_Dic.Add("乌鲁木齐", "xj");
            _CityText_CityKey_Dic.Add("昌吉", "changji");
            _CityText_CityKey_Dic.Add("巴音郭楞", "bygl");
            _CityText_CityKey_Dic.Add("伊犁", "yili");
            _CityText_CityKey_Dic.Add("阿克苏", "aks");
            _CityText_CityKey_Dic.Add("喀什", "ks");
            _CityText_CityKey_Dic.Add("哈密", "hami");
            _CityText_CityKey_Dic.Add("克拉玛依", "klmy");
            _CityText_CityKey_Dic.Add("博尔塔拉", "betl");
            _CityText_CityKey_Dic.Add("吐鲁番", "tlf");
            _CityText_CityKey_Dic.Add("和田", "ht");
            _CityText_CityKey_Dic.Add("石河子", "shz");
            _CityText_CityKey_Dic.Add("克孜勒苏", "kzls");
            _CityText_CityKey_Dic.Add("阿拉尔", "ale");
            _CityText_CityKey_Dic.Add("五家渠", "wjq");
            _CityText_CityKey_Dic.Add("图木舒克", "tmsk");

            _CityText_CityKey_Dic.Add("兰州", "lz");
            _CityText_CityKey_Dic.Add("天水", "tianshui");
            _CityText_CityKey_Dic.Add("白银", "by");
            _CityText_CityKey_Dic.Add("庆阳", "qingyang");
            _CityText_CityKey_Dic.Add("平凉", "pl");
            _CityText_CityKey_Dic.Add("酒泉", "jq");
            _CityText_CityKey_Dic.Add("张掖", "zhangye");
            _CityText_CityKey_Dic.Add("武威", "wuwei");
            _CityText_CityKey_Dic.Add("定西", "dx");
            _CityText_CityKey_Dic.Add("金昌", "jinchang");
            _CityText_CityKey_Dic.Add("陇南", "ln");
            _CityText_CityKey_Dic.Add("临夏", "linxia");
            _CityText_CityKey_Dic.Add("嘉峪关", "jyg");
            _CityText_CityKey_Dic.Add("甘南", "gn");

            _CityText_CityKey_Dic.Add("银川", "yinchuan");
            _CityText_CityKey_Dic.Add("吴忠", "wuzhong");
            _CityText_CityKey_Dic.Add("石嘴山", "szs");
            _CityText_CityKey_Dic.Add("中卫", "zw");
            _CityText_CityKey_Dic.Add("固原", "guyuan");

            _CityText_CityKey_Dic.Add("西宁", "xn");
            _CityText_CityKey_Dic.Add("海西", "hx");
            _CityText_CityKey_Dic.Add("海北", "haibei");
            _CityText_CityKey_Dic.Add("果洛", "guoluo");
            _CityText_CityKey_Dic.Add("海东", "haidong");
            _CityText_CityKey_Dic.Add("黄南", "huangnan");
            _CityText_CityKey_Dic.Add("玉树", "ys");
            _CityText_CityKey_Dic.Add("海南", "hainan");

            // Each value is placed as-is in front of the domain in every template, so a label must
            // be usable as a host name part.
            _CityText_CityKey_Dic.Add("香港", "hk");

            _CityText_CityKey_Dic.Add("澳门", "am");

            _CityText_CityKey_Dic.Add("台湾", "tw");

            _CityText_CityKey_Dic.Add("钓鱼岛", "diaoyudao");

            _CityText_CityKey_Dic.Add("琼海", "qh");
            // 其他 is an ordinary entry. It is used only when a caller passes that exact text, and
            // unknown names never fall back to it.
            _CityText_CityKey_Dic.Add("其他", "cn");
            _CityText_CityKey_Dic.Add("鞍山", "as");
            _CityText_CityKey_Dic.Add("儋州", "danzhou");
        }
    }
}
