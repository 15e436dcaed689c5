using System.ComponentModel;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 班次时间 上班/下班 类型
    /// </summary>
    public enum AttendShiftBEEnum
    {
        /// <summary>
        /// B
        /// </summary>
        [Description("上班")]
        B = 0,
        /// <summary>
        /// E
        /// </summary>
        [Description("下班")]
        E = 1,
    }
}
