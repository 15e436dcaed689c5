/*
 * Static helpers that cut DateTime values down to the date, format them as strings, give start and
 * end bounds for a day, and measure spans between two times. Each method works only on its
 * arguments, with no shared state.
 */
using System;

namespace PridaRel.Common.Utility
{
    public class DateTimeUtility
    {
        /// <summary>
        /// Midnight at the start of 2000. It is a public static field that is not readonly, so any
        /// assignment to it changes the value for every reader.
        /// </summary>
        public static DateTime MinDateTime = new DateTime(2000, 1, 1);

        /// <summary>
        /// 时间类型 转成 年月日类型
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime ToDateTimeYYYYMMDD(DateTime dt)
        {
            DateTime tmpDtime;

            // The three-argument constructor keeps only the calendar date, so 3:45 PM on any day
            // becomes midnight of that same day.
            tmpDtime = new DateTime(dt.Year, dt.Month, dt.Day);

            return tmpDtime;
        }

        /// <summary>
        /// 时间类型 转成 年月日类型
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToDateTimeToYYYYMMDDString(DateTime dt)
        {
            // The dots are literal and MM and dd are zero-padded, so the 5th of March gives a year
            // followed by ".03.05".
            return dt.ToString("yyyy.MM.dd");
        }

        /// <summary>
        /// 获取小时、分钟
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string GetHHMM(DateTime dt)
        {
            // HH is the 24-hour clock, so 3:05 PM gives "15:05".
            return dt.ToString("HH:mm");
        }

        public static void GetDateTimeBE(DateTime dateTime, out DateTime beginTime, out DateTime endTime)
        {
            beginTime = new DateTime(dateTime.Date.Year, dateTime.Date.Month, dateTime.Date.Day, 0, 0, 0);
            // The end bound has no milliseconds, so a time such as 23:59:59.5 on the same day
            // falls after it.
            endTime = new DateTime(dateTime.Date.Year, dateTime.Date.Month, dateTime.Date.Day, 23, 59, 59);
        }

        static public TimeSpan GetSpan(DateTime start, DateTime end)
        {
            TimeSpan span = end.Subtract(start);
            return span;
        }

        static public int GetSpanDays(DateTime start, DateTime end)
        {
            // Days truncates toward zero: a span of 1 day 23 hours gives 1, and an end 1.5 days
            // before start gives -1.
            return end.Subtract(start).Days;
        }

        public static DateTime ParseTo24HourSys(DateTime time)
        {
            // The round trip through a string drops seconds and milliseconds, so 14:30:45 comes
            // back as 14:30:00. Parsing uses the current culture.
            return DateTime.Parse(time.ToString("yyyy-MM-dd HH:mm"));
        }

    }
}
