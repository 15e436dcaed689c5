/*
 * Three attendance time slots, morning, noon and night, numbered 0 to 2 with Chinese labels.
 */
using System.ComponentModel;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 时间段
    /// </summary>
    public enum AttendTimeSlotEnum
    {
        [Description("早上")]
        Morning = 0,
        [Description("中午")]
        Noon = 1,
        [Description("晚上")]
        Night = 2,
    }
}
