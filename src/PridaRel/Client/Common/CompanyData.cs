/*
 * Holds one company's data on the client: stores, users keyed by user id, roles, configuration and
 * display column names. It answers lookups against that data. The ReLoad and Load methods fetch
 * each part from remote services using JoinCompanyInfo, so that field must be set before any load.
 * The lookups read only what was last loaded. Permission checks use a company-creator bypass first
 * and fall back to the user's role. User and store lookups fall back to a placeholder name or to
 * store 1 when an id is unknown.
 */
using System;
using System.Collections.Generic;

using Evsaria.House.Erp.Common;
using PridaRel.Entity;
using PridaRel.Entity.Company;
using PridaRel.Entity.User;
using PridaRel.Entity.Permission;
using Evsaria.House.Erp.Common.Entity.Task;
using PridaRel.Client.Remoting;
using PridaRel.Entity.Attend;
using PridaRel.Entity.Jump;
using Evsaria.House.Erp.Ui.Todo;
using Evsaria.House.Erp;

namespace PridaRel.Client.Common
{
    /// <summary>
    /// 公司全局变量
    /// </summary>
    public class CompanyData
    {
        /// <summary>
        /// 当前公司所有信息
        /// </summary>
        public JoinCompanyInfo JoinCompanyInfo;

        /// <summary>
        /// 权限角色列表
        /// </summary>
        public List<PermissionRole> PermissionRoleList;

        /// <summary>
        /// 系统权限列表
        /// </summary>
        public List<SystemPermission> SystemPermissionList;

        /// <summary>
        /// 公司配置信息
        /// </summary>
        public CompanyHouseConfig CompanyHouseConfig;

        /// <summary>
        /// 公司用户信息（全部用户，不包括Invite状态的）
        /// </summary>
        public Dictionary<int, CompanyUserInfo> CompanyUserDic;

        /// <summary>
        /// 门店列表
        /// </summary>
        public List<Evsaria.House.Erp.Common.StoreInfo> StoreList;

        /// <summary>
        /// Filled only by LoadSystemConfig, with a fixed map from column key to header text.
        /// </summary>
        public SystemConfig SystemConfig;

        /// <summary>
        /// 公司用户级别预设信息
        /// </summary>
        public CompanyUserConfig CompanyUserConfig;

        /// <summary>
        /// 用户跳转信息
        /// </summary>
        public JumpInfo JumpInfo = JumpInfo.Crate();

        /// <summary>
        /// 提醒数量归集
        /// </summary>
        public TodoCountCollection CountCollection = new TodoCountCollection();

        /// <summary>
        /// 已加入的公司列表
        /// </summary>
        public static List<JoinCompanyInfo> JoinCompanyList = null;

        /// <summary>
        /// 获取一个用户权限角色
        /// </summary>
        /// <param name="userId"></param>
        public PermissionRole GetUserPermissionRole(int userId)
        {
            // Finds the user's relation, then returns the first role in PermissionRoleList whose
            // RoleId matches. The result is null when no loaded role has that id.
            PermissionRole prole = null;
            CompanyUserRelation cur = GetCompanyUserRelation(userId);
            foreach (PermissionRole p in PermissionRoleList)
            {
                if (p.RoleId == cur.RoleId)
                {
                    prole = p;
                    break;
                }
            }
            return prole;
        }

        /// <summary>
        /// 获取当前用户权限角色
        /// </summary>
        public PermissionRole CurrentUserRole
        {
            get
            {
                // Takes the user id from JoinCompanyInfo.CompanyUserIndex, not from
                // HouseClient.HouseGlobal.CurrentUser, which the properties below use.
                return GetUserPermissionRole(JoinCompanyInfo.CompanyUserIndex.UserId);
            }
        }

        /// <summary>
        /// 管理员信息
        /// </summary>
        public CompanyUserInfo CurrManager
        {
            get
            {
                // Looks for the company creator among active users only. The result is null when
                // the creator is inactive or not loaded. The dictionary is keyed by user id, so at
                // most one entry can match.
                CompanyUserInfo sManager = null;
                var list = GetActiveCompanyUserInfoList();
                foreach (var item in list)
                {
                    if (item.UserInfo.UserId == JoinCompanyInfo.CompanyInfo.CreateUserId)
                    {
                        sManager = item;
                    }
                }
                
                return sManager;
            }
        }

        /// <summary>
        /// 当前用户是否是公司的管理员
        /// </summary>
        public bool CurrentUserIsManager
        {
            get
            {
                // Manager here means the creator of the company, not a holder of the manager role.
                return JoinCompanyInfo.CompanyInfo.CreateUserId==HouseClient.HouseGlobal.CurrentUser.UserId;
            }
        }

        public bool HavePermission(SystemPermissionEnum systemPermissionEnum)
        {
            // The company creator gets every permission. Everyone else is judged by the permission
            // codes of their role.
            bool ret = false;
            if (CurrentUserIsManager)
            {
                ret = true;
            }
            else
            {
                var p = SystemPermission.GetSystemPermission(systemPermissionEnum);
                // The permission is resolved to its record, and its enum value is then passed on
                // to ContainsPermissions, which resolves it again.
                ret = CurrentUserRole.ContainsPermissions(p.SystemPermissionEnum);
            }
            return ret;
        }

        /// <summary>
        /// 获取显示信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string FormatAgentDisplayName(int userId)
        {
            // Uses "已删除" as the fallback name.
            return FormatAgentDisplayName(userId, "已删除");
        }

        public string FormatAgentDisplayName(int userId,string defautlHasDelelteName)
        {
            // The fallback is returned for any id missing from CompanyUserDic, which holds only
            // what the last user load returned.
            string ret = defautlHasDelelteName;
            CompanyUserInfo itm = null;
            if (CompanyUserDic.TryGetValue(userId, out itm))
            {
                ret = itm.UserInfo.DisplayName;
            }
            return ret;
        }

        #region 公司数据-存在差异--重新加载

        /// <summary>
        /// 重新装载公司室过率数据
        /// </summary>
        public void ReLoadDataFromServer()
        {
            // The order follows data dependencies: each loader reads JoinCompanyInfo, so
            // ReLoadJoinCompanyInfo should run first if the company record itself changed.
            LoadStoreUnSafe();
            LoadCompanyUserUnSafe();
            LoadCompanyHouseConfigUnSafe();

            LoadPermissionRole();
            LoadSystemConfig();
            LoadUserColumnList();

            LoadAttendClockInRecord();
        }

        /// <summary>
        /// 获取公司列表
        /// </summary>
        public static void InitJoinCompanyList()
        {
            // After this call JoinCompanyList is never null. If the remote call throws, the list
            // is empty and the error is logged.
            try
            {
                JoinCompanyList = CompanyRemoting.GetJoinCompanyList();
            }
            catch (Exception ex)
            {
                JoinCompanyList = new List<JoinCompanyInfo>();
                ErpLogManager.Error("获取门店列表失败", ex);
            }
        }

        /// <summary>
        /// 重新装载join companyinfo
        /// </summary>
        public void ReLoadJoinCompanyInfo()
        {
            // Matches against the company of the global CompanyClientGlobal.CompanyData instance,
            // not this one. If no entry matches, JoinCompanyInfo stays unchanged.
            InitJoinCompanyList();
            foreach (var item in JoinCompanyList)
            {
                //当前公司的信息
                if (item.CompanyInfo.CompanyId == CompanyClientGlobal.CompanyData.JoinCompanyInfo.CompanyInfo.CompanyId)
                {
                    this.JoinCompanyInfo = item;
                }
            }
        }

        public void LoadStoreUnSafe()
        {
            // Replaces the whole store list. Later calls to GetStoreInfo see only the new list.
            StoreList = ErpService.Store_GetList(JoinCompanyInfo, true);
        }

        public void LoadCompanyUserUnSafe()
        {
            var list = ErpService.User_GetList(JoinCompanyInfo, true);
            CompanyUserDic = new Dictionary<int, CompanyUserInfo>();
            foreach (var item in list)
            {
                // Assigning through the indexer means a duplicate user id keeps the last entry
                // instead of throwing.
                CompanyUserDic[item.UserInfo.UserId] = item;
            }
        }

        public void LoadCompanyHouseConfigUnSafe()
        {
            CompanyHouseConfig = PridaRel.Client.Remoting.CompanyRemoting.CompConfig_Get(JoinCompanyInfo);
        }

        /// <summary>
        /// 装载权限角色
        /// </summary>
        public void LoadPermissionRole()
        {
            // Both lists are replaced together. SystemPermissionList points at the static
            // SystemPermission.List rather than at server data.
            PermissionRoleList = PridaRel.Client.Remoting.PermissionRemoting.Permission_Get(JoinCompanyInfo);
            SystemPermissionList = SystemPermission.List;
        }

        public void LoadSystemConfig()
        {
            // A new map is built on each call, so repeated calls do not hit duplicate-key errors
            // from Add.
            SystemConfig = new SystemConfig();

            SystemConfig.SystemColumnList = new Dictionary<string, string>();
            SystemConfig.SystemColumnList.Add("Col_HouseId", "编号");
            SystemConfig.SystemColumnList.Add("Col_HouseDataType", "类型");
            SystemConfig.SystemColumnList.Add("Col_FollowUp", "跟进");
            SystemConfig.SystemColumnList.Add("Col_PubPrivStatus", "盘");
            SystemConfig.SystemColumnList.Add("Col_HouseLevel", "级");
            SystemConfig.SystemColumnList.Add("Col_IsHaveKey", "匙");
            SystemConfig.SystemColumnList.Add("Col_IsMorePic", "图");
            SystemConfig.SystemColumnList.Add("Col_RootType", "用途");
            SystemConfig.SystemColumnList.Add("Col_AreaName", "小区");
            SystemConfig.SystemColumnList.Add("Col_BuildArea", "面积");
            SystemConfig.SystemColumnList.Add("Col_HouseType", "房型");
            SystemConfig.SystemColumnList.Add("Col_FitmentType", "装修");
            SystemConfig.SystemColumnList.Add("Col_Price", "售价");
            SystemConfig.SystemColumnList.Add("Col_UnitPrice", "单价");
            SystemConfig.SystemColumnList.Add("Col_Floor", "楼层");
            SystemConfig.SystemColumnList.Add("Col_Building", "门牌");
            SystemConfig.SystemColumnList.Add("Col_HouseCreateDate", "登记时间");
            SystemConfig.SystemColumnList.Add("Col_HouseUpdateDate", "修改时间");
            SystemConfig.SystemColumnList.Add("Col_Store", "所属门店");
            SystemConfig.SystemColumnList.Add("Col_AgentUserId", "业务员 ");
            SystemConfig.SystemColumnList.Add("Col_HouseStatus", "状态");
            SystemConfig.SystemColumnList.Add("Col_WeidianStatus", "微店");
        }

        /// <summary>
        /// 装载用户显示列表
        /// </summary>
        public void LoadUserColumnList()
        {
            // Replaces the per-user column configuration with what the service returns for this
            // company.
            CompanyUserConfig = ErpService.UserConfig_Get(JoinCompanyInfo);
        }

        /// <summary>
        /// 可能是由于公司门店或者员工修改以后，进行刷新一次
        /// </summary>
        public void LoadAttendClockInRecord()
        {
         
        }

        /// <summary>
        /// 得到当前用户信息
        /// </summary>
        public CompanyUserInfo CurrentCompanyUserInfo
        {
            get
            {
                // Uses the global current user. Returns null when that user is not in
                // CompanyUserDic.
                return GetCompanyUserInfo(HouseClient.HouseGlobal.CurrentUser.UserId);
            }
        }

        public CompanyUserInfo GetCompanyUserInfo(int userId)
        {
            CompanyUserInfo ret = null;
            // When the id is missing, TryGetValue leaves ret null, and that null is what the
            // caller receives.
            this.CompanyUserDic.TryGetValue(userId, out ret);
            return ret;
        }

        /// <summary>
        /// 得到当前激活的用户信息
        /// </summary>
        public List<CompanyUserInfo> GetActiveCompanyUserInfoList()
        {
            // Keeps only users whose status is Active. The result is a fresh list in dictionary
            // enumeration order, so callers may change it freely.
            List<CompanyUserInfo> info = new List<CompanyUserInfo>();
            foreach (var item in CompanyUserDic)
            {
                if (item.Value.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.Active)
                {
                    info.Add(item.Value);
                }
            }
            return info;
        }

        /// <summary>
        /// 得到当前门店的用户信息
        /// </summary>
        public List<CompanyUserInfo> GetActiveCompanyUserInfoListByStoreId(int storeId)
        {
            // Applies the active filter first, then keeps users whose relation points at storeId.
            List<CompanyUserInfo> info = new List<CompanyUserInfo>();
            var all= GetActiveCompanyUserInfoList();
            foreach (var item in all)
            {
                if (item.UserRelation.StoreId == storeId)
                {
                    info.Add(item);
                }
            }
            return info;
        }

        /// <summary>
        /// 装载一个显示名
        /// </summary>
        /// <param name="userId"></param>
        public string GetCompanyUserDiaplayName(int userId)
        {
            // Same result as FormatAgentDisplayName(userId): the display name, or "已删除" when the
            // id is not loaded.
            string ret = string.Empty;
            CompanyUserInfo info = null;
            if (CompanyUserDic.TryGetValue(userId, out info))
            {
                ret = info.UserInfo.DisplayName;
            }
            else
            {
                ret = "已删除";
            }
            return ret;
        }

        public CompanyUserRelation GetCompanyUserRelation(int userId)
        {
            // Returns null for an unknown user id. Callers such as GetOwnStoreInfo rely on that
            // null to choose a fallback store.
            if (CompanyUserDic.ContainsKey(userId))
            {
                CompanyUserInfo info = CompanyUserDic[userId];
                return info.UserRelation;
            }

            return null;
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public StoreInfo GetStoreInfo(int storeId)
        {
            // Store id 0 is treated as store 1. For example, GetStoreInfo(0) scans for StoreId 1.
            // If no store matches, the result is null.
            if (storeId == 0) storeId = 1;
            StoreInfo ret = null;
            foreach (var itm in StoreList)
            {
                if (itm.StoreId == storeId)
                {
                    ret = itm;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public StoreInfo GetOwnStoreInfo(int userId)
        {
            // A user with no loaded relation is placed in store 1. Otherwise the relation's
            // StoreId is used, and GetStoreInfo still maps 0 to 1.
            StoreInfo ret = null;
            CompanyUserRelation itm = GetCompanyUserRelation(userId);
            if (itm == null)
            {
                ret = GetStoreInfo(1);
            }
            else
            {
                ret = GetStoreInfo(itm.StoreId);
            }
            return ret;
        }

        /// <summary>
        /// 得到店长信息
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="sManager"></param>
        /// <returns></returns>
        public bool TryGetStoreManager(int storeId, out CompanyUserInfo sManager)
        {
            // Returns the first active user in enumeration order whose relation has this store and
            // the built-in store-manager role id 1. Other store managers are ignored.
            sManager = null;
            var list = GetActiveCompanyUserInfoList();
            foreach (var itm in list)
            {
                if(itm.UserRelation.StoreId==storeId && itm.UserRelation.RoleId==PermissionRole.SystemStoreManagerRoleId)
                {
                    sManager=itm;
                    break;
                }
            }
            return sManager != null;
        }

        public string GetOwnStoreName(int userId)
        {
            string ret = string.Empty;
            CompanyUserRelation itm = GetCompanyUserRelation(userId);

            // Goes through GetOwnStoreInfo, so unknown users and store 0 both resolve to store 1's
            // name.
            var store = GetOwnStoreInfo(userId);
            ret = store.StoreName;

            return ret;
        }

        #endregion
    }
}
