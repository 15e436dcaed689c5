/*
 * Polls the server for a set of version numbers and refreshes to-do counts only for the areas
 * whose version changed. Do fetches the jump info once, then checks reminders, tasks and
 * attendance in turn against the versions kept in CompanyClientGlobal.CompanyData.JumpInfo.U. For
 * a changed area, it fetches fresh counts on the calling thread and stores them in
 * CountCollection. It runs the UI refresh through CompanyClientGlobal.InvokeControl.Invoke, so the
 * refresh executes on that control's thread, and then replaces the stored version with the new
 * one.
 */
using Evsaria.House.Erp.Common;
using System.Windows.Forms;
using PridaRel.Client.Common;
using Evsaria.House.Erp;
using PridaRel.Client.Remoting;
using PridaRel.Common.WinForm;
namespace PridaRel.Client.Threads
{
    public class SeqThread_Jump : SequentialThreadItem
    {
        public override int IntervalMinutes
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Each area is checked on its own, so a change in one does not trigger fetches for the
        /// others.
        /// </summary>
        public override void Do()
        {
            // 跳转信息
            var jumpInfo = JumpRemoting.Jump(CompanyClientGlobal.CompanyData.JoinCompanyInfo);

            // 提醒模块
            DoRemind(jumpInfo);

            // 任務模塊
            DoTask(jumpInfo);

            // 考勤模塊
            DoAttend(jumpInfo);

            // Runs on every poll, even when no version changed, so the to-do mark always follows
            // the counts held in CountCollection.
            CompanyClientGlobal.Root.Menu_ShowTodo(CompanyClientGlobal.CompanyData.CountCollection.Have);
        }

        /// <summary>
        /// 獲取待辦事項數量
        /// </summary>
        /// <param name="jumpInfo"></param>
        private void DoRemind(PridaRel.Entity.Jump.JumpInfo jumpInfo)
        {
            //判斷提醒徽紋是否發生跳轉
            if (CompanyClientGlobal.CompanyData.JumpInfo.U.IsDiffRemindV(jumpInfo.U.RemindV))
            {
                int remind_todoCount = 0;
                var code = RemindRemoting.Remind_GetTodoCount(CompanyClientGlobal.CompanyData.JoinCompanyInfo, out remind_todoCount);
                if (code == ErpCodeEnum.OK)
                {
                    // Invoke is synchronous: this thread waits until the UI thread has run the
                    // delegate.
                    Control c = CompanyClientGlobal.InvokeControl;
                    MethodInvoker invk_remind =
                            () =>
                            {
                                // Unlike the task and attendance counts, the reminder count is
                                // written inside the UI delegate.
                                CompanyClientGlobal.CompanyData.CountCollection.RemindCount = remind_todoCount;

                                if (remind_todoCount > 0)
                                {
                                    // The immediate reminder window opens only for a positive
                                    // count; the to-do list refreshes either way, so a drop to 0
                                    // still updates it.
                                    RemindHandler.ShowForthwithFormHandler(null);
                                }

                                TodoHandler.RefDataTodoFormHandler(null);
                            };

                    c.Invoke(invk_remind);
                }
                // Runs whether or not the count call returned OK, so after a failed call the
                // counts stay as they were until the server version changes again.
                CompanyClientGlobal.CompanyData.JumpInfo.U.RemindV = jumpInfo.U.RemindV;
            }
        }

        private void DoTask(PridaRel.Entity.Jump.JumpInfo jumpInfo)
        {
            if (CompanyClientGlobal.CompanyData.JumpInfo.U.IsDiffTaskV(jumpInfo.U.TaskV))
            {
                int _Task_TodoCount = 0;
                int _Task_EndCount = 0;
                // Two counts arrive together; both are stored before the single to-do refresh.
                var code = ErpService.Task_GetTodoCount(CompanyClientGlobal.CompanyData.JoinCompanyInfo, out _Task_TodoCount, out _Task_EndCount);
                if (code == ErpCodeEnum.OK)
                {
                    CompanyClientGlobal.CompanyData.CountCollection.Task_TodoCount = _Task_TodoCount;
                    CompanyClientGlobal.CompanyData.CountCollection.Task_EndCount = _Task_EndCount;

                    CompanyClientGlobal.InvokeControl.Invoke((MethodInvoker)delegate { TodoHandler.RefDataTodoFormHandler(null); });
                }
                CompanyClientGlobal.CompanyData.JumpInfo.U.TaskV = jumpInfo.U.TaskV;
            }
        }

        private void DoAttend(PridaRel.Entity.Jump.JumpInfo jumpInfo)
        {
            if (CompanyClientGlobal.CompanyData.JumpInfo.U.IsDiffAttendV(jumpInfo.U.AttendV))
            {
                int _Attend_UserRepairApplyCount = 0;
                int _Attend_UserLeaveApplyCount = 0;
                int _Attend_CompanyRepairApplyCount = 0;
                int _Attend_CompanyLeaveApplyCount = 0;
                // All four attendance counts are written before the refresh, so the to-do refresh
                // sees every value from this call.
                var code = AttendRemoting.Attend_GetTodoCount(CompanyClientGlobal.CompanyData.JoinCompanyInfo, out _Attend_UserRepairApplyCount, out _Attend_UserLeaveApplyCount, out _Attend_CompanyRepairApplyCount, out _Attend_CompanyLeaveApplyCount);
                if (code == ErpCodeEnum.OK)
                {
                    CompanyClientGlobal.CompanyData.CountCollection.Attend_UserRepairApplyCount = _Attend_UserRepairApplyCount;
                    CompanyClientGlobal.CompanyData.CountCollection.Attend_UserLeaveApplyCount = _Attend_UserLeaveApplyCount;
                    CompanyClientGlobal.CompanyData.CountCollection.Attend_CompanyRepairApplyCount = _Attend_CompanyRepairApplyCount;
                    CompanyClientGlobal.CompanyData.CountCollection.Attend_CompanyLeaveApplyCount = _Attend_CompanyLeaveApplyCount;

                    CompanyClientGlobal.InvokeControl.Invoke((MethodInvoker)delegate { TodoHandler.RefDataTodoFormHandler(null); });
                }
                CompanyClientGlobal.CompanyData.JumpInfo.U.AttendV = jumpInfo.U.AttendV;
            }
        }
    }
}
