using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using HouseCommon;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 可采集的网站及其列表页，读自程序目录下的 WebSiteList.xml。
    /// </summary>
    public class WebSiteManager
    {
        public const string ConfigFileName = "WebSiteList.xml";

        private static readonly WebSiteManager _instance = new WebSiteManager();

        private readonly List<WebSite> _webSiteList = new List<WebSite>();

        private readonly List<WebSiteUrl> _webSiteUrlList = new List<WebSiteUrl>();

        public static WebSiteManager Instance
        {
            get { return _instance; }
        }

        private WebSiteManager()
        {
            string path = Path.Combine(CityManager.CurrentPath, ConfigFileName);
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                Load(doc);
            }
        }

        /// <summary>
        /// 按网站Key取网站，没有时为 null。
        /// </summary>
        public WebSite GetWebSiteByName(string enName)
        {
            return _webSiteList.Find(w => w.EnName == enName);
        }

        /// <summary>
        /// 这种列表的全部列表页。
        /// </summary>
        public List<WebSiteUrl> QueryWebSiteUrl(WebSiteType webSiteType)
        {
            return _webSiteUrlList.FindAll(u => u.WebSiteType == webSiteType);
        }

        private void Load(XmlDocument doc)
        {
            foreach (XmlElement siteNode in doc.SelectNodes("/WebSites/site"))
            {
                WebSite site = new WebSite();
                site.EnName = siteNode.GetAttribute("key");
                site.Name = siteNode.GetAttribute("name");
                site.SupportChrome = siteNode.GetAttribute("chrome") == "true";
                string capture = siteNode.GetAttribute("capture");
                if (!string.IsNullOrEmpty(capture))
                {
                    string[] wh = capture.Split(',');
                    site.Capture = new Rectangle(int.Parse(wh[0]), int.Parse(wh[1]), 0, 0);
                }
                foreach (XmlElement listNode in siteNode.SelectNodes("list"))
                {
                    WebSiteType type = (WebSiteType)Enum.Parse(typeof(WebSiteType), listNode.GetAttribute("type"));
                    site.InfoUrlRegexes[type] = new Regex(listNode.GetAttribute("info"), RegexOptions.IgnoreCase);
                    WebSiteUrl url = new WebSiteUrl();
                    url.WebSite = site;
                    url.WebSiteType = type;
                    url.ListName = listNode.GetAttribute("name");
                    url.Url = listNode.GetAttribute("url");
                    _webSiteUrlList.Add(url);
                }
                _webSiteList.Add(site);
            }
        }
    }
}
