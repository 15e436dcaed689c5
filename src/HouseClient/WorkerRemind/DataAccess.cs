/*
 * Static methods wrap a single SQLite reminder database. InitDB renames the legacy file, replaces
 * the shared DBOperator and copies an embedded template database when no file exists. It must run
 * before any other call, because every other method uses that operator. Reminder rows in
 * workerremind_item are inserted, updated, deleted and read back as WorkerRemindItem objects, and
 * workerremind_config holds the settings. Every method after InitDB takes the writer side of the
 * one static lock, reads included, so all database work here runs one call at a time across
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using System.Data.SQLite;
using System.Data.Common;

using HouseCommon;
using HouseRemind;

using HouseClient.Tools;


namespace HouseClient.WorkerRemind
{
    public class DataAccess
    {
        /// <summary>
        /// Each method acquires this with a timeout of -1, which waits without limit. It is
        /// released in a finally block, so an exception from the query cannot leave it held.
        /// </summary>
        static ReaderWriterLock readWriteLock = new ReaderWriterLock(); 

        //数据库连接
        static DBOperator dbOperator;

        /// <summary>
        /// Legacy file name; RenameDBName moves it to the path below.
        /// </summary>
        static string _OldDBFilePath = Path.Combine(CityManager.UserPath, @"workerreminddb.dll");
        /// <summary>
        /// Path the DBOperator opens; both paths sit under CityManager.UserPath.
        /// </summary>
        static string _NewDBFilePath = Path.Combine(CityManager.UserPath, @"wr.s3db");
        

        /// <summary>
        /// The rename must run before CreateDB. Once the template has been written to the new path,
        /// the rename would find that file and leave the old data behind. Calling this again
        /// disposes the previous operator before opening a new one.
        /// </summary>
        public static void InitDB()
        {
            RenameDBName();

            if (dbOperator != null)
            {
                dbOperator.Dispose();
            }

            dbOperator = new DBOperator(_NewDBFilePath,false);

            CreateDB();
        }

        /// <summary>
        /// Writes the embedded workerremind resource byte for byte as the database file, creating
        /// the folder first. An existing file is never overwritten, so stored reminders survive
        /// later starts.
        /// </summary>
        static void CreateDB()
        {
            if (!File.Exists(dbOperator.DatabasePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dbOperator.DatabasePath));

                using (System.IO.FileStream fs = new System.IO.FileStream(dbOperator.DatabasePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    fs.Write(global::WorkerRemind.Properties.Resources.workerremind, 0, global::WorkerRemind.Properties.Resources.workerremind.Length);
                }
            }
        }

        /// <summary>
        /// Moves the legacy file only while the new path is still free; if both exist, the old file
        /// stays in place and is not read.
        /// </summary>
        static void RenameDBName()
        {
            if (File.Exists(_OldDBFilePath))
            {
                if (!File.Exists(_NewDBFilePath))
                {
                    File.Move(_OldDBFilePath, _NewDBFilePath);
                }
            }
        }


        /// <summary>
        /// The insert and LAST_INSERT_ROWID run as one command, so the result carries the key
        /// SQLite gave the new row. That key is written back into item.WorkerId, changing the
        /// caller's item in place.
        /// </summary>
        public static void AddWorkerRemindItem(WorkerRemindItem item)
        {
            string sql = @"insert into workerremind_item ([Text], [RemindTimeOfShotDate], [RemindTimeOfHour], [RemindTimeOfMinute], [RemindType], [IsActive], [UserSubmitTime], [AddTime]) values (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8); select LAST_INSERT_ROWID();";

            SQLiteParameter param1 = new SQLiteParameter("@p1", item.Text);
            SQLiteParameter param2 = new SQLiteParameter("@p2", item.RemindTimeOfShotDate);
            SQLiteParameter param3 = new SQLiteParameter("@p3", item.RemindTimeOfHour);
            SQLiteParameter param4 = new SQLiteParameter("@p4", item.RemindTimeOfMinute);
            SQLiteParameter param5 = new SQLiteParameter("@p5", (int)item.RemindType);
            // IsActive is stored as 1 or 0, and RemindType as its enum number (1 or 2).
            SQLiteParameter param6 = new SQLiteParameter("@p6", item.IsActive?1:0);
            SQLiteParameter param7 = new SQLiteParameter("@p7", item.UserSubmitTime);
            SQLiteParameter param8 = new SQLiteParameter("@p8", item.AddTime);

            DataSet dsResult = null;
            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dsResult = dbOperator.ExecuteQuery(sql, param1, param2,param3,param4,param5,param6,param7,param8);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
            
            if (dsResult != null && dsResult.Tables.Count > 0 || dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dsResult.Tables[0].Rows)
                {
                    item.WorkerId = int.Parse(row[0].ToString());
                }
                dsResult.Dispose();
            }
        }

        /// <summary>
        /// Rewrites every column except AddTime for the row matching item.WorkerId. An id with no
        /// row updates nothing and raises no error here.
        /// </summary>
        public static void UpdateWorkerRemindItem(WorkerRemindItem item)
        {
            string sql = @"update workerremind_item set [Text]=@p1, [RemindTimeOfShotDate]=@p2, [RemindTimeOfHour]=@p3,[RemindTimeOfMinute]=@p4,
[RemindType]=@p5,[IsActive]=@p6,[UserSubmitTime]=@p7 where [WorkerId]=@p8;";

            SQLiteParameter param1 = new SQLiteParameter("@p1", item.Text);
            SQLiteParameter param2 = new SQLiteParameter("@p2", item.RemindTimeOfShotDate);
            SQLiteParameter param3 = new SQLiteParameter("@p3", item.RemindTimeOfHour);
            SQLiteParameter param4 = new SQLiteParameter("@p4", item.RemindTimeOfMinute);
            SQLiteParameter param5 = new SQLiteParameter("@p5", (int)item.RemindType);
            SQLiteParameter param6 = new SQLiteParameter("@p6", item.IsActive);
            // UserSubmitTime is not taken from the item: every update writes the same constant
            // DateTime into it.
            SQLiteParameter param7 = new SQLiteParameter("@p7",new DateTime(1900,1,1));
            SQLiteParameter param8 = new SQLiteParameter("@p8", item.WorkerId);

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dbOperator.ExecuteNonQuery(sql, param1, param2,param3,param4,param5,param6,param7,param8);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Changes only the active flag, stored as 1 or 0. No object is touched, so in-memory items
        /// keep their old IsActive until they are read again.
        /// </summary>
        public static void UpdateWorkerRemindItemIsActive(int WorkerId, bool isActive)
        {
            string sql = string.Format(@"update workerremind_item set [IsActive]=@p1 where [WorkerId] = @p2");

            SQLiteParameter param1 = new SQLiteParameter("@p1", isActive ? 1 : 0);
            SQLiteParameter param2 = new SQLiteParameter("@p2",WorkerId);

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dbOperator.ExecuteNonQuery(sql, param1,param2);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Stores the given time in UserSubmitTime for one row and leaves the other columns as they
        /// are.
        /// </summary>
        public static void UpdateWorkerRemindItemUserSubmitTime(int WorkerId, DateTime time)
        {
            string sql = string.Format(@"update workerremind_item set [UserSubmitTime]=@p1 where [WorkerId] = @p2");
            SQLiteParameter param1 = new SQLiteParameter("@p1", time);
            SQLiteParameter param2 = new SQLiteParameter("@p2", WorkerId);

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dbOperator.ExecuteNonQuery(sql, param1, param2);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Removes one reminder by key; an unknown id deletes nothing.
        /// </summary>
        public static void DeleteWorkerRemindItem(int WorkerId)
        {
            string sql = @"delete from workerremind_item where [WorkerId]=@p1;";
            SQLiteParameter param1 = new SQLiteParameter("@p1", WorkerId);

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dbOperator.ExecuteNonQuery(sql, param1);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }

        public static void DeleteWorkerRemindItem(DateTime dateTime)
        {
            string sql = @"delete from workerremind_item where date([RemindTimeOfShotDate]) < date(@p1)
or (date([RemindTimeOfShotDate]) = date(@p1) and ([RemindTimeOfHour] * 60 + [RemindTimeOfMinute]) <= @p2)";
            SQLiteParameter param1 = new SQLiteParameter("@p1", dateTime);
            SQLiteParameter param2 = new SQLiteParameter("@p2", dateTime.Hour * 60 + dateTime.Minute);

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dbOperator.ExecuteNonQuery(sql, param1, param2);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }


        #region Convert

        /// <summary>
        /// Builds one WorkerRemindItem per row of the first table through WorkerRemindItem.Create,
        /// then disposes the DataSet, so callers receive only the list.
        /// </summary>
        private static List<WorkerRemindItem> ConvertDataSetToWorkerRemindItemList(DataSet ds)
        {
            List<WorkerRemindItem> items = new List<WorkerRemindItem>();
            
            if (ds != null && ds.Tables.Count > 0 || ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    WorkerRemindItem item = WorkerRemindItem.Create(row);
                    items.Add(item);
                }

                ds.Dispose();
            }



            return items;
        }
        #endregion


        public static List<WorkerRemindItem> GetWorkerRemindItemAll(string text)
        {
            // Null or empty text matches all rows through 1=1 and passes no parameters. Otherwise
            // single quotes and percent signs are stripped and the rest is wrapped in percent
            // signs for a contains match, so "a%b" becomes "%ab%".
            string where = string.IsNullOrEmpty(text) ? "1=1" : "[Text] like @p1";
            DbParameter[] parameters = string.IsNullOrEmpty(text) ? null : new DbParameter[] { new SQLiteParameter("@p1", "%" + text.Replace("'", string.Empty).Replace("%", string.Empty) + "%") };
            // Active rows come first, and each group is ordered by hour, then minute.
            string sql = @"select * from workerremind_item where " + where
                + @" order by [IsActive] desc,[RemindTimeOfHour] asc,[RemindTimeOfMinute] asc";

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                DataSet ds = dbOperator.ExecuteQuery(sql, parameters);
                return ConvertDataSetToWorkerRemindItemList(ds);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
           
        }

        /// <summary>
        /// 获取启用中的实时提信
        /// </summary>
        /// <returns></returns>
        public static List<WorkerRemindItem> GetWorkerRemindItemListByIsActive()
        {
            // Returns only rows with IsActive=1, in whatever order SQLite yields them, since there
            // is no ORDER BY.
            string sql = string.Format(@"select * from workerremind_item where [IsActive]=1");

            readWriteLock.AcquireWriterLock(-1);
            try
            {
                DataSet ds = dbOperator.ExecuteQuery(sql);
                return ConvertDataSetToWorkerRemindItemList(ds);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
          
        }

        /// <summary>
        /// Returns the first table of the result without disposing its DataSet;
        /// WorkerRemindConfig.Init reads its rows.
        /// </summary>
        public static System.Data.DataTable GetConfig()
        {
            string sql = string.Format(@"select * from workerremind_config");
            readWriteLock.AcquireWriterLock(-1);
            try
            {
                return dbOperator.ExecuteQuery(sql).Tables[0];
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// The update has no WHERE clause, so every row of workerremind_config receives the three
        /// values; with no rows, nothing is saved.
        /// </summary>
        public static void SaveConfig(bool isOpenRemind, bool isOpenVoiceRemind, int reremindMinute)
        {
            string sql = string.Format(@"update workerremind_config set [IsOpenRemind]=@p1, [IsOpenVoiceRemind] = @p2, [ReremindMinute] = @p3");
            SQLiteParameter param1 = new SQLiteParameter("@p1", isOpenRemind);
            SQLiteParameter param2 = new SQLiteParameter("@p2", isOpenVoiceRemind);
            SQLiteParameter param3 = new SQLiteParameter("@p3", reremindMinute);
            readWriteLock.AcquireWriterLock(-1);
            try
            {
                dbOperator.ExecuteNonQuery(sql, param1,param2,param3);
            }
            finally
            {
                readWriteLock.ReleaseWriterLock();
            }
        }
    }
}
