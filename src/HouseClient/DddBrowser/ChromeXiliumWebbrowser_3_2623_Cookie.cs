// Stand-in for the cookie store of the embedded Chrome engine (CEF 3.2623 through Xilium.CefGlue):
// the cookies the stand-in browser (WinWebbrowser) received while browsing.
using System;
using System.Collections.Generic;
using System.Net;

namespace HouseClient
{
    /// <summary>
    /// 浏览器内核中某个域名的 Cookie。
    /// </summary>
    public static class ChromeXiliumWebbrowser_3_2623_Cookie
    {
        /// <summary>
        /// domain 如 ".anjuke.com"：返回发往该域名的 Cookie。
        /// </summary>
        public static List<Cookie> Get(string domain)
        {
            List<Cookie> list = new List<Cookie>();
            Uri uri = new Uri("http://" + domain.TrimStart('.') + "/");
            foreach (Cookie cookie in WinWebbrowser.Cookies.GetCookies(uri))
            {
                list.Add(cookie);
            }
            return list;
        }
    }
}
