using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using HouseClient;

namespace HouseCommon
{
    /// <summary>
    /// 程序、数据和用户目录，以及CityConfig.xml中的省、城市、区域和各城市开通的网站
    /// </summary>
    public class CityManager
    {
        private static readonly CityManager _instance = new CityManager();
        private readonly object _lock = new object();
        private List<CityItem> _provinceList = null;
        private Dictionary<CityItem, Dictionary<string, string>> _citySites = new Dictionary<CityItem, Dictionary<string, string>>();

        public static CityManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 程序目录
        /// </summary>
        public static string CurrentPath
        {
            get { return HouseAreaManager.GetCurrentPath; }
        }

        /// <summary>
        /// 数据目录(应用数据下的Zalvavan)
        /// </summary>
        public static string ZalvavanPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zalvavan");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // 数据目录里的城市配置(HouseEdit读它)由程序目录的那份带来
                string config = Path.Combine(path, "CityConfig.xml");
                if (!File.Exists(config) && File.Exists(Path.Combine(CurrentPath, "CityConfig.xml")))
                {
                    File.Copy(Path.Combine(CurrentPath, "CityConfig.xml"), config);
                }
                return path;
            }
        }

        /// <summary>
        /// 当前用户的数据目录，未登录时为数据目录
        /// </summary>
        public static string UserPath
        {
            get
            {
                if (HouseGlobal.CurrentUser == null)
                {
                    return ZalvavanPath;
                }
                string path = Path.Combine(ZalvavanPath, HouseGlobal.CurrentUser.UserName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// 用户的区域文件，每行"区域|商圈1,商圈2,"
        /// </summary>
        private static string AreaFile
        {
            get { return Path.Combine(UserPath, "area.txt"); }
        }

        /// <summary>
        /// 读取CityConfig.xml(先程序目录，后数据目录)，只读一次
        /// </summary>
        public void Initial()
        {
            lock (_lock)
            {
                if (_provinceList != null)
                {
                    return;
                }
                List<CityItem> list = new List<CityItem>();
                string configPath = Path.Combine(CurrentPath, "CityConfig.xml");
                if (!File.Exists(configPath))
                {
                    configPath = Path.Combine(ZalvavanPath, "CityConfig.xml");
                }
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(configPath);
                    foreach (XmlElement p in doc.DocumentElement.SelectNodes("p"))
                    {
                        CityItem province = CreateItem(p, null);
                        list.Add(province);
                        foreach (XmlElement c in p.SelectNodes("c"))
                        {
                            CityItem city = CreateItem(c, province);
                            Dictionary<string, string> sites = new Dictionary<string, string>();
                            foreach (XmlElement s in c.SelectNodes("site"))
                            {
                                sites[s.GetAttribute("n")] = s.HasAttribute("py") ? s.GetAttribute("py") : city.Pingyin;
                            }
                            _citySites[city] = sites;
                            foreach (XmlElement a in c.SelectNodes("a"))
                            {
                                CityItem area = CreateItem(a, city);
                                foreach (XmlElement s in a.SelectNodes("s"))
                                {
                                    CreateItem(s, area);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Error("CityManager.Initial " + configPath, ex);
                }
                _provinceList = list;
            }
        }

        private static CityItem CreateItem(XmlElement ele, CityItem parent)
        {
            CityItem item = new CityItem();
            item.Text = ele.GetAttribute("t");
            item.Pingyin = ele.GetAttribute("py");
            item.PyHead = ele.GetAttribute("h");
            item.Parent = parent;
            item.ChildList = new List<CityItem>();
            if (parent != null)
            {
                parent.ChildList.Add(item);
            }
            return item;
        }

        public List<CityItem> GetProvinceList()
        {
            Initial();
            return _provinceList;
        }

        /// <summary>
        /// 按名称找城市，找不到返回null
        /// </summary>
        public CityItem GetCityItem(string city)
        {
            foreach (CityItem province in GetProvinceList())
            {
                foreach (CityItem item in province.ChildList)
                {
                    if (item.Text == city)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public string GetProvinceByCity(string city)
        {
            CityItem item = GetCityItem(city);
            return item == null ? string.Empty : item.Parent.Text;
        }

        /// <summary>
        /// 返回省、城市或区域名称的全拼，pyHead为首字母；不在配置中的名称返回空
        /// </summary>
        public string GetPinYin(string text, out string pyHead)
        {
            CityItem item = FindItem(GetProvinceList(), text);
            pyHead = item == null ? string.Empty : item.PyHead;
            return item == null ? string.Empty : item.Pingyin;
        }

        private static CityItem FindItem(List<CityItem> list, string text)
        {
            foreach (CityItem item in list)
            {
                if (item.Text == text)
                {
                    return item;
                }
                CityItem child = FindItem(item.ChildList, text);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// 网站siteName是否开通了城市city，py为该网站上的城市代码
        /// </summary>
        public bool CheckSite(string siteName, string city, out string py)
        {
            py = null;
            CityItem item = GetCityItem(city);
            Dictionary<string, string> sites = null;
            if (item != null && _citySites.TryGetValue(item, out sites))
            {
                return sites.TryGetValue(siteName, out py);
            }
            return false;
        }

        /// <summary>
        /// 用户区域文件中的区域列表
        /// </summary>
        public string[] GetAreaList()
        {
            List<string> list = new List<string>();
            foreach (string[] line in ReadAreaFile())
            {
                list.Add(line[0]);
            }
            return list.ToArray();
        }

        /// <summary>
        /// 当前城市区域wymc下的商圈：配置中的和用户区域文件中的
        /// </summary>
        public string[] GetCommonList(string wymc)
        {
            List<string> list = new List<string>();
            CityItem city = HouseGlobal.CurrentUser == null ? null : GetCityItem(HouseGlobal.CurrentUser.City);
            if (city != null)
            {
                foreach (CityItem area in city.ChildList)
                {
                    if (area.Text == wymc)
                    {
                        foreach (CityItem common in area.ChildList)
                        {
                            list.Add(common.Text);
                        }
                    }
                }
            }
            foreach (string[] line in ReadAreaFile())
            {
                if (line[0] == wymc)
                {
                    foreach (string common in line[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!list.Contains(common))
                        {
                            list.Add(common);
                        }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 商圈commonName不在区域wymc下时，记入用户区域文件(区域不存在时新建一行)
        /// </summary>
        public void CheckSubArea(string wymc, string commonName)
        {
            if (string.IsNullOrEmpty(wymc) || string.IsNullOrEmpty(commonName) || Array.IndexOf(GetCommonList(wymc), commonName) >= 0)
            {
                return;
            }
            List<string> lines = new List<string>();
            bool found = false;
            foreach (string[] line in ReadAreaFile())
            {
                if (line[0] == wymc && !found)
                {
                    line[1] = line[1] + commonName + ",";
                    found = true;
                }
                lines.Add(line[0] + "|" + line[1]);
            }
            if (!found)
            {
                lines.Add(wymc + "|" + commonName + ",");
            }
            File.WriteAllText(AreaFile, string.Join(Environment.NewLine, lines.ToArray()), Encoding.UTF8);
        }

        private static List<string[]> ReadAreaFile()
        {
            List<string[]> list = new List<string[]>();
            if (File.Exists(AreaFile))
            {
                foreach (string line in File.ReadAllLines(AreaFile, Encoding.UTF8))
                {
                    int pos = line.IndexOf('|');
                    if (pos > 0)
                    {
                        list.Add(new string[] { line.Substring(0, pos), line.Substring(pos + 1) });
                    }
                }
            }
            return list;
        }
    }
}
