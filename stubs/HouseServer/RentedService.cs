// Part of the company-server stand-in (stubs/HouseServer): the rented-houses service. It keeps each
// user's rented records (in memory and in the file <settings>.rented.xml beside the settings), moves
// the user's rented version forward on every change (the sign-in answers it), hands out the records
// changed since a version, takes records moved to the new version, and tells of leases due soon.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace HouseServer
{
    public static class RentedService
    {
        private class Record
        {
            public int UserId;
            public string RentedGuid;
            public DateTime Version;
            public byte[] Body;
        }

        private static readonly List<Record> _records = new List<Record>();
        private static readonly Dictionary<int, DateTime> _versions = new Dictionary<int, DateTime>();
        private static XmlElement _settings;
        private static string _dataFile;
        private static string _host;

        public static void Init(string configFile, XmlElement settings, string host)
        {
            _settings = settings;
            _host = host;
            _dataFile = Path.ChangeExtension(configFile, ".rented.xml");
            foreach (XmlElement account in settings.SelectNodes("Account"))
            {
                DateTime version;
                DateTime.TryParse(account.GetAttribute("RentedVersion"), out version);
                _versions[int.Parse(account.GetAttribute("UserId"))] = version;
            }
            if (File.Exists(_dataFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(_dataFile);
                foreach (XmlElement user in doc.DocumentElement.SelectNodes("User"))
                {
                    _versions[int.Parse(user.GetAttribute("UserId"))] = DateTime.Parse(user.GetAttribute("Version"));
                }
                foreach (XmlElement item in doc.DocumentElement.SelectNodes("Record"))
                {
                    Record record = new Record();
                    record.UserId = int.Parse(item.GetAttribute("UserId"));
                    record.RentedGuid = item.GetAttribute("RentedGuid");
                    record.Version = DateTime.Parse(item.GetAttribute("Version"));
                    record.Body = Convert.FromBase64String(item.InnerText);
                    _records.Add(record);
                }
            }
        }

        /// <summary>
        /// The user's rented version as the sign-in answers it.
        /// </summary>
        public static string Version(int userId)
        {
            DateTime version;
            _versions.TryGetValue(userId, out version);
            return version.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Answers the rented service's paths; false for any other path.
        /// </summary>
        public static bool Answer(HttpListenerContext context, string path)
        {
            string o = context.Request.QueryString["o"];
            string c = context.Request.QueryString["c"];
            int userId;
            if (path == "/handler/rentedservicehandler.ashx")
            {
                // c = AES("u=UserId&p=Password"): the user must be an account with that password.
                string[] credential = Decode(c, "<AES_KEY>").Split('&');
                XmlElement account = null;
                foreach (XmlElement item in _settings.SelectNodes("Account"))
                {
                    if (credential.Length == 2 && credential[0] == "u=" + item.GetAttribute("UserId") && credential[1] == "p=" + item.GetAttribute("Password"))
                    {
                        account = item;
                    }
                }
                if (account == null)
                {
                    context.Response.StatusCode = 403;
                    return true;
                }
                userId = int.Parse(account.GetAttribute("UserId"));
                List<ProtoField> args = ProtoWire.Read(ReadBody(context));
                if (o == "get")
                {
                    // GetDataArgs{1 Version} -> GetDataResult{1 List}: the records changed after it.
                    DateTime since = ProtoWire.DateTime(args, 1);
                    MemoryStream result = new MemoryStream();
                    foreach (Record record in _records)
                    {
                        if (record.UserId == userId && record.Version > since)
                        {
                            ProtoWire.WriteBytes(result, 1, record.Body);
                        }
                    }
                    Write(context, result);
                }
                else if (o == "update")
                {
                    // UpdateArgs{1 UpdateList, 2 DeleteList} -> UpdateResult{1 RentedKeyPair{1 ClientKey, 2 ServerKey}}.
                    MemoryStream result = new MemoryStream();
                    DateTime version = NextVersion(userId);
                    foreach (ProtoField item in args)
                    {
                        if (item.Number == 1)
                        {
                            Store(userId, item.Bytes, version, result);
                        }
                        else if (item.Number == 2)
                        {
                            string guid = ProtoWire.String(ProtoWire.Read(item.Bytes), 3);
                            _records.RemoveAll(r => r.UserId == userId && r.RentedGuid == guid);
                        }
                    }
                    Save();
                    Write(context, result);
                }
                else
                {
                    context.Response.StatusCode = 400;
                }
                return true;
            }
            if (path != "/rented/upgrade.ashx" && path != "/rented/servicehandler.ashx" && path != "/rented/")
            {
                return false;
            }
            // c = AES("userId=N&") of the program's credential.
            string text = Decode(c, "YOUR_CREDENTIAL_KEY");
            if (!text.StartsWith("userId=") || !int.TryParse(text.Substring(7).TrimEnd('&'), out userId) || !_versions.ContainsKey(userId))
            {
                context.Response.StatusCode = 403;
                return true;
            }
            if (path == "/rented/upgrade.ashx")
            {
                // List<RentedHouseInfo> -> int: the records taken into the server version.
                DateTime version = NextVersion(userId);
                int count = 0;
                foreach (ProtoField item in ProtoWire.Read(ReadBody(context)))
                {
                    Store(userId, item.Bytes, version, null);
                    count++;
                }
                Save();
                MemoryStream result = new MemoryStream();
                ProtoWire.WriteVarint(result, 1, count);
                Write(context, result);
            }
            else if (path == "/rented/servicehandler.ashx" && o == "getclientremind")
            {
                // -> List<string>{text, url} when a lease of the user ends within a week; else empty.
                int due = 0;
                foreach (Record record in _records)
                {
                    DateTime maturity = ProtoWire.DateTime(ProtoWire.Read(record.Body), 5);
                    if (record.UserId == userId && maturity >= DateTime.Now && maturity < DateTime.Now.AddDays(7))
                    {
                        due++;
                    }
                }
                MemoryStream result = new MemoryStream();
                if (due > 0)
                {
                    ProtoWire.WriteString(result, 1, string.Format("您有{0}套已出租房源将在一周内到期，点击查看", due));
                    ProtoWire.WriteString(result, 1, _host + "Rented/?c=" + Uri.EscapeDataString(c));
                }
                Write(context, result);
            }
            else
            {
                // The server version's page (Rented/?c=…): the user's records and when each lease ends.
                StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>已出租房源管理(服务器版)</title></head><body><h3>已出租房源管理(服务器版)</h3><table border=\"1\"><tr><th>房源</th><th>出租时间</th><th>到期时间</th><th>备注</th></tr>");
                foreach (Record record in _records)
                {
                    if (record.UserId == userId)
                    {
                        List<ProtoField> fields = ProtoWire.Read(record.Body);
                        html.AppendFormat("<tr><td>{0}</td><td>{1:yyyy-MM-dd}</td><td>{2:yyyy-MM-dd}</td><td>{3}</td></tr>", ProtoWire.Int(fields, 2),
                            ProtoWire.DateTime(fields, 4), ProtoWire.DateTime(fields, 5), WebUtility.HtmlEncode(ProtoWire.String(fields, 9)));
                    }
                }
                html.Append("</table></body></html>");
                byte[] data = Encoding.UTF8.GetBytes(html.ToString());
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
            }
            return true;
        }

        /// <summary>
        /// Adds the record (a new server key when it has none; its local key RentedId comes back in
        /// result) or replaces the user's record with its key; the record belongs to the user.
        /// </summary>
        private static void Store(int userId, byte[] body, DateTime version, MemoryStream result)
        {
            List<ProtoField> fields = ProtoWire.Read(body);
            string guid = ProtoWire.String(fields, 3);
            MemoryStream stored = new MemoryStream();
            stored.Write(body, 0, body.Length);
            ProtoWire.WriteVarint(stored, 1, userId);
            if (guid.Length == 0)
            {
                guid = Guid.NewGuid().ToString();
                ProtoWire.WriteString(stored, 3, guid);
                if (result != null)
                {
                    MemoryStream pair = new MemoryStream();
                    ProtoWire.WriteVarint(pair, 1, ProtoWire.Int(fields, 12));
                    ProtoWire.WriteString(pair, 2, guid);
                    ProtoWire.WriteBytes(result, 1, pair.ToArray());
                }
            }
            _records.RemoveAll(r => r.UserId == userId && r.RentedGuid == guid);
            Record record = new Record();
            record.UserId = userId;
            record.RentedGuid = guid;
            record.Version = version;
            record.Body = stored.ToArray();
            _records.Add(record);
        }

        /// <summary>
        /// Moves the user's version forward (whole seconds, as the sign-in tells it).
        /// </summary>
        private static DateTime NextVersion(int userId)
        {
            DateTime now = DateTime.Now;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            DateTime old;
            _versions.TryGetValue(userId, out old);
            _versions[userId] = now > old ? now : old.AddSeconds(1);
            return _versions[userId];
        }

        private static void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Rented"));
            foreach (KeyValuePair<int, DateTime> version in _versions)
            {
                XmlElement user = doc.CreateElement("User");
                user.SetAttribute("UserId", version.Key.ToString());
                user.SetAttribute("Version", version.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                doc.DocumentElement.AppendChild(user);
            }
            foreach (Record record in _records)
            {
                XmlElement item = doc.CreateElement("Record");
                item.SetAttribute("UserId", record.UserId.ToString());
                item.SetAttribute("RentedGuid", record.RentedGuid);
                item.SetAttribute("Version", record.Version.ToString("yyyy-MM-dd HH:mm:ss"));
                item.InnerText = Convert.ToBase64String(record.Body);
                doc.DocumentElement.AppendChild(item);
            }
            doc.Save(_dataFile);
        }

        /// <summary>
        /// The credential as the client ciphers it (AES-256-CBC, key SHA-256 and IV MD5 of the
        /// phrase, Base64); "" when it does not decipher.
        /// </summary>
        internal static string Decode(string text, string phrase)
        {
            try
            {
                byte[] key = Encoding.UTF8.GetBytes(phrase);
                using (Aes aes = Aes.Create())
                using (ICryptoTransform transform = aes.CreateDecryptor(SHA256.Create().ComputeHash(key), MD5.Create().ComputeHash(key)))
                {
                    byte[] data = Convert.FromBase64String(text);
                    return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        internal static byte[] ReadBody(HttpListenerContext context)
        {
            using (MemoryStream body = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(body);
                return body.ToArray();
            }
        }

        internal static void Write(HttpListenerContext context, MemoryStream result)
        {
            byte[] data = result.ToArray();
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
