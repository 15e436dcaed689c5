using System;
using HouseClient.Collect.Website;

namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// 58同城房源的专属号码：打开房源页，用58的房源解析（TC58SpiderForBrowser）取页面给出的联系电话。
    /// </summary>
    public static class TC58PrivatePhone
    {
        /// <summary>
        /// 是否58同城的房源页。
        /// </summary>
        public static bool IsPrivatePhone(string pageUrl)
        {
            Uri uri;
            if (!Uri.TryCreate(pageUrl, UriKind.Absolute, out uri))
            {
                return false;
            }
            return uri.Host == "58.com" || uri.Host.EndsWith(".58.com");
        }

        /// <summary>
        /// 取房源页上的完整电话；tel 是拨打这个号码的手机（页面给出的号码只能用它拨打）。取到时返回 true。
        /// </summary>
        public static bool GetPrivatePhone(string pageUrl, string tel, out string privatePhone)
        {
            privatePhone = string.Empty;
            TC58SpiderForBrowser data = new TC58SpiderForBrowser();
            data.GetDataByUrl(pageUrl);
            if (data.CustomerData == null || string.IsNullOrEmpty(data.CustomerData.CustomerTel) || data.CustomerData.CustomerTel.Contains("*"))
            {
                return false;
            }
            privatePhone = data.CustomerData.CustomerTel;
            return true;
        }
    }
}
