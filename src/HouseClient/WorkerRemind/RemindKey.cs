/*
 * Cuts a time down to its minute and gives it a text form: year, month, day, hour and minute
 * joined by dashes with no zero padding, so 9:05 ends in -9-5. The manager uses that text as a
 * dictionary key, and the string constructor splits it back.
 */
using System;

namespace HouseClient.WorkerRemind
{
    public class RemindKey
    {
        DateTime _time = DateTime.MinValue;
        public string Value
        {
            get
            {
                return string.Format("{0}-{1}-{2}-{3}-{4}",_time.Year,_time.Month,_time.Day,_time.Hour,_time.Minute);
            }
        }

        public DateTime Time
        {
            get { return _time; }
        }

        public RemindKey(DateTime time)
        {
            // Going through text drops the seconds and ticks, so every moment within one minute
            // gives the same key. DateTime.Parse reads the dotted form using the current culture.
            _time = DateTime.Parse(string.Format("{0}.{1}.{2} {3}:{4}", time.Year, time.Month, time.Day, time.Hour, time.Minute));
        }

        public RemindKey(string value)
        {
            string[] tq = value.Split('-');
            _time = DateTime.Parse(string.Format("{0}.{1}.{2} {3}:{4}", tq[0], tq[1], tq[2], tq[3], tq[4]));
        }

        public void AddMinute(int minute)
        {
            _time = _time.AddMinutes(minute);
        }
    }
}
