/*
 * Marks the date of a clock-in record as a rest day (0) or a working day (1).
 */
using System.ComponentModel;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 打卡记录 日期类型
    /// </summary>
    public enum AttendClockInRecordStateEnum
    {
        [Description("休息日")]
        Rest = 0,
        [Description("工作日")]
        Working = 1,
    }
}
