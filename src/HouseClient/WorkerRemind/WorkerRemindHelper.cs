/*
 * Holds the reminder type list with display texts, the cached reminder settings and the
 * WorkerRemindType enum whose numbers are stored in the RemindType column.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace HouseClient.WorkerRemind
{
    /// <summary>
    /// Pairs a type with its display text; ToString returns the text, so list controls display it.
    /// </summary>
    public class WorkerRemindTypeItem
    {
        public WorkerRemindType Type;
        public string Text;

        public WorkerRemindTypeItem(WorkerRemindType type, string text)
        {
            this.Type = type;
            this.Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class WorkerRemindTypeHelper
    {
        static List<WorkerRemindTypeItem> _List;

        /// <summary>
        /// Filled once, when the class is first used, with two entries, one per WorkerRemindType
        /// value.
        /// </summary>
        static WorkerRemindTypeHelper()
        {
            _List = new List<WorkerRemindTypeItem>();
            _List.Add(new WorkerRemindTypeItem(WorkerRemindType.SelectTime, "提定日期"));
            _List.Add(new WorkerRemindTypeItem(WorkerRemindType.RepeatEveryDay, "每天"));
        }

        /// <summary>
        /// Returns the shared list itself, so changes a caller makes are seen by every later call.
        /// </summary>
        public static List<WorkerRemindTypeItem> GetAll()
        {
            return _List;
        }

        /// <summary>
        /// Linear search; a type not in the list throws.
        /// </summary>
        public static WorkerRemindTypeItem GetItem(WorkerRemindType type)
        {
            foreach (WorkerRemindTypeItem item in _List)
            {
                if(item.Type == type)
                {
                    return item;
                }
            }

            throw new Exception("Unfind type:" + type.ToString());
        }
    }

    public class WorkerRemindConfig
    {
        static bool _isOpenRemind = false;
        static bool _isOpenVoiceRemind = false;
        static int _reremindMinute;

        public static bool IsOpenRemind
        {
            get
            {
                return _isOpenRemind;
            }
        }

        public static bool IsOpenVoiceRemind
        {
            get
            {
                return _isOpenVoiceRemind;
            }
        }

        public static int ReremindMinute
        {
            get
            {
                return _reremindMinute;
            }
        }

        /// <summary>
        /// DataAccess.InitDB must run first. Each config row overwrites the fields, so the last row
        /// wins, and an empty table leaves false, false and 0. bool.Parse accepts only True or
        /// False text, ignoring case, so any other stored text throws.
        /// </summary>
        public static void Init()
        {
            DataTable dt = DataAccess.GetConfig();
            foreach (DataRow row in dt.Rows)
            {
                _isOpenRemind = bool.Parse(row["IsOpenRemind"].ToString());
                _isOpenVoiceRemind = bool.Parse(row["IsOpenVoiceRemind"].ToString());
                _reremindMinute = int.Parse(row["ReremindMinute"].ToString());
            }
        }

    }

    public delegate void OutputMsgHandler(string msg);
    public delegate void WorkerRemindHandler(WorkerRemindItem item);

    public enum WorkerRemindType : int
    {
        /// <summary>
        /// 选择到某个时间
        /// </summary>
        SelectTime = 1,

        /// <summary>
        /// 每日
        /// </summary>
        RepeatEveryDay = 2,
    }
}
