// Stands for the listing web sites the posters (HouseClient …Post classes) publish to, which can't
// be reached here: one small HTTP server on 127.0.0.1 that answers as agent.zbfdc.com.cn /
// www.zbfdc.com.cn (JSON flow, ZbfdcPost), www.dzfang.com (HTML form flow, DzFangPost) and
// www.yes515.com with its city sites (HTML forms without captcha, refresh; Yes115Post). The
// program reaches it through HostMap.txt (HttpClient), which keeps the real host in
// X-Forwarded-Host. It knows the accounts in its settings file (PostSites.config beside it), asks
// a captcha at every zbfdc and dzfang login (the code is printed on its console, as a person would
// read the picture), keeps what is posted in memory and answers lists, detail pages, refresh and delete from it.
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace PostSites
{
    public class Program
    {
        public static XmlElement Settings;

        /// <summary>
        /// PostSites.exe [settings file] [port]; the port given here wins over the file's.
        /// </summary>
        public static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string config = args.Length > 0 ? args[0] : Path.Combine(folder, "PostSites.config");
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            Settings = doc.DocumentElement;
            string port = args.Length > 1 ? args[1] : Settings.GetAttribute("Port");
            string prefix = "http://127.0.0.1:" + port + "/";
            ZbfdcSite zbfdc = new ZbfdcSite();
            DzFangSite dzfang = new DzFangSite();
            Yes515Site yes515 = new Yes515Site();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("PostSites listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Exchange exchange = new Exchange(context);
                try
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.HttpMethod + " " + exchange.Host + context.Request.Url.PathAndQuery);
                    if (exchange.Host.EndsWith("zbfdc.com.cn"))
                    {
                        zbfdc.Answer(exchange);
                    }
                    else if (exchange.Host == "www.dzfang.com")
                    {
                        dzfang.Answer(exchange);
                    }
                    else if (exchange.Host.EndsWith("yes515.com"))
                    {
                        exchange.CookieDomain = ".yes515.com";
                        yes515.Answer(exchange);
                    }
                    else
                    {
                        exchange.NotFound();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>
        /// Whether the settings list this account for the site.
        /// </summary>
        public static bool CheckAccount(string site, string userName, string password)
        {
            Account account = GetAccount(site, userName);
            return account != null && account.Password == password;
        }

        /// <summary>
        /// The site's account of that name in the settings, or null.
        /// </summary>
        public static Account GetAccount(string site, string userName)
        {
            foreach (XmlElement node in Settings.SelectNodes("Account"))
            {
                if (node.GetAttribute("Site") == site && node.GetAttribute("UserName") == userName)
                {
                    Account account = new Account();
                    account.UserName = userName;
                    account.Password = node.GetAttribute("Password");
                    account.IsBroker = node.GetAttribute("Broker") != "false";
                    return account;
                }
            }
            return null;
        }
    }
}
