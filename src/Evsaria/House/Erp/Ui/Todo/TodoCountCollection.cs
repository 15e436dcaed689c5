/*
 * Holds counts of pending tasks, reminders, and personal and company-wide attendance repair and
 * leave applications, one field per category.
 */
namespace Evsaria.House.Erp.Ui.Todo
{
    /// <summary>
    /// 记录所有待办的数量
    /// </summary>
    public class TodoCountCollection
    {
        //任务，待完成
        public int Task_TodoCount = 0;
        //任务，今天到期
        public int Task_EndCount = 0;
        //提醒
        public int RemindCount = 0;
        //考勤,补卡及请假申请(本人/全公司)
        public int Attend_UserRepairApplyCount = 0;
        public int Attend_UserLeaveApplyCount = 0;
        public int Attend_CompanyRepairApplyCount = 0;
        public int Attend_CompanyLeaveApplyCount = 0;
        /// <summary>
        /// True when the seven counts sum above zero, so a single count of 1 is enough; negative
        /// values would offset positive ones.
        /// </summary>
        public bool Have
        {
            get 
            {
                return this.Task_TodoCount + this.Task_EndCount + this.RemindCount
                    + this.Attend_UserRepairApplyCount + this.Attend_UserLeaveApplyCount + this.Attend_CompanyRepairApplyCount + this.Attend_CompanyLeaveApplyCount > 0;
            }
        }
    }
}
