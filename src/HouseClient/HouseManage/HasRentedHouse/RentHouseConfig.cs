using System;
using System.IO;
using HouseCommon;

namespace HouseClient.HouseManage.HasRentedHouse
{
    /// <summary>
    /// The rented list's settings in the user's folder (renthouse.config, one value per line):
    /// the server version of the records last fetched, and the day of the last reminder.
    /// </summary>
    public class RentHouseConfig
    {
        private static object _lock = new object();

        public static DateTime ClientRentedVersion
        {
            get { return Read(0); }
            set { Write(0, value); }
        }

        /// <summary>
        /// The first read of a day returns false and records the day, so the reminder is counted
        /// once a day.
        /// </summary>
        public static bool HasRemindedToday
        {
            get
            {
                lock (_lock)
                {
                    if (Read(1) == DateTime.Today)
                    {
                        return true;
                    }
                    Write(1, DateTime.Today);
                    return false;
                }
            }
        }

        private static string FilePath
        {
            get { return Path.Combine(CityManager.UserPath, "renthouse.config"); }
        }

        private static DateTime Read(int line)
        {
            lock (_lock)
            {
                string[] lines = File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0];
                return lines.Length > line ? new DateTime(long.Parse(lines[line])) : DateTime.MinValue;
            }
        }

        private static void Write(int line, DateTime value)
        {
            lock (_lock)
            {
                string[] lines = new string[] { Read(0).Ticks.ToString(), Read(1).Ticks.ToString() };
                lines[line] = value.Ticks.ToString();
                File.WriteAllLines(FilePath, lines);
            }
        }
    }
}
