/*
 * Matches reminders against calendar days using a pattern of year, month, weekday and day fields
 * in which -1 means "any". Split turns a repeat type and a base date into such a pattern, plus the
 * hour and minute. IsAdapter takes a stored RemindInfo holding those fields and reports whether a
 * given day falls in its begin/end range and fits the pattern.
 */
using System;

namespace Evsaria.House.Erp.Common.Entity.Remind
{
    public class RemindDateAdapter
    {
        /// <summary>
        ///判断提醒是否在该日期包括
        /// </summary>
        /// <param name="info"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsAdapter(RemindInfo info, DateTime date)
        {
            // Only the Date parts are compared, so times of day are ignored and a reminder matches
            // at any hour of its first and last day.
            if (date.Date>=info.BeginTime.Date&& date.Date<=info.EndTime.Date)
            {
                // One-off match on exact year, month and day, the pattern Split gives for
                // NoRepeat; R_Week is not checked here.
                if (info.R_Year==date.Year&&info.R_Month==date.Month&&info.R_Day==date.Day)
                {
                    return true;
                }
                // Yearly match: any year, same month and day of month.
                if (info.R_Year==-1 &&info.R_Month == date.Month && info.R_Day == date.Day)
                {
                    return true;
                }
                // Monthly match: any year and month, same day of month.
                if(info.R_Year==-1 &&info.R_Month==-1 && info.R_Day == date.Day)
                {
                    return true;
                }
                // Weekly match: DayOfWeek runs 0 for Sunday to 6 for Saturday, so R_Week must use
                // the same numbering; an R_Week of -1 never matches here.
                if(info.R_Year==-1 &&info.R_Month==-1 && info.R_Week == (int)date.DayOfWeek)
                {
                    return true;
                }
                // Daily match: all four fields -1, which is what Split produces for EveryDay.
                if (info.R_Year == -1 && info.R_Month == -1 && info.R_Week == -1 && info.R_Day==-1)
                {
                    return true;
                }
            }
            // Reached when the day is outside the range or no pattern fits.
            return false;
        }




        /// <summary>
        /// 以某日期为基准，拆分重复类型
        /// </summary>
        /// <param name="repeatType"></param>
        /// <param name="date"></param>
        /// <param name="year">如果等于-1，表示任意年</param>
        /// <param name="month">如果等于-1，表示任意月</param>
        /// <param name="week">如果等于-1，表示任意周【一周7天】</param>
        /// <param name="day">如果等于-1，表示任意天</param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public static void Split(RemindRepeatTypeEnum repeatType,DateTime date,
            out int year,out int month,out int week,out int day,out int hour, out int minute)
        {
            // Every calendar field starts as -1 (any), and any repeat type without its own case
            // keeps all four at -1; hour and minute are always copied from date.
            year = -1;
            month = -1;
            week = -1;
            day = -1;
            hour = date.Hour;
            minute = date.Minute;

            switch (repeatType)
            {
                case RemindRepeatTypeEnum.NoRepeat:
                    // NoRepeat fixes every field, including week, though IsAdapter ignores week
                    // for this pattern.
                    year = date.Year;
                    month = date.Month;
                    week = (int)date.DayOfWeek;//0-6
                    day = date.Day;
                    break;

                case RemindRepeatTypeEnum.EveryYear:
                    month = date.Month;
                    day = date.Day;
                    break;

                case RemindRepeatTypeEnum.EveryMonth:
                    day = date.Day;
                    break;

                // For example a base date on a Wednesday gives week 3, with year, month and day
                // left at -1.
                case RemindRepeatTypeEnum.EveryWeek:
                    week = (int)date.DayOfWeek;//0-6
                    break;

                // EveryDay leaves year, month, week and day at -1, so only the time fields carry
                // information.
                case RemindRepeatTypeEnum.EveryDay:
                    break;

            }

        }


    }
}
