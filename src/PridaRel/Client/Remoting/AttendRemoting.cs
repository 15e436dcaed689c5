/*
 * Client-side calls for attendance: clocking in, punch repair, leave, rules, members, monthly
 * statistics and to-do counts. Each method makes one ErpRemotingPost.PostPool round trip and names
 * the remote operation with a string. It sends either an ErpReqArgsV3 bag or the Args of a
 * caller-built ErpPageListReq, then reads values back from the response by key. Write calls take
 * their entity by ref and replace it with the response's "Info". Single-record reads return "Info"
 * without checking the result code, and paged calls wrap the raw response in ErpPageListResp. The
 * class has no fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using ErpRemotingPost = Evsaria.House.Erp.ErpService;
using PridaRel.Client.Common;
using PridaRel.Entity.Company;
using PridaRel.Entity.Attend;
using System.Data;
using Evsaria.House.Erp.Common;

namespace PridaRel.Client.Remoting
{
    public class AttendRemoting
    {
        /// <summary>
        /// 上班打卡
        /// </summary>
        public static ErpCodeEnum Attend_ClockInRecord_ClockIn(JoinCompanyInfo joinCompanyInfo, string shiftId)
        {
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // The argument key "ShiftId" and the operation name string must both match what the
            // server reads.
            args.Set("ShiftId", shiftId);
            // Only the result code is read back; the updated record is not returned, so callers
            // wanting it must fetch it again with Attend_ClockInRecord_Get.
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRecord_ClockIn", args);
            res = resp.GetResultCode();
            return res;
        }

        /// <summary>
        /// 获取考勤打卡记录
        /// </summary>
        public static AttendClockInRecord Attend_ClockInRecord_Get(JoinCompanyInfo joinCompanyInfo, DateTime clockInRecordId)
        {
            // Convenience overload that discards the four per-shift flags and the bool result, so
            // a null return is the only sign that the call failed or found nothing.
            AttendClockInRecord info; bool b_Shift_1_B, b_Shift_1_E, b_Shift_2_B, b_Shift_2_E;
            Attend_ClockInRecord_Get(joinCompanyInfo,clockInRecordId, out info, out b_Shift_1_B, out b_Shift_1_E, out b_Shift_2_B, out b_Shift_2_E);
            return info;
        }

        /// <summary>
        /// 获取考勤打卡记录
        /// </summary>
        public static Boolean Attend_ClockInRecord_Get(JoinCompanyInfo joinCompanyInfo, DateTime clockInRecordId, out AttendClockInRecord info, 
            out Boolean b_Shift_1_B, out Boolean b_Shift_1_E, out Boolean b_Shift_2_B, out Boolean b_Shift_2_E)
        {
            // Out parameters must be assigned on every path, so with a non-OK code the caller sees
            // null info and all four flags false.
            info = null;
            b_Shift_1_B = false;
            b_Shift_1_E = false;
            b_Shift_2_B = false;
            b_Shift_2_E = false;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("ClockInRecordId", clockInRecordId);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRecord_Get", args);
            var result = resp.GetResultCode();
            // The flags are only read when the code is OK; they are fetched with GetDataBaseType,
            // unlike the record, which uses GetData.
            if (result == ErpCodeEnum.OK)
            {
                info = resp.GetData<AttendClockInRecord>("Info");
                b_Shift_1_B = resp.GetDataBaseType<Boolean>("Shift_1_B");
                b_Shift_1_E = resp.GetDataBaseType<Boolean>("Shift_1_E");
                b_Shift_2_B = resp.GetDataBaseType<Boolean>("Shift_2_B");
                b_Shift_2_E = resp.GetDataBaseType<Boolean>("Shift_2_E");
            }
            // True only when "Info" came back non-null, so an OK code with no record still yields
            // false.
            return info != null;
        }

        /// <summary>
        /// 获取打卡记录列表
        /// </summary>
        public static ErpPageListResp Attend_ClockInRecord_GetList(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            // The paging and filter arguments come from req.Args exactly as the caller built them;
            // no keys are added here.
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRecord_GetList", req.Args);
            // The response is wrapped without its result code being checked in this method.
            var result = new ErpPageListResp(resp);
            return result;
        }

        /// <summary>
        /// 补卡申请
        /// </summary>
        public static ErpCodeEnum Attend_ClockInRepair_Apply(JoinCompanyInfo joinCompanyInfo, ref AttendClockInRepair info)
        {
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // The whole entity travels under the key "Info"; the server's copy comes back under
            // the same key.
            args.Set("Info", info);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRepair_Apply", args);
            res = resp.GetResultCode();
            // The caller's variable is overwritten with the response's "Info" whatever the result
            // code, so check the returned code before trusting info.
            info = resp.GetData<AttendClockInRepair>("Info");
            return res;
        }

        /// <summary>
        /// 补卡审批
        /// </summary>
        public static ErpCodeEnum Attend_ClockInRepair_Approval(JoinCompanyInfo joinCompanyInfo, ref AttendClockInRepair info)
        {
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", info);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRepair_Approval", args);
            res = resp.GetResultCode();
            // As with Apply, info is replaced from the response even when the approval is not OK;
            // Apply and Approval differ only in the operation name.
            info = resp.GetData<AttendClockInRepair>("Info");
            return res;
        }

        /// <summary>
        /// 获取补卡记录
        /// </summary>
        public static AttendClockInRepair Attend_ClockInRepair_Get(JoinCompanyInfo joinCompanyInfo, Int32 repairId)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("RepairId", repairId);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRepair_Get", args);
            // No result-code check: whatever GetData yields for "Info" is returned, whether or not
            // the call succeeded.
            AttendClockInRepair info = resp.GetData<AttendClockInRepair>("Info");
            return info;
        }

        /// <summary>
        /// 获取补卡记录
        /// </summary>
        public static ErpPageListResp Attend_ClockInRepair_GetList(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_ClockInRepair_GetList", req.Args);
            // Same paged pattern as the clock-in record list, with the repair operation name.
            var result = new ErpPageListResp(resp);
            return result;
        }

        /// <summary>
        /// 获取考勤规则
        /// </summary>
        public static AttendInfo Attend_Info_Get(JoinCompanyInfo joinCompanyInfo, Int32 attendId)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("AttendId", attendId);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Info_Get", args);
            // Returns the rule stored under "Info" without looking at the result code.
            AttendInfo info = resp.GetData<AttendInfo>("Info");
            return info;
        }

        /// <summary>
        /// 获取考勤规则列表
        /// </summary>
        public static List<AttendInfo> Attend_Info_GetList(JoinCompanyInfo joinCompanyInfo)
        {
            // An empty argument bag is sent; joinCompanyInfo is the only context the request
            // carries.
            ErpReqArgsV3 args = new ErpReqArgsV3();
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Info_GetList", args);
            // The list is read from the key "List", not "Info".
            List<AttendInfo> list = resp.GetData<List<AttendInfo>>("List");
            return list;
        }

        

        /// <summary>
        /// 修改考勤规则
        /// </summary>
        public static ErpCodeEnum Attend_Info_Update(JoinCompanyInfo joinCompanyInfo, ref AttendInfo info)
        {
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", info);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Info_Update", args);
            res = resp.GetResultCode();
            // The rule is replaced from the response even when the update fails, in the same way
            // as the other ref-taking writes.
            info = resp.GetData<AttendInfo>("Info");
            return res;
        }


        /// <summary>
        /// 请假申请
        /// </summary>
        public static ErpCodeEnum Attend_Leave_Apply(JoinCompanyInfo joinCompanyInfo, ref AttendLeave info)
        {
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", info);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Leave_Apply", args);
            res = resp.GetResultCode();
            // Same ref round trip as the repair calls: send "Info", then take back "Info".
            info = resp.GetData<AttendLeave>("Info");
            return res;
        }

        /// <summary>
        /// 请假审批
        /// </summary>
        public static ErpCodeEnum Attend_Leave_Approval(JoinCompanyInfo joinCompanyInfo, ref AttendLeave info)
        {
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", info);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Leave_Approval", args);
            res = resp.GetResultCode();
            // Approval uses the same payload shape as Apply; the server tells them apart by
            // operation name alone.
            info = resp.GetData<AttendLeave>("Info");
            return res;
        }

        /// <summary>
        /// 获取请假记录
        /// </summary>
        public static AttendLeave Attend_Leave_Get(JoinCompanyInfo joinCompanyInfo, Int32 leaveId)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("LeaveId", leaveId);
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Leave_Get", args);
            // Keyed by an Int32 leave id, unlike clock-in records, which are keyed by date.
            AttendLeave info = resp.GetData<AttendLeave>("Info");
            return info;
        }

        /// <summary>
        /// 获取请假记录列表
        /// </summary>
        public static ErpPageListResp Attend_Leave_GetList(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            // Paged leave list, built from the caller's request arguments.
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Leave_GetList", req.Args);
            var result = new ErpPageListResp(resp);
            return result;
        }

        /// <summary>
        /// 获取考勤组成员列表
        /// </summary>
        public static List<AttendMember> Attend_Member_GetList(JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Member_GetList", args);
            // Read from "List" without checking the result code.
            List<AttendMember> list = resp.GetData<List<AttendMember>>("List");
            return list;
        }

        /// <summary>
        /// 获取考勤统计月报
        /// </summary>
        public static ErpPageListResp Attend_Statistics_Month_Get(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            // The monthly report comes back in the paged list shape, so filtering such as the
            // month travels in req.Args.
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_Statistics_Month_Get", req.Args);
            var result = new ErpPageListResp(resp);
            return result;
        }

        /// <summary>
        /// 获取待办数量
        /// </summary>
        public static ErpCodeEnum Attend_GetTodoCount(JoinCompanyInfo joinCompanyInfo, out int userRepairApplyCount, out int userLeaveApplyCount,
            out int companyRepairApplyCount, out int companyLeaveApplyCount)
        {
            // Zero defaults satisfy the out rules and are what the caller sees on any non-OK code.
            userRepairApplyCount = 0;
            userLeaveApplyCount = 0;
            companyRepairApplyCount = 0;
            companyLeaveApplyCount = 0;
            ErpCodeEnum res = ErpCodeEnum.ServerError;
            ErpReqArgsV3 args = new ErpReqArgsV3();
            var resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Attend_GetTodoCount", args);
            res = resp.GetResultCode();
            // The four counts are read with GetData<int> only when the code is OK; for example,
            // ServerError leaves all four at 0.
            if (res == ErpCodeEnum.OK)
            {
                userRepairApplyCount = resp.GetData<int>("UserRepairApplyCount");
                userLeaveApplyCount = resp.GetData<int>("UserLeaveApplyCount");
                companyRepairApplyCount = resp.GetData<int>("CompanyRepairApplyCount");
                companyLeaveApplyCount = resp.GetData<int>("CompanyLeaveApplyCount");
            }
            return res;
        }
    }
}
