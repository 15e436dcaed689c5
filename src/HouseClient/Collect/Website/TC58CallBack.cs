/*
 * Finds out whether requests to the listing sites end up on a callback redirect, and caches the
 * answer in static flags. A URL that already contains "callback" counts as redirected. Otherwise
 * the page is downloaded and the final Url of the HousePostData is checked. TC58CallBack keeps one
 * flag for any URL, while TC58_Ganji_CallBack keeps a flag and an init marker per site, chosen by
 * host text; Init fills them and B reads them. An exception leaves the init marker unset, so a
 * later call tries again.
 */
namespace HouseClient.Collect.Website
{
    using HouseClient.WebInfoExtracter;

    /// <summary>
    /// 自动跳转回调类
    /// </summary>
    public class TC58CallBack
    {
        /// <summary>
        /// Written by Check; true when the URL or the page it leads to contains "callback".
        /// </summary>
        public static bool B = false;//B的包含返回空
        /// <summary>
        /// Guards Check, so after one successful check further calls do nothing.
        /// </summary>
        private static bool _Init = false;

        /// <summary>
        /// 检验URL是否是返回空效验
        /// </summary>
        /// <param name="url"></param>
        public static void Check(string url)
        {
            if (!_Init)
            {
                try
                {
                    if (FFHelper.ContainsString(url, "callback"))
                    {
                        B = true;
                    }
                    else
                    {
                        string c = string.Empty;
                        string eventTarget = string.Empty;
                        HousePostData _httpPost = new HousePostData(TC58SpiderGlobal.Encod, new HttpClient());
                        // After the download, only _httpPost.Url is inspected; a redirect to a
                        // callback address shows up there.
                        _httpPost.DownloadString(url, url, null, ref c, ref eventTarget);
                        if (FFHelper.ContainsString(_httpPost.Url, "callback"))
                        {
                            B = true;
                        }
                        else
                        {
                            B = false;
                        }
                    }

                    // Reached only when no exception occurred; the catch returns before this, so
                    // the next Check retries.
                    _Init = true;
                }
                catch
                {
                    return;
                }
            }
        }
    }

    public class TC58_Ganji_CallBack
    {
        public static bool TC58_B = false;
        private static bool _TC58_init = false;
        public static bool Ganji_B = false;
        private static bool _Ganji_Init = false;


        /// <summary>
        /// A URL for neither host returns false, as does a host not yet checked.
        /// </summary>
        public static bool B(string url)
        {
            bool result = false;

            // The host is matched by substring, so the "58.com" test wins for a URL that contains
            // both.
            if (FFHelper.ContainsString(url, "58.com"))
            {
                result = TC58_B;

            }
            else if (FFHelper.ContainsString(url, "ganji.com"))
            {
                result = Ganji_B;
            }

            return result;
        }

        /// <summary>
        /// Must run before B for B to reflect a real check; each host is checked once until one
        /// check succeeds.
        /// </summary>
        public static void Init(string url)
        {
            if (FFHelper.ContainsString(url, "58.com"))
            {
                if (!_TC58_init)
                {
                    Check(url, out _TC58_init, out TC58_B);
                }
            }
            else if (FFHelper.ContainsString(url, "ganji.com"))
            {
                if (!_Ganji_Init)
                {
                    Check(url, out _Ganji_Init, out Ganji_B);
                }
            }
        }
        public static void Check(string url, out bool init, out bool b)
        {
            init = false;
            // Both outputs are reset first, so a failed download reports "not initialised, no
            // redirect" and Init tries again on its next call.
            b = false;
            {
                try
                {
                    if (FFHelper.ContainsString(url, "callback"))
                    {
                        b = true;
                    }
                    else
                    {
                        string c = string.Empty;
                        string eventTarget = string.Empty;
                        HousePostData _httpPost = new HousePostData(TC58SpiderGlobal.Encod, new HttpClient());
                        _httpPost.DownloadString(url, url, null, ref c, ref eventTarget);
                        if (FFHelper.ContainsString(_httpPost.Url, "callback"))
                        {
                            b = true;
                        }
                        else
                        {
                            b = false;
                        }
                    }

                    // init becomes true only after the whole check completes without an exception.
                    init = true;
                }
                catch
                {
                    return;
                }
            }
        }
    }
}
