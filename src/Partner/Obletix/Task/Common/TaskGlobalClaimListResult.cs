/*
 * Protobuf reply to a global list claim, holding the list task, per-pool task-state counts and an
 * Id. The constructor creates both collection members, so a new instance never holds nulls there.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalClaimListResult
    {
        [ProtoMember(1)]
        public TaskGlobalListArgs ListTask;

        [ProtoMember(2)]
        public List<TaskPoolInfoStatistics> TaskPoolInfoStatisticsList;

        [ProtoMember(3)]
        public string Id;

        public TaskGlobalClaimListResult()
        {
            this.ListTask = new TaskGlobalListArgs();
            this.TaskPoolInfoStatisticsList = new List<TaskPoolInfoStatistics>();
        }
    }
}
