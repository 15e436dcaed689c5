using System;

namespace HouseClient.HouseManage.Rented
{
    /// <summary>
    /// Dates of rented records as they are stored and sent: nothing earlier than 1 January 1900,
    /// the value that stands for "not set" (e.g. a record never reminded).
    /// </summary>
    public class HouseDateTime
    {
        public static readonly DateTime MinValue = new DateTime(1900, 1, 1);

        public static DateTime Parse(DateTime value)
        {
            return value < MinValue ? MinValue : value;
        }
    }
}
