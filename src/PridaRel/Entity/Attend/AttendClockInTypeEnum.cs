using System.ComponentModel;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 打卡类型
    /// </summary>
    public enum AttendClockInTypeEnum
    {
        /// <summary>
        /// 地点
        /// </summary>
        [Description("地点")]
        Place = 0,
        /// <summary>
        /// wifi
        /// </summary>
        [Description("wifi")]
        Wifi = 1,
    }
}
