/*
 * Reply to a detail-task submit; the next interval defaults to the configured no-task interval
 * when the server sets none.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskPoolSubmitInfoResult
    {
        /// <summary>
        /// 任务1成功后下次执行任务的间隔秒（无任务时的默认间隔秒）
        /// </summary>
        [ProtoMember(1)]
        public int NextJumbIntervalInSeconds = ObletixCommonConfig.NextJumbIntervalInSeconds_UnTask;
    }
}
