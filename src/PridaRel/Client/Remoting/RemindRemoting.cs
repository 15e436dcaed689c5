/*
 * Client wrappers for reminder operations. Each method copies its arguments into an ErpReqArgsV3
 * under fixed key names and posts it through ErpRemotingPost.PostPool, passing the operation name
 * as a string. It then reads either the result code or a named data item from the response. Key
 * and operation names must match what the service expects; a mismatch silently yields defaults.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Evsaria.House.Erp.Common;
using PridaRel.Entity.Remind;
using Evsaria.House.Erp.Common.Entity.Remind;
using System.Data.SqlClient;
using ErpRemotingPost = Evsaria.House.Erp.ErpService;

namespace PridaRel.Client.Remoting
{
    /// <summary>
    /// Stateless; every member is static and makes one PostPool call per invocation.
    /// </summary>
    public class RemindRemoting
    {

        public static ErpCodeEnum Remind_Info_Delete(JoinCompanyInfo joinCompanyInfo, List<Int32> remindIdList)
        {
            ErpCodeEnum code = ErpCodeEnum.ServerError;

            ErpReqArgsV3 req = new ErpReqArgsV3();
            req.Set("RemindIdList", remindIdList);

            // Only the result code is returned; the service's view of which ids were deleted is
            // not inspected.
            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Info_Delete", req);
            code = resp.GetResultCode();

            return code;
        }

        public static RemindInfo Remind_Info_Get(JoinCompanyInfo joinCompanyInfo, Int32 remindId)
        {
            ErpReqArgsV3 req = new ErpReqArgsV3();
            req.Set("RemindId", remindId);

            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Info_Get", req);
            // Returns whatever GetData yields for "Info"; no result-code check is made first.
            RemindInfo info = resp.GetData<RemindInfo>("Info");

            return info;
        }

        public static ErpPageListResp Remind_Info_GetList(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            // The caller-built paging arguments are posted as-is; the response is wrapped in
            // ErpPageListResp for paging access.
            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Info_GetList", req.Args);
            ErpPageListResp listResp = new ErpPageListResp(resp);

            return listResp;
        }

        /// <summary>
        /// 日历获取记录
        /// </summary>
        /// <returns></returns>
        public static List<RemindInfo> Remind_Info_GetList_Calendar(JoinCompanyInfo joinCompanyInfo,
            DateTime beginTime, DateTime endTime)
        {
            ErpCodeEnum code = ErpCodeEnum.ServerError;

            ErpReqArgsV3 req = new ErpReqArgsV3();
            req.Set("BeginTime", beginTime);
            req.Set("EndTime", endTime);

            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Info_GetList_Calendar", req);
            List<RemindInfo> list = resp.GetData<List<RemindInfo>>("List");
            // A missing list becomes an empty one, so callers can iterate without a null check.
            if (list == null)
            {
                list = new List<RemindInfo>();
            }

            return list;
        }

        public static ErpCodeEnum Remind_Info_Update(JoinCompanyInfo joinCompanyInfo,
            ref RemindInfo info)
        {
            ErpCodeEnum code = ErpCodeEnum.ServerError;

            ErpReqArgsV3 req = new ErpReqArgsV3();
            req.Set("Info", info);

            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Info_Update", req);
            code = resp.GetResultCode();
            // info is replaced by the response's Info whatever the code is, so the caller's object
            // is overwritten even on failure.
            info = resp.GetData<RemindInfo>("Info");

            return code;
        }

        public static ErpCodeEnum Remind_Record_Confirm(JoinCompanyInfo joinCompanyInfo,
            Int32 remindId, Int32 recordId,
            RemindConfirmStateEnum confirmState)
        {
            // Confirms with a delay of 0 minutes.
            return Remind_Record_Confirm(
                joinCompanyInfo, remindId, recordId, confirmState, 0);
        }

        public static ErpCodeEnum Remind_Record_Confirm(JoinCompanyInfo joinCompanyInfo,
            Int32 remindId, Int32 recordId,
            RemindConfirmStateEnum confirmState, Int32 delayMinute)
        {
            ErpCodeEnum code = ErpCodeEnum.ServerError;

            ErpReqArgsV3 req = new ErpReqArgsV3();
            req.Set("RemindId", remindId);
            req.Set("RecordId", recordId);
            req.Set("ConfirmState", confirmState);
            // DelayMinute is always sent, including 0 from the shorter overload.
            req.Set("DelayMinute", delayMinute);

            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Record_Confirm", req);
            code = resp.GetResultCode();

            return code;
        }

        public static RemindRecord Remind_Record_Get(JoinCompanyInfo joinCompanyInfo,
            Int32 remindId, Int32 recordId)
        {
            ErpReqArgsV3 req = new ErpReqArgsV3();
            req.Set("RemindId", remindId);
            req.Set("RecordId", recordId);

            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_Record_Get", req);
            RemindRecord info = resp.GetData<RemindRecord>("Info");

            return info;
        }

        /// <summary>
        /// 获取未完成的数量
        /// </summary>
        public static ErpCodeEnum Remind_GetTodoCount(JoinCompanyInfo joinCompanyInfo, out int todoCount)
        {
            // Stays 0 unless the call returns OK, so a failed call reads as zero pending items.
            todoCount = 0;
            
            ErpReqArgsV3 req = new ErpReqArgsV3();
            
            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(
                joinCompanyInfo, "Remind_GetTodoCount", req);
            ErpCodeEnum code = resp.GetResultCode();
            if (code == ErpCodeEnum.OK)
            {
                // Read only after an OK result code.
                todoCount = resp.GetData<int>("TodoCount");
            }

            return code;
        }
    }
}
