using System.Collections.Generic;
using PridaRel;
using PridaRel.Common;
using PridaRel.Common.Protobuf;

namespace PridaRel.Client.Remoting
{
    public class PermissionRemoting
    {
        /// <summary>
        /// 获得
        /// </summary>
        public static List<PridaRel.Entity.Permission.PermissionRole> Permission_Get(Evsaria.House.Erp.Common.JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "Permission_Get", args);
            var result = respArgs.GetData<List<PridaRel.Entity.Permission.PermissionRole>>("List");
            // A missing "List" in the response becomes an empty list, so callers never get null
            // from here.
            if (result == null)
            {
                result = new List<PridaRel.Entity.Permission.PermissionRole>();
            }
            return result;
        }

        /// <summary>
        /// 更新角色
        /// </summary>
        public static ErpCodeEnum Permission_UpdateRole(Evsaria.House.Erp.Common.JoinCompanyInfo joinCompanyInfo, List<PridaRel.Entity.Permission.PermissionRole> list)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("List", list);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "Permission_UpdateRole", args);
            // Only the result code comes back; callers must fetch again with Permission_Get to see
            // the saved roles.
            var result = respArgs.GetResultCode();
            return result;
        }
    }
}
