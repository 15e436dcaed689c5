using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 当前用户的房源库 nethousedb.s3db（用户数据目录下）：换用户时改开对应的库，
    /// 第一次打开时建好房源、发布记录和跟进记录三张表。所有调用在一个锁内。
    /// </summary>
    public class DbHelper
    {
        private static readonly string[] Schema = new string[]
        {
            "create table if not exists [HouseTable] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [UserId] INTEGER, [DataType] INTEGER, [SubType] INTEGER, [Title] TEXT, [Content] TEXT, [AreaName] TEXT, [CommName] TEXT, [Wymc] TEXT, [Address] TEXT, [Price] REAL, [BuildArea] REAL, [UseArea] REAL, [RoomCount] INTEGER, [OfficeCount] INTEGER, [ToiletCount] INTEGER, [BalconyCount] INTEGER, [CookromCount] INTEGER, [ProFloor] INTEGER, [FloorNum] INTEGER, [HouseAge] INTEGER, [HouseOri] TEXT, [FitmentType] TEXT, [UserDefineCode] TEXT, [CreateTime] DATETIME, [UpdateTime] DATETIME, [IsDelete] INTEGER NOT NULL DEFAULT 0, [DeleteTime] DATETIME, [Data] BLOB)",
            "create table if not exists [HousePostTable] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [HouseId] INTEGER, [UserId] INTEGER, [SiteId] INTEGER, [AccountName] TEXT, [Title] TEXT, [Url] TEXT, [DataId] TEXT, [PostTime] DATETIME, [SuccType] INTEGER)",
            "create table if not exists [HouseFollowUpTable] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [HouseId] INTEGER, [UserId] INTEGER, [Type] TEXT, [Content] TEXT, [Time] DATETIME)"
        };

        private static readonly object _lock = new object();
        private static SQLiteConnection _connection;
        private static string _path;

        /// <summary>
        /// 当前用户的房源库文件。
        /// </summary>
        public static string DbPath
        {
            get { return DBKey.Default.DbPath; }
        }

        private static SQLiteConnection Connection
        {
            get
            {
                string path = DbPath;
                if (_connection == null || _path != path)
                {
                    Close();
                    SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
                    builder.DataSource = path;
                    SQLiteConnection conn = new SQLiteConnection(builder.ToString());
                    conn.Open();
                    foreach (string sql in Schema)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    _connection = conn;
                    _path = path;
                }
                return _connection;
            }
        }

        /// <summary>
        /// 关闭当前的库（换用户、删除库文件前）。
        /// </summary>
        public static void Close()
        {
            lock (_lock)
            {
                if (_connection != null)
                {
                    _connection.Dispose();
                    _connection = null;
                    _path = null;
                }
            }
        }

        public static DataSet ExecuteQueryDataSet(string sql, params DbParameter[] parameters)
        {
            lock (_lock)
            {
                using (SQLiteCommand cmd = CreateCommand(sql, parameters))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    return ds;
                }
            }
        }

        public static int ExecuteNonQuery(string sql, params DbParameter[] parameters)
        {
            lock (_lock)
            {
                using (SQLiteCommand cmd = CreateCommand(sql, parameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public static object ExecuteScalar(string sql, params DbParameter[] parameters)
        {
            lock (_lock)
            {
                using (SQLiteCommand cmd = CreateCommand(sql, parameters))
                {
                    return cmd.ExecuteScalar();
                }
            }
        }

        private static SQLiteCommand CreateCommand(string sql, DbParameter[] parameters)
        {
            SQLiteCommand cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }
            return cmd;
        }
    }
}
