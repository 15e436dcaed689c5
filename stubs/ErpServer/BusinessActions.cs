// Part of the company-server stand-in: tasks and their follow-ups, reminders and the records they
// leave for each target user, house keys and their lending, and the to-do counts of each.
using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    public partial class ErpHandler
    {
        private void RegisterBusiness()
        {
            _poolActions["Task_Get"] = c => c.Data("Info", FindRow(c, "Tasks", "TaskId", c.Int("TaskId")));
            _poolActions["task_getlist"] = TaskGetList;
            _poolActions["Task_Update"] = TaskUpdate;
            _poolActions["Task_Delete"] = TaskDelete;
            _poolActions["Task_AddFollowUp"] = TaskAddFollowUp;
            _poolActions["Task_GetFollowUpList"] = c => c.Data("List", Rows(c, "TaskFollowUps", "TaskId", c.Int("TaskId")));
            _poolActions["Task_GetTodoCount"] = TaskGetTodoCount;

            _poolActions["Remind_Info_Get"] = c => c.Data("Info", FindRow(c, "Reminds", "RemindId", c.Int("RemindId")));
            _poolActions["Remind_Info_Update"] = RemindUpdate;
            _poolActions["Remind_Info_Delete"] = RemindDelete;
            _poolActions["Remind_Info_GetList"] = RemindGetList;
            _poolActions["Remind_Info_GetList_Calendar"] = RemindGetListCalendar;
            _poolActions["Remind_Record_Get"] = c => c.Data("Info", FindRow(c, "RemindRecords", "RecordId", c.Int("RecordId")));
            _poolActions["Remind_Record_Confirm"] = RemindRecordConfirm;
            _poolActions["Remind_GetTodoCount"] = c => c.Data("TodoCount", WaitingRecords(c).Count);

            _poolActions["HKey_Info_Get"] = c => c.Data("Info", FindRow(c, "HKeys", "HKeyId", c.Int("HKeyId")));
            _poolActions["HKey_Info_GetList"] = HKeyGetList;
            _poolActions["HKey_Info_Update"] = HKeyUpdate;
            _poolActions["HKey_Oper"] = HKeyOper;
            _poolActions["HKey_Record_Get"] = c => c.Data("Info", FindRow(c, "HKeyRecords", "HKeyRecordId", c.Int("HKeyRecordId")));
            _poolActions["HKey_Record_GetList"] = HKeyRecordGetList;
        }

        private static List<JObject> Rows(ErpCall call, string table, string field, int value)
        {
            List<JObject> rows = new List<JObject>();
            foreach (JObject row in ErpData.Table(call.Company, table))
            {
                if (ErpData.Int(row[field]) == value)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static bool InRange(JToken time, JToken begin, JToken end)
        {
            DateTime t = ErpData.Date(time);
            DateTime b = ErpData.Date(begin);
            DateTime e = ErpData.Date(end);
            return (b <= Partner.Common.ConvertUtils.MinDateTime || t >= b) && (e <= Partner.Common.ConvertUtils.MinDateTime || t <= e);
        }

        #region 任务

        private static void TaskGetList(ErpCall call)
        {
            List<JObject> rows = new List<JObject>();
            foreach (JObject t in ErpData.Table(call.Company, "Tasks"))
            {
                if (call.Int("BusinessType") >= 0 && call.Req["BusinessType"] != null && ErpData.Int(t["BusinessType"]) != call.Int("BusinessType")
                    || call.Int("TaskState") >= 0 && call.Req["TaskState"] != null && ErpData.Int(t["TaskState"]) != call.Int("TaskState")
                    || call.Int("ExecutorUserId") > 0 && ErpData.Int(t["ExecutorUserId"]) != call.Int("ExecutorUserId")
                    || !InRange(t["ExecutorEndTime"], call.Req["ExecutorEndTime_B"], call.Req["ExecutorEndTime_E"]))
                {
                    continue;
                }
                rows.Add(t);
            }
            Order(call, rows, "AddTime_d");
            PagedList(call, rows);
        }

        /// <summary>
        /// Adds a task (TaskId 0, state Wait) or changes one; a change of state is written down as a
        /// follow-up of the task.
        /// </summary>
        private static void TaskUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || string.IsNullOrEmpty(ErpData.Str(info["TaskName"])) || FindMember(call.Company, ErpData.Int(info["ExecutorUserId"])) == null)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            info = (JObject)info.DeepClone();
            JArray table = ErpData.Table(call.Company, "Tasks");
            int taskId = ErpData.Int(info["TaskId"]);
            int oldState = call.Int("OldTaskState");
            if (taskId == 0)
            {
                taskId = ErpData.NextId(call.Company, "Task");
                info["TaskId"] = taskId;
                info["AddTime"] = DateTime.Now;
                info["AssignUserId"] = call.UserId;
                info["TaskState"] = 0;
                oldState = 0;
            }
            else
            {
                JObject old = FindRow(call, "Tasks", "TaskId", taskId);
                if (old == null)
                {
                    return;
                }
                oldState = ErpData.Int(old["TaskState"]);
                info["AddTime"] = old["AddTime"];
                info["AssignUserId"] = old["AssignUserId"];
                old.Remove();
            }
            int newState = ErpData.Int(info["TaskState"]);
            if (newState == 2 && oldState != 2)
            {
                info["CompleteTime"] = DateTime.Now;
            }
            info["CompanyId"] = call.CompanyId;
            table.Add(info);
            if (newState != oldState)
            {
                string[] names = { "待执行", "执行中", "已完成", "已取消" };
                AddTaskFollowUp(call, taskId, string.Format("修改状态[{0}]->[{1}]", names[oldState & 3], names[newState & 3]));
            }
            call.Data("Info", info);
        }

        private static void AddTaskFollowUp(ErpCall call, int taskId, string content)
        {
            JObject f = new JObject();
            f["CompanyId"] = call.CompanyId;
            f["TaskId"] = taskId;
            f["FollowUpId"] = ErpData.NextId(call.Company, "TaskFollowUp");
            f["AgentUserId"] = call.UserId;
            f["Content"] = content;
            f["Time"] = DateTime.Now;
            ErpData.Table(call.Company, "TaskFollowUps").Add(f);
        }

        private static void TaskAddFollowUp(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || string.IsNullOrEmpty(ErpData.Str(info["Content"])))
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            if (FindRow(call, "Tasks", "TaskId", ErpData.Int(info["TaskId"])) != null)
            {
                AddTaskFollowUp(call, ErpData.Int(info["TaskId"]), ErpData.Str(info["Content"]));
            }
        }

        /// <summary>
        /// Only the one who assigned a task, or a manager, deletes it.
        /// </summary>
        private static void TaskDelete(ErpCall call)
        {
            foreach (int id in call.IntList("TaskIdList"))
            {
                JObject t = ErpData.Find(ErpData.Table(call.Company, "Tasks"), "TaskId", id);
                if (t == null)
                {
                    continue;
                }
                if (ErpData.Int(t["AssignUserId"]) != call.UserId && !IsCreator(call) && ErpData.Int(call.Member["RoleId"]) > StoreManagerRoleId)
                {
                    call.Code(ErpCodeEnum.Forbidden);
                    return;
                }
                t.Remove();
            }
        }

        /// <summary>
        /// TodoCount: the caller's tasks still waiting or running; EndCount: those of them due
        /// today (今天到期的任务).
        /// </summary>
        private static void TaskGetTodoCount(ErpCall call)
        {
            int todo = 0;
            int end = 0;
            foreach (JObject t in ErpData.Table(call.Company, "Tasks"))
            {
                int state = ErpData.Int(t["TaskState"]);
                if (ErpData.Int(t["ExecutorUserId"]) == call.UserId && (state == 0 || state == 1))
                {
                    todo++;
                    if (ErpData.Date(t["ExecutorEndTime"]).Date == DateTime.Today)
                    {
                        end++;
                    }
                }
            }
            call.Data("TodoCount", todo);
            call.Data("EndCount", end);
        }

        #endregion

        #region 提醒

        /// <summary>
        /// The users a reminder goes to: everyone, the members of the given stores, and the given
        /// users (Target is {"allCompany":"..","stores":"1,2","users":"1001"}).
        /// </summary>
        private static List<int> TargetUsers(ErpCall call, string target)
        {
            List<int> users = new List<int>();
            JObject t = string.IsNullOrEmpty(target) ? new JObject() : JObject.Parse(target);
            bool all = ErpData.Bool(t["allCompany"]);
            List<string> stores = new List<string>(ErpData.Str(t["stores"]).Split(','));
            List<string> ids = new List<string>(ErpData.Str(t["users"]).Split(','));
            foreach (JObject m in ErpData.Table(call.Company, "Members"))
            {
                if (ErpData.Int(m["Status"]) != (int)CompanyUserStatusEnum.Active)
                {
                    continue;
                }
                if (all || stores.Contains(ErpData.Str(m["StoreId"])) || ids.Contains(ErpData.Str(m["UserId"])))
                {
                    users.Add(ErpData.Int(m["UserId"]));
                }
            }
            return users;
        }

        /// <summary>
        /// Saves a reminder and (again) leaves a waiting record for each target user, due at the
        /// start time less the minutes in advance.
        /// </summary>
        private static void RemindUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || string.IsNullOrEmpty(ErpData.Str(info["Content"])))
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            info = (JObject)info.DeepClone();
            List<int> users = TargetUsers(call, ErpData.Str(info["Target"]));
            if (users.Count == 0)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            int remindId = ErpData.Int(info["RemindId"]);
            if (remindId == 0)
            {
                remindId = ErpData.NextId(call.Company, "Remind");
                info["RemindId"] = remindId;
                info["CreateUserId"] = call.UserId;
                info["AddTime"] = DateTime.Now;
            }
            else
            {
                JObject old = FindRow(call, "Reminds", "RemindId", remindId);
                if (old == null)
                {
                    return;
                }
                info["CreateUserId"] = old["CreateUserId"];
                info["AddTime"] = old["AddTime"];
                old.Remove();
                foreach (JObject r in Rows(call, "RemindRecords", "RemindId", remindId))
                {
                    if (ErpData.Int(r["ConfirmState"]) == 0)
                    {
                        r.Remove();
                    }
                }
            }
            info["CompanyId"] = call.CompanyId;
            DateTime remindTime = ErpData.Date(info["BeginTime"]).AddMinutes(-ErpData.Int(info["AdvanceMinute"]));
            info["LastCreateRecordTime"] = DateTime.Now;
            ErpData.Table(call.Company, "Reminds").Add(info);
            foreach (int userId in users)
            {
                JObject record = new JObject();
                record["CompanyId"] = call.CompanyId;
                record["RemindId"] = remindId;
                record["TargetUserId"] = userId;
                record["RecordId"] = ErpData.NextId(call.Company, "RemindRecord");
                record["DateKey"] = int.Parse(remindTime.ToString("yyyyMMdd"));
                record["Content"] = info["Content"];
                record["ConfirmState"] = 0;
                record["RemindTime"] = remindTime;
                record["AddTime"] = DateTime.Now;
                ErpData.Table(call.Company, "RemindRecords").Add(record);
            }
            call.Data("Info", info);
        }

        private static void RemindDelete(ErpCall call)
        {
            foreach (int id in call.IntList("RemindIdList"))
            {
                JObject remind = ErpData.Find(ErpData.Table(call.Company, "Reminds"), "RemindId", id);
                if (remind == null)
                {
                    continue;
                }
                if (ErpData.Int(remind["CreateUserId"]) != call.UserId && !IsCreator(call))
                {
                    call.Code(ErpCodeEnum.Forbidden);
                    return;
                }
                remind.Remove();
                foreach (JObject r in Rows(call, "RemindRecords", "RemindId", id))
                {
                    r.Remove();
                }
            }
        }

        /// <summary>
        /// The caller's records still waiting and already due.
        /// </summary>
        private static List<JObject> WaitingRecords(ErpCall call)
        {
            List<JObject> rows = new List<JObject>();
            foreach (JObject r in Rows(call, "RemindRecords", "TargetUserId", call.UserId))
            {
                if (ErpData.Int(r["ConfirmState"]) == 0 && ErpData.Date(r["RemindTime"]) <= DateTime.Now)
                {
                    rows.Add(r);
                }
            }
            return rows;
        }

        /// <summary>
        /// Rows of a reminder with one of its records (RecordId, ConfirmState, RemindTime).
        /// </summary>
        private static JObject RemindRow(ErpCall call, JObject remind, JObject record)
        {
            JObject row = (JObject)remind.DeepClone();
            if (record != null)
            {
                row["RecordId"] = record["RecordId"];
                row["ConfirmState"] = record["ConfirmState"];
                row["RemindTime"] = record["RemindTime"];
                row["TargetUserId"] = record["TargetUserId"];
            }
            return row;
        }

        /// <summary>
        /// GetListType: Wait = the caller's due records, Day = the caller's records of a day
        /// (DateTime), Create = reminders the caller wrote, TargetUser = reminders sent to the caller.
        /// </summary>
        private static void RemindGetList(ErpCall call)
        {
            int type = call.Int("GetListType");
            List<JObject> rows = new List<JObject>();
            JArray reminds = ErpData.Table(call.Company, "Reminds");
            if (type == 0 || type == 1)
            {
                DateTime day = ErpData.Date(call.Req["DateTime"]).Date;
                foreach (JObject r in type == 0 ? WaitingRecords(call) : Rows(call, "RemindRecords", "TargetUserId", call.UserId))
                {
                    JObject remind = ErpData.Find(reminds, "RemindId", ErpData.Int(r["RemindId"]));
                    if (remind != null && (type == 0 || ErpData.Date(r["RemindTime"]).Date == day))
                    {
                        rows.Add(RemindRow(call, remind, r));
                    }
                }
            }
            else
            {
                foreach (JObject remind in reminds)
                {
                    bool mine = type == 2 ? ErpData.Int(remind["CreateUserId"]) == call.UserId
                        : Rows(call, "RemindRecords", "RemindId", ErpData.Int(remind["RemindId"])).Exists(r => ErpData.Int(r["TargetUserId"]) == call.UserId);
                    if (mine)
                    {
                        rows.Add(RemindRow(call, remind, null));
                    }
                }
            }
            Order(call, rows, "AddTime_d");
            PagedList(call, rows);
        }

        private static void RemindGetListCalendar(ErpCall call)
        {
            JArray list = new JArray();
            foreach (JObject remind in ErpData.Table(call.Company, "Reminds"))
            {
                bool mine = ErpData.Int(remind["CreateUserId"]) == call.UserId
                    || Rows(call, "RemindRecords", "RemindId", ErpData.Int(remind["RemindId"])).Exists(r => ErpData.Int(r["TargetUserId"]) == call.UserId);
                if (mine && InRange(remind["BeginTime"], call.Req["BeginTime"], call.Req["EndTime"]))
                {
                    list.Add(remind);
                }
            }
            call.Data("List", list);
        }

        /// <summary>
        /// Confirms (or forbids) one of the caller's records; with ids 0 and a delay, puts every due
        /// record of the caller off by that many minutes.
        /// </summary>
        private static void RemindRecordConfirm(ErpCall call)
        {
            int state = call.Int("ConfirmState");
            if (call.Int("RecordId") == 0)
            {
                foreach (JObject r in WaitingRecords(call))
                {
                    r["RemindTime"] = DateTime.Now.AddMinutes(call.Int("DelayMinute"));
                }
                return;
            }
            JObject record = FindRow(call, "RemindRecords", "RecordId", call.Int("RecordId"));
            if (record == null)
            {
                return;
            }
            if (ErpData.Int(record["TargetUserId"]) != call.UserId)
            {
                call.Code(ErpCodeEnum.Forbidden);
                return;
            }
            record["ConfirmState"] = state;
            record["ConfirmTime"] = DateTime.Now;
            if (state == 0 && call.Int("DelayMinute") > 0)
            {
                record["RemindTime"] = DateTime.Now.AddMinutes(call.Int("DelayMinute"));
            }
        }

        #endregion

        #region 钥匙

        private static void HKeyGetList(ErpCall call)
        {
            List<JObject> rows = new List<JObject>();
            foreach (JObject k in ErpData.Table(call.Company, "HKeys"))
            {
                if (call.Req["HKeyState"] != null && call.Int("HKeyState") >= 0 && ErpData.Int(k["HKeyState"]) != call.Int("HKeyState")
                    || call.Int("ReceiveStoreId") > 0 && ErpData.Int(k["ReceiveStoreId"]) != call.Int("ReceiveStoreId")
                    || call.Int("HouseId") > 0 && ErpData.Int(k["HouseId"]) != call.Int("HouseId")
                    || !Contains(k["HKeyCode"], call.Req["HKeyCode"]))
                {
                    continue;
                }
                rows.Add(k);
            }
            Order(call, rows, "AddTime_d");
            PagedList(call, rows);
        }

        /// <summary>
        /// Registers a house's key (one key record per house) or changes its details.
        /// </summary>
        private static void HKeyUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            JObject house = info == null ? null : FindHouse(call, ErpData.Int(info["HouseId"]));
            if (house == null || ErpData.Int(info["HKeyCount"]) < 1)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            info = (JObject)info.DeepClone();
            JArray table = ErpData.Table(call.Company, "HKeys");
            int id = ErpData.Int(info["HKeyId"]);
            if (id == 0)
            {
                foreach (JObject k in table)
                {
                    if (ErpData.Int(k["HouseId"]) == ErpData.Int(info["HouseId"]))
                    {
                        call.Code(ErpCodeEnum.Exists);
                        return;
                    }
                }
                id = ErpData.NextId(call.Company, "HKey");
                info["HKeyId"] = id;
                info["AddUserId"] = call.UserId;
                info["AddTime"] = DateTime.Now;
                info["HKeyState"] = 0;
                info["HKeyInStoreCount"] = info["HKeyCount"];
                house["HouseData"]["IsHaveKey"] = true;
            }
            else
            {
                JObject old = FindRow(call, "HKeys", "HKeyId", id);
                if (old == null)
                {
                    return;
                }
                info["AddUserId"] = old["AddUserId"];
                info["AddTime"] = old["AddTime"];
                info["HKeyState"] = old["HKeyState"];
                info["HKeyInStoreCount"] = ErpData.Int(old["HKeyInStoreCount"]) + ErpData.Int(info["HKeyCount"]) - ErpData.Int(old["HKeyCount"]);
                old.Remove();
            }
            info["CompanyId"] = call.CompanyId;
            info["HouseInfo"] = ErpData.Str(house["HouseData"]["AreaName"]);
            table.Add(info);
            call.Data("Info", info);
        }

        /// <summary>
        /// Lend: keys leave the store (no more than are in it); RevertToStore: a loan comes back;
        /// RevertToHomeowner: the keys go back to the owner; ReAdd: they are in the store again.
        /// </summary>
        private static void HKeyOper(ErpCall call)
        {
            int oper = call.Int("OperType");
            JObject record = call.Req["Record"] as JObject;
            int hkeyId = oper == 1 && record != null ? ErpData.Int(record["HKeyId"]) : call.Int("HKeyId");
            JObject key = FindRow(call, "HKeys", "HKeyId", hkeyId);
            if (key == null)
            {
                return;
            }
            JArray records = ErpData.Table(call.Company, "HKeyRecords");
            switch (oper)
            {
                case 1:
                    int count = ErpData.Int(record["LendHKeyCount"]);
                    if (ErpData.Int(key["HKeyState"]) != 0 || count < 1 || count > ErpData.Int(key["HKeyInStoreCount"]))
                    {
                        call.Code(ErpCodeEnum.BadRequest);
                        return;
                    }
                    record = (JObject)record.DeepClone();
                    record["CompanyId"] = call.CompanyId;
                    record["HKeyRecordId"] = ErpData.NextId(call.Company, "HKeyRecord");
                    record["OperType"] = 1;
                    record["LendOperUserId"] = call.UserId;
                    record["AddTime"] = DateTime.Now;
                    records.Add(record);
                    key["HKeyInStoreCount"] = ErpData.Int(key["HKeyInStoreCount"]) - count;
                    break;
                case 2:
                    JObject lend = FindRow(call, "HKeyRecords", "HKeyRecordId", call.Int("HKeyRecordId"));
                    if (lend == null || ErpData.Int(lend["OperType"]) != 1)
                    {
                        call.Code(ErpCodeEnum.BadRequest);
                        return;
                    }
                    lend["OperType"] = 2;
                    lend["RevertTime"] = DateTime.Now;
                    lend["RevertOperUserId"] = call.UserId;
                    key["HKeyInStoreCount"] = ErpData.Int(key["HKeyInStoreCount"]) + ErpData.Int(lend["LendHKeyCount"]);
                    break;
                case 3:
                    key["HKeyState"] = 3;
                    break;
                case 4:
                    key["HKeyState"] = 0;
                    key["HKeyInStoreCount"] = key["HKeyCount"];
                    break;
                default:
                    call.Code(ErpCodeEnum.BadRequest);
                    break;
            }
        }

        /// <summary>
        /// Type "lend": the key's loans not yet back; otherwise all its records.
        /// </summary>
        private static void HKeyRecordGetList(ErpCall call)
        {
            JArray list = new JArray();
            foreach (JObject r in Rows(call, "HKeyRecords", "HKeyId", call.Int("HKeyId")))
            {
                if (call.Str("Type") != "lend" || ErpData.Int(r["OperType"]) == 1)
                {
                    list.Add(r);
                }
            }
            call.Data("List", list);
        }

        #endregion
    }
}
