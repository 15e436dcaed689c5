/*
 * Holds one reminder's text, type, active flag, date, hour and minute, and derives from them a
 * full moment (RemindCompleteTime) or a RemindKey. Create fills an item from a database row, and
 * the stored date never keeps a time of day because every assignment goes through the truncating
 * setter or is MinValue.
 */
using System;
using System.Data;

namespace HouseClient.WorkerRemind
{
    public class WorkerRemindItem
    {
        public int WorkerId;
        public string Text;
        public WorkerRemindType RemindType;
        public bool IsActive;

        public DateTime UserSubmitTime;

        public DateTime AddTime;
        private DateTime _remindTimeOfShotDate;
        public DateTime RemindTimeOfShotDate
        {
            get { return _remindTimeOfShotDate; }
            // Round-trips through the short date string to keep only the date, e.g. a value at
            // 15:20 becomes midnight of that day. This relies on the current culture parsing its
            // own short format.
            set { _remindTimeOfShotDate = DateTime.Parse(value.ToShortDateString()); }
        }

        public int RemindTimeOfHour;
        public int RemindTimeOfMinute;

        public string RemindTypeText
        {
            get { return WorkerRemindTypeHelper.GetItem(RemindType).Text; }
        }

        public DateTime RemindCompleteTime
        {
            get
            {
                // Builds "year.month.day hour:minute" text and parses it, e.g. hour 9 and minute 5
                // give 09:05 on the stored date. An hour above 23 or a minute above 59 makes Parse
                // throw.
                return DateTime.Parse(string.Format("{0}.{1}.{2} {3}:{4}", RemindTimeOfShotDate.Year, RemindTimeOfShotDate.Month, RemindTimeOfShotDate.Day, RemindTimeOfHour, RemindTimeOfMinute));
            }
        }

        public string IsActiveText
        {
            get { return IsActive ? "开启" : "禁用"; }
        }

        public RemindKey Key
        {
            get
            {
                // A one-off reminder keys on its stored date plus its time. A daily one keys on
                // today's date plus its time, so its key moves forward one day after midnight.
                switch (RemindType)
                {

                    case WorkerRemindType.SelectTime:
                        return new RemindKey(RemindTimeOfShotDate.AddHours(RemindTimeOfHour).AddMinutes(RemindTimeOfMinute));

                    case WorkerRemindType.RepeatEveryDay:
                        return new RemindKey(DateTime.Parse(DateTime.Now.ToShortDateString()).AddHours(RemindTimeOfHour).AddMinutes(RemindTimeOfMinute));
                    default:
                        throw new Exception("Unknow RemindType:" + RemindType);
                }
            }
        }

        /// <summary>
        /// 没有任何提醒的默认item
        /// </summary>
        public WorkerRemindItem()
        {
            WorkerId = 0;
            Text = string.Empty;
            RemindType = WorkerRemindType.SelectTime;
            IsActive = true;

            _remindTimeOfShotDate = DateTime.MinValue;
            UserSubmitTime = DateTime.MinValue;
            AddTime = DateTime.Now;
        }

        /// <summary>
        /// 将数据库内容载入到WorkerRemindItem对象中
        /// </summary>
        /// <param name="dr">datarow 来自Worker_Remind_Table</param>
        public static WorkerRemindItem Create(DataRow dr)
        {
            WorkerRemindItem worker = new WorkerRemindItem();

            worker.WorkerId = Convert.ToInt32(dr["WorkerId"]);
            worker.Text = Convert.ToString(dr["Text"]);
            worker.RemindTimeOfShotDate = Convert.ToDateTime(dr["RemindTimeOfShotDate"]);
            worker.RemindTimeOfHour = Convert.ToInt32(dr["RemindTimeOfHour"].ToString());
            worker.RemindTimeOfMinute = Convert.ToInt32(dr["RemindTimeOfMinute"].ToString());
            // Enum.Parse accepts either the member name or its numeric value from the column.
            worker.RemindType = (WorkerRemindType)Enum.Parse(typeof(WorkerRemindType), dr["RemindType"].ToString());
            worker.IsActive = Convert.ToBoolean(dr["IsActive"]);
            worker.UserSubmitTime = Convert.ToDateTime(dr["UserSubmitTime"]);
            worker.AddTime = Convert.ToDateTime(dr["AddTime"]);


            return worker;
        }

    }
}
