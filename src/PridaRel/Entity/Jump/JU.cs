namespace PridaRel.Entity.Jump
{
    /// <summary>
    /// 服务器"通知严重程度"信息
    /// 自动体现的能省则省
    /// </summary>
    public class JU
    {
        /// <summary>
        /// 提醒项目--似乎显示直接数量即可
        /// </summary>
        public string RemindV;
        /// <summary>
        /// 工作项目--这里可以显示各种情况
        /// </summary>
        public string TaskV;
        /// <summary>
        /// 考勤提示--签到了不显示，只显示异常--比如加班
        /// </summary>
        public string AttendV;

        public bool IsDiffRemindV(string v) { return RemindV != v; }
        public bool IsDiffTaskV(string v) { return TaskV != v; }
        public bool IsDiffAttendV(string v) { return AttendV != v; }
    }
}
