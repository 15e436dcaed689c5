// Part of the company-server stand-in: companies (site actions), stores, members and invitations,
// roles, settings and computer authorisation (pool actions).
using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    public partial class ErpHandler
    {
        /// <summary>
        /// Permission codes of the fixed roles: a store manager holds the business codes, an agent
        /// manages follow-ups.
        /// </summary>
        private const string StoreManagerPermissions = "B001,B002,B003,B004,B005,B006,B007,B008,B009";
        private const string AgentPermissions = "B008";

        private void RegisterCompany()
        {
            _siteActions["getjoincompanylist"] = GetJoinCompanyList;
            _siteActions["createcompany"] = CreateCompany;
            _siteActions["updatecompanyinfo"] = UpdateCompanyInfo;
            _siteActions["UpdateCompanyIsDelete"] = UpdateCompanyIsDelete;
            _siteActions["updatecreateuser"] = UpdateCreateUser;

            _poolActions["store_getlist"] = StoreGetList;
            _poolActions["store_update"] = StoreUpdate;
            _poolActions["store_delete"] = StoreDelete;
            _poolActions["compconfig_get"] = c => c.Data("Info", c.Company["Config"]);
            _poolActions["compconfig_update"] = CompConfigUpdate;
            _poolActions["CompAuth_Get"] = c => c.Data("Info", FindAuth(c.Company, c.Mac));
            _poolActions["CompAuth_Apply"] = CompAuthApply;
            _poolActions["compauth_getlist"] = c => c.Data("List", ErpData.Table(c.Company, "Auths"));
            _poolActions["compauth_updatestatus"] = CompAuthUpdateStatus;
            _poolActions["userinvite_join"] = UserInviteJoin;
            _poolActions["userinvite_agree"] = c => UserInviteAnswer(c, CompanyUserStatusEnum.Active);
            _poolActions["userinvite_refuse"] = c => UserInviteAnswer(c, CompanyUserStatusEnum.Refuse);
            _poolActions["user_getlist"] = UserGetList;
            _poolActions["user_delete"] = UserDelete;
            _poolActions["userrelation_update"] = UserRelationUpdate;
            _poolActions["Permission_Get"] = c => c.Data("List", ErpData.Table(c.Company, "Roles"));
            _poolActions["Permission_UpdateRole"] = PermissionUpdateRole;
            _poolActions["userconfig_get"] = UserConfigGet;
            _poolActions["UserConfig_Update"] = UserConfigUpdate;

            _permissions["store_update"] = "M01";
            _permissions["store_delete"] = "M01";
            _permissions["Permission_UpdateRole"] = "M02";
            _permissions["compconfig_update"] = "M03";
            _permissions["compauth_getlist"] = "M03";
            _permissions["compauth_updatestatus"] = "M03";
            _permissions["userinvite_join"] = "B001";
            _permissions["user_delete"] = "B001";
            _permissions["userrelation_update"] = "B001";
        }

        #region 公司(网站)

        private void GetJoinCompanyList(ErpCall call)
        {
            int userId = call.Int("UserId") > 0 ? call.Int("UserId") : call.UserId;
            JArray list = new JArray();
            foreach (JObject company in _data.Companies)
            {
                JObject member = FindMember(company, userId);
                if (ErpData.Bool(company["Info"]["IsDelete"]) || member == null)
                {
                    continue;
                }
                int status = ErpData.Int(member["Status"]);
                if (status != (int)CompanyUserStatusEnum.Active && status != (int)CompanyUserStatusEnum.Wait)
                {
                    continue;
                }
                JObject join = new JObject();
                join["CompanyInfo"] = CompanyInfoOf(company);
                join["CompanyUserIndex"] = new JObject(new JProperty("UserId", userId), new JProperty("UserStatus", status));
                list.Add(join);
            }
            call.Data("List", list);
        }

        /// <summary>
        /// The company as the client sees it, with this server as its pool host and the member count.
        /// </summary>
        private JObject CompanyInfoOf(JObject company)
        {
            JObject info = (JObject)company["Info"].DeepClone();
            info["PoolHost"] = _host;
            int count = 0;
            foreach (JObject m in ErpData.Table(company, "Members"))
            {
                if (ErpData.Int(m["Status"]) == (int)CompanyUserStatusEnum.Active)
                {
                    count++;
                }
            }
            info["UserCount"] = count;
            return info;
        }

        /// <summary>
        /// A new company is unpaid (service end 2000-01-01: the free house count applies); a user
        /// creates at most CompanyDefaultValue.DefaultMaxCompanyCount companies.
        /// </summary>
        private void CreateCompany(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject;
            string name = req == null ? null : ErpData.Str(req["DisplayName"]);
            JObject user = _data.FindUser(call.UserId);
            if (user == null || string.IsNullOrEmpty(name) || name.Length < 3 || name.Length > 20)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            int created = 0;
            foreach (JObject c in _data.Companies)
            {
                if (ErpData.Int(c["Info"]["CreateUserId"]) == call.UserId && !ErpData.Bool(c["Info"]["IsDelete"]))
                {
                    created++;
                }
            }
            if (created >= CompanyDefaultValue.DefaultMaxCompanyCount)
            {
                call.Code(ErpCodeEnum.ReachLimit);
                return;
            }
            int companyId = ErpData.NextId(_data.Root, "Company");
            DateTime now = DateTime.Now;
            JObject info = new JObject();
            info["CompanyId"] = companyId;
            info["CreateUserId"] = call.UserId;
            info["PoolId"] = 1;
            info["DisplayName"] = name;
            info["City"] = ErpData.Str(req["City"]);
            info["MaxUserCount"] = CompanyDefaultValue.DefaultMaxUserCount;
            info["CreateTime"] = now;
            info["LastLoginTime"] = now;
            info["IsDelete"] = false;
            info["MaxHouseCount"] = CompanyDefaultValue.FreeHouseCount;
            info["ServiceEndTime"] = new DateTime(2000, 1, 1);

            JObject company = new JObject();
            company["Info"] = info;
            JObject store = new JObject();
            store["CompanyId"] = companyId;
            store["StoreId"] = ErpData.NextId(company, "Store");
            store["StoreName"] = name;
            store["CreateTime"] = now;
            store["StoreManagerUserId"] = call.UserId;
            ErpData.Table(company, "Stores").Add(store);
            ErpData.Table(company, "Roles").Add(Role(companyId, ManagerRoleId, PermissionRoleName.Manager, string.Empty));
            ErpData.Table(company, "Roles").Add(Role(companyId, StoreManagerRoleId, PermissionRoleName.StoreManager, StoreManagerPermissions));
            ErpData.Table(company, "Roles").Add(Role(companyId, AgentRoleId, PermissionRoleName.Agent, AgentPermissions));
            ErpData.Table(company, "Members").Add(Member(call.UserId, CompanyUserStatusEnum.Active, ErpData.Int(store["StoreId"]), ManagerRoleId));
            JObject config = new JObject();
            config["CompanyId"] = companyId;
            config["PrivateToPublicIntervalDays"] = 3;
            config["LookCustomerMustAddFollow"] = false;
            config["FilteringRepeat"] = false;
            config["RemoveRepeat"] = new JObject();
            config["ForbidIP"] = new JObject(new JProperty("Switch", false), new JProperty("List", new JArray()));
            config["OpenComputerAuthorize"] = false;
            company["Config"] = config;
            _data.Companies.Add(company);
        }

        private static class PermissionRoleName
        {
            public const string Manager = "管理员";
            public const string StoreManager = "店长";
            public const string Agent = "业务员";
        }

        private static JObject Role(int companyId, int roleId, string name, string permissions)
        {
            JObject role = new JObject();
            role["RoleId"] = roleId;
            role["CompanyId"] = companyId;
            role["RoleName"] = name;
            role["Permissions"] = permissions;
            return role;
        }

        private static JObject Member(int userId, CompanyUserStatusEnum status, int storeId, int roleId)
        {
            JObject member = new JObject();
            member["UserId"] = userId;
            member["Status"] = (int)status;
            member["StoreId"] = storeId;
            member["RoleId"] = roleId;
            return member;
        }

        /// <summary>
        /// The creator's company: only the creator changes its name and city.
        /// </summary>
        private JObject CreatorsCompany(ErpCall call, int companyId)
        {
            call.Company = _data.FindCompany(companyId);
            if (call.Company == null || ErpData.Bool(call.Company["Info"]["IsDelete"]))
            {
                call.Code(ErpCodeEnum.Company_UnExists);
                return null;
            }
            if (!IsCreator(call))
            {
                call.Code(ErpCodeEnum.Forbidden);
                return null;
            }
            return call.Company;
        }

        private void UpdateCompanyInfo(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject;
            if (req == null || CreatorsCompany(call, ErpData.Int(req["CompanyId"])) == null)
            {
                if (req == null)
                {
                    call.Code(ErpCodeEnum.BadRequest);
                }
                return;
            }
            string name = ErpData.Str(req["DisplayName"]);
            if (name.Length < 3 || name.Length > 20)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            call.Company["Info"]["DisplayName"] = name;
            call.Company["Info"]["City"] = ErpData.Str(req["City"]);
        }

        /// <summary>
        /// Deleting needs the creator's password, and a company inside a paid period stays.
        /// </summary>
        private void UpdateCompanyIsDelete(ErpCall call)
        {
            if (CreatorsCompany(call, call.Int("CompanyId")) == null)
            {
                return;
            }
            if (ErpData.Str(_data.FindUser(call.UserId)["Password"]) != call.Str("Pwd"))
            {
                call.Code(ErpCodeEnum.PwdError);
                return;
            }
            if (ErpData.Date(call.Company["Info"]["ServiceEndTime"]) > DateTime.Now)
            {
                call.Code(ErpCodeEnum.Company_InVipTime);
                return;
            }
            call.Company["Info"]["IsDelete"] = true;
        }

        private void UpdateCreateUser(ErpCall call)
        {
            if (CreatorsCompany(call, call.Int("CompanyId")) == null)
            {
                return;
            }
            if (ErpData.Str(_data.FindUser(call.UserId)["Password"]) != call.Str("Pwd"))
            {
                call.Code(ErpCodeEnum.PwdError);
                return;
            }
            JObject member = FindMember(call.Company, call.Int("NewCreateUserId"));
            if (call.Int("OldCreateUserId") != call.UserId || member == null || ErpData.Int(member["Status"]) != (int)CompanyUserStatusEnum.Active)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            call.Company["Info"]["CreateUserId"] = call.Int("NewCreateUserId");
            member["RoleId"] = ManagerRoleId;
        }

        #endregion

        #region 门店

        private void StoreGetList(ErpCall call)
        {
            JArray list = new JArray();
            foreach (JObject store in ErpData.Table(call.Company, "Stores"))
            {
                JObject item = (JObject)store.DeepClone();
                int storeId = ErpData.Int(store["StoreId"]);
                int users = 0;
                foreach (JObject m in ErpData.Table(call.Company, "Members"))
                {
                    if (ErpData.Int(m["StoreId"]) == storeId && ErpData.Int(m["Status"]) == (int)CompanyUserStatusEnum.Active)
                    {
                        users++;
                    }
                }
                int houses = 0;
                foreach (JObject h in ErpData.Table(call.Company, "Houses"))
                {
                    if (ErpData.Int(h["StoreId"]) == storeId)
                    {
                        houses++;
                    }
                }
                item["UserCount"] = users;
                item["HouseDataCount"] = houses;
                list.Add(item);
            }
            call.Data("List", list);
        }

        private void StoreUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || string.IsNullOrEmpty(ErpData.Str(info["StoreName"])))
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            JArray stores = ErpData.Table(call.Company, "Stores");
            int storeId = ErpData.Int(info["StoreId"]);
            JObject store = storeId > 0 ? ErpData.Find(stores, "StoreId", storeId) : null;
            int managerId = ErpData.Int(info["StoreManagerUserId"]);
            if (storeId > 0 && store == null)
            {
                call.Code(ErpCodeEnum.UnExists);
                return;
            }
            if (managerId > 0)
            {
                JObject manager = FindMember(call.Company, managerId);
                if (manager == null || ErpData.Int(manager["StoreId"]) != storeId)
                {
                    call.Code(ErpCodeEnum.Stroe_IsNotStoreUser);
                    return;
                }
            }
            if (store == null)
            {
                store = new JObject();
                store["CompanyId"] = call.CompanyId;
                store["StoreId"] = ErpData.NextId(call.Company, "Store");
                store["CreateTime"] = DateTime.Now;
                stores.Add(store);
            }
            store["StoreName"] = info["StoreName"];
            store["Wymc"] = info["Wymc"];
            store["CommName"] = info["CommName"];
            store["Address"] = info["Address"];
            store["StoreManagerUserId"] = managerId;
            call.Data("Info", store);
        }

        /// <summary>
        /// The first (default) store stays; a store is emptied of staff and houses before it goes.
        /// </summary>
        private void StoreDelete(ErpCall call)
        {
            JArray stores = ErpData.Table(call.Company, "Stores");
            int storeId = call.Int("StoreId");
            JObject store = ErpData.Find(stores, "StoreId", storeId);
            if (store == null)
            {
                call.Code(ErpCodeEnum.UnExists);
                return;
            }
            if (stores.Count < 2)
            {
                call.Code(ErpCodeEnum.Stroe_Delete_LeastOneStroe);
                return;
            }
            if (storeId == ErpData.Int(stores[0]["StoreId"]))
            {
                call.Code(ErpCodeEnum.Stroe_Delete_CannotDelSysDefStore);
                return;
            }
            foreach (JObject m in ErpData.Table(call.Company, "Members"))
            {
                if (ErpData.Int(m["StoreId"]) == storeId && ErpData.Int(m["Status"]) != (int)CompanyUserStatusEnum.Refuse)
                {
                    call.Code(ErpCodeEnum.Stroe_Delete_MustClearUser);
                    return;
                }
            }
            foreach (JObject h in ErpData.Table(call.Company, "Houses"))
            {
                if (ErpData.Int(h["StoreId"]) == storeId)
                {
                    call.Code(ErpCodeEnum.Stroe_Delete_MustClearHouseData);
                    return;
                }
            }
            store.Remove();
        }

        #endregion

        #region 设置与电脑授权

        private void CompConfigUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            JObject config = (JObject)info.DeepClone();
            config["CompanyId"] = call.CompanyId;
            call.Company["Config"] = config;
        }

        /// <summary>
        /// A computer applies once; a refused one applies again and waits for review.
        /// </summary>
        private void CompAuthApply(ErpCall call)
        {
            JObject auth = FindAuth(call.Company, call.Mac);
            if (auth == null)
            {
                auth = new JObject();
                auth["CompanyId"] = call.CompanyId;
                auth["ClientType"] = ErpData.Int(call.Req["CT"]);
                auth["ComputerNO"] = ErpData.NextId(call.Company, "Computer");
                auth["MAC"] = call.Mac;
                auth["AddTime"] = DateTime.Now;
                ErpData.Table(call.Company, "Auths").Add(auth);
            }
            if (ErpData.Int(auth["Status"]) != (int)Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorizeStatusEnum.Pass)
            {
                auth["Status"] = (int)Evsaria.House.Erp.Common.Entity.Company.ComputerAuthorizeStatusEnum.WaitReview;
            }
            call.Data("Info", auth);
        }

        private void CompAuthUpdateStatus(ErpCall call)
        {
            JObject auth = FindAuth(call.Company, call.Str("UpdateMac"));
            if (auth == null)
            {
                call.Code(ErpCodeEnum.UnExists);
                return;
            }
            auth["Status"] = call.Int("Status");
        }

        #endregion

        #region 员工

        /// <summary>
        /// Invites a known user (by mobile number) into a store; the user answers from the store
        /// list. The company holds at most MaxUserCount members.
        /// </summary>
        private void UserInviteJoin(ErpCall call)
        {
            JObject user = _data.FindUserByMobile(call.Str("InviteeMobileNO"));
            if (user == null)
            {
                call.Code(ErpCodeEnum.User_Invite_UnExistsMobileNO);
                return;
            }
            int storeId = call.Int("StoreId");
            if (ErpData.Find(ErpData.Table(call.Company, "Stores"), "StoreId", storeId) == null)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            JObject member = FindMember(call.Company, ErpData.Int(user["UserId"]));
            if (member != null && ErpData.Int(member["Status"]) == (int)CompanyUserStatusEnum.Active)
            {
                call.Code(ErpCodeEnum.Exists);
                return;
            }
            int count = 0;
            foreach (JObject m in ErpData.Table(call.Company, "Members"))
            {
                int status = ErpData.Int(m["Status"]);
                if (status == (int)CompanyUserStatusEnum.Active || status == (int)CompanyUserStatusEnum.Wait)
                {
                    count++;
                }
            }
            if (member == null && count >= ErpData.Int(call.Company["Info"]["MaxUserCount"]))
            {
                call.Code(ErpCodeEnum.ReachLimit);
                return;
            }
            if (member == null)
            {
                member = Member(ErpData.Int(user["UserId"]), CompanyUserStatusEnum.Wait, storeId, AgentRoleId);
                ErpData.Table(call.Company, "Members").Add(member);
            }
            member["Status"] = (int)CompanyUserStatusEnum.Wait;
            member["StoreId"] = storeId;
        }

        /// <summary>
        /// The invited user answers for himself only.
        /// </summary>
        private void UserInviteAnswer(ErpCall call, CompanyUserStatusEnum status)
        {
            if (call.Int("UserId") != call.UserId || ErpData.Int(call.Member["Status"]) != (int)CompanyUserStatusEnum.Wait)
            {
                call.Code(ErpCodeEnum.User_Invite_UnExistsInvite);
                return;
            }
            call.Member["Status"] = (int)status;
        }

        private void UserGetList(ErpCall call)
        {
            JArray list = new JArray();
            foreach (JObject m in ErpData.Table(call.Company, "Members"))
            {
                int userId = ErpData.Int(m["UserId"]);
                JObject user = _data.FindUser(userId);
                JObject info = new JObject();
                info["UserId"] = userId;
                info["UserName"] = user == null ? string.Empty : user["UserName"];
                info["DisplayName"] = user == null ? string.Empty : user["DisplayName"];
                info["MobileNO"] = user == null ? string.Empty : user["MobileNO"];
                JObject item = new JObject();
                item["UserInfo"] = info;
                item["CompanyUserIndex"] = new JObject(new JProperty("UserId", userId), new JProperty("UserStatus", m["Status"]));
                item["UserRelation"] = new JObject(new JProperty("UserId", userId), new JProperty("StoreId", m["StoreId"]), new JProperty("RoleId", m["RoleId"]));
                list.Add(item);
            }
            call.Data("List", list);
        }

        /// <summary>
        /// The creator can't be removed; removed members leave (status Quit).
        /// </summary>
        private void UserDelete(ErpCall call)
        {
            List<int> ids = call.IntList("List");
            if (ids.Contains(ErpData.Int(call.Company["Info"]["CreateUserId"])))
            {
                call.Code(ErpCodeEnum.User_Delete_CannotDeleteManager);
                return;
            }
            foreach (int id in ids)
            {
                JObject m = FindMember(call.Company, id);
                if (m != null)
                {
                    m["Status"] = (int)CompanyUserStatusEnum.Quit;
                }
            }
        }

        private void UserRelationUpdate(ErpCall call)
        {
            List<int> ids = call.IntList("List");
            bool byStore = call.Int("UpdateType") == 0;
            if (byStore && ErpData.Find(ErpData.Table(call.Company, "Stores"), "StoreId", call.Int("StoreId")) == null
                || !byStore && ErpData.Find(ErpData.Table(call.Company, "Roles"), "RoleId", call.Int("RoleId")) == null)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            if (!byStore && ids.Contains(ErpData.Int(call.Company["Info"]["CreateUserId"])))
            {
                call.Code(ErpCodeEnum.User_Delete_CannotDeleteManager);
                return;
            }
            foreach (int id in ids)
            {
                JObject m = FindMember(call.Company, id);
                if (m == null)
                {
                    continue;
                }
                if (byStore)
                {
                    m["StoreId"] = call.Int("StoreId");
                }
                else
                {
                    m["RoleId"] = call.Int("RoleId");
                }
            }
        }

        /// <summary>
        /// Roles keep their ids and names; only their permission lists change. The manager role
        /// keeps every permission.
        /// </summary>
        private void PermissionUpdateRole(ErpCall call)
        {
            JArray list = call.Req["List"] as JArray;
            if (list == null)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            foreach (JObject item in list)
            {
                JObject role = ErpData.Find(ErpData.Table(call.Company, "Roles"), "RoleId", ErpData.Int(item["RoleId"]));
                if (role != null && ErpData.Int(role["RoleId"]) != ManagerRoleId)
                {
                    role["Permissions"] = ErpData.Str(item["Permissions"]);
                }
            }
        }

        /// <summary>
        /// The house list columns a user has not set yet are all shown.
        /// </summary>
        private static readonly string[] HouseListColumns = { "Col_HouseId", "Col_HouseDataType", "Col_FollowUp", "Col_PubPrivStatus", "Col_HouseLevel",
            "Col_IsHaveKey", "Col_IsMorePic", "Col_RootType", "Col_AreaName", "Col_BuildArea", "Col_HouseType", "Col_FitmentType", "Col_Price",
            "Col_UnitPrice", "Col_Floor", "Col_Building", "Col_HouseCreateDate", "Col_HouseUpdateDate", "Col_Store", "Col_AgentUserId",
            "Col_HouseStatus", "Col_WeidianStatus" };

        private void UserConfigGet(ErpCall call)
        {
            JObject config = ErpData.Find(ErpData.Table(call.Company, "UserConfigs"), "UserId", call.UserId);
            if (config == null)
            {
                config = new JObject(new JProperty("CompanyId", call.CompanyId), new JProperty("UserId", call.UserId));
                JObject columns = new JObject();
                foreach (string column in HouseListColumns)
                {
                    columns[column] = true;
                }
                config["ColumnDic"] = columns;
            }
            call.Data("Info", config);
        }

        private void UserConfigUpdate(ErpCall call)
        {
            JObject config = call.Req["Config"] as JObject;
            if (config == null || call.Int("UserId") != call.UserId)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            JArray table = ErpData.Table(call.Company, "UserConfigs");
            JObject old = ErpData.Find(table, "UserId", call.UserId);
            if (old != null)
            {
                old.Remove();
            }
            config = (JObject)config.DeepClone();
            config["CompanyId"] = call.CompanyId;
            config["UserId"] = call.UserId;
            table.Add(config);
        }

        #endregion
    }
}
