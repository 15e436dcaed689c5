/*
 * Holds task records and their follow-up notes, both built from database rows, and writes a
 * follow-up note when a task's state changes. TaskInfo is filled column by column from either an
 * IDataReader or a DataRow using the same column mapping, and it formats its id as a padded
 * display number. TaskFollowUp is read from a reader, or made by TryCreateTaskStateChange when the
 * old and new states differ. In that case the note's content names both states as text, and its
 * time is taken from the local clock.
 */
using System;
using System.Data;
using Partner.Common;

namespace Evsaria.House.Erp.Common.Entity.Task
{
    /// <summary>
    /// One task row: who assigned it, who executes it, which business record it concerns, its
    /// timestamps and its state. All fields are public and mutable, and the two Create overloads
    /// are the only builders shown.
    /// </summary>
    public class TaskInfo
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId;
        /// <summary>
        /// 任务唯一编号
        /// </summary>
        public int TaskId;
        /// <summary>
        /// 任务业务类型
        /// </summary>
        public TaskBusinessTypeEnum BusinessType;
        /// <summary>
        /// 业务Id
        /// </summary>
        public int BusinessId;
        /// <summary>
        /// 业务信息
        /// </summary>
        public string BusinessInfo;
        /// <summary>
        /// 任务发送者Id  
        /// </summary>
        public int AssignUserId;
        /// <summary>
        /// 任务接受者Id
        /// </summary>
        public int ExecutorUserId;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName;
        /// <summary>
        /// 任务备注
        /// </summary>
        public string TaskRemarks;
        /// <summary>
        /// 任务创建时间
        /// </summary>
        public DateTime AddTime;
        /// <summary>
        /// 任务接受日期
        /// </summary>
        public DateTime ExecutorStartTime;
        /// <summary>
        /// 任务处理时间
        /// </summary>
        public DateTime ExecutorEndTime;
        /// <summary>
        /// 状态
        /// </summary>
        public TaskStateEnum TaskState;
        /// <summary>
        /// 任务处理完成时间
        /// </summary>
        public DateTime CompleteTime;
        /// <summary>
        /// 是否通知过微信了
        /// </summary>
        public bool HasNotifyWX;

        /// <summary>
        /// 与编号对应的系统编号
        /// </summary>
        public string SysNO
        {
            get
            {
                // Computed on every read from the current TaskId, so changing TaskId changes the
                // number this returns.
                return CreateSysNO(TaskId);
            }
        }

        /// <summary>
        /// 创建系统ID
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public static string CreateSysNO(int taskId)
        {
            // Pads the decimal id on the left with zeros to at least six digits and prefixes T.
            // For example, 42 gives "T000042". PadLeft never truncates, so 1234567 gives
            // "T1234567".
            return string.Format("T{0}", taskId.ToString().PadLeft(6, '0'));
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have advanced it with Read.
        /// Columns are looked up by name, and the result has the same field mapping as the DataRow
        /// overload below.
        /// </summary>
        public static TaskInfo Create(IDataReader dr)
        {
            TaskInfo info = new TaskInfo();
            // CompanyId and TaskId go through int.Parse on the text form. A NULL column turns into
            // an empty string, which throws FormatException here instead of being converted. The
            // remaining columns go through ConvertUtils.To.
            info.CompanyId = int.Parse(dr["CompanyId"].ToString());
            info.TaskId = int.Parse(dr["TaskId"].ToString());
            info.BusinessType = ConvertUtils.To<TaskBusinessTypeEnum>(dr["BusinessType"]);
            info.BusinessId = ConvertUtils.To<int>(dr["BusinessId"]);
            info.BusinessInfo = ConvertUtils.To<string>(dr["BusinessInfo"]);
            info.AssignUserId = ConvertUtils.To<int>(dr["AssignUserId"]);
            info.ExecutorUserId = ConvertUtils.To<int>(dr["ExecutorUserId"]);
            info.TaskName = ConvertUtils.To<string>(dr["TaskName"]);
            info.TaskRemarks =ConvertUtils.To<string>(dr["TaskRemarks"]);
            info.AddTime = ConvertUtils.To<DateTime>(dr["AddTime"]);
            info.ExecutorStartTime = ConvertUtils.To<DateTime>(dr["ExecutorStartTime"]);
            info.ExecutorEndTime = ConvertUtils.To<DateTime>(dr["ExecutorEndTime"]);
            info.CompleteTime = ConvertUtils.To<DateTime>(dr["CompleteTime"]);
            info.TaskState = ConvertUtils.To<TaskStateEnum>(dr["TaskState"]);
            info.CompleteTime = ConvertUtils.To<DateTime>(dr["CompleteTime"]);
            info.HasNotifyWX = ConvertUtils.To<bool>(dr["HasNotifyWX"]);
            return info;
        }

        /// <summary>
        /// Same column-to-field mapping as the IDataReader overload, applied to a DataRow, for
        /// callers that hold a filled DataTable. Keep the two overloads in step when adding
        /// columns.
        /// </summary>
        public static TaskInfo Create(System.Data.DataRow dr)
        {
            TaskInfo info = new TaskInfo();
            info.CompanyId = int.Parse(dr["CompanyId"].ToString());
            info.TaskId = int.Parse(dr["TaskId"].ToString());
            info.BusinessType = ConvertUtils.To<TaskBusinessTypeEnum>(dr["BusinessType"]);
            info.BusinessId = ConvertUtils.To<int>(dr["BusinessId"]);
            info.BusinessInfo = ConvertUtils.To<string>(dr["BusinessInfo"]);
            info.AssignUserId = ConvertUtils.To<int>(dr["AssignUserId"]);
            info.ExecutorUserId = ConvertUtils.To<int>(dr["ExecutorUserId"]);
            info.TaskName = ConvertUtils.To<string>(dr["TaskName"]);
            info.TaskRemarks = ConvertUtils.To<string>(dr["TaskRemarks"]);
            info.AddTime = ConvertUtils.To<DateTime>(dr["AddTime"]);
            info.ExecutorStartTime = ConvertUtils.To<DateTime>(dr["ExecutorStartTime"]);
            info.ExecutorEndTime = ConvertUtils.To<DateTime>(dr["ExecutorEndTime"]);
            info.CompleteTime = ConvertUtils.To<DateTime>(dr["CompleteTime"]);
            info.TaskState = ConvertUtils.To<TaskStateEnum>(dr["TaskState"]);
            info.CompleteTime = ConvertUtils.To<DateTime>(dr["CompleteTime"]);
            info.HasNotifyWX = ConvertUtils.To<bool>(dr["HasNotifyWX"]);
            return info;
        }
    }

    /// <summary>
    /// One follow-up note on a task, tied to the task by CompanyId and TaskId.
    /// </summary>
    public class TaskFollowUp
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId;
        /// <summary>
        /// 任务ID
        /// </summary>
        public int TaskId;
        /// <summary>
        /// 跟进ID
        /// </summary>
        public int FollowUpId;
        /// <summary>
        /// 跟进人
        /// </summary>
        public int AgentUserId;
        ///<summary>
        ///跟进内容
        ///</summary>
        public string Content;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime Time;

        /// <summary>
        /// Reads the reader's current row. The key columns CompanyId and TaskId are parsed from
        /// their text form with int.Parse, so a NULL in either of them throws.
        /// </summary>
        public static TaskFollowUp Create(IDataReader dr)
        {
            TaskFollowUp info = new TaskFollowUp
                {
                    CompanyId = int.Parse(dr["CompanyId"].ToString()),
                    TaskId=int.Parse(dr["TaskId"].ToString()),
                    FollowUpId = ConvertUtils.To<int>(dr["FollowUpId"]),
                    AgentUserId = ConvertUtils.To<int>(dr["AgentUserId"]),
                    Content = ConvertUtils.To<string>(dr["Content"]),
                    Time = ConvertUtils.To<DateTime>(dr["Time"])
                };
            return info;
        }

        /// <summary>
        /// Takes the company, the task and the new state from newInfo, so newInfo must already hold
        /// the updated state. The previous state has to be passed separately for the comparison.
        /// </summary>
        public static bool TryCreateTaskStateChange(TaskInfo newInfo,TaskStateEnum oldTaskState, int userId, out TaskFollowUp fup)
        {
            // The follow-up is credited to the user who made the change.
            return TryCreateTaskStateChange(newInfo.CompanyId, userId, newInfo.TaskId,newInfo.TaskState,oldTaskState,out fup);
        }

        /// <summary>
        /// Returns false and sets fup to null when the state did not change, so callers can skip
        /// saving a note. Otherwise it builds an unsaved note whose FollowUpId is left at 0.
        /// </summary>
        public static bool TryCreateTaskStateChange(int companyId, int userId, int taskId, TaskStateEnum newTaskState, TaskStateEnum oldTaskState, out TaskFollowUp fup)
        {
            fup = null;
            if (newTaskState == oldTaskState) return false;

            fup = new TaskFollowUp();
            fup.CompanyId = companyId;
            fup.TaskId = taskId;
            fup.AgentUserId = userId;
            // The content reads old state then new state, each turned into display text by
            // EnumText.Get. For example, a change from state A to state B is written with A's text
            // first and B's second.
            fup.Content = string.Format("修改状态[{0}]->[{1}]",
                EnumText.Get(oldTaskState), EnumText.Get(newTaskState));

            // Local time, not UTC.
            fup.Time = DateTime.Now;

            // fup was assigned just above, so this line returns true whenever the states differ.
            return fup != null;
        }
    }
}
