using System.Text;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 在网页上按链接文字找链接（城市首页、区域、商圈的入口）。
    /// </summary>
    public static class ToolSet
    {
        /// <summary>
        /// 下载 url（按 encodingName 解码），返回文字为 linkText 的链接的绝对网址；找不到时为空串。
        /// </summary>
        public static string GetCityLink(string url, string linkText, string encodingName)
        {
            string result;
            TryGetGoalAnchorUrl(url, Encoding.GetEncoding(encodingName), linkText, out result);
            return result;
        }

        /// <summary>
        /// 下载 url（按 encoding 解码），找文字为 linkText 的链接，result 为其绝对网址。
        /// </summary>
        public static bool TryGetGoalAnchorUrl(string url, Encoding encoding, string linkText, out string result)
        {
            result = string.Empty;
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(linkText))
            {
                return false;
            }
            HousePostData postData = new HousePostData(encoding, new HttpClient());
            postData.IsSleep = false;
            HtmlDocument doc = HtmlDocument.Create(postData.DownloadString(url));
            foreach (HtmlElement a in doc.GetElementsByTagName("a"))
            {
                if (FFHelper.EqualsString((a.Text ?? string.Empty).Trim(), linkText.Trim()))
                {
                    string href = a.GetAttributeString("href", "");
                    if (!string.IsNullOrEmpty(href))
                    {
                        result = FFHelper.GetAbsoluteUrl(href, url);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
