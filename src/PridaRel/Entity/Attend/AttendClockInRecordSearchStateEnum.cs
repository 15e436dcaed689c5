/*
 * States used when searching attendance clock-in records, each with a Chinese Description label.
 * The names overlap AttendShiftStateEnum but the numbers differ, e.g. Late is 7 here and 2 there,
 * so convert by name, not by cast.
 */
using System.ComponentModel;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 考勤统计 状态枚举
    /// </summary>
    public enum AttendClockInRecordSearchStateEnum
    {
        [Description("加班")]
        Overtime = 0,
        [Description("正常")]
        Normal = 1,
        [Description("请假")]
        Leave_Agree = 2,
        [Description("补卡")]
        Repair_Agree = 3,
        [Description("旷工")]
        Absenteeism = 4,
        [Description("缺卡")]
        Lack = 5,
        [Description("补卡申请")]
        Repair_Apply = 6,
        [Description("迟到")]
        Late = 7,
        [Description("早退")]
        Early = 8,
        [Description("休息")]
        Rest = 9,
    }

}
