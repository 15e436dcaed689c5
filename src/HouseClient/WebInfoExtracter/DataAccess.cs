using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using HouseCommon;
using HouseRemind;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集用的本地数据库（用户目录下的 psv.s3db）：电话黑名单，已看过的个人房源。
    /// </summary>
    public static class DataAccess
    {
        private static readonly object _lock = new object();
        private static DBOperator _db;

        private static DBOperator Db
        {
            get
            {
                if (_db == null)
                {
                    _db = new DBOperator(Path.Combine(CityManager.UserPath, "psv.s3db"), true);
                    _db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS BlackList (TelNO TEXT PRIMARY KEY)");
                    _db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS PSV_HasReadHouseId (HouseId INTEGER PRIMARY KEY)");
                }
                return _db;
            }
        }

        /// <summary>
        /// 黑名单中的全部电话，以电话为键。
        /// </summary>
        public static Dictionary<string, BlackInfo> GetAllBlackList()
        {
            Dictionary<string, BlackInfo> dic = new Dictionary<string, BlackInfo>();
            lock (_lock)
            {
                foreach (DataRow row in Db.ExecuteQuery("SELECT TelNO FROM BlackList ORDER BY TelNO").Tables[0].Rows)
                {
                    BlackInfo info = new BlackInfo();
                    info.TelNO = (string)row["TelNO"];
                    dic[info.TelNO] = info;
                }
            }
            return dic;
        }

        public static void BlackList_Add(string telNO)
        {
            lock (_lock)
            {
                Db.ExecuteNonQuery("INSERT OR IGNORE INTO BlackList (TelNO) VALUES (@TelNO)", new SQLiteParameter("@TelNO", telNO));
            }
        }

        public static void BlackList_Delete(string telNO)
        {
            lock (_lock)
            {
                Db.ExecuteNonQuery("DELETE FROM BlackList WHERE TelNO = @TelNO", new SQLiteParameter("@TelNO", telNO));
            }
        }

        /// <summary>
        /// 该个人房源是否看过。
        /// </summary>
        public static bool PSV_HasReadHouseId_Exists(int houseId)
        {
            lock (_lock)
            {
                return Db.ExecuteQuery("SELECT HouseId FROM PSV_HasReadHouseId WHERE HouseId = @HouseId", new SQLiteParameter("@HouseId", houseId)).Tables[0].Rows.Count > 0;
            }
        }

        /// <summary>
        /// 记下看过该个人房源。
        /// </summary>
        public static void PSV_HasReadHouseId_UpdateHouseId(int houseId)
        {
            lock (_lock)
            {
                Db.ExecuteNonQuery("INSERT OR IGNORE INTO PSV_HasReadHouseId (HouseId) VALUES (@HouseId)", new SQLiteParameter("@HouseId", houseId));
            }
        }
    }
}
