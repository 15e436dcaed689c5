/*
 * Client-side calls for company membership, company settings and per-computer authorization, each
 * packing an ErpReqArgsV3 and reading an ErpRespArgsV3. Two transports are used: the membership
 * and company-edit methods build a URL from Program.WebSiteHost with the operation in the o= query
 * parameter, pass it through CouldHelper.GetRequestUrl, rewrite ischeck=1 to ischeck=0 and call
 * ErpService.Post. The config and authorization methods instead call ErpService.PostPool with a
 * JoinCompanyInfo and an operation name. Results come back either as a typed payload read by key
 * ("List" or "Info") or as an ErpCodeEnum from GetResultCode, and the class holds no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp;
using HouseClient;
using HouseClient.DravoRa;
using ErpRemotingPost = Evsaria.House.Erp.ErpService;
using PridaRel.Entity.Company;
using Evsaria.House.Erp.Common.Entity.Company;

namespace PridaRel.Client.Remoting
{
    public class CompanyRemoting
    {
        /// <summary>
        /// 获得加入的公司
        /// </summary>
        public static List<JoinCompanyInfo> GetJoinCompanyList()
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // Reads HouseGlobal.CurrentUser directly; if CurrentUser is null, the .UserId access
            // throws NullReferenceException.
            args.Set("UserId", HouseClient.HouseGlobal.CurrentUser.UserId);
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=getjoincompanylist", Program.WebSiteHost);
            // Replace changes the URL only when GetRequestUrl's result contains the exact text
            // "ischeck=1"; otherwise the URL is posted as returned.
            url = CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            ErpRespArgsV3 respArgs = ErpRemotingPost.Post(url, args);
            var result = respArgs.GetData<List<JoinCompanyInfo>>("List");
            // A missing list becomes an empty one so callers can iterate without a null check; the
            // other getters in this class return GetData's result unchanged.
            if (result == null)
            {
                result = new List<JoinCompanyInfo>();
            }
            // The list is handed to Program.Debug before it is returned.
            Program.Debug(result);
            return result;
        }

        /// <summary>
        /// 创建公司
        /// </summary>
        public static ErpCodeEnum CreateCompany(string displayName)
        {
            // Only DisplayName is set on the new CompanyInfo; every other field is sent with its
            // default value.
            CompanyInfo info = new CompanyInfo();
            info.DisplayName = displayName;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", info);
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=createcompany", Program.WebSiteHost);
            url = CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            ErpRespArgsV3 respArgs = ErpRemotingPost.Post(url, args);
            // Only the result code is returned; any payload in the response is not read.
            var result = respArgs.GetResultCode();
            return result;
        }

        /// <summary>
        /// 更新公司信息
        /// </summary>
        public static ErpCodeEnum UpdateCompanyInfo(CompanyInfo companyInfo, int userId)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", companyInfo);
            // The user id is sent alongside the Info object under the key "userId", spelled as
            // written.
            args.Set("userId", userId);
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=updatecompanyinfo", Program.WebSiteHost);
            url = CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            ErpRespArgsV3 respArgs = ErpRemotingPost.Post(url, args);
            var result = respArgs.GetResultCode();
            return result;
        }

        /// <summary>
        /// 更新回收站状态
        /// </summary>
        public static ErpCodeEnum UpdateCompanyIsDelete(int companyId, string pwd)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("CompanyId", companyId);
            // The pwd string is posted as given under "Pwd", together with the company id.
            args.Set("Pwd", pwd);
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=UpdateCompanyIsDelete", Program.WebSiteHost);
            url = CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            ErpRespArgsV3 respArgs = ErpRemotingPost.Post(url, args);
            var result = respArgs.GetResultCode();
            return result;
        }

        /// <summary>
        /// 更新公司创建人
        /// </summary>
        public static ErpCodeEnum UpdateCreateUser(int companyId, string pwd, int oldCreateUserId, int newCreateUserId)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("CompanyId", companyId);
            args.Set("Pwd", pwd);
            // Both the old and the new creator ids are sent, along with companyId and pwd, and
            // only the result code comes back.
            args.Set("OldCreateUserId", oldCreateUserId);
            args.Set("NewCreateUserId", newCreateUserId);
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=updatecreateuser", Program.WebSiteHost);
            url = CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            ErpRespArgsV3 respArgs = ErpRemotingPost.Post(url, args);
            var result = respArgs.GetResultCode();
            return result;
        }

        #region 公司配置

        /// <summary>
        /// 获取配置
        /// </summary>
        public static CompanyHouseConfig CompConfig_Get(Evsaria.House.Erp.Common.JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // PostPool takes the JoinCompanyInfo in place of a URL, plus the operation name; the
            // request args are empty, so joinCompanyInfo is the only per-call input.
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "compconfig_get", args);
            // No null check here: the caller receives whatever GetData yields for "Info".
            var result = respArgs.GetData<CompanyHouseConfig>("Info");
            return result;
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        public static ErpCodeEnum CompConfig_Update(CompanyHouseConfig config, JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", config);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "compconfig_update", args);
            var result = respArgs.GetResultCode();
            return result;
        }

        /// <summary>
        /// 配置是否开通考勤
        /// </summary>
        public static ErpCodeEnum CompConfig_UpdateAttend(JoinCompanyInfo joinCompanyInfo, bool openAttend, out CompanyHouseConfig config)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("OpenAttend", openAttend);
            // The code and the config are read from the same response, and config is assigned
            // whatever the code is, so callers should check the returned code before relying on
            // config.
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "CompConfig_UpdateAttend", args);
            var result = respArgs.GetResultCode();
            config = respArgs.GetData<CompanyHouseConfig>("Info");
            return result;
        }

        #endregion

        #region 设备授权

        /// <summary>
        /// 获取自己的授权信息
        /// </summary>
        public static ComputerAuthorize CompAuth_Get(JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "CompAuth_Get", args);
            var result = respArgs.GetData<ComputerAuthorize>("Info");
            return result;
        }

        /// <summary>
        /// 申请授权
        /// </summary>
        public static ComputerAuthorize CompAuth_Apply(JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // This call uses the same empty request as CompAuth_Get and differs only in the
            // operation name; both read the record from "Info".
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "CompAuth_Apply", args);
            var result = respArgs.GetData<ComputerAuthorize>("Info");
            return result;
        }

        /// <summary>
        /// 获取申请列表
        /// </summary>
        public static List<ComputerAuthorize> CompAuth_Getlist(JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "compauth_getlist", args);
            // Returned without a null check, unlike GetJoinCompanyList.
            var result = respArgs.GetData<List<ComputerAuthorize>>("List");
            return result;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        public static bool Compauth_UpdateStatus(JoinCompanyInfo joinCompanyInfo, ComputerAuthorize info)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // Only MAC and Status from info are sent; its other fields are not used here.
            args.Set("UpdateMac", info.MAC);
            args.Set("Status", info.Status);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "compauth_updatestatus", args);
            // Collapses the result code to a bool: true only for ErpCodeEnum.OK, so every other
            // code reads as false.
            return respArgs.GetResultCode() == ErpCodeEnum.OK;
        }

        #endregion
    }
}
