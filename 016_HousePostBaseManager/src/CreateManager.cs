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
        /// Returns a new publisher for the site key, or null when the key is unknown. A site's
        /// publisher can also be null when it comes from a regional file that can't be loaded. A
        /// new instance is built on every call and nothing is cached, so the caller owns what it
        /// gets back.
        /// </summary>
        public static HousePostBase Create(string siteName)
        {
            // Stays null unless a case below assigns it, and that null is the "no such site"
            // result.
            HousePostBase housePostBase = null;

            // Keys are matched as exact, case-sensitive strings, so "Anjuke" or " anjuke" will not
            // match. Keys that look like numbers, such as "0570", are compared as text, so their
            // leading zeros must be kept. There is no default branch, so an unmatched key falls
            // through with null. A null siteName also falls through, because switching on a null
            // string matches no case and does not throw.
            switch (siteName)
            {
                // Class names don't always echo the key (for example "zbhouse" builds
                // NantaihuPost), so find a site by its key string and not by its class name.
                case "anjuke":
                    housePostBase = new PostAnjuke();
                    break;
                case "58agent":
                    housePostBase = new PostTC58();
                    break;
                case "58vip":
                    housePostBase = new PostTC58VIP();
                    break;
                case "soufun":
                    housePostBase = new PostSouFun();
                    break;
                // "soufun", "wirelesssfb" and "soufunagent" all build the same PostSouFun class.
                // Changing that class changes all three sites.
                case "wirelesssfb":
                    housePostBase = new PostSouFun();
                    break;
                case "soufunagent":
                    housePostBase = new PostSouFun();
                    break;
                case "focusagent":
                    housePostBase = new PostFocus();
                    break;
                case "baixin":
                    housePostBase = new BaiXingApiPost();
                    break;
                case "fangtu":
                    housePostBase = new PostFangtu();
                    break;
                case "soufang":
                    housePostBase = new PostSoufang();
                    break;
                // "sinaleju" builds SinaSylerioFreePost, the same class as "sinalejufree" further
                // down. The two keys behave the same here, but GetHouseData gives them different
                // readers.
                case "sinaleju":
                    housePostBase = new SinaSylerioFreePost();
                    break;
                case "liebiao":
                    housePostBase = new LiebiaoPost();
                    break;
                case "xj_fcdbz":
                    housePostBase = new XJFcdbzPost();
                    break;
                case "xj_wlmqf":
                    housePostBase = new XJWlmqfPost();
                    break;
                case "cityhouse":
                    housePostBase = new CityHousePost();
                    break;
                case "sinalejufree":
                    housePostBase = new SinaSylerioFreePost();
                    break;
                case "js_zjgzf":
                    housePostBase = new JsZjgZfPost();
                    break;
                case "js_zjgaishangwang":
                    housePostBase = new JsZjgLovePost();
                    break;
                case "sjz_zhijia":
                    housePostBase = new SjzZhijiaPost();
                    break;
                case "anyhouse":
                    housePostBase = new AnyHousePost();
                    break;
                case "fccs":
                    housePostBase = new FccsPost();
                    break;
                case "fufangwang":
                    housePostBase = new FuFangWang();
                    break;
                case "zshouse":
                    housePostBase = new ZsHousePost();
                    break;
                case "wf777":
                    housePostBase = new Weifang();
                    break;
                case "0570":
                    housePostBase = new Qu0573();
                    break;
                case "xiaomayi":
                    housePostBase = new XiaomayiPost();
                    break;
                case "xmhouse":
                    housePostBase = new XmHousePost();
                    break;
                case "letfind":
                    housePostBase = new LetFindPost();
                    break;
                case "tiboo":
                    housePostBase = new TibooPost();
                    break;
                case "nhaidu":
                    housePostBase = new NhaiduPost();
                    break;
                case "zp365":
                    housePostBase = new ZupengPost();
                    break;
                case "js_zjghfw":
                    housePostBase = new JsZjgHfw();
                    break;
                case "zhaochafa":
                    housePostBase = new ZhaochafaPost();
                    break;
                case "365hf":
                    housePostBase = new HF365Post();
                    break;
                case "chinahouse":
                    housePostBase = new ChinaHousePost();
                    break;
                case "zh100":
                    housePostBase = new Zh100Post();
                    break;
                case "zh51home":
                    housePostBase = new Zh51homePost();
                    break;
                case "zbinfo":
                    housePostBase = new ZiboInfoPost();
                    break;
                case "qz0595":
                    housePostBase = new Qz0595Post();
                    break;
                case "zjgfc":
                    housePostBase = new JsZjgfcPost();
                    break;
                case "zsnets":
                    housePostBase = new ZsNetsPost();
                    break;
                case "ff1":
                    housePostBase = new Ff1Post();
                    break;
                case "sun0769":
                    housePostBase = new Sun0769Post();
                    break;
                case "qingdaonews":
                    housePostBase = new QingdaoNewsPost();
                    break;
                case "cnhouse":
                    housePostBase = new CnHousePost();
                    break;
                case "19lou":
                    housePostBase = new Lou19Post();
                    break;
                case "zzz4":
                    housePostBase = new Zzz4Post();
                    break;
                case "loupan":
                    housePostBase = new LoupanPost();
                    break;
                case "hzfdc":
                    housePostBase = new HzfdcPost();
                    break;
                case "fw0579":
                    housePostBase = new FW0579Post();
                    break;
                case "guilinlife":
                    housePostBase = new GuiLinInfoPost();
                    break;
                case "0831home":
                    housePostBase = new Home0831Post();
                    break;
                case "shangdu":
                    housePostBase = new ShangduPost();
                    break;
                case "zzfcw":
                    housePostBase = new ZzfcwPost();
                    break;
                case "qzfce":
                    housePostBase = new QzfcePost();
                    break;
                case "yes515":
                    housePostBase = new Yes115Post();
                    break;
                case "ndfc":
                    housePostBase = new NdfcPost();
                    break;
                case "szhouse":
                    housePostBase = new SzHousePost();
                    break;
                case "hualongxiang":
                    housePostBase = new HualongxiangPost();
                    break;
                case "suinf":
                    housePostBase = new SuinFPost();
                    break;
                case "jxdcw":
                    housePostBase = new JxdcwPost();
                    break;
                case "house365":
                    housePostBase = new House365Post();
                    break;
                case "fdc":
                    housePostBase = new FdcPost();
                    break;
                case "lywww":
                    housePostBase = new LywwwPost();
                    break;
                case "9ihome":
                    housePostBase = new Gz9ihomePost();
                    break;
                // Some cases don't construct a class from this project. They load a type by name
                // from a regional program file through the two-argument overload below. These
                // cases can return null even for a known key, for example when the file is absent
                // or the type name no longer matches.
                case "xfzc":
                    // The type name must be the full name including its namespace ("HouseClient."
                    // here). Assembly.GetType does not find a type by its bare class name.
                    housePostBase = Create("JianSu.exe", "HouseClient.XzfcPost");
                    break;
                case "ycfcw":
                    housePostBase = Create("JianSu.exe", "HouseClient.YcfcwPost");
                    break;
                case "hanzh":
                    housePostBase = new HanzhPost();
                    break;
                case "0916fc":
                    housePostBase = new Fc0916Post();
                    break;
                case "huaif":
                    housePostBase = new HuaifPost();
                    break;
                case "5khouse":
                    housePostBase = Create("JianSu.exe", "HouseClient.WoKhousePost");
                    break;
                case "goufang":
                    housePostBase = new GoufangPost();
                    break;
                case "jianmaidi":
                    housePostBase = new JianmaidiPost();
                    break;
                case "a0598":
                    housePostBase = new A0598Post();
                    break;
                case "0597house":
                    housePostBase = new House0597Post();
                    break;
                case "0597ok":
                    housePostBase = new Ly0597Ok();
                    break;
                case "gdmm":
                    housePostBase = new GdmmPost();
                    break;
                case "zbgl":
                    housePostBase = new ZbglPost();
                    break;
                case "0597kk":
                    housePostBase = new Ly0597kkPost();
                    break;
                case "homescn":
                    housePostBase = new HomesCnPost();
                    break;
                case "hezelife":
                    housePostBase = new HezeLifePost();
                    break;
                case "janfc":
                    housePostBase = new JanfcPost();
                    break;
                case "shm":
                    housePostBase = new ShmPost();
                    break;
                case "czfcw":
                    housePostBase = Create("JianSu.exe", "HouseClient.CzfcwPost");
                    break;
                case "0825fang":
                    housePostBase = new Fang0825Post();
                    break;
                case "longcity":
                    housePostBase = new LongCityPost();
                    break;
                case "ythouse":
                    housePostBase = new YtHousePost();
                    break;
                case "fzhfc":
                    housePostBase = new FzhfcPost();
                    break;
                case "sf0797":
                    housePostBase = new Sf0797Post();
                    break;
                case "beihaidc":
                    housePostBase = new BeihaiDcPost();
                    break;
                case "huainet":
                    housePostBase = new HuainetPost();
                    break;
                case "syhfw":
                    housePostBase = new SyhfwPost();
                    break;
                case "onhouse":
                    housePostBase = new OnHousePost();
                    break;
                case "home0538":
                    housePostBase = new Home0538Post();
                    break;
                case "xizi":
                    housePostBase = new XiziPost();
                    break;
                case "hzfc":
                    housePostBase = new HzfcPost();
                    break;
                case "lfang":
                    housePostBase = new LFangPost();
                    break;
                case "fang0579":
                    housePostBase = new Fang0579Post();
                    break;
                case "hinews":
                    housePostBase = new HinewsPost();
                    break;
                case "fcw0471":
                    housePostBase = new Fcw0471Post();
                    break;
                case "ufang":
                    housePostBase = new UfangPost();
                    break;
                case "wlmq":
                    housePostBase = new WlmqPost();
                    break;
                case "xmfish":
                    housePostBase = new XmFishPost();
                    break;
                case "hhfcw":
                    housePostBase = new HhfcwPost();
                    break;
                case "xsrm":
                    housePostBase = new XsrmPost();
                    break;
                case "guifun":
                    housePostBase = new GuifunPost();
                    break;
                case "hfhouse":
                    housePostBase = Create("JianSu.exe", "HouseClient.HfhousePost");
                    break;
                case "koofang":
                    housePostBase = new KoofangPost();
                    break;
                case "zzsr":
                    housePostBase = new ZzsrPost();
                    break;
                case "05384":
                    housePostBase = new Fc05384Post();
                    break;
                case "tmsf":
                    housePostBase = new TmsfPost();
                    break;
                case "ztinfo":
                    housePostBase = new ZtinfoPost();
                    break;
                case "goufw":
                    housePostBase = Create("JianSu.exe", "HouseClient.GoufwPost");
                    break;
                case "ssfcw":
                    housePostBase = new SsfcwPost();
                    break;
                case "jzhfz":
                    housePostBase = new JzhfzPost();
                    break;
                case "srtong":
                    housePostBase = new SrTongPost();
                    break;
                case "ynhouse":
                    housePostBase = new YnhousePost();
                    break;
                case "esfxx":
                    housePostBase = new EsfxxPost();
                    break;
                case "anjufw":
                    housePostBase = new AnjufwPost();
                    break;
                case "yes888":
                    housePostBase = new Yes88Post();
                    break;
                case "whinfo":
                    housePostBase = new WhinfoPost();
                    break;
                case "yxfdc":
                    housePostBase = new YxfdcPost();
                    break;
                case "jiading":
                    housePostBase = new JiaDingPost();
                    break;
                case "efw":
                    housePostBase = Create("JianSu.exe", "HouseClient.EfwPost");
                    break;
                case "ms6666111":
                    housePostBase = new Ms6666111Post();
                    break;
                case "0570fc":
                    housePostBase = new FC0570Post();
                    break;
                case "qzfclm":
                    housePostBase = new QzfclmPost();
                    break;
                case "0570fx":
                    housePostBase = new Fx0570Post();
                    break;
                case "beihai365":
                    housePostBase = new Beihai365Post();
                    break;
                case "nyloushi":
                    housePostBase = new LoushiPost();
                    break;
                case "dyfcw":
                    housePostBase = new DyfcwPost();
                    break;
                case "0759home":
                    housePostBase = new Home0759Post();
                    break;
                case "91jlb":
                    housePostBase = new Jlb91Post();
                    break;
                case "ybvv":
                    housePostBase = new YbvvPost();
                    break;
                case "dpdc":
                    housePostBase = new DpdcPost();
                    break;
                case "yzfdc":
                    housePostBase = Create("JianSu.exe", "HouseClient.YzfdcPost");
                    break;
                case "yzfc":
                    housePostBase = Create("JianSu.exe", "HouseClient.YzfcPost");
                    break;
                case "quzhouwang":
                    housePostBase = new QuZhouWangPost();
                    break;
                case "0662f":
                    housePostBase = new F0662Post();
                    break;
                case "07358":
                    housePostBase = new Cz07358Post();
                    break;
                case "xffcol":
                    housePostBase = new XffcolPost();
                    break;
                case "hzlp":
                    housePostBase = new HzlpPost();
                    break;
                case "ptfish":
                    housePostBase = new PtFishPost();
                    break;
                case "nxsq":
                    housePostBase = new NxsqPost();
                    break;
                case "ntxx":
                    housePostBase = Create("JianSu.exe", "HouseClient.NtxxPost");
                    break;
                case "0391fc":
                    housePostBase = new Fc0391Post();
                    break;
                case "ptfdc":
                    housePostBase = new PtfdcPost();
                    break;
                case "cnyw":
                    housePostBase = new CnywPost();
                    break;
                case "jiaodong":
                    housePostBase = new JiaoDongPost();
                    break;
                case "htfce":
                    housePostBase = new HtfcePost();
                    break;
                case "cshfc":
                    housePostBase = Create("JianSu.exe", "HouseClient.CshfcPost");
                    break;
                case "mytophome":
                    housePostBase = new MyToPhomePost();
                    break;
                case "596fc":
                    housePostBase = new Fc596Post();
                    break;
                case "kuaiyoujia":
                    housePostBase = new KuaiYouJiaPost();
                    break;
                case "cs090":
                    housePostBase = Create("JianSu.exe", "HouseClient.Cs090Post");
                    break;
                case "0577home":
                    housePostBase = new Home0577Post();
                    break;
                case "t56":
                    housePostBase = Create("JianSu.exe", "HouseClient.T56Post");
                    break;
                case "mmsfw":
                    housePostBase = new MmsfwPost();
                    break;
                case "0668":
                    housePostBase = new Mm0668Post();
                    break;
                case "ycjs":
                    housePostBase = Create("JianSu.exe", "HouseClient.YcjsPost");
                    break;
                case "csfcw":
                    housePostBase = Create("JianSu.exe", "HouseClient.CsfcwPost");
                    break;
                case "h0591":
                    housePostBase = new H0591Post();
                    break;
                case "yulindayday":
                    housePostBase = new YulindaydayPost();
                    break;
                case "kaifc":
                    housePostBase = new KaifcPost();
                    break;
                case "gxfdcw":
                    housePostBase = new GxfdcwPost();
                    break;
                case "gxnews":
                    housePostBase = new GxNewsPost();
                    break;
                case "whhouse":
                    housePostBase = new WhHousePost();
                    break;
                case "xjfc":
                    housePostBase = new XjfcPost();
                    break;
                case "yichun0795":
                    housePostBase = new Yichun0795Post();
                    break;
                case "ycesfw":
                    housePostBase = new YcesfwPost();
                    break;
                case "xyfcw":
                    housePostBase = new XyfcwPost();
                    break;
                case "ylfdc":
                    housePostBase = new YlfdcPost();
                    break;
                case "kpfcw":
                    housePostBase = new KpfcwPost();
                    break;
                case "sqdyf":
                    housePostBase = new SqdyfPost();
                    break;
                case "feicheng":
                    housePostBase = new FeiChengPost();
                    break;
                case "feifc":
                    housePostBase = new FeifcPost();
                    break;
                case "21918":
                    housePostBase = Create("JianSu.exe", "HouseClient.Cs21918Post");
                    break;
                case "linfangwang":
                    housePostBase = new LinfangWangPost();
                    break;
                case "gyfce":
                    housePostBase = Create("JianSu.exe", "HouseClient.GyfcePost");
                    break;
                case "inhe":
                    housePostBase = new InhePost();
                    break;
                case "bxifc":
                    housePostBase = new BxifcPost();
                    break;
                case "lcfcw":
                    housePostBase = new LcfcwPost();
                    break;
                case "264400":
                    housePostBase = new Wd264400Post();
                    break;
                case "0830e":
                    housePostBase = new Lz0830ePost();
                    break;
                case "whwd":
                    housePostBase = new WhwdPost();
                    break;
                case "whwdgq":
                    housePostBase = new WhwdGqPost();
                    break;
                case "21998":
                    housePostBase = new Gg21998Post();
                    break;
                case "ykfc":
                    housePostBase = new YkfcPost();
                    break;
                case "wj":
                    housePostBase = Create("JianSu.exe", "HouseClient.WjPost");
                    break;
                case "917":
                    housePostBase = new Xm917Post();
                    break;
                case "lincang123":
                    housePostBase = new Lincang123Post();
                    break;
                case "sanxia":
                    housePostBase = new SanxiaPost();
                    break;
                case "aqlife":
                    housePostBase = new AqLifePost();
                    break;
                case "mzhw":
                    housePostBase = new MzhwPost();
                    break;
                // Both keys share one case and get the same loaded type.
                case "2500sz":
                case "2500fang":
                    housePostBase = Create("JianSu.exe", "HouseClient.Sz2500Post");
                    break;
                case "aq163":
                    housePostBase = new Aq163Post();
                    break;
                case "ljia":
                    housePostBase = new LjiaPost();
                    break;
                case "8234567":
                    housePostBase = new Jz8234567Post();
                    break;
                case "zzjjw":
                    housePostBase = new ZzjjwPost();
                    break;
                case "cixi":
                    housePostBase = new CixiPost();
                    break;
                case "0719house":
                    housePostBase = new Sy0719House();
                    break;
                case "zxip":
                    housePostBase = new ZxipPost();
                    break;
                case "aqlifezj":
                    housePostBase = new AqLifeZjPost();
                    break;
                case "0878f":
                    housePostBase = new Cx0878fPost();
                    break;
                case "huantai":
                    housePostBase = new HuantaiPost();
                    break;
                case "byfcw":
                    housePostBase = new ByfcwPost();
                    break;
                case "byfdcnet":
                    housePostBase = new ByfdcNetPost();
                    break;
                case "masff":
                    housePostBase = new MasffPost();
                    break;
                case "ylnet":
                    housePostBase = new YlnetPost();
                    break;
                case "i0415":
                    housePostBase = new i0415Post();
                    break;
                case "lyshangdu":
                    housePostBase = new LyShangduPost();
                    break;
                case "byfdcw":
                    housePostBase = new ByfdcwPost();
                    break;
                case "aqmydc":
                    housePostBase = new AqmydcPost();
                    break;
                case "jiwu":
                    housePostBase = new JiwuPost();
                    break;
                case "ssfcwnet":
                    housePostBase = new SsfcwNetPost();
                    break;
                case "gaogulou":
                    housePostBase = new GaogulouPost();
                    break;
                case "wysfcw":
                    housePostBase = new WysfcwPost();
                    break;
                case "zg163":
                    housePostBase = new Zg163Post();
                    break;
                case "new9ihome":
                    housePostBase = new New9ihomePost();
                    break;
                case "tlxxw":
                    housePostBase = new TlxxwPost();
                    break;
                case "123fc":
                    housePostBase = new Fc123Post();
                    break;
                case "0834life":
                    housePostBase = new Life0834Post();
                    break;
                case "0701fc":
                    housePostBase = new Fc0701Post();
                    break;
                case "yt99":
                    housePostBase = new Yt99Post();
                    break;
                case "bxfcw":
                    housePostBase = new BxfcwPost();
                    break;
                case "feichengtv":
                    housePostBase = new FeiChengTvPost();
                    break;
                case "wendeng":
                    housePostBase = new WendengPost();
                    break;
                case "ylyl":
                    housePostBase = new YlylPost();
                    break;
                case "qdjimo":
                    housePostBase = new QdjimoPost();
                    break;
                case "byfdcwcn":
                    housePostBase = new ByfdcwCnPost();
                    break;
                case "xiashanet":
                    housePostBase = new XiashanetPost();
                    break;
                case "wofang":
                    housePostBase = new WoFangPost();
                    break;
                case "bbstc":
                    housePostBase = new BbstcPost();
                    break;
                case "sztc":
                    housePostBase = new SzTcPost();
                    break;
                case "zgsof":
                    housePostBase = new ZgsofPost();
                    break;
                case "tfang":
                    housePostBase = new TfangPost();
                    break;
                case "qionghai":
                    housePostBase = new QionghaiPost();
                    break;
                case "my0832":
                    housePostBase = new My0832Post();
                    break;
                case "jiaonan":
                    housePostBase = new JiaonanPost();
                    break;
                case "bxxx":
                    housePostBase = new BxxxPost();
                    break;
                case "gqsj":
                    housePostBase = new GqsjPost();
                    break;
                case "bm0392":
                    housePostBase = new Bm0392Post();
                    break;
                case "hebi":
                    housePostBase = new HebiPost();
                    break;
                case "qufu123":
                    housePostBase = new Qufu123Post();
                    break;
                case "qznew0570":
                    housePostBase = new QzNew0570();
                    break;
                case "0565fc":
                    housePostBase = new Fc0565Post();
                    break;
                case "0579tf":
                    housePostBase = new Tf0579Post();
                    break;
                case "czfdc":
                    housePostBase = Create("JianSu.exe", "HouseClient.CzfdcPost");
                    break;
                case "0597321":
                    housePostBase = new Ly0597321Post();
                    break;
                case "5j99":
                    housePostBase = new Cs5j99Post();
                    break;
                case "360fdc":
                    housePostBase = new Fdc360Post();
                    break;
                case "zjgfdc":
                    housePostBase = new ZjgfdcPost();
                    break;
                case "jiaonannet":
                    housePostBase = new JiaonanNetPost();
                    break;
                case "czftw":
                    housePostBase = new CzftwPost();
                    break;
                case "iweihai":
                    housePostBase = new IWeihaiPost();
                    break;
                case "pdxxg":
                    housePostBase = new PdxxgPost();
                    break;
                case "dehuaca":
                    housePostBase = new DehuacaPost();
                    break;
                case "jy163":
                    housePostBase = new Jy163Post();
                    break;
                case "076299":
                    housePostBase = new Hy076299Post();
                    break;
                case "np163":
                    housePostBase = new Np163Post();
                    break;
                case "yxfcw":
                    housePostBase = new YxfcwPost();
                    break;
                // "house365other" builds the same House365Post as "house365". GetHouseData has a
                // reader only for "house365".
                case "house365other":
                    housePostBase = new House365Post();
                    break;
                case "house0769":
                    housePostBase = new House0769Post();
                    break;
                case "sxfsw":
                    housePostBase = new SxfcwPost();
                    break;
                case "szxx":
                    housePostBase = new SzxxPost();
                    break;
                case "xizhou":
                    housePostBase = new XizhouPost();
                    break;
                case "yt666":
                    housePostBase = new Yt666Post();
                    break;
                case "zjgjscn":
                    housePostBase = new ZjgjscnPost();
                    break;
                case "513456":
                    housePostBase = new Jy513456Post();
                    break;
                case "577house":
                    housePostBase = new Wz577House();
                    break;
                case "zhuhai":
                    housePostBase = new ZhuhaiPost();
                    break;
                case "jaifang":
                    housePostBase = new JaiFngPost();
                    break;
                case "kfhome":
                    housePostBase = new KfhomePost();
                    break;
                case "ntfdc":
                    housePostBase = new NtfdcPost();
                    break;
                case "efangtv":
                    housePostBase = new EfangtvPost();
                    break;
                case "househy":
                    housePostBase = new HousehyPost();
                    break;
                case "yqfcwnet":
                    housePostBase = new YqfcwnetPost();
                    break;
                case "yqfcwcn":
                    housePostBase = new YqfcwcnPost();
                    break;
                case "ncfw":
                    housePostBase = new NcfwPost();
                    break;
                case "yxfcwnet":
                    housePostBase = new YxfcwNetPost();
                    break;
                case "gxflw":
                    housePostBase = new GxflwPost();
                    break;
                case "shunhe":
                    housePostBase = new ShunhePost();
                    break;
                case "jianfccom":
                    housePostBase = new JianfccomPost();
                    break;
                case "lzbd":
                    housePostBase = new LzbdPost();
                    break;
                case "linzi123":
                    housePostBase = new Linzi123Post();
                    break;
                case "zhaofangw":
                    housePostBase = new ZhaofangwPost();
                    break;
                case "07430743":
                    housePostBase = new XiangxiPost();
                    break;
                case "defcw":
                    housePostBase = new DefcwPost();
                    break;
                case "landgx":
                    housePostBase = new LandgxPost();
                    break;
                case "jxkmfc":
                    housePostBase = new JxkmfcPost();
                    break;
                case "ylw0813":
                    housePostBase = new Ylw0813Post();
                    break;
                case "house577":
                    housePostBase = new House577Post();
                    break;
                case "0573fang":
                    housePostBase = new Jx0573FangPost();
                    break;
                case "fdfc":
                    housePostBase = new FdfcPost();
                    break;
                case "0550":
                    housePostBase = new Cz0550Post();
                    break;
                case "52kd":
                    housePostBase = new Sz52kdPost();
                    break;
                case "fdfcfw":
                    housePostBase = new FdfcfwPost();
                    break;
                case "sbwang":
                    housePostBase = new SbWangPost();
                    break;
                case "xdhcfc":
                    housePostBase = new XdhcfcPost();
                    break;
                case "efw123":
                    housePostBase = new Efw123Post();
                    break;
                case "lianhefangchan":
                    housePostBase = new LianheFangchanPost();
                    break;
                case "51mfmf":
                    housePostBase = new Yuxi51mfmfPost();
                    break;
                case "clxxg":
                    housePostBase = new ClxxgPost();
                    break;
                case "toweijia":
                    housePostBase = new ToweijiaPost();
                    break;
                case "yqafw":
                    housePostBase = new YqafwPost();
                    break;
                case "dazhongjiayuan":
                    housePostBase = new DazhongjiayuanPost();
                    break;
                case "weidin":
                    housePostBase = new WeidinPost();
                    break;
                case "tengfun":
                    housePostBase = new TengfunPost();
                    break;
                case "0470a":
                    housePostBase = new Hl0470aPost();
                    break;
                case "dzfang":
                    housePostBase = new DzFangPost();
                    break;
                case "zaf":
                    housePostBase = new ZafPost();
                    break;
                case "86office":
                    housePostBase = new Office86Post();
                    break;
                case "huiyoufang":
                    housePostBase = new HuiyoufangPost();
                    break;
                case "51banban":
                    housePostBase = new BanbanPost();
                    break;
                case "century365":
                    housePostBase = new Century365Post();
                    break;
                case "lanfc":
                    housePostBase = new LanfcPost();
                    break;
                case "pdfangchan":
                    housePostBase = new PdfangchanPost();
                    break;
                case "yudu":
                    housePostBase = new YuduPost();
                    break;
                case "ydfcw":
                    housePostBase = new YdfcwPost();
                    break;
                case "qjfang":
                    housePostBase = new QjfangPost();
                    break;
                case "zhuozhoufangchan":
                    housePostBase = new ZhuozhouPost();
                    break;
                case "zjgyb":
                    housePostBase = new ZjgybPost();
                    break;
                case "kfesf":
                    housePostBase = new KfesfPost();
                    break;
                case "jnjlfc":
                    housePostBase = new JnjlfcPost();
                    break;
                case "baihejia":
                    housePostBase = new BaihejiaPost();
                    break;
                case "0515fc":
                    housePostBase = new Fc0515Post();
                    break;
                case "my0511":
                    housePostBase = new My0511Post();
                    break;
                case "zbhouse":
                    housePostBase = new NantaihuPost();
                    break;
                case "ruianfang":
                    housePostBase = new RuianfangPost();
                    break;
                case "0575home":
                    housePostBase = new Home0575();
                    break;
                case "0813fs":
                    housePostBase = new Fs0831Post();
                    break;
                case "lwhouse":
                    housePostBase = new LwhousePost();
                    break;
                case "sgjia":
                    housePostBase = new SgjiaPost();
                    break;
                case "wendutong":
                    housePostBase = new WendutongPost();
                    break;
                case "iwjia":
                    housePostBase = new IwjiaPost();
                    break;
                case "syfff":
                    housePostBase = new SyfffPost();
                    break;
                case "fangstar":
                    housePostBase = new FangstarPost();
                    break;
                case "576fy":
                    housePostBase = new Taizhou576FyPost();
                    break;
                case "nbmyhome":
                    housePostBase = new NbmyhomePost();
                    break;
                case "0439":
                    housePostBase = new Bs0439Post();
                    break;
                case "lousw":
                    housePostBase = new LouswPost();
                    break;
                case "0579house":
                    housePostBase = new Yw0579HousePost();
                    break;
                case "023755":
                    housePostBase = new Yy023755Post();
                    break;
                case "dagangcheng":
                    housePostBase = new DagangchengPost();
                    break;
                case "99cfw":
                    housePostBase = new Jiu99CfwPost();
                    break;
                case "fangxiaoer":
                    housePostBase = new FangxiaoerPost();
                    break;
                case "sgfcw":
                    housePostBase = new SgfcwPost();
                    break;
                case "tzfdc":
                    housePostBase = new TzfdcPost();
                    break;
                case "ibaoji":
                    housePostBase = new IbaojiPost();
                    break;
                case "fc221600":
                    housePostBase = new Fc221600Post();
                    break;
                case "ywfz":
                    housePostBase = new YwfzPost();
                    break;
                case "masok":
                    housePostBase = new MasokPost();
                    break;
                case "0513":
                    housePostBase = new Hb0513Post();
                    break;
                case "laiyang58":
                    housePostBase = new Laiyang58Post();
                    break;
                case "236400":
                    housePostBase = new Lq236400Post();
                    break;
                case "fc169":
                    housePostBase = new Fc163Post();
                    break;
                case "zhuge":
                    housePostBase = new ZhugePost();
                    break;
                case "meizhou":
                    housePostBase = new MeizhouPost();
                    break;
                case "zbfdc":
                    housePostBase = new ZbfdcPost();
                    break;
                case "0515123":
                    housePostBase = new Yc0515Post();
                    break;
                case "ksjs":
                    housePostBase = new KsjsPost();
                    break;
                case "xinyi":
                    housePostBase = new XinyiPost();
                    break;
                case "jy510":
                    housePostBase = new Jy510Post();
                    break;
                case "lousiling":
                    housePostBase = new LousilingPost();
                    break;
                case "csgfw":
                    housePostBase = new CsgfwCnPost();
                    break;
                case "izhiliao":
                    housePostBase = new IzhiliaoPost();
                    break;
                case "e0575":
                    housePostBase = new E0575Post();
                    break;
                case "nnfc123":
                    housePostBase = new Nnfc123Post();
                    break;
                case "anyue":
                    housePostBase = new AnyuePost();
                    break;
                // The last three sites come from other regional files, "Shanxi.exe" and
                // "DongBei.exe". Each of those files must also sit in the CityManager.CurrentPath
                // folder.
                case "laixi":
                    housePostBase = Create("Shanxi.exe", "HouseClient.LaixiPost");
                    break;
                case "0537yz":
                    housePostBase = Create("Shanxi.exe", "HouseClient.Yz0537Post");
                    break;
                case "tchzx":
                    housePostBase = Create("DongBei.exe", "HouseClient.TchzxPost");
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
            // published to without having a reader, and the other way round ("ganjiagent", "qfang"
            // and "lianjia" appear only here).
            switch (siteName)
            {
                // "anjuke" and "haozu" share one reader. Only "anjuke" has a publisher.
                case "anjuke":
                case "haozu":
                    houseData = new AnjukeSpiderForBrowser();
                    break;
                case "soufun":   //搜房
                    houseData = new SouFunSpiderForBrowser();
                    break;
                case "58agent":   //TC58
                    houseData = new TC58SpiderForBrowser();
                    break;
                case "ganjiagent":
                    houseData = new GanjiSpiderForBrowser();
                    break;
                case "baixin":       //百姓
                    houseData = new BaixingSpiderForBrowser();
                    break;
                case "focusagent":   //焦点
                    houseData = new FocusSpiderForBrowser();
                    break;
                case "xmhouse":
                    houseData = new XmHouseSpiderForBrowser();
                    break;
                case "xiaomayi":
                    houseData = new XiaomayiSpiderForBrowser();
                    break;
                case "shangdu":
                    houseData = new ShangduSpiderForBrowser();
                    break;
                case "ndfc":
                    houseData = new NdfcSpiderForBrowser();
                    break;
                case "9ihome":
                    houseData = new F9ihomeSpiderForBrowser();
                    break;
                case "365hf":
                    houseData = new NMG365hfSpiderForBrowser();
                    break;
                case "fzhfc":
                    houseData = new FzhfcSpiderForBrowser();
                    break;
                case "cqqq":
                    houseData = new CqqqSpiderForBrowser();
                    break;
                case "zshouse":
                    houseData = new ZshouseSpiderForBrowser();
                    break;
                case "tiboo":
                    houseData = new TibooSpiderForBrowser();
                    break;
                case "xj_fcdbz":
                    houseData = new FcdbzSpiderForBrowser();
                    break;
                case "xj_wlmqf":
                    houseData = new WlmqfSpiderForBrowser();
                    break;
                case "qz0595":
                    houseData = new Evveto0595qzSpiderForBrowser();
                    break;
                case "xizi":
                    houseData = new XiziSpiderForBrowser();
                    break;
                case "ndfdc":
                    houseData = new NdfdcSpiderForBrowser();
                    break;
                case "0731fdc":
                    houseData = new F0731fdcSpiderForBrowser();
                    break;
                case "suinf":
                    houseData = new SuinfSpiderForBrowser();
                    break;
                case "sf0797":
                    houseData = new Sf0797SpiderForBrowser();
                    break;
                case "fufangwang":
                    houseData = new FfwSpiderForBrowser();
                    break;
                case "fdc":
                    houseData = new FdcSpiderForBrowser();
                    break;
                case "fccs":
                    houseData = new FccsSpiderForBrowser();
                    break;
                case "sinaleju": //新浪乐居旗下
                    houseData = new SinalejuSpiderForBrowser();
                    break;
                case "nhaidu":
                    houseData = new NhaiduSpiderForBrowser();
                    break;
                case "guilinlife":
                    houseData = new GuilinlifeSpiderForBrowser();
                    break;
                case "zp365":
                    houseData = new Zp365SpiderForBrowser();
                    break;
                case "gxsky":
                    houseData = new GxskySpiderForBrowser();
                    break;
                case "052360":
                    houseData = new F052360SpiderForBrowser();
                    break;
                case "596fc":
                    houseData = new P596fcSpiderForBrowser();
                    break;
                case "fzbm":
                    houseData = new FzbmSpiderForBrowser();
                    break;
                case "taofang":
                    houseData = new TaofangSpiderForBrowser();
                    break;
                case "0391fc":
                    houseData = new P0391fcSpiderForBrowser();
                    break;
                case "0356f":
                    houseData = new H0356fSpiderForBrowser();
                    break;
                case "ybvv":
                    houseData = new YbvvSpiderForBrowser();
                    break;
                case "kf":
                    houseData = new KfSpiderForBrowser();
                    break;
                case "ybzfw":
                    houseData = new YbzfwSpiderForBrowser();
                    break;
                case "kpfcw":
                    houseData = new KpfcwSpiderForBrowser();
                    break;
                case "ylfdc":
                    houseData = new YlfdcSpiderForBrowser();
                    break;
                case "ycesfw":
                    houseData = new YcesfwSpiderForBrowser();
                    break;
                case "xyfcw":
                    houseData = new XyfcwSpiderForBrowser();
                    break;
                case "yichun0795":
                    houseData = new Yichun0795wSpiderForBrowser();
                    break;
                case "xjfc":
                    houseData = new XjfcSpiderForBrowser();
                    break;
                case "gxfdcw":
                    houseData = new GxfdcwSpiderForBrowser();
                    break;
                case "kaifc":
                    houseData = new KaifcSpiderForBrowser();
                    break;
                case "sqdyf":
                    houseData = new SqdyfSpiderForBrowser();
                    break;
                case "h0591":
                    houseData = new H0591SpiderForBrowser();
                    break;
                case "jzhfz":
                    houseData = new JzhfzSpiderForBrowser();
                    break;
                case "srtong":
                    houseData = new SrtongSpiderForBrowser();
                    break;
                case "sinalejufree": //新浪乐居旗下-免费
                    houseData = new SinalejufreeSpiderForBrowser();
                    break;
                case "yes888":
                    houseData = new Yes888SpiderForBrowser();
                    break;
                case "yxfdc":
                    houseData = new YxfdcSpiderForBrowser();
                    break;
                case "jiading":
                    houseData = new JiadingSpiderForBrowser();
                    break;
                case "ms6666111":
                    houseData = new Ms6666111SpiderForBrowsercs();
                    break;
                case "dyfcw":
                    houseData = new DyfcwSpiderForBrowser();
                    break;
                case "91jlb":
                    houseData = new P91jlbSpiderForBrowsercs();
                    break;
                case "0597house":
                    houseData = new P0597houseSpiderForBrowser();
                    break;
                case "esfxx":
                    houseData = new EsfxxSpiderForBrowser();
                    break;
                case "0719house":
                    houseData = new P0719houseSpiderForBrowser();
                    break;
                case "syhfw":
                    houseData = new SyhfwSpiderForBrowser();
                    break;
                case "gaogulou":
                    houseData = new GaogulouSpiderForBrowser();
                    break;
                case "mzhw":
                    houseData = new MzhwSpiderForBrowser();
                    break;
                case "szhouse":
                    houseData = new SzhomeSpiderForBrowser();
                    break;
                case "wofang":
                    houseData = new WofangSpiderForBrowser();
                    break;
                case "360fdc":
                    houseData = new WuhanSpiderForBrowser();
                    break;
                case "qfang":
                    houseData = new QfangSpiderForBrowser();
                    break;
                case "koofang":
                    houseData = new KoofangSpiderForBrowser();
                    break;
                case "lianjia":
                    houseData = new LianjiaSpiderForBrowser();
                    break;
                case "centaline":
                    houseData = new CentalineSpiderForBrowser();
                    break;
                case "0756fang":
                    houseData = new D0756fangSpiderForBrowser();
                    break;
                case "5j99":
                    houseData = new XhjSpiderForBrowser();
                    break;
                case "jxkmfc":
                    houseData = new JxkmfcSpiderForBrowser();
                    break;
                case "55555558":
                    houseData = new D55555558SpiderForBrowser();
                    break;
                case "mg517":
                    houseData = new D517SpiderForBrowser();
                    break;
                case "07430743":
                    houseData = new D07430743SpiderForBrowser();
                    break;
                case "qionghai":
                    houseData = new QionghaiSpiderForBrowser();
                    break;
                case "mytophome":
                    houseData = new MytophomeSpiderForBrowser();
                    break;
                case "51mfmf":
                    houseData = new D51mfmfSpiderForBrowser();
                    break;
                case "lianhefangchan":
                    houseData = new LianhefangchanSpiderForBrowser();
                    break;
                case "5i5j":
                    houseData = new D5i5jSpiderForBrowser();
                    break;
                case "0550":
                    houseData = new Ddd0550SpiderForBrowser();
                    break;
                case "pyfc":
                    houseData = new PyfcSpiderForBrowser();
                    break;
                case "cdfgj":
                    houseData = new CdfgjSpiderForBrowser();
                    break;
                case "zaf":
                    houseData = new ZafSpiderForBrowser();
                    break;
                case "huiyoufang":
                    houseData = new HuiyoufangSpiderForBrowser();
                    break;
                case "yinsha":
                    houseData = new YinshaSpiderForBrowser();
                    break;
                case "zhuozhoufangchan":
                    houseData = new ZhuozhoufangchanSpiderForBrowser();
                    break;
                case "baihejia":
                    houseData = new BaihejiaSpiderForBrowser();
                    break;
                case "917":
                    houseData = new Ddd917SpiderForBrowser();
                    break;
                case "0662f":
                    houseData = new D0662fSpiderForBrowser();
                    break;
                case "fangstar":
                    houseData = new FangstarSpiderForBrowser();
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
                case "ke":  //贝壳
                    houseData = new Ke2SpiderForBrowser();
                    break;
                case "js_zjgzf":
                    houseData = new ZjgzfSpiderForBrowser();
                    break;
                case "js_zjghfw":
                    houseData = new ZjghfwSpiderForBrowser();
                    break;
                case "yzfdc":
                    houseData = new YzfdcSpiderForBrowser();
                    break;
                case "5khouse":
                    houseData = new P5khouseSpiderForBrowser();
                    break;
                case "byfcw":
                    houseData = new ByfcwSpiderForBrowser();
                    break;
                case "sztc":
                    houseData = new SztcSpiderForBrowser();
                    break;
                case "wj":
                    houseData = new WjSpiderForBrowser();
                    break;
                case "gyfce":
                    houseData = new GyfceSpiderForBrowser();
                    break;
                case "21918":
                    houseData = new P21918SpiderForBrowser();
                    break;
                case "ntxx":
                    houseData = new NtxxSpiderForBrowser();
                    break;
                case "csgfw":
                    houseData = new CsgfwSpiderForBrowser();
                    break;
                case "cs090":
                    houseData = new Cs090SpiderForBrowser();
                    break;
                case "hualongxiang":
                    houseData = new HualongxiangSpiderForBrowser();
                    break;
                case "house365":
                    houseData = new House365SpiderForBrowser();
                    break;
                case "czfcw":
                    houseData = new CzfcwSpiderForBrowser();
                    break;
                case "jy510":
                    houseData = new Jy510SpiderForBrowser();
                    break;
                case "0570":
                    houseData = new Qz0570SpiderForBrowser();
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
                case "cnyw":
                    houseData = new CnywSpiderForBrowser();
                    break;
                case "577888":
                    houseData = new P577888SpiderForBrowser();
                    break;
                case "hihifang":
                    houseData = new HihifangSpiderForBrowser();
                    break;
                case "0570fc":
                    houseData = new P0570fcSpiderForBrowser();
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
                case "inlishui":
                    houseData = new LisuiSpiderForBrowser();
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
                case "zbinfo":
                    houseData = new ZbinfoSpiderForBrowser();
                    break;
                case "zzfcw":
                    houseData = new ZzfcwSpiderForBrowser();
                    break;
                case "whhouse":
                    houseData = new WhhouseSpiderForBrowser();
                    break;
                case "feifc":
                    houseData = new FeifcSpiderForBrowser();
                    break;
                case "gmfdc":
                    houseData = new GmfdcSpiderForBrowser();
                    break;
                case "linfangwang":
                    houseData = new LinfangwangSpiderForBrowser();
                    break;
                case "05384":
                    houseData = new P05384SpiderForBrowser();
                    break;
                case "whinfo":
                    houseData = new WhinfoSpiderForBrowser();
                    break;
                case "fangyiju":
                    houseData = new FangyijuSpiderForBrowser();
                    break;
                case "linzi123":
                    houseData = new Linzi123SpiderForBrowser();
                    break;
                case "jiaodong":
                    houseData = new JiaodongSpiderForBrowser();
                    break;
                case "qufu123":
                    houseData = new Qufu123SpiderForBrowser();
                    break;
                case "lywww":
                    houseData = new LywwwSpiderForBrowser();
                    break;
                case "htfce":
                    houseData = new HtfceSpiderForBrowser();
                    break;
                case "qingdaonews":
                    houseData = new QingdaonewsSpiderForBrowser();
                    break;
                case "wf777":
                    houseData = new Wf777SpiderForBrowser();
                    break;
                case "hzfdc":
                    houseData = new HzfdcSpiderForBrowser();
                    break;
                case "jnhouse":
                    houseData = new JnhouseSpiderForBrowser();
                    break;
                case "hzfc":
                    houseData = new HzfcSpiderForBrowser();
                    break;
                case "lcfcw":
                    houseData = new LcfcwSpiderForBrowser();
                    break;
                case "tengfun":
                    houseData = new TengfunSpiderForBrowser();
                    break;
                case "jiaonan":
                    houseData = new JiaonanSpiderForBrowser();
                    break;
                case "zhdclink":
                    houseData = new ZhdclinkSpiderForBrowser();
                    break;
                case "zhuge":
                    houseData = new ZhugeSpiderForBrowser();
                    break;
            }

            // Null when no case matched.
            return houseData;
        }
    }
}
