/*
 * Builds and caches lookup tables of provinces and cities, parsed from JSON embedded in the site's
 * city-change page, and writes and reads per-city district files. There are two separate caches.
 * _Dic is filled once by LoadCitys from the static constructor, using a fresh download.
 * _ProvinceDic is filled lazily by LoadProvinceDic from _CityHtml, which GetAreaByCityId loads
 * from a local file or downloads and saves. TryGet reads _Dic, while GetProvinceDic and TryGetCity
 * read _ProvinceDic. CreateFile turns an app region response into a per-city .dj file, and
 * GetAppWymc reads that file back into a city with its districts and communities.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Newtonsoft.Json;
using System.IO;
using System.Windows.Forms;
using HouseClient;
using HouseClient.WebInfoExtracter;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 58所有城市.
    /// 因为发现58城市经常会发送变化, 所有直接抓数据过来存储，并把代码放公共方法处理.
    /// </summary>
    public class _58Citystruct
    {
        /// <summary>
        /// 58所有省市的字典.
        /// </summary>
        static Dictionary<string, Dictionary<string, _58Citystruct>> _Dic = new Dictionary<string, Dictionary<string, _58Citystruct>>();

        /// <summary>
        /// 城市名.
        /// </summary>
        public string City;
        /// <summary>
        /// 城市key.
        /// </summary>
        public string CityKey;
        /// <summary>
        /// 城市id.
        /// </summary>
        public string CityId;

        /// <summary>
        /// Raw page HTML kept for the life of the process. GetAreaByCityId fills it once, from
        /// 58city.dll under CityManager.ZalvavanPath or from a download, and LoadProvinceDic parses
        /// it. Once it is non-empty it is never reloaded.
        /// </summary>
        static string _CityHtml = string.Empty;

        /// <summary>
        /// Maps a province or independent city name to its cities. An independent city maps to a
        /// one-element list holding itself, so callers can treat it as a province with one city.
        /// </summary>
        static Dictionary<string, List<_58Citystruct>> _ProvinceDic = new Dictionary<string, List<_58Citystruct>>();

        /// <summary>
        /// 58appcity
        /// </summary>
        public string FileName
        {
            get
            {
                // Reading the property creates the 58appcity folder under the current working
                // directory if needed, so getting the name has a side effect. GetAppWymc reads
                // from under CityManager.CurrentPath, so a file written here is found there only
                // when the two directories are the same.
                string fileDir = Path.Combine(Directory.GetCurrentDirectory(), "58appcity");
                if (!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
                // Example: City "X" gives "<working dir>\58appcity\X.dj".
                string file = Path.Combine(fileDir, City + ".dj");
                return file;
            }
        }

        /// <summary>
        /// 错误文件.
        /// </summary>
        public string ErrorFileName
        {
            get
            {
                string fileDir = Path.Combine(Directory.GetCurrentDirectory(), "58appcity");
                if (!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
                // A failed response goes to error.<City>.dj beside the good file, so a failed
                // fetch leaves an earlier good file untouched.
                string file = Path.Combine(fileDir, "error." + City + ".dj");
                return file;
            }
        }


        /// <summary>
        /// Runs LoadCitys the first time the type is used. Any static call or construction
        /// therefore waits on the download and, on failure, on the retry in LoadCitys.
        /// </summary>
        static _58Citystruct()
        {
            LoadCitys();
        }
        /// <summary>
        /// 如果加载出问题, 会这里循环打开浏览器访问，进行破解.
        /// </summary>
        public static void LoadCitys()
        {
            string pinUrl = "https://www.58.com/changecity.html";
            try
            {
                // Guard so that calls after a load that filled the table do nothing.
                if (_Dic.Count == 0)
                {
                    string indexHtml = TC58ListPageTaskPrototype.DownloadHtml(pinUrl);
                    string json = string.Empty;
                    // Cuts out the JavaScript object literal after "var cityList =" up to the
                    // closing script tag. Its shape is province → { city: "key|id" }.
                    FFHelper.TrySubString1(indexHtml, "var cityList =", "</script>", out json);
                    Hashtable cityHt = JSON.JsonDecode(json) as Hashtable;
                    foreach (var pro in cityHt.Keys)
                    {
                        var proStr = pro.ToString();
                        // The overseas group is left out, so no province key 海外 appears in _Dic.
                        if (proStr == "海外")
                        {
                            continue;
                        }
                        Dictionary<string, _58Citystruct> cityDic = new Dictionary<string, _58Citystruct>();
                        // Add throws on a duplicate province name, and the catch below turns that
                        // into a retry.
                        _Dic.Add(proStr, cityDic);
                        Hashtable cityAndKey = cityHt[pro] as Hashtable;
                        foreach (var city in cityAndKey.Keys)
                        {
                            _58Citystruct _58city = new _58Citystruct();
                            _58city.City = city.ToString();
                            // Each value is "key|id", so "abc|123" gives CityKey "abc" and CityId
                            // "123". A value without '|' makes index 1 throw.
                            _58city.CityKey = cityAndKey[city].ToString().Split('|')[0];
                            _58city.CityId = cityAndKey[city].ToString().Split('|')[1];
                            cityDic.Add(_58city.City, _58city);
                        }
                    }
                    // If the parse produces nothing, _Dic stays empty; throwing here sends that
                    // case down the same recovery path as a parse error.
                    if (_Dic.Count == 0)
                    {
                        throw new Exception("初始化城市字典错误.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Recovery opens the page in a browser and shows the error in a modal box. Once
                // the user closes it, the method calls itself again, and each further failure
                // repeats both steps.
                IEHelper.OpenUrl(pinUrl);
                MessageBox.Show("InitProCityDic:" + ex.ToString());
                LoadCitys();
            }
        }

        /// <summary>
        /// 取值.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="c"></param>
        /// <param name="cityStruct"></param>
        /// <returns></returns>
        public static bool TryGet(string p, string c, out _58Citystruct cityStruct)
        {
            // Two-level lookup: first the province name, then the city name, both as exact keys in
            // _Dic. The result is false when either level is missing.
            cityStruct = null;
            Dictionary<string, _58Citystruct> cityDic = null;
            if (_Dic.TryGetValue(p, out cityDic))
            {
                cityDic.TryGetValue(c, out cityStruct);
            }
            return cityStruct != null;
        }

        /// <summary>
        /// 从本地程序中获取CityKey.
        /// </summary>
        /// <param name="city">城市名.</param>
        /// <returns></returns>
        public static bool GetAreaByCityId(string city, out string cityKey, out string cityId)
        {
            // Both outs start empty, so a false return leaves them empty.
            cityKey = string.Empty;
            cityId = string.Empty;
            // These two cities are answered from hard-coded key/id pairs without reading the page.
            if (city.EqualsString("苍南"))
            {
                cityKey = "cangnanxian";
                cityId = "7576";
            }
            else if (city.EqualsString("吉林"))
            {
                cityKey = "jl";
                cityId = "700";
            }
            else
            {
                // These two names are replaced by longer forms before they are used as the quoted
                // search key below.
                if (city.EqualsString("兴安"))
                {
                    city = "兴安盟";
                }
                else if (city.EqualsString("锡林郭勒"))
                {
                    city = "锡林郭勒盟";
                }
                // Local copy of the page. It is read once into _CityHtml and reused by every later
                // call and by LoadProvinceDic.
                string cityFile = Path.Combine(CityManager.ZalvavanPath, "58city.dll");
                if (string.IsNullOrEmpty(_CityHtml))
                {
                    if (File.Exists(cityFile))
                    {
                        _CityHtml = File.ReadAllText(cityFile);
                    }
                }
                if (string.IsNullOrEmpty(_CityHtml))
                {
                    // Downloaded as UTF-8 and saved to cityFile, so later runs read the file
                    // instead of downloading again.
                    string pinUrl = "https://www.58.com/changecity.html";
                    _CityHtml = new System.Net.WebClient()
                    {
                        Encoding = Encoding.UTF8
                    }.DownloadString(pinUrl);
                    File.WriteAllText(cityFile, _CityHtml);
                }
                if (!string.IsNullOrEmpty(_CityHtml))
                {
                    string cityContent = string.Empty;
                    // Takes the text between "<city>":" and the next quote, at its first
                    // occurrence anywhere in the page. For page text "X":"abc|123", city X yields
                    // abc|123.
                    if (_CityHtml.TrySubString1("\"" + city + "\":\"", "\"", out cityContent))
                    {
                        // Stray colons and quotes are removed. Splitting on '|' with empty entries
                        // dropped then gives the key and id, so "abc|123" yields abc and 123.
                        cityContent = cityContent.ClearStrings(new string[] { ":", "\"" });
                        cityKey = cityContent.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0];
                        cityId = cityContent.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[1];
                    }
                }
            }
            // Success means a non-empty key, so an unknown city returns false instead of throwing.
            return !string.IsNullOrEmpty(cityKey);
        }
        /// <summary>
        /// 获取所有直辖市.
        /// </summary>
        public static void LoadProvinceDic()
        {
            // Calls GetAreaByCityId only for its side effect of filling _CityHtml from the file or
            // a download; the lookup result is discarded.
            if (string.IsNullOrEmpty(_CityHtml))
            {
                string cityKey = string.Empty;
                string cityId = string.Empty;
                GetAreaByCityId("北京", out cityKey, out cityId);
            }
            // Built once; later calls skip this block and reach only the count check below.
            if (_ProvinceDic.Count == 0)
            {
                //把全部城市拼合成为直辖市城市格式输出，使抓取页面更统一.
                string json = string.Empty;
                //先把不分省市的城市加入.
                FFHelper.TrySubString1(_CityHtml, "var independentCityList =", "var", out json);
                Hashtable ht = JavaScriptConvert.DeserializeObject<Hashtable>(json);
                foreach (var p in ht.Keys)
                {
                    List<_58Citystruct> lst = new List<_58Citystruct>();
                    _58Citystruct city = new _58Citystruct();
                    city.City = p.ToString();
                    city.CityKey = ht[p].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    city.CityId = ht[p].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[1];
                    lst.Add(city);
                    // Uses indexer assignment, so a repeated name replaces the earlier entry
                    // instead of throwing. A province in the second pass with the same name as an
                    // independent city overwrites that entry.
                    _ProvinceDic[p.ToString()] = lst;
                }
                //再添加各省.
                FFHelper.TrySubString1(_CityHtml, "var cityList =", "</script>", out json);
                ht = JavaScriptConvert.DeserializeObject<Hashtable>(json);
                foreach (var p in ht.Keys)
                {
                    // Province names matching 其他 or 海外 are skipped. LoadCitys skips only an exact
                    // 海外.
                    if (p.ToString().ContainsString(new string[] { "其他", "海外" }))
                    {
                        continue;
                    }
                    // Nested objects come back as JavaScriptObject, whose keys are city names and
                    // whose values are "key|id" strings.
                    JavaScriptObject d = (JavaScriptObject)ht[p];
                    List<_58Citystruct> lst = new List<_58Citystruct>();
                    foreach (string key in d.Keys)
                    {
                        _58Citystruct city = new _58Citystruct();
                        city.City = key.ToString();
                        city.CityKey = d[key].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0];
                        city.CityId = d[key].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[1];
                        lst.Add(city);
                    }
                    _ProvinceDic[p.ToString()] = lst;
                }
            }
            // Throws rather than retrying, so callers of GetProvinceDic and TryGetCity receive the
            // exception.
            if (_ProvinceDic.Count == 0)
            {
                throw new Exception("初始化城市字典错误.");
            }
        }

        /// <summary>
        /// 返回省市数据.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, List<_58Citystruct>> GetProvinceDic()
        {
            LoadProvinceDic();
            // Returns the shared cached dictionary itself, so a caller's changes are seen by every
            // later call.
            return _ProvinceDic;
        }

        /// <summary>
        /// 尝试根据省市获取城市结构.
        /// </summary>
        public static bool TryGetCity(string province, string city, out _58Citystruct _58citystruct)
        {
            _58citystruct = null;
            LoadProvinceDic();
            List<_58Citystruct> citys = null;
            // The province must match a key exactly. The city is then found by a linear scan with
            // EqualsString, and the first match wins.
            if (_ProvinceDic.TryGetValue(province, out citys))
            {
                foreach (_58Citystruct cs in citys)
                {
                    if (cs.City.EqualsString(city))
                    {
                        _58citystruct = cs;
                        break;
                    }
                }
            }
            return _58citystruct != null;
        }
        /// <summary>
        /// 获取58app把写入版本格式城市文件.
        /// </summary>
        /// <returns></returns>
        public static _58Citystruct GetAppWymc(string city)
        {
            // Only 兴安 is renamed here, while GetAreaByCityId also renames 锡林郭勒.
            if (city.EqualsString("兴安"))
            {
                city = "兴安盟";
            }
            _58Citystruct _58struct = new _58Citystruct();
            // Reads the file CreateFile wrote for this city. The keys city, cityKey, cityId and
            // wymcList, and the nested field names, must match the ones CreateFile writes.
            string fileDir = Path.Combine(CityManager.CurrentPath, "58appcity");
            string file = Path.Combine(fileDir, city + ".dj");
            if (File.Exists(file))
            {
                string json = File.ReadAllText(file);
                Hashtable ht = JavaScriptConvert.DeserializeObject<Hashtable>(json);
                _58struct.City = ht["city"].ToString();
                _58struct.CityKey = ht["cityKey"].ToString();
                _58struct.CityId = ht["cityId"].ToString();
                // Each wymcList entry becomes a _58Wymctruct, and each of its commonList entries
                // becomes a _58Commontruct, in file order.
                JavaScriptArray ary = (JavaScriptArray)ht["wymcList"];
                foreach (var obj in ary)
                {
                    JavaScriptObject data = (JavaScriptObject)obj;
                    _58Wymctruct _struct = new _58Wymctruct();
                    _struct.Wymc = data["wymc"].ToString();
                    _struct.WymcId = data["wymcId"].ToString();
                    _struct.WymcKey = data["wymcKey"].ToString();
                    JavaScriptArray commonAry = (JavaScriptArray)data["commonList"];
                    foreach (var com in commonAry)
                    {
                        JavaScriptObject _data = (JavaScriptObject)com;
                        _58Commontruct common = new _58Commontruct();
                        common.Common = _data["common"].ToString();
                        common.CommonId = _data["commonId"].ToString();
                        common.Cmcid = _data["cmcid"].ToString();
                        common.CommonKey = _data["commonKey"].ToString();
                        //把common放到wymc里.
                        _struct.CommonList.Add(common);
                    }
                    //最后把wymc放到结构里.
                    _58struct.WymcList.Add(_struct);
                }
            }
            else
            {
                // A missing file is an error rather than an empty result, and the city name is
                // added to the message. The error.<City>.dj file is not read here.
                throw new Exception("获取58app城市文件失败."+city);
            }
            return _58struct;
        }

        /// <summary>
        /// 创建app抓取版本城市结构.
        /// </summary>
        /// <param name="json"></param>
        public void CreateFile(string json)
        {
            // Stays empty on any failure, because serialization is the last step; the error file
            // is therefore written with empty content.
            string strStruct = string.Empty;
            string file = FileName;
            // Input that is empty or contains the marker $empty is treated as failed without being
            // parsed.
            if (string.IsNullOrEmpty(json) || json.ContainsString("$empty"))
            {
                file = ErrorFileName;
            }
            else
            {
                try
                {
                    ArrayList wymcAry = new ArrayList();
                    Hashtable ht = JSON.JsonDecode(json) as Hashtable;
                    // Expected shape: data.regions is a list of regions, each with name, typeid,
                    // pinyin and a block list whose entries have name, typeid, cmcid and pinyin. A
                    // missing key or wrong type throws, which routes the write to the error file.
                    ArrayList aryData = (ht["data"] as Hashtable)["regions"] as ArrayList;
                    foreach (Hashtable _data in aryData)
                    {
                        ArrayList commonAry = new ArrayList();
                        ArrayList blockAry = _data["block"] as ArrayList;
                        foreach (Hashtable common in blockAry)
                        {
                            // Renames name→common, typeid→commonId, cmcid→cmcid and
                            // pinyin→commonKey; these are the names GetAppWymc reads back.
                            Hashtable commonInfo = new Hashtable();
                            commonInfo.Add("common", common["name"].ToString());
                            commonInfo.Add("commonId", common["typeid"].ToString());
                            commonInfo.Add("cmcid", common["cmcid"].ToString());
                            commonInfo.Add("commonKey", common["pinyin"].ToString());
                            commonAry.Add(commonInfo);
                        }
                        Hashtable wymcInfo = new Hashtable();
                        // Region fields are renamed the same way: name→wymc, typeid→wymcId and
                        // pinyin→wymcKey.
                        wymcInfo.Add("wymc", _data["name"].ToString());
                        wymcInfo.Add("wymcId", _data["typeid"].ToString());
                        wymcInfo.Add("wymcKey", _data["pinyin"].ToString());
                        wymcInfo.Add("commonList", commonAry);
                        wymcAry.Add(wymcInfo);
                    }
                    // The city's own name, key and id come from this instance, so they must be set
                    // before the call, for example from TryGetCity.
                    ht = new Hashtable();
                    ht.Add("city", City);
                    ht.Add("cityKey", CityKey);
                    ht.Add("cityId", CityId);
                    ht.Add("wymcList", wymcAry);
                    strStruct = JavaScriptConvert.SerializeObject(ht);
                }
                catch (Exception)
                {
                    file = ErrorFileName;
                }
            }
            // Writes whether or not parsing succeeded, replacing the target file, good or error,
            // each time.
            File.WriteAllText(file, strStruct);
        }

        /// <summary>
        /// 58小区分组,只在获取小区拼音的时候有.
        /// </summary>
        public List<_58Wymctruct> WymcList = new List<_58Wymctruct>();

    }

    /// <summary>
    /// 58小区.
    /// </summary>
    public class _58Wymctruct
    {
        /// <summary>
        /// 组名.
        /// </summary>
        public string Wymc;
        /// <summary>
        /// Id and key default to empty strings, so an unfilled entry never gives null for them.
        /// </summary>
        public string WymcId = string.Empty;
        public string WymcKey = string.Empty;
        /// <summary>
        /// Filled by GetAppWymc in file order.
        /// </summary>
        public List<_58Commontruct> CommonList = new List<_58Commontruct>();
    }
    /// <summary>
    /// One community inside a district group, read from a commonList item of a city file.
    /// </summary>
    public class _58Commontruct
    {
        public string Common;
        public string CommonId = string.Empty;
        public string Cmcid = string.Empty;
        public string CommonKey = string.Empty;
    }

    /// <summary>
    /// Plain data holder pairing province and city text with a user id and a word.
    /// </summary>
    public class SubscribeWordInfo
    {
        public string ProvinceText;
        public string CityText;
        public int UserId;
        public string Word;
    }
}
