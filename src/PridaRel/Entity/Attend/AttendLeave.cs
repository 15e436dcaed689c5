using System;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 请假
    /// </summary>
    public class AttendLeave
    {
        public DateTime BeginDateTime;
        public DateTime EndDateTime;
        public AttendShiftStateEnum State;
    }
}
