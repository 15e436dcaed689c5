/*
 * Downloads Anjuke pages through one shared HousePostData client that carries cookies. Cookies
 * come first from ChromeXiliumWebbrowser_3_2623_Cookie for .anjuke.com, and these are also written
 * to a local file. When that source returns none, the file saved by an earlier call is used
 * instead. Cookie merging and the download on the shared client happen under one lock, and an
 * empty result is retried once through HttpsProxyHelper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using HouseClient;
using HouseClient.Collect;


namespace HouseClient.Collect.Website
{
    public class PageDownload
    {
        /// <summary>
        /// Serialises use of the shared client, so the cookie updates, the download and the read of
        /// its Url belong to one request.
        /// </summary>
        static object _Lock = new object();

        static HousePostData _HousePostData_Browser = new HousePostData(new HttpClient());

        /// <summary>
        /// Merges list into the shared client's cookies before downloading. A cookie already known
        /// for url by name gets the new value, and any other is added. A cookie that fails is
        /// logged and skipped, and cookies stay in the static client across calls. Each call first
        /// waits 500 ms, and since callers hold the lock, downloads are spaced by at least that.
        /// </summary>
        static string DownloadByBrowserCookie(List<Cookie> list, string url, string referer)
        {
            Thread.Sleep(500);
            foreach (var cookie in list)
            {
                try
                {
                    var mc = _HousePostData_Browser.FindCookie(url, cookie.Name);
                    if (mc == null)
                    {
                        _HousePostData_Browser.SetCookie(cookie);
                    }
                    else
                    {
                        mc.Value = cookie.Value;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Error(string.Format("AnjukeSpiderForBrowser error,name:{0}", cookie.Name), ex);
                }
            }
            var html = _HousePostData_Browser.DownloadString(url, referer);
            return html;
        }

        public static string Download(string url)
        {
            // Uses url as its own referer.
            string str = Download(url, url);
            return str;
        }

        public static string Download(string url, string referer)
        {
            var r = string.Empty;
            return Download(url, referer, out r);
        }

        /// <summary>
        /// 采集方法
        /// </summary>
        public static string Download(string url, string referer, out string currUrl)
        {
            currUrl = url;
            var s_error = false;

            var html = string.Empty;

            #region 把DLL的Cookey发出去
            // currUrl starts as url and is replaced by the shared client's Url after the download
            // made under the lock.
            var browserCookies = ChromeXiliumWebbrowser_3_2623_Cookie.Get(".anjuke.com");
            if (browserCookies.Count > 0)
            {
                LogManager.Error("anjuke Download by browser cookie:" + url);

                lock (_Lock)
                {
                    html = DownloadByBrowserCookie(browserCookies, url, referer);
                    currUrl = _HousePostData_Browser.Url;
                    // Browser cookies are saved after each such download, so the file holds the
                    // latest set for calls made when the browser has none.
                    LoaclSaveCookie(browserCookies);
                }
            }
            else
            {
                lock (_Lock)
                {
                    var list_a = LoaclGetCookie();
                    if (list_a.Count > 0)
                    {
                        LogManager.Error("anjuke Download by local cookie:" + url);
                        html = DownloadByBrowserCookie(list_a, url, referer);
                    }
                    else
                    {
                        if (s_error)
                        {
                            LogManager.Error("anjuke undownload:" + url);
                        }
                        else
                        {
                            LogManager.Error("anjuke Download no cookie:" + url);
                            // With no cookie from either source, the download is still made with
                            // an empty list; any cookies the shared client already holds stay set.
                            html = DownloadByBrowserCookie(list_a, url, referer);
                        }
                    }
                    currUrl = _HousePostData_Browser.Url;
                }
            }
            #endregion

            if (string.IsNullOrEmpty(html))
            {
                // A null or empty page triggers a second attempt through HttpsProxyHelper with the
                // same client, UTF-8 and the referer; this call runs outside the lock.
                html = HttpsProxyHelper.GetHttpResult(_HousePostData_Browser, url, "utf-8", null, referer);
            }
            return html;
        }

        public static Image DownloadImage(string url, string referer)
        {
            var img_data_array = _HousePostData_Browser.GetImage(url, referer, null);

            return img_data_array;
        }

        #region 本地Cookie

        /// <summary>
        /// Stores only Name, Value, Path and Domain as a JSON array in anjukecook.dll under
        /// CityManager.ZalvavanPath, so properties such as expiry are not kept. An empty list
        /// leaves the file untouched, and any error is swallowed.
        /// </summary>
        public static void LoaclSaveCookie(List<Cookie> list)
        {
            try
            {
                if (list.Count > 0)
                {
                    var arrayList = new System.Collections.ArrayList();
                    foreach (var item in list)
                    {
                        var ht0 = new System.Collections.Hashtable();
                        ht0["Name"] = item.Name;
                        ht0["Value"] = item.Value;
                        ht0["Path"] = item.Path;
                        ht0["Domain"] = item.Domain;
                        arrayList.Add(ht0);
                    }
                    var t = HouseClient.JSON.JsonEncode(arrayList);

                    var path = Path.Combine(HouseCommon.CityManager.ZalvavanPath, "anjukecook.dll");
                    File.WriteAllText(path, t);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the file written by LoaclSaveCookie and swallows any error, so a missing file
        /// yields an empty list. If one entry fails partway through, the cookies built before it
        /// are still returned.
        /// </summary>
        public static List<Cookie> LoaclGetCookie()
        {
            var list = new List<Cookie>();
            try
            {
                var path = Path.Combine(HouseCommon.CityManager.ZalvavanPath, "anjukecook.dll");
                var content = File.ReadAllText(path);
                if (string.IsNullOrEmpty(content))
                {

                }
                else
                {
                    var arrayList = HouseClient.JSON.JsonDecode(content) as System.Collections.ArrayList;
                    foreach (var item in arrayList)
                    {
                        var ht0 = item as System.Collections.Hashtable;
                        var ck = new Cookie(ht0["Name"].ToString(), ht0["Value"].ToString(), ht0["Path"].ToString(), ht0["Domain"].ToString());
                        list.Add(ck);
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        #endregion

    }
}
