/*
 * Stores a reminder's repeat rule as year, month, week and day columns, with -1 meaning any value,
 * and tests dates against such a rule. Split produces the columns from a repeat type and a sample
 * date, and IsAdapter reads them back.
 */
using System;
namespace PridaRel.Entity.Remind
{
    public class RemindDateAdapter
    {
        /// <summary>
        /// 日期适配器
        /// </summary>
        /// <param name="info"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsAdapter(RemindInfo info, DateTime date)
        {
            // The begin-to-end window is inclusive and compares date parts only, so the time of
            // day is ignored.
            if (date.Date >= info.BeginTime.Date && date.Date <= info.EndTime.Date)
            {
                if (info.R_Year == date.Year && info.R_Month == date.Month && info.R_Day == date.Day)
                    return true;
                if (info.R_Year == -1 && info.R_Month == date.Month && info.R_Day == date.Day)
                    return true;
                if (info.R_Year == -1 && info.R_Month == -1 && info.R_Day == date.Day)
                    return true;
                // Weekly match: DayOfWeek counts Sunday as 0, the same numbering that Split
                // stores.
                if (info.R_Year == -1 && info.R_Month == -1 && info.R_Week == (int)date.DayOfWeek)
                    return true;
                // All four columns at -1 make the daily rule.
                if (info.R_Year == -1 && info.R_Month == -1 && info.R_Week == -1 && info.R_Day == -1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 拆分成适合放到数据库的格式
        /// </summary>
        /// <param name="repeatType"></param>
        /// <param name="date"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="week"></param>
        /// <param name="day"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public static void Split(RemindRepeatTypeEnum repeatType, DateTime date, out Int32 year, out Int32 month, out Int32 week, out Int32 day, out Int32 hour, out Int32 minute)
        {
            year = -1;
            month = -1;
            week = -1;
            day = -1;

            // The time of day is kept for every repeat type; IsAdapter does not read it.
            hour = date.Hour;
            minute = date.Minute;

            // A repeat type not handled below leaves all four columns at -1, which IsAdapter
            // treats as daily.
            switch (repeatType)
            {
                case RemindRepeatTypeEnum.NoRepeat:
                    year = date.Year;
                    month = date.Month;
                    // NoRepeat also stores the weekday, but IsAdapter's exact-date test does not
                    // read it.
                    week = (Int32)date.DayOfWeek;
                    day = date.Day;
                    break;
                case RemindRepeatTypeEnum.EveryYear:
                    month = date.Month;
                    day = date.Day;
                    break;
                case RemindRepeatTypeEnum.EveryMonth:
                    // Example: monthly on the 15th at 9:30 gives -1, -1, -1, 15, 9, 30, and
                    // IsAdapter then matches every 15th inside the window through its day-only
                    // test.
                    day = date.Day;
                    break;
                case RemindRepeatTypeEnum.EveryWeek:
                    week = (Int32)date.DayOfWeek;
                    break;
                case RemindRepeatTypeEnum.EveryDay:
                    //100%重复
                    break;
            }
        }
    }
}
