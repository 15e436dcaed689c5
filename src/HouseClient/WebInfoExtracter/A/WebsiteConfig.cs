using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using HouseCommon;

namespace HouseClient.WebInfoExtracter.A
{
    /// <summary>
    /// 有爬虫的网站列表，读自程序目录下的 WebsiteConfig.xml。
    /// </summary>
    public static class WebsiteConfig
    {
        public const string ConfigFileName = "WebsiteConfig.xml";

        private static readonly List<Website> _allList = Load(Path.Combine(CityManager.CurrentPath, ConfigFileName));

        /// <summary>
        /// 按网站Key找网站。
        /// </summary>
        public static bool TryGetWebsiteFromAll(string websiteKey, out Website website)
        {
            website = _allList.Find(w => w.WebsiteKey == websiteKey);
            return website != null;
        }

        /// <summary>
        /// 在这个城市开通的网站。
        /// </summary>
        public static List<Website> GetCityWebsiteList(string cityText)
        {
            return _allList.FindAll(w => w.CityList.Contains("*") || w.CityList.Contains(cityText));
        }

        /// <summary>
        /// 在当前用户所在城市开通的网站。
        /// </summary>
        public static List<Website> UserAreaWebsiteList
        {
            get { return GetCityWebsiteList(HouseGlobal.CurrentUser.City); }
        }

        private static List<Website> Load(string path)
        {
            List<Website> list = new List<Website>();
            if (!File.Exists(path))
            {
                return list;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlElement node in doc.SelectNodes("/Websites/website"))
            {
                Website website = new Website();
                website.WebsiteKey = node.GetAttribute("key");
                website.WebsiteName = node.GetAttribute("name");
                website.SpiderAssembly = node.GetAttribute("assembly");
                website.SpiderClassName = node.GetAttribute("class");
                website.CityList.AddRange(node.GetAttribute("city").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                foreach (XmlElement subNode in node.SelectNodes("sub"))
                {
                    WebsiteSub sub = new WebsiteSub();
                    sub.SubKey = subNode.GetAttribute("key");
                    sub.SubType = (HouseDataSubType)Enum.Parse(typeof(HouseDataSubType), subNode.GetAttribute("subtype"));
                    foreach (string type in subNode.GetAttribute("types").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        sub.SpiderTypeList.Add((SpiderType)Enum.Parse(typeof(SpiderType), type));
                    }
                    website.SubList.Add(sub);
                }
                list.Add(website);
            }
            return list;
        }
    }
}
