using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 一个网站的列表页：起始网址、根网址（拼接相对网址用）、当前页的网址和内容。
    /// </summary>
    public class Listpager
    {
        public Listpager(ListpagerKey key)
        {
            Key = key;
        }

        public ListpagerKey Key { get; private set; }

        /// <summary>抓取这个列表页的爬虫</summary>
        public Spider Spider { get; set; }

        /// <summary>第一页的网址</summary>
        public string ListPageStartUrl { get; set; }

        /// <summary>拼接相对网址用的根网址</summary>
        public string RootUrl { get; set; }

        public string CurrPageUrl { get; set; }

        public string CurrPageHtml { get; set; }

        public HtmlDocument CurrPageHtmlDoc { get; set; }

        /// <summary>
        /// 由爬虫设定起始网址，当前页从第一页开始；有起始网址才能抓取。
        /// </summary>
        public bool CanCollect()
        {
            if (Spider != null)
            {
                Spider.InitListpager(this);
            }
            CurrPageUrl = ListPageStartUrl;
            return !string.IsNullOrEmpty(CurrPageUrl);
        }
    }
}
