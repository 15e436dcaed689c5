/*
 * Holds mutable static settings shared by the list-page task code: pause lengths between list
 * pages, failure and claim limits, the window after which an online worker counts as inactive, a
 * claim timeout, and the mark written to a summary when a publish time was read.
 */
namespace Partner.Obletix.Task.Common
{
    public class ObletixCommonConfig
    {
        /// <summary>
        /// 取完一个列表页时 休息的秒数
        /// </summary>
        public static int NextJumbIntervalInSeconds = 40;

        /// <summary>
        /// Variants of the pause above; the Error variant is 60 seconds against 40 for the other
        /// two.
        /// </summary>
        public static int NextJumbIntervalInSeconds_UnTask = 40;
        public static int NextJumbIntervalInSeconds_Error = 60;

        public static int TaskState_MaxFailCount = 3;

        public static int ListpageTaskLogTableForEachTaskToSaveCount = 5;

        /// <summary>
        /// 不活跃在线机器的时间间隔,作为判断逻辑,超过这个间隔,在线机器断定为不活跃
        /// </summary>
        public static int UnActiveOnlineWorkerMinutes = 5;

        /// <summary>
        /// 认领任务的超时时间，超过此时间机器没有及时更新任务认领时间，认为此任务为超时任务，在认领时进行处理
        /// </summary>
        public static int ClaimTaskTimeoutMinute = 10;

        /// <summary>
        /// 允许被认领的次数，超出次数认为此任务出现问题
        /// </summary>
        public static int TheNumberOfClaimedOverrun = 10;

        /// <summary>
        /// 列表页上取到了发布时间时，房源摘要（Summary）记的标记
        /// </summary>
        public static string AnalyzeTimeOKMark = "AnalyzeTimeOK";
	
    }
}
