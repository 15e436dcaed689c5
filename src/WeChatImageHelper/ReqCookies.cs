using System.Collections.Generic;
using System.Net;

namespace WeChatImageHelper
{
    /// <summary>
    /// The cookie jar of a Req: what the sites set, and what the caller adds by hand.
    /// </summary>
    public class ReqCookies
    {
        internal CookieContainer Container = new CookieContainer();
        private List<Cookie> _list = new List<Cookie>();

        public int Count
        {
            get { return _list.Count; }
        }

        public void Clear()
        {
            Container = new CookieContainer();
            _list.Clear();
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
                    Cookie cookie = new Cookie(part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim(), path, "." + domain.TrimStart('.'));
                    Container.Add(cookie);
                    _list.Add(cookie);
                }
            }
        }

        internal void Received(CookieCollection cookies)
        {
            foreach (Cookie cookie in cookies)
            {
                _list.RemoveAll(c => c.Name == cookie.Name && c.Domain == cookie.Domain);
                _list.Add(cookie);
            }
        }

        /// <summary>
        /// The value of the newest cookie of that name set for the domain or a subdomain; "" if none.
        /// </summary>
        public string GetValue(string name, string domain)
        {
            string suffix = domain.TrimStart('.');
            for (int i = _list.Count - 1; i >= 0; i--)
            {
                string cookieDomain = _list[i].Domain.TrimStart('.');
                if (_list[i].Name == name && (cookieDomain == suffix || cookieDomain.EndsWith("." + suffix)))
                {
                    return _list[i].Value;
                }
            }
            return string.Empty;
        }
    }
}
