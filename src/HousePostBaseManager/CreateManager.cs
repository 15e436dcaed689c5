using System;
using HouseClient;
using System.Reflection;
using HouseClient.WebInfoExtracter.Website;
using System.IO;
using HouseClient.Collect.Website;

namespace HousePostBaseManager
{
    /// <summary>
    /// Maps a site key to the object that works with that site. Create gives the publisher and
    /// GetHouseData gives the reader. The two methods keep separate key lists, so a key can have a
    /// publisher, a reader, both or neither.
    /// </summary>
    public class CreateManager
    {
        /// <summary>
        /// Returns a new publisher for the site key, or null when the key is unknown. A
        /// new instance is built on every call and nothing is cached, so the caller owns what it
        /// gets back.
        /// </summary>
        public static HousePostBase Create(string siteName)
        {
            // Stays null unless a case below assigns it, and that null is the "no such site"
            // result.
            HousePostBase housePostBase = null;

            // Keys are matched as exact, case-sensitive strings, so "Anjuke" or " anjuke" will not
            // match. Keys that look like numbers, such as "07358", are compared as text, so their
            // leading zeros must be kept. There is no default branch, so an unmatched key falls
            // through with null. A null siteName also falls through, because switching on a null
            // string matches no case and does not throw.
            switch (siteName)
            {
                case "focusagent":
                    housePostBase = new PostFocus();
                    break;
                // "sinaleju" builds SinaSylerioFreePost, the same class as "sinalejufree" further
                // down. The two keys behave the same here, but GetHouseData gives them different
                // readers.
                case "sinaleju":
                    housePostBase = new SinaSylerioFreePost();
                    break;
                case "sinalejufree":
                    housePostBase = new SinaSylerioFreePost();
                    break;
                case "fufangwang":
                    housePostBase = new FuFangWang();
                    break;
                case "qz0595":
                    housePostBase = new Qz0595Post();
                    break;
                case "sun0769":
                    housePostBase = new Sun0769Post();
                    break;
                case "loupan":
                    housePostBase = new LoupanPost();
                    break;
                case "yes515":
                    housePostBase = new Yes115Post();
                    break;
                case "szhouse":
                    housePostBase = new SzHousePost();
                    break;
                case "gdmm":
                    housePostBase = new GdmmPost();
                    break;
                case "homescn":
                    housePostBase = new HomesCnPost();
                    break;
                case "huainet":
                    housePostBase = new HuainetPost();
                    break;
                case "xizi":
                    housePostBase = new XiziPost();
                    break;
                case "hinews":
                    housePostBase = new HinewsPost();
                    break;
                case "0759home":
                    housePostBase = new Home0759Post();
                    break;
                case "07358":
                    housePostBase = new Cz07358Post();
                    break;
                case "mytophome":
                    housePostBase = new MyToPhomePost();
                    break;
                case "kuaiyoujia":
                    housePostBase = new KuaiYouJiaPost();
                    break;
                case "mmsfw":
                    housePostBase = new MmsfwPost();
                    break;
                case "kpfcw":
                    housePostBase = new KpfcwPost();
                    break;
                case "lincang123":
                    housePostBase = new Lincang123Post();
                    break;
                case "aqlife":
                    housePostBase = new AqLifePost();
                    break;
                case "zzjjw":
                    housePostBase = new ZzjjwPost();
                    break;
                case "aqlifezj":
                    housePostBase = new AqLifeZjPost();
                    break;
                case "jianfccom":
                    housePostBase = new JianfccomPost();
                    break;
                case "jxkmfc":
                    housePostBase = new JxkmfcPost();
                    break;
                case "dzfang":
                    housePostBase = new DzFangPost();
                    break;
                case "zbfdc":
                    housePostBase = new ZbfdcPost();
                    break;
                case "jy510":
                    housePostBase = new Jy510Post();
                    break;
                case "lousiling":
                    housePostBase = new LousilingPost();
                    break;
            }

            // Null here means either an unknown key or a failed runtime load, and the caller can't
            // tell which one it was.
            return housePostBase;
        }

        /// <summary>
        /// Loads assemblyName from the CityManager.CurrentPath folder and creates an instance of
        /// the type named assemblyType, using its public parameterless constructor. Any exception
        /// along the way yields null. That covers a missing file, a bad image, a type that isn't
        /// found, a missing constructor, a throwing constructor and a type that isn't a
        /// HousePostBase.
        /// </summary>
        public static HousePostBase Create(string assemblyName, string assemblyType)
        {
            try
            {
                // Only the folder from CityManager.CurrentPath is searched, not the working
                // directory or the probing paths. If CurrentPath is null, Path.Combine throws, and
                // the catch below turns that into null.
                string path = Path.Combine(HouseCommon.CityManager.CurrentPath, assemblyName);

                // LoadFrom returns the already loaded assembly when the same file is asked for
                // again, so repeated calls don't load it twice. On the .NET Framework it stays
                // loaded for the life of the AppDomain, so replacing the file on disk takes effect
                // only after a restart.
                Assembly assembly = Assembly.LoadFrom(path);

                // GetType returns null rather than throwing when the name isn't found.
                // CreateInstance then throws ArgumentNullException, which the catch turns into
                // null.
                Type type = assembly.GetType(assemblyType);

                // The cast only succeeds if the loaded type derives from this project's
                // HousePostBase. A type with the same name that doesn't derive from it throws
                // InvalidCastException, and the caller gets null.
                return (HousePostBase)Activator.CreateInstance(type);
            }
            catch (Exception)
            {
            }
            // Reached only after an exception, because a successful load returns inside the try.
            return null;
        }

        /// <summary>
        /// Returns a new reader for the site key, or null when the key has none. Every reader is
        /// built directly from a referenced class; none is loaded from a regional file.
        /// </summary>
        public static HouseData GetHouseData(string siteName)
        {
            //生成对应网站的抓取类
            HouseData houseData = null;

            // The same exact, case-sensitive string matching and silent null for unknown or null
            // keys apply here as in Create. This key list is separate from Create's: a site can be
            // published to without having a reader, and the other way round ("ihk" and
            // "fccs" appear only here).
            switch (siteName)
            {
                // "anjuke" and "haozu" share one reader.
                case "anjuke":
                case "haozu":
                    houseData = new AnjukeSpiderForBrowser();
                    break;
                case "soufun":   //搜房
                    houseData = new SouFunSpiderForBrowser();
                    break;
                case "ganjiagent":
                    houseData = new GanjiSpiderForBrowser();
                    break;
                case "qfang":
                    houseData = new QfangSpiderForBrowser();
                    break;
                case "58agent":   //TC58
                    houseData = new TC58SpiderForBrowser();
                    break;
                case "fccs":
                    houseData = new FccsSpiderForBrowser();
                    break;
                case "sinaleju": //新浪乐居旗下
                    houseData = new SinalejuSpiderForBrowser();
                    break;
                case "taofang":
                    houseData = new TaofangSpiderForBrowser();
                    break;
                case "sinalejufree": //新浪乐居旗下-免费
                    houseData = new SinalejufreeSpiderForBrowser();
                    break;
                case "mytophome":
                    houseData = new MytophomeSpiderForBrowser();
                    break;
                case "ihk":
                    houseData = new IhkSpiderForBrowser();
                    break;
                case "leyoujia":
                    houseData = new LeyoujiaSpiderForBrowser();
                    break;
                case "loupan":
                    houseData = new LoupanSpiderForBrowser();
                    break;
                case "fw0579":
                    houseData = new Fw0579SpiderForBrowser();
                    break;
                case "qzfce":
                    houseData = new QzfceSpiderForBrowser();
                    break;
                case "kfw001":
                    houseData = new Kfw001SpiderForBrowser();
                    break;
                case "wzfc":
                    houseData = new WzfcSpiderForBrowser();
                    break;
                case "577888":
                    houseData = new P577888SpiderForBrowser();
                    break;
                case "hihifang":
                    houseData = new HihifangSpiderForBrowser();
                    break;
                case "qzfclm":
                    houseData = new QzfclmSpiderForBrowser();
                    break;
                case "0577home":
                    houseData = new P0577homeSpiderForBrowser();
                    break;
                case "house577":
                    houseData = new House577SpiderForBrowser();
                    break;
                case "577house":
                    houseData = new P577houseeSpiderForBrowser();
                    break;
                case "wendutong":
                    houseData = new WendutongSpiderForBrowser();
                    break;
                case "fang0579":
                    houseData = new Fang0579SpiderForBrowser();
                    break;
                case "ruianfang":
                    houseData = new RuianfangSpiderForBrowser();
                    break;
                case "hshb":
                    houseData = new HshbSpiderForBrowser();
                    break;
                case "zjtt":
                    houseData = new ZjttSpiderForBrowser();
                    break;
                case "zhdclink":
                    houseData = new ZhdclinkSpiderForBrowser();
                    break;
            }

            // Null when no case matched.
            return houseData;
        }
    }
}
