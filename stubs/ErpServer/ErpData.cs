// Part of the company-server stand-in: what it stores (companies with their stores, members, roles,
// settings, computers and business records), kept in memory and written to a JSON file after each
// change; and the users it knows, from its settings file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    public class ErpData
    {
        public readonly object Lock = new object();
        public readonly List<JObject> Users = new List<JObject>();
        public JObject Root;
        private readonly string _file;

        public ErpData(string file, XmlElement config)
        {
            _file = file;
            foreach (XmlElement user in config.GetElementsByTagName("User"))
            {
                JObject u = new JObject();
                u["UserId"] = int.Parse(user.GetAttribute("UserId"));
                u["UserName"] = user.GetAttribute("UserName");
                u["Password"] = user.GetAttribute("Password");
                u["DisplayName"] = user.GetAttribute("DisplayName");
                u["MobileNO"] = user.GetAttribute("MobileNO");
                Users.Add(u);
            }
            Root = File.Exists(file) ? JObject.Parse(File.ReadAllText(file, Encoding.UTF8)) : new JObject();
            if (Root["Companies"] == null)
            {
                Root["Companies"] = new JArray();
            }
        }

        public JArray Companies
        {
            get { return (JArray)Root["Companies"]; }
        }

        public void Save()
        {
            File.WriteAllText(_file, Root.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8);
        }

        public JObject FindUser(int userId)
        {
            foreach (JObject u in Users)
            {
                if ((int)u["UserId"] == userId)
                {
                    return u;
                }
            }
            return null;
        }

        public JObject FindUserByMobile(string mobileNO)
        {
            foreach (JObject u in Users)
            {
                if ((string)u["MobileNO"] == mobileNO)
                {
                    return u;
                }
            }
            return null;
        }

        public JObject FindCompany(int companyId)
        {
            foreach (JObject c in Companies)
            {
                if ((int)c["Info"]["CompanyId"] == companyId)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// The next id of a kind: counted per company (or in the root for companies).
        /// </summary>
        public static int NextId(JObject owner, string kind)
        {
            JObject seq = owner["Seq"] as JObject;
            if (seq == null)
            {
                seq = new JObject();
                owner["Seq"] = seq;
            }
            int id = (seq[kind] == null ? 0 : (int)seq[kind]) + 1;
            seq[kind] = id;
            return id;
        }

        /// <summary>
        /// A company's list of records of one kind, created empty on first use.
        /// </summary>
        public static JArray Table(JObject company, string name)
        {
            JArray table = company[name] as JArray;
            if (table == null)
            {
                table = new JArray();
                company[name] = table;
            }
            return table;
        }

        public static JObject Find(JArray table, string idField, int id)
        {
            foreach (JObject row in table)
            {
                if (Int(row[idField]) == id)
                {
                    return row;
                }
            }
            return null;
        }

        public static int Int(JToken token)
        {
            return Partner.Common.ConvertUtils.To<int>(token);
        }

        public static bool Bool(JToken token)
        {
            return Partner.Common.ConvertUtils.To<bool>(token);
        }

        public static string Str(JToken token)
        {
            return Partner.Common.ConvertUtils.To<string>(token);
        }

        public static DateTime Date(JToken token)
        {
            return Partner.Common.ConvertUtils.To<DateTime>(token);
        }
    }
}
