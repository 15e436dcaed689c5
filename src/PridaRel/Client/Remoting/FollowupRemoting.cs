/*
 * Client-side wrappers that send follow-up requests to named server operations through
 * ErpRemotingPost.PostPool and unpack keys from the response. Each method is stateless, and the
 * caller supplies the company connection info.
 */
using System.Collections.Generic;
using Evsaria.House.Erp.Common.Entity;
using ErpRemotingPost = Evsaria.House.Erp.ErpService;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.FollowUp;

namespace PridaRel.Client.Remoting
{
    public class FollowupRemoting
    {
        /// <summary>
        /// 获取房源跟进统计列表
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="args"></param>
        /// <param name="dataCount"></param>
        /// <param name="pageCount"></param>
        /// <param name="list"></param>
        public static void GetErpHouseFollowUp(JoinCompanyInfo joinCompanyInfo, HouseFollowUpSerarchArgs args, out int dataCount, out int pageCount, out List<ErpHouseFollowUp> list)
        {
            // The search arguments travel under the "Info" key. Totals and the page of rows come
            // back under DataCount, PageCount and List.
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("Info", args);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "HouseFollowUp_Get", reqArgs);

            dataCount=respArgs.GetDataBaseType<int>("DataCount");
            pageCount=respArgs.GetDataBaseType<int>("PageCount");
            list= respArgs.GetData<List<ErpHouseFollowUp>>("List");
            // A missing list is replaced by an empty one so callers can iterate without a null
            // check. The counts are passed through as returned.
            if (list==null)
            {
                list = new List<ErpHouseFollowUp>();
            }
        }

        /// <summary>
        /// 添加 客户带看信息
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="reqArgs"></param>
        /// <returns></returns>
        public static ErpCodeEnum FollowUp_Add(JoinCompanyInfo joinCompanyInfo, ErpReqArgsV3 reqArgs)
        {
            // The caller builds reqArgs itself, and only the result code is read back from the
            // response.
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "FollowUp_Add", reqArgs);

            ErpCodeEnum code = respArgs.GetResultCode();

            return code;
        }

        /// <summary>
        /// 查询客户带看记录
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="req"></param>
        /// <returns></returns>
        public static Evsaria.House.Erp.Common.FollowUp_GetList_Resp FollowUp_GetList(JoinCompanyInfo joinCompanyInfo, Evsaria.House.Erp.Common.FollowUp_GetList_Req req)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("Info", req);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "FollowUp_GetList", reqArgs);

            // Unlike GetErpHouseFollowUp, no fallback is applied: whatever GetData yields for
            // "Info" is returned as is.
            FollowUp_GetList_Resp info = respArgs.GetData<FollowUp_GetList_Resp>("Info");

            return info;
        }

        /// <summary>
        /// 按照客源查询带看记录
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static ErpRespArgsV3 FollowUp_GroupByCustomer_GetList(JoinCompanyInfo joinCompanyInfo, int customerId)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("CustomerId", customerId);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "FollowUp_GroupByCustomer_GetList", reqArgs);
            // The raw response goes back to the caller, who reads whatever keys this operation
            // returns.
            return respArgs;
        }
    }
}
