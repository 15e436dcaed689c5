// Part of the company-server stand-in: reads a request, finds the caller, the company and the
// action, applies the company's rules (member, MAC, forbidden IPs, computer authorisation) and
// writes the reply as the client reads it ({"Code":n,"Data":{...}}).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Evsaria.House.Erp.Common;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    /// <summary>
    /// One request: its arguments, the reply being built, the caller and the caller's company.
    /// </summary>
    public class ErpCall
    {
        public JObject Req;
        public ErpRespArgsV3 Resp = new ErpRespArgsV3();
        public int UserId;
        public JObject Company;
        public JObject Member;
        public string Mac;

        public int CompanyId
        {
            get { return ErpData.Int(Company["Info"]["CompanyId"]); }
        }

        public void Code(ErpCodeEnum code)
        {
            Resp.SetResultCode(code);
        }

        public void Data(string key, object value)
        {
            Resp.SetData(key, value);
        }

        public int Int(string key)
        {
            return ErpData.Int(Req[key]);
        }

        public string Str(string key)
        {
            return ErpData.Str(Req[key]);
        }

        public List<int> IntList(string key)
        {
            List<int> list = new List<int>();
            JArray arr = Req[key] as JArray;
            if (arr != null)
            {
                foreach (JToken t in arr)
                {
                    list.Add(ErpData.Int(t));
                }
            }
            return list;
        }
    }

    public partial class ErpHandler
    {
        private delegate void ActionHandler(ErpCall call);

        /// <summary>
        /// The company's fixed roles: manager (every permission), store manager, agent.
        /// </summary>
        private const int ManagerRoleId = 0;
        private const int StoreManagerRoleId = 1;
        private const int AgentRoleId = 2;

        private readonly ErpData _data;
        private readonly string _host;
        private readonly Dictionary<string, ActionHandler> _siteActions = new Dictionary<string, ActionHandler>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ActionHandler> _poolActions = new Dictionary<string, ActionHandler>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Pool actions and the permission code (SystemPermissionEnum) a member's role must hold.
        /// </summary>
        private readonly Dictionary<string, string> _permissions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ErpHandler(ErpData data, string host)
        {
            _data = data;
            _host = host;
            RegisterCompany();
            RegisterHouse();
            RegisterCustomer();
            RegisterBusiness();
            RegisterRented();
        }

        public string Handle(string path, NameValueCollection query, string body, string remoteIp)
        {
            ErpCall call = new ErpCall();
            call.Req = string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
            call.Mac = ErpData.Str(call.Req["Mac"]);
            call.UserId = CallerId(query);
            string oper = query["o"] ?? string.Empty;
            lock (_data.Lock)
            {
                ActionHandler action;
                if (path.EndsWith("/erp/handler/v3/servicehandler.ashx") && _siteActions.TryGetValue(oper, out action))
                {
                    call.Code(ErpCodeEnum.OK);
                    action(call);
                }
                else if (path.EndsWith("/handler/v3/servicehandler.ashx") && !path.Contains("/erp/") && _poolActions.TryGetValue(oper, out action))
                {
                    if (Admit(call, oper, remoteIp))
                    {
                        call.Code(ErpCodeEnum.OK);
                        action(call);
                    }
                }
                else
                {
                    call.Code(ErpCodeEnum.UnExistsOper);
                }
                _data.Save();
            }
            return call.Resp.Serialize();
        }

        /// <summary>
        /// The caller: a userid in the URL, else the user named by a c credential (the program's
        /// credentials carry "userId=N&amp;", ciphered by AESHelper with the credential key of
        /// CompanyCredential).
        /// </summary>
        private static int CallerId(NameValueCollection query)
        {
            int id;
            if (int.TryParse(query["userid"], out id))
            {
                return id;
            }
            foreach (string c in query.GetValues("c") ?? new string[0])
            {
                if (int.TryParse(c, out id))
                {
                    return id;
                }
                try
                {
                    Match m = Regex.Match(HouseClient.AESHelper.Decode(c, "YOUR_CREDENTIAL_KEY"), "userId=(\\d+)&");
                    if (m.Success)
                    {
                        return int.Parse(m.Groups[1].Value);
                    }
                }
                catch (FormatException)
                {
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                }
            }
            return 0;
        }

        /// <summary>
        /// The rules every pool call passes: an existing company, an active member, a MAC, an IP the
        /// company doesn't forbid, an approved computer when the company asks for one, and the
        /// role's permission for the action.
        /// </summary>
        private bool Admit(ErpCall call, string oper, string remoteIp)
        {
            call.Company = _data.FindCompany(call.Int("CompanyId"));
            if (call.Company == null || ErpData.Bool(call.Company["Info"]["IsDelete"]))
            {
                call.Code(ErpCodeEnum.Company_UnExists);
                return false;
            }
            call.Member = FindMember(call.Company, call.UserId);
            bool invitee = call.Member != null && ErpData.Int(call.Member["Status"]) == (int)CompanyUserStatusEnum.Wait
                && (oper.Equals("userinvite_agree", StringComparison.OrdinalIgnoreCase) || oper.Equals("userinvite_refuse", StringComparison.OrdinalIgnoreCase));
            if (call.Member == null || (ErpData.Int(call.Member["Status"]) != (int)CompanyUserStatusEnum.Active && !invitee))
            {
                call.Code(ErpCodeEnum.Forbidden);
                return false;
            }
            if (invitee)
            {
                return true;
            }
            if (string.IsNullOrEmpty(call.Mac))
            {
                call.Code(ErpCodeEnum.GetMACError);
                return false;
            }
            JObject config = (JObject)call.Company["Config"];
            JObject forbid = config["ForbidIP"] as JObject;
            if (forbid != null && ErpData.Bool(forbid["Switch"]) && forbid["List"] is JArray)
            {
                foreach (JToken ip in (JArray)forbid["List"])
                {
                    if (ErpData.Str(ip).Trim() == remoteIp)
                    {
                        call.Code(ErpCodeEnum.ForbidIP);
                        return false;
                    }
                }
            }
            if (ErpData.Bool(config["OpenComputerAuthorize"]) && !IsCreator(call)
                && !oper.Equals("CompAuth_Get", StringComparison.OrdinalIgnoreCase) && !oper.Equals("CompAuth_Apply", StringComparison.OrdinalIgnoreCase))
            {
                JObject auth = FindAuth(call.Company, call.Mac);
                if (auth == null || ErpData.Int(auth["Status"]) != (int)Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorizeStatusEnum.Pass)
                {
                    call.Code(ErpCodeEnum.ComputerUnauthorized);
                    return false;
                }
                auth["LastLoginTime"] = DateTime.Now;
            }
            string code;
            if (_permissions.TryGetValue(oper, out code) && !HasPermission(call, code))
            {
                call.Code(ErpCodeEnum.Forbidden);
                return false;
            }
            return true;
        }

        private static JObject FindMember(JObject company, int userId)
        {
            return ErpData.Find(ErpData.Table(company, "Members"), "UserId", userId);
        }

        private static JObject FindAuth(JObject company, string mac)
        {
            foreach (JObject auth in ErpData.Table(company, "Auths"))
            {
                if (ErpData.Str(auth["MAC"]) == mac)
                {
                    return auth;
                }
            }
            return null;
        }

        private static bool IsCreator(ErpCall call)
        {
            return ErpData.Int(call.Company["Info"]["CreateUserId"]) == call.UserId;
        }

        /// <summary>
        /// The creator and the manager role hold every permission; other roles hold the codes listed
        /// in their Permissions ("B001,B003").
        /// </summary>
        private static bool HasPermission(ErpCall call, string code)
        {
            if (IsCreator(call))
            {
                return true;
            }
            int roleId = ErpData.Int(call.Member["RoleId"]);
            if (roleId == ManagerRoleId)
            {
                return true;
            }
            JObject role = ErpData.Find(ErpData.Table(call.Company, "Roles"), "RoleId", roleId);
            if (role == null)
            {
                return false;
            }
            return new List<string>(ErpData.Str(role["Permissions"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Contains(code);
        }

        /// <summary>
        /// One page of rows: PageSize 1..60 (20 when missing), PageIndex from 1; sets DataCount,
        /// PageCount and List.
        /// </summary>
        private static List<JObject> Page(ErpCall call, List<JObject> rows, int pageSize, int pageIndex)
        {
            if (pageSize < 1)
            {
                pageSize = 20;
            }
            if (pageSize > 60)
            {
                pageSize = 60;
            }
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            int pageCount = (rows.Count + pageSize - 1) / pageSize;
            List<JObject> page = new List<JObject>();
            for (int i = (pageIndex - 1) * pageSize; i < rows.Count && i < pageIndex * pageSize; i++)
            {
                page.Add(rows[i]);
            }
            call.Data("DataCount", rows.Count);
            call.Data("PageCount", pageCount);
            return page;
        }

        private static void PagedList(ErpCall call, List<JObject> rows)
        {
            call.Data("List", new JArray(Page(call, rows, call.Int("PageSize"), call.Int("PageIndex")).ToArray()));
        }

        /// <summary>
        /// Rows ordered by the client's OrderBy ("Field_a" ascending, "Field_d" descending).
        /// </summary>
        private static void Order(ErpCall call, List<JObject> rows, string defaultOrder)
        {
            string orderBy = call.Str("OrderBy");
            if (string.IsNullOrEmpty(orderBy))
            {
                orderBy = defaultOrder;
            }
            int cut = orderBy.LastIndexOf('_');
            if (cut < 1)
            {
                return;
            }
            string field = orderBy.Substring(0, cut);
            bool desc = orderBy.EndsWith("_d");
            rows.Sort(delegate(JObject a, JObject b)
            {
                JToken x = a.SelectToken(field);
                JToken y = b.SelectToken(field);
                int r = Comparer<object>.Default.Compare(x == null ? null : ((JValue)x).Value, y == null ? null : ((JValue)y).Value);
                return desc ? -r : r;
            });
        }
    }
}
