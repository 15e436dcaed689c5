/*
 * Sends rented-house error messages to a LogHelper created once with the "rented_" prefix; the two
 * shorter Error overloads fill the missing exception or message with null and forward to the
 * three-argument one.
 */
using System;

namespace HouseClient.HouseManage.RentedHouse
{
    public class RentedHouseLogManager : LogManager
    {
        private static LogHelper _remindLog;

        static RentedHouseLogManager()
        {
            _remindLog = new LogHelper("rented_");
        }

        public static void Error(string tag, Exception ex)
        {
            Error(tag, ex, null);
        }

        public static void Error(string msg)
        {
            Error(msg, (Exception)null);
        }

        public static void Error(string tag, Exception ex, string msg)
        {
            _remindLog.Error(tag, ex, msg);
        }
    }
}
