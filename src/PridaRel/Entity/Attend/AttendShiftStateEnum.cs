using System.ComponentModel;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 考勤类型
    /// </summary>
    public enum AttendShiftStateEnum
    {
        /// <summary>
        /// 休息
        /// </summary>
        [Description("休息")]
        Rest = 0,
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 1,
        /// <summary>
        /// 迟到
        /// </summary>
        [Description("迟到")]
        Late = 2,
        /// <summary>
        /// 早退
        /// </summary>
        [Description("早退")]
        Early = 3,
        /// <summary>
        /// 缺卡
        /// </summary>
        [Description("缺卡")]
        Lack = 4,

        /// <summary>
        /// 补卡申请
        /// </summary>
        [Description("补卡申请")]
        Repair_Apply = 5,
        /// <summary>
        /// 补卡通过
        /// </summary>
        [Description("补卡通过")]
        Repair_Agree = 6,
        /// <summary>
        /// 补卡未通过
        /// </summary>
        [Description("补卡未通过")]
        Repair_Refuse = 7,

        /// <summary>
        /// 请假申请
        /// </summary>
        [Description("请假申请")]
        Leave_Apply = 8,
        /// <summary>
        /// 请假通过
        /// </summary>
        [Description("请假通过")]
        Leave_Agree = 9,
        /// <summary>
        /// 请假未通过
        /// </summary>
        [Description("请假未通过")]
        Leave_Refuse = 10,
    }
}
