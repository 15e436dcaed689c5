using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using HouseClient.HouseManage.Rented;

namespace HouseClient.HouseManage.HasRentedHouse
{
    /// <summary>
    /// The rented records, kept in the user's house database (DbHelper) beside the houses they
    /// belong to (RentedHouseTable, one row per RentedGuid; HasRentedHouseTable is the first
    /// version's table, uploaded once and dropped). Every read joins the house row, so a record
    /// whose house is gone is not listed.
    /// </summary>
    public class DataAccess
    {
        public const int PageSize = 20;

        private const string RentedColumns = "[RentedGuid], [UserId], [HouseId], [RentTime], [MaturityTime], [PayCycleOfMonth], [Advance], [AdvanceType], [Remarks], [LastRemindTime], [AddTime]";
        private const string JoinSql = "select r.*, h.* from {0} r inner join [HouseTable] h on h.[Id] = r.[HouseId]";

        private static string _tablePath;

        /// <summary>
        /// Makes the table in the current user's database on its first use there.
        /// </summary>
        private static void EnsureTable()
        {
            if (_tablePath != DbHelper.DbPath)
            {
                DbHelper.ExecuteNonQuery("create table if not exists [RentedHouseTable] ([RentedGuid] TEXT PRIMARY KEY, [UserId] INTEGER, [HouseId] INTEGER, [RentTime] DATETIME, [MaturityTime] DATETIME, [PayCycleOfMonth] INTEGER, [Advance] INTEGER, [AdvanceType] INTEGER, [Remarks] TEXT, [LastRemindTime] DATETIME, [AddTime] DATETIME)");
                _tablePath = DbHelper.DbPath;
            }
        }

        private static DataSet ExecuteQuery(string sql, params DbParameter[] parameters)
        {
            EnsureTable();
            return DbHelper.ExecuteQueryDataSet(sql, parameters);
        }

        private static List<RentedHouseInfo> Query(string sql, params DbParameter[] parameters)
        {
            List<RentedHouseInfo> list = new List<RentedHouseInfo>();
            foreach (DataRow row in ExecuteQuery(sql, parameters).Tables[0].Rows)
            {
                list.Add(RentedHouseInfo.Create(row));
            }
            return list;
        }

        private static void Execute(string sql, params DbParameter[] parameters)
        {
            EnsureTable();
            DbHelper.ExecuteNonQuery(sql, parameters);
        }

        public static List<RentedHouseInfo> GetRentHouseInfoList()
        {
            return Query(string.Format(JoinSql, "[RentedHouseTable]"));
        }

        /// <summary>
        /// The page args.PageIndex of the records matching the key (title, compound, address or
        /// remarks) and the date ranges, in args.OrderByArgs order; sets TotalCount and TotalPage.
        /// </summary>
        public static List<RentedHouseInfo> GetRentHouseInfoList(ref GetRentHouseInfoListSearchArgs args)
        {
            string where = " where r.[RentTime] >= @rs and r.[RentTime] <= @re and r.[MaturityTime] >= @ms and r.[MaturityTime] <= @me"
                + " and (@key = '' or h.[Title] like @like or h.[CommName] like @like or h.[Address] like @like or r.[Remarks] like @like)";
            args.TotalCount = Convert.ToInt32(ExecuteQuery("select count(*) from [RentedHouseTable] r inner join [HouseTable] h on h.[Id] = r.[HouseId]" + where, SearchParameters(args)).Tables[0].Rows[0][0]);
            args.TotalPage = (args.TotalCount + PageSize - 1) / PageSize;
            int pageIndex = Math.Max(1, Math.Min(args.PageIndex, args.TotalPage));

            string orderBy = string.Format(" order by r.[{0}] {1} limit {2} offset {3}", args.OrderByArgs.OrderBy,
                args.OrderByArgs.AscOrDesc == AscOrDescEnum.Asc ? "asc" : "desc", PageSize, (pageIndex - 1) * PageSize);
            return Query(string.Format(JoinSql, "[RentedHouseTable]") + where + orderBy, SearchParameters(args));
        }

        private static DbParameter[] SearchParameters(GetRentHouseInfoListSearchArgs args)
        {
            string key = args.Key == null ? string.Empty : args.Key.Trim();
            return new DbParameter[] {
                new SQLiteParameter("@rs", args.RentTimeStart), new SQLiteParameter("@re", args.RentTimeEnd),
                new SQLiteParameter("@ms", args.MaturityTimeStart), new SQLiteParameter("@me", args.MaturityTimeEnd),
                new SQLiteParameter("@key", key), new SQLiteParameter("@like", "%" + key + "%") };
        }

        /// <summary>
        /// Records not yet expired, for the move to the new version.
        /// </summary>
        public static List<RentedHouseInfo> GetActiveData()
        {
            return Query(string.Format(JoinSql, "[RentedHouseTable]") + " where r.[MaturityTime] >= @now", new SQLiteParameter("@now", DateTime.Now));
        }

        /// <summary>
        /// Inserts the record, or replaces the one with the same RentedGuid.
        /// </summary>
        public static void UpdateRentHouseInfo(RentedHouseInfo info)
        {
            Execute("insert or replace into [RentedHouseTable] (" + RentedColumns + ") values (@guid, @user, @house, @rent, @maturity, @cycle, @advance, @advanceType, @remarks, @lastRemind, @add)",
                new SQLiteParameter("@guid", info.RentedGuid), new SQLiteParameter("@user", info.UserId), new SQLiteParameter("@house", info.HouseId),
                new SQLiteParameter("@rent", info.RentTime), new SQLiteParameter("@maturity", info.MaturityTime),
                new SQLiteParameter("@cycle", info.PayCycleOfMonth), new SQLiteParameter("@advance", info.Advance),
                new SQLiteParameter("@advanceType", (int)info.AdvanceType), new SQLiteParameter("@remarks", info.Remarks ?? string.Empty),
                new SQLiteParameter("@lastRemind", HouseDateTime.Parse(info.LastRemindTime)), new SQLiteParameter("@add", HouseDateTime.Parse(info.AddTime)));
        }

        public static void DeleteRentedHouseInfo(string rentedGuid)
        {
            Execute("delete from [RentedHouseTable] where [RentedGuid] = @guid", new SQLiteParameter("@guid", rentedGuid));
        }

        /// <summary>
        /// Deletes the expired records here only.
        /// </summary>
        public static void DeleteOldRentHouseInfo()
        {
            Execute("delete from [RentedHouseTable] where [MaturityTime] < @now", new SQLiteParameter("@now", DateTime.Now));
        }

        public static bool HasV1Table()
        {
            return ExecuteQuery("select count(*) from sqlite_master where type = 'table' and name = 'HasRentedHouseTable'").Tables[0].Rows[0][0].ToString() != "0";
        }

        /// <summary>
        /// The first version's records: they have no RentedGuid yet; RentedId is their local key.
        /// </summary>
        public static List<RentedHouseInfo> GetV1List()
        {
            List<RentedHouseInfo> list = new List<RentedHouseInfo>();
            foreach (DataRow row in ExecuteQuery(string.Format(JoinSql, "[HasRentedHouseTable]")).Tables[0].Rows)
            {
                RentedHouseInfo info = RentedHouseInfo.Create(row);
                info.RentedId = Convert.ToInt32(row["RentedId"]);
                list.Add(info);
            }
            return list;
        }

        public static void DeleteV1Table()
        {
            Execute("drop table if exists [HasRentedHouseTable]");
        }

        public static RentedHouseInfo GetRentHouseInfo(string rentedGuid)
        {
            List<RentedHouseInfo> list = Query(string.Format(JoinSql, "[RentedHouseTable]") + " where r.[RentedGuid] = @guid", new SQLiteParameter("@guid", rentedGuid));
            return list.Count > 0 ? list[0] : null;
        }
    }
}
