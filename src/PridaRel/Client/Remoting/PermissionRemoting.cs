/*
 * Reads and replaces a company's permission roles through ErpService.PostPool, using the
 * JoinCompanyInfo passed in to pick the target; neither method keeps state.
 */
using System.Collections.Generic;
using PridaRel;
using Evsaria.House.Erp.Common;
using ErpRemotingPost = Evsaria.House.Erp.ErpService;

namespace PridaRel.Client.Remoting
{
    public class PermissionRemoting
    {
        /// <summary>
        /// 获得
        /// </summary>
        public static List<Evsaria.House.Erp.Common.PermissionRole> Permission_Get(Evsaria.House.Erp.Common.JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "Permission_Get", args);
            var result = respArgs.GetData<List<Evsaria.House.Erp.Common.PermissionRole>>("List");
            // A missing list becomes an empty one, so callers can loop over the result without a
            // null check.
            if (result == null)
            {
                result = new List<Evsaria.House.Erp.Common.PermissionRole>();
            }
            return result;
        }

        /// <summary>
        /// 更新角色
        /// </summary>
        public static ErpCodeEnum Permission_UpdateRole(Evsaria.House.Erp.Common.JoinCompanyInfo joinCompanyInfo, List<Evsaria.House.Erp.Common.PermissionRole> list)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // The whole role list is sent in one request under "List"; the method returns the
            // result code and reads no payload.
            args.Set("List", list);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "Permission_UpdateRole", args);
            var result = respArgs.GetResultCode();
            return result;
        }
    }
}
