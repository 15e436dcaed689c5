/*
 * Decides a user's permission role within a company and whether that user may read or change a
 * house or customer record. The read checks build on the matching write-landlord checks. The write
 * checks start from one rule: managers pass; otherwise the record must be in the user's store and
 * be owned by the user, or the role must be store manager. CompanyHouseData_HasWriteLimit widens
 * this rule for unsaved houses and for the 修改房源 permission.
 */
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using PridaRel.Entity.Permission;
using PridaRel.Entity.User;
using PridaRel.Entity.House;
using PridaRel.Entity;
using Evsaria.House.Erp.Common.Entity.Customer;

namespace PridaRel.Entity.Permission
{
    public class PermissionCheck
    {
        public static PermissionRole GetUserPermissionRole(CompanyInfo companyInfo, int userId, List<CompanyUserInfo> companyUserRelationList, List<PermissionRole> permissionRoleList)
        {
            PermissionRole permissionRole = null;

            // The company creator gets a manager role built for the company, without consulting
            // either list.
            if (companyInfo.CreateUserId == userId)   // 公司创始人
            {
                permissionRole = PermissionRole.CreateManagerRole(companyInfo.CompanyId);
            }
            else
            {
                int roleId = -1;

                foreach (CompanyUserInfo userInfo in companyUserRelationList)
                {
                    // Only Active relations count, and the first active relation with this UserId
                    // wins. Inactive or unknown users fall through with roleId -1.
                    if (userInfo.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.Active)
                    {
                        if (userInfo.UserRelation.UserId == userId)
                        {
                            roleId = userInfo.UserRelation.RoleId;
                            break;
                        }
                    }
                }

                // A user with no active relation is treated as holding the system agent role. For
                // example, a deactivated user ends up with SystemAgentRoleId.
                if(roleId == -1)
                {
                    roleId = PermissionRole.SystemAgentRoleId;
                }

                foreach (PermissionRole info in permissionRoleList)
                {
                    if (info.RoleId == roleId)
                    {
                        permissionRole = info;
                        break;
                    }
                }
            }

            // For a non-creator, null here means the resolved role id, or the agent fallback, has
            // no entry in permissionRoleList, so callers must handle null.
            return permissionRole;
        }



        #region house hasLimit 方法 

        /// <summary>
        /// 房东信息读取权限
        /// </summary>
        /// <param name="house"></param>
        /// <param name="user"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool CompanyHouseData_HasReadLandlordLimit(CompanyHouseData house, CompanyUserInfo user, PermissionRole role)
        {
            bool res = false;
            // Public houses are readable by everyone. For private ones, reading landlord details
            // needs the same rights as writing them.
            if (house.PubPrivStatus == PubPrivStatusEnum.Public)
            {
                res = true;
            }
            else
            {
                if (CompanyHouseData_HasWriteLandlordLimit(house, user, role))
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// 房东信息写入权限    设置电话状态
        /// </summary>
        /// <param name="house"></param>
        /// <param name="user"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool CompanyHouseData_HasWriteLandlordLimit(CompanyHouseData house, CompanyUserInfo user, PermissionRole role)
        {
            bool res = false;

            // Managers pass regardless of store.
            if (role.IsManager)
            {
                res = true;
            }
            else
            {
                // Outside the user's store the answer is false, even for the house's own user.
                // Inside it, the house's user or a store manager passes. For example, in store 3,
                // user 5 who owns the house gets true, while another agent in store 3 gets false.
                if (house.StoreId == user.UserRelation.StoreId)
                {
                    if (house.HouseData.UserId == user.UserRelation.UserId)
                    {
                        res = true;
                    }
                    else if (role.IsStoreManager)
                    {
                        res = true;
                    }
                }
                else
                {
                    res = false;
                }
            }

            return res;
        }


        /// <summary>
        /// 信息修改权限
        /// </summary>
        /// <param name="house"></param>
        /// <param name="user"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool CompanyHouseData_HasWriteLimit(CompanyHouseData house, CompanyUserInfo user, PermissionRole role)
        {
            bool res = false;

            // A DbId below 1 marks a house that is not yet saved, which any user may fill in.
            if (house.HouseData.DbId < 1)//新增房源
            {
                res = true;
            }
            else
            {
                if (role.IsManager)
                {
                    res = true;
                }
                else
                {
                    if (house.StoreId == user.UserRelation.StoreId)
                    {
                        if (house.HouseData.UserId == user.UserRelation.UserId)
                        {
                            res = true;
                        }
                        else if (role.IsStoreManager)
                        {
                            res = true;
                        }
                        else
                        {
                            // Same-store agents who neither own the house nor manage the store
                            // still pass if their role holds the 修改房源 permission.
                            res = role.ContainsPermissions(SystemPermissionEnum.修改房源);
                        }
                    }
                    else
                    {
                        res = false;
                    }
                }
            }
            return res;
        }


        /// <summary>
        /// 客源信息读取权限
        /// </summary>
        /// <param name="info"></param>
        /// <param name="user"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool Customer_HasReadLandlordLimit(CustomerInfo info, CompanyUserInfo user, PermissionRole role)
        {
            bool res = false;
            // Mirrors the house read check: public customers are readable by all, and private ones
            // need the write-landlord rights.
            if (info.PubPrivStatus == PubPrivStatusEnum.Public)
            {
                res = true;
            }
            else
            {
                if (Customer_HasWriteLandlordLimit(info, user, role))
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// 客源信息写入权限    设置电话状态
        /// </summary>
        /// <param name="info"></param>
        /// <param name="user"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool Customer_HasWriteLandlordLimit(CustomerInfo info, CompanyUserInfo user, PermissionRole role)
        {
            bool res = false;

            if (role.IsManager)
            {
                res = true;
            }
            else
            {
                // Uses the same store and ownership rule as the house version, but ownership
                // compares CustomerInfo.UserId directly.
                if (info.StoreId == user.UserRelation.StoreId)
                {
                    if (info.UserId == user.UserRelation.UserId)
                    {
                        res = true;
                    }
                    else if (role.IsStoreManager)
                    {
                        res = true;
                    }
                }
                else
                {
                    res = false;
                }
            }

            return res;
        }


        #endregion  //hasLimit 方法 

    }
}
