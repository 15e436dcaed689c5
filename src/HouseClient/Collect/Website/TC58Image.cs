/*
 * Picks an image host once per process and rewrites image URLs to point at it. The static
 * constructor calls GetHost, which formats candidate hosts from the index array and probes them in
 * shuffled order with TryCallHost. It keeps the first host whose response decodes as an image, and
 * any failure leaves the host empty. Renew then replaces the scheme and authority of an image URL
 * with that host while keeping its path and query, or returns the URL unchanged when no host was
 * found. Item<T> supplies the shuffled copy of the index array.
 */
using System;
using System.Net;
using System.Drawing;
using System.Threading;
using HouseCommon;
using System.IO;

namespace HouseClient.Collect.Website
{
    public class TC58Image
    {
        static string _LoaclHost = string.Empty;
        static string _HostFormat = "http://pic{0}.58cdn.com.cn";
        static int[] _HostIndexArray = new int[] { 1,2,3,4,5,6,7,8};

        /// <summary>
        /// Runs once, before the first Renew call. Each probe has a 25-second request timeout, so
        /// that first call can wait through several probes.
        /// </summary>
        static TC58Image()
        {
            string localHost = string.Empty;
            try
            {
                localHost = GetHost();
            }
            catch
            {
            }

            _LoaclHost = localHost;
        }

        /// <summary>
        /// 查找可用域名
        /// </summary>
        /// <returns></returns>
        static string GetHost()
        {
            string target = string.Empty;

            // The probe order is shuffled, so the chosen host can differ between runs.
            Item<int> item = new Item<int>(_HostIndexArray);
            int[] items = item.GetDisruptedItems();
            for (int i = 0; i < items.Length; i++)
            {
                string host = string.Format(_HostFormat, items[i]);

                bool isReachable = TryCallHost(host);
                if (isReachable)
                {
                    target = host;
                    break;
                }
            }

            return target;
        }

        static bool TryCallHost(string host)
        {
            bool isSucceed = false;

            try
            {
                // A host counts as reachable only if a request to its root URL returns a body that
                // Image.FromStream can decode. An error status throws from GetResponse and gives
                // false.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                request.Timeout = 25 * 1000;

                request.Accept = "image/png, image/svg+xml, image/jxr, image/*; q=0.8, */*; q=0.5";
                request.UserAgent = "User-Agent: Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; LCTE; rv:11.0) like Gecko";

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Image img = Image.FromStream(response.GetResponseStream());

                    isSucceed = true;
                }
            }
            catch
            {
            }

            return isSucceed;
        }

        static string GetLoacl()
        {
            string target = string.Empty;

            // Returns the host text stored in this file under CityManager.ZalvavanPath, or an
            // empty string if the file does not exist.
            string path = Path.Combine(CityManager.ZalvavanPath, "58imaghost.config");
            if (File.Exists(path))
            {
                target = File.ReadAllText(path);
            }

            return target;
        }

        static void ResetLoacl(string host)
        {
            string path = Path.Combine(CityManager.ZalvavanPath, "58imaghost.config");
            // Overwrites the same file with the given host.
            File.WriteAllText(path, host);
        }

        public static string Renew(string imgUrl)
        {
            string target = string.Empty;

            if (string.IsNullOrEmpty(_LoaclHost))
            {
                target = imgUrl;
            }
            else
            {
                Uri uri = new Uri(imgUrl);

                target = string.Format("{0}{1}", _LoaclHost, uri.PathAndQuery);
            }

            return target;
        }
    }

    class Item<T>
    {
        private T[] item;

        /// <summary>
        /// 参数长度不为0
        /// </summary>
        /// <param name="obj"></param>
        public Item(T[] obj)
        {
            // Copies the array, so later changes to the caller's array do not affect the shuffle.
            item = new T[obj.Length];
            for (int i = 0; i < obj.Length; i++)
            {
                item[i] = obj[i];
            }
        }

        public Type ShowType()
        {
            return typeof(T);
        }

        public T[] GetItems()
        {
            return item;
        }

        public T[] GetDisruptedItems() //将一个数组打乱
        {
            T[] result = new T[item.Length];
            //先复制一份item
            int i = 0;
            for (; i < result.Length; i++)
                result[i] = item[i];

            // The seed is the current millisecond, from 0 to 999. Instances shuffled within the
            // same millisecond produce the same order.
            Random rm = new Random(DateTime.Now.Millisecond);

            int a, b;
            T Temp;
            i = 0;

            // Runs one pass per element, and each pass swaps two different positions chosen at
            // random.
            for (; i < result.Length; i++)
            {
                a = rm.Next(0, result.Length);

                do
                {
                    b = rm.Next(0, result.Length);
                } while (b == a);

                Temp = result[a];
                result[a] = result[b];
                result[b] = Temp;
            }

            return result;
        }
    }
}
