using System;
using System.Net;
using HouseClient;

namespace WeChatImageHelper
{
    /// <summary>
    /// The cookie jar of a Req (its HttpClient's): what the sites set, and what the caller adds by hand.
    /// </summary>
    public class ReqCookies
    {
        private readonly HttpClient _client;

        internal ReqCookies(HttpClient client)
        {
            _client = client;
        }

        public int Count
        {
            get { return _client.Cookies.Count; }
        }

        public void Clear()
        {
            _client.Cookies = new CookieContainer();
        }

        /// <summary>
        /// header is "name=value[; name=value…]", set for the domain and its subdomains.
        /// </summary>
        public void AddCookieHeader(string header, string path, string domain)
        {
            foreach (string part in header.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0)
                {
                    _client.Cookies.Add(new Cookie(part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim(), path, "." + domain.TrimStart('.')));
                }
            }
        }

        /// <summary>
        /// The value of the cookie of that name sent to the domain; "" if none.
        /// </summary>
        public string GetValue(string name, string domain)
        {
            foreach (Cookie cookie in _client.Cookies.GetCookies(new Uri("http://" + domain.TrimStart('.') + "/")))
            {
                if (cookie.Name == name)
                {
                    return cookie.Value;
                }
            }
            return string.Empty;
        }
    }
}
