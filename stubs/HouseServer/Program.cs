// Stands for the company's own server (its sign-in service, its update server, its rented-houses
// service, RentedService, and its cloud storage, CloudService), which can't be had: a small HTTP
// server on 127.0.0.1 that knows the accounts and the client version listed in its settings file
// (HouseServer.config beside it). The users it returns are not paying (VIP) users.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace HouseServer
{
    public class Program
    {
        private static XmlElement _settings;
        private static string _host;
        private static string _folder;

        /// <summary>
        /// HouseServer.exe [settings file] [port]; the port given here wins over the file's.
        /// </summary>
        public static void Main(string[] args)
        {
            _folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string config = args.Length > 0 ? args[0] : Path.Combine(_folder, "HouseServer.config");
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            _settings = doc.DocumentElement;
            string port = args.Length > 1 ? args[1] : _settings.GetAttribute("Port");
            _host = "http://127.0.0.1:" + port + "/";
            RentedService.Init(config, _settings, _host);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(_host);
            listener.Start();
            Console.WriteLine("HouseServer listening on " + _host);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
            string o = context.Request.QueryString["o"];
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + path + " o=" + o);
            if (path == "/handler/upgradehandler.ashx")
            {
                XmlElement upgrade = (XmlElement)_settings.SelectSingleNode("Upgrade");
                string download = _host + "download/";
                Write(context, "text/xml", string.Format(
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><UpdaterConfig><LastVersion>{0}</LastVersion><UpdaterVersion>{1}</UpdaterVersion>" +
                    "<UpdaterDownloadUrl>{2}AutoUpdater.exe</UpdaterDownloadUrl><UpdateExceptionUrl>{2}</UpdateExceptionUrl><Path>{2}HouseClientSetup.exe</Path></UpdaterConfig>",
                    upgrade.GetAttribute("LastVersion"), upgrade.GetAttribute("UpdaterVersion"), download));
            }
            else if (path.StartsWith("/download/"))
            {
                // Files the update server hands out, from the download folder beside this program.
                string file = Path.Combine(Path.Combine(_folder, "download"), Path.GetFileName(context.Request.Url.AbsolutePath));
                if (!File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                byte[] data = File.ReadAllBytes(file);
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
            }
            else if (path == "/handler/loginhandler.ashx")
            {
                Dictionary<string, object> result = new Dictionary<string, object>();
                XmlElement account = null;
                foreach (XmlElement item in _settings.SelectNodes("Account"))
                {
                    if (item.GetAttribute("UserName") == context.Request.QueryString["u"])
                    {
                        account = item;
                    }
                }
                if (account == null || (o == "login" && account.GetAttribute("Password") != context.Request.QueryString["p"]))
                {
                    result["Code"] = 1;
                }
                else
                {
                    result["Code"] = 0;
                    result["SrvDateTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (o == "login")
                    {
                        result["User"] = ToUser(account);
                        result["ServerIps"] = new string[] { _host.TrimEnd('/') };
                        // The trial length (En days, or months when Et is "m"): 16 days unless the account says.
                        result["En"] = account.HasAttribute("En") ? int.Parse(account.GetAttribute("En")) : 16;
                        result["Et"] = account.HasAttribute("Et") ? account.GetAttribute("Et") : "d";
                        result["HasAgentInUserArea"] = account.GetAttribute("HasAgentInUserArea") == "true";
                        result["SystemNotify"] = new string[] { _settings.GetAttribute("Notify") };
                        result["ShareInfo"] = account.GetAttribute("ShareInfo");
                    }
                }
                Write(context, "application/json", new JavaScriptSerializer().Serialize(result));
            }
            else if (!RentedService.Answer(context, path) && !CloudService.Answer(context, path, _settings))
            {
                context.Response.StatusCode = 404;
            }
        }

        /// <summary>
        /// The account's attributes as the user record; never a paying user: the VIP and service
        /// dates lie before the day it registered.
        /// </summary>
        private static Dictionary<string, object> ToUser(XmlElement account)
        {
            Dictionary<string, object> user = new Dictionary<string, object>();
            foreach (XmlAttribute attr in account.Attributes)
            {
                if (attr.Name != "Password")
                {
                    user[attr.Name] = attr.Value;
                }
            }
            DateTime registered = DateTime.Parse(account.GetAttribute("RegisterTime"));
            user["PostVipDate"] = registered.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
            user["ServiceEndDate"] = registered.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
            user["RentedVersion"] = RentedService.Version(int.Parse(account.GetAttribute("UserId")));
            return user;
        }

        private static void Write(HttpListenerContext context, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
