namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 打卡结果
    /// </summary>
    public enum ClockInResultEnum
    {
        /// <summary>
        /// 未打卡 
        /// </summary>
        ClockIn_None = 0,
        /// <summary>
        /// 打卡成功
        /// </summary>
        ClockIn_OK = 1,//正常
        /// <summary>
        /// 已有打卡
        /// </summary>
        ClockIn_已有打卡记录 = 2,//已有打卡记录
        /// <summary>
        /// 未到打卡时间
        /// </summary>
        ClockIn_未到打卡时间 = 3,//未到打卡时间
    }
}
