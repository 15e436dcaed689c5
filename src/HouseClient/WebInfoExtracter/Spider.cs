using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 网站爬虫：从列表页取房源列表和下一页网址，从详细页取房源。每个网站一个子类，
    /// 子类给出起始网址（NextpageInit）、列表解析（GetInfoList）、翻页（GetNextPageUrl）和详细页解析（GetInfo）。
    /// </summary>
    public abstract class Spider
    {
        /// <summary>网站的编码，默认 UTF-8</summary>
        protected Encoding _encode = Encoding.UTF8;

        /// <summary>电话图片识别库</summary>
        protected string _yzmKey;

        private readonly SpiderKey _key;

        protected Spider(SpiderKey spiderKey)
        {
            _key = spiderKey;
        }

        public SpiderKey Key
        {
            get { return _key; }
        }

        public Encoding Encode
        {
            get { return _encode; }
        }

        /// <summary>建立下载连接时调用（设置代理等）</summary>
        public event Action<HttpClient> SetHttpClientHandler;

        /// <summary>
        /// 按程序集文件名（或已载入的程序集名）和类名建立爬虫；程序集从程序目录载入。
        /// </summary>
        public static Spider CreateSpider(string assemblyName, string className, SpiderKey spiderKey)
        {
            Assembly assembly = null;
            string name = Path.GetFileNameWithoutExtension(assemblyName);
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(loaded.GetName().Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    assembly = loaded;
                    break;
                }
            }
            if (assembly == null)
            {
                assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName));
            }
            Type type = assembly.GetType(className, true);
            return (Spider)Activator.CreateInstance(type, spiderKey);
        }

        /// <summary>
        /// 设定列表页的起始网址和根网址；子类先调用基类，再按城市和类型改写。
        /// </summary>
        protected virtual void NextpageInit(Listpager listpager)
        {
            listpager.RootUrl = string.Empty;
            listpager.ListPageStartUrl = string.Empty;
        }

        /// <summary>
        /// 从当前列表页（listpager.CurrPageHtmlDoc）取出房源列表。
        /// </summary>
        protected abstract List<RemindHouseInfo> GetInfoList(Listpager listpager);

        /// <summary>
        /// 下一页的网址，没有下一页时为空串。
        /// </summary>
        protected virtual string GetNextPageUrl(Listpager listpager)
        {
            return string.Empty;
        }

        /// <summary>
        /// 下载并解析 info.PageURL 的详细页，结果写回 info。
        /// </summary>
        protected abstract RemindHouseInfo GetInfo(RemindHouseInfo info);

        internal void InitListpager(Listpager listpager)
        {
            NextpageInit(listpager);
        }

        /// <summary>
        /// 任务：抓取一页列表。下载 startUrl，解析出房源列表，nextPageUrl 返回下一页网址。
        /// </summary>
        public List<RemindHouseInfo> PerSV_GetInfoList(string startUrl, string rootUrl, string websiteKey, string city, HouseDataSubType subType, SpiderType spiderType, ref string nextPageUrl)
        {
            ListpagerKey key = new ListpagerKey(new SpiderKey(websiteKey, city), string.Empty, string.Empty, subType, spiderType, string.Empty);
            Listpager listpager = new Listpager(key);
            listpager.Spider = this;
            listpager.RootUrl = rootUrl;
            listpager.ListPageStartUrl = startUrl;
            listpager.CurrPageUrl = startUrl;

            HousePostData postData = new HousePostData(_encode, CreateHttpClient());
            postData.IsSleep = false;
            listpager.CurrPageHtml = postData.DownloadString(startUrl);
            listpager.CurrPageHtmlDoc = HtmlDocument.Create(listpager.CurrPageHtml);

            List<RemindHouseInfo> list = GetInfoList(listpager);
            nextPageUrl = GetNextPageUrl(listpager);
            return list;
        }

        /// <summary>
        /// 任务：抓取一条房源的详细页。
        /// </summary>
        public RemindHouseInfo PerSV_GetHouseInfo(string url, string title, DateTime publishTime, string websiteKey, string city, HouseDataSubType subType, SpiderType spiderType)
        {
            ListpagerKey key = new ListpagerKey(new SpiderKey(websiteKey, city), string.Empty, string.Empty, subType, spiderType, string.Empty);
            RemindHouseInfo info = new RemindHouseInfo(key);
            info.PageURL = url;
            info.Title = title;
            info.PublishTime = publishTime;
            info.Client = CreateHttpClient();
            return GetInfo(info);
        }

        private HttpClient CreateHttpClient()
        {
            HttpClient client = new HttpClient();
            Action<HttpClient> handler = SetHttpClientHandler;
            if (handler != null)
            {
                handler(client);
            }
            return client;
        }
    }
}
