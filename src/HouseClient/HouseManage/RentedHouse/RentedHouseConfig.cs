using System;
using System.IO;
using HouseCommon;

namespace HouseClient.HouseManage.RentedHouse
{
    /// <summary>
    /// Whether the server's rented notice was shown today; the day is kept in the user's folder
    /// (rentedhouse.config).
    /// </summary>
    public class RentedHouseConfig
    {
        private static string FilePath
        {
            get { return Path.Combine(CityManager.UserPath, "rentedhouse.config"); }
        }

        public static bool HasRemindedToday
        {
            get { return File.Exists(FilePath) && File.ReadAllText(FilePath).Trim() == DateTime.Today.Ticks.ToString(); }
            set { File.WriteAllText(FilePath, value ? DateTime.Today.Ticks.ToString() : string.Empty); }
        }
    }
}
