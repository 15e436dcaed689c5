using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 发布网站列表和用户在各网站的账号。
    /// 网站列表读程序目录的 PostWebSite.xml（&lt;site id="" key="" name=""/&gt;，
    /// 图标为程序目录 siteimages 下的"键名.png"）；账号存在用户数据目录的 SiteUser.xml，密码用 PwdHelper 加密。
    /// </summary>
    public class PostWebSiteManager
    {
        public const string SiteFileName = "PostWebSite.xml";
        public const string UserFileName = "SiteUser.xml";

        private static readonly object Sync = new object();
        private static PostWebSiteManager _instance;
        private readonly string _userFile;

        public PostWebSiteManager(string siteFile, string userFile)
        {
            WebSiteList = new List<PostWebSite>();
            _userFile = userFile;
            LoadSites(siteFile);
            LoadUsers();
        }

        public static PostWebSiteManager Instance
        {
            get
            {
                lock (Sync)
                {
                    // 账号每个用户一份：换了登录用户就读新用户目录下的
                    string userFile = Path.Combine(CityManager.UserPath, UserFileName);
                    if (_instance == null || _instance._userFile != userFile)
                    {
                        _instance = new PostWebSiteManager(Path.Combine(CityManager.CurrentPath, SiteFileName), userFile);
                    }
                    return _instance;
                }
            }
        }

        public List<PostWebSite> WebSiteList { get; private set; }

        public PostWebSite GetPostWebSite(int siteId)
        {
            return WebSiteList.Find(s => s.SiteId == siteId);
        }

        public PostWebSite GetPostWebSite(string siteKeyName)
        {
            return WebSiteList.Find(s => s.SiteKeyName == siteKeyName);
        }

        /// <summary>
        /// 加一个账号（同一网站同名账号则改密码和登录方式）并保存。
        /// </summary>
        public SiteUserInfo AddUser(PostWebSite site, string userName, string password, int loginModel)
        {
            lock (Sync)
            {
                SiteUserInfo user = site.Users.Find(u => u.UserName == userName);
                if (user == null)
                {
                    user = new SiteUserInfo();
                    user.SiteName = site.SiteKeyName;
                    user.UserName = userName;
                    user.WebSite = site;
                    site.Users.Add(user);
                }
                user.Password = password;
                user.LoginModel = loginModel;
                SaveUsers();
                return user;
            }
        }

        public void RemoveUser(SiteUserInfo user)
        {
            lock (Sync)
            {
                if (user.WebSite != null && user.WebSite.Users.Remove(user))
                {
                    SaveUsers();
                }
            }
        }

        private void LoadSites(string siteFile)
        {
            if (!File.Exists(siteFile))
            {
                LogManager.Error("PostWebSiteManager: " + siteFile + " 不存在");
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(siteFile);
            string imageFolder = Path.Combine(Path.GetDirectoryName(siteFile), "siteimages");
            foreach (XmlElement node in doc.SelectNodes("//site"))
            {
                PostWebSite site = new PostWebSite();
                site.SiteId = int.Parse(node.GetAttribute("id"), CultureInfo.InvariantCulture);
                site.SiteKeyName = node.GetAttribute("key");
                site.SiteName = node.GetAttribute("name");
                string image = Path.Combine(imageFolder, site.SiteKeyName + ".png");
                if (File.Exists(image))
                {
                    site.SiteImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(image)));
                }
                WebSiteList.Add(site);
            }
        }

        private void LoadUsers()
        {
            if (!File.Exists(_userFile))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(_userFile);
            foreach (XmlElement node in doc.SelectNodes("//user"))
            {
                PostWebSite site = GetPostWebSite(node.GetAttribute("site"));
                if (site == null)
                {
                    continue;
                }
                SiteUserInfo user = new SiteUserInfo();
                user.SiteName = site.SiteKeyName;
                user.UserName = node.GetAttribute("name");
                user.Password = PwdHelper.Unche(node.GetAttribute("pwd"), user.UserName);
                int.TryParse(node.GetAttribute("model"), out user.LoginModel);
                user.WebSite = site;
                site.Users.Add(user);
            }
        }

        private void SaveUsers()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("SiteUser");
            doc.AppendChild(root);
            foreach (PostWebSite site in WebSiteList)
            {
                foreach (SiteUserInfo user in site.Users)
                {
                    XmlElement node = doc.CreateElement("user");
                    node.SetAttribute("site", site.SiteKeyName);
                    node.SetAttribute("name", user.UserName);
                    node.SetAttribute("pwd", PwdHelper.Encrypt(user.Password ?? string.Empty, user.UserName));
                    node.SetAttribute("model", user.LoginModel.ToString(CultureInfo.InvariantCulture));
                    root.AppendChild(node);
                }
            }
            doc.Save(_userFile);
        }
    }
}
