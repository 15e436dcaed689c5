// Stands for the listing web sites the posters (HouseClient …Post classes) publish to, which can't
// be reached here: one small HTTP server on 127.0.0.1 that answers as agent.zbfdc.com.cn /
// www.zbfdc.com.cn (JSON flow, ZbfdcPost) and www.dzfang.com (HTML form flow, DzFangPost). The
// program reaches it through HostMap.txt (HttpClient), which keeps the real host in
// X-Forwarded-Host. It knows the accounts in its settings file (PostSites.config beside it), asks a
// captcha at every login (the code is printed on its console, as a person would read the picture),
// keeps what is posted in memory and answers lists, detail pages, refresh and delete from it.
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
            foreach (XmlElement account in Settings.SelectNodes("Account"))
            {
                if (account.GetAttribute("Site") == site && account.GetAttribute("UserName") == userName)
                {
                    return account.GetAttribute("Password") == password;
                }
            }
            return false;
        }
    }
}
