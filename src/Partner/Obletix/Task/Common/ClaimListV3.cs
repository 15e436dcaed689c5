/*
 * Protobuf request and response messages for claiming a global task list by task prototype id. The
 * result's constructor creates both lists, so a response with no entries still carries empty lists
 * rather than nulls.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// Identifies the calling client and the task prototype whose list is being claimed.
    /// </summary>
    [ProtoContract]
    public class TaskGlobalClaimListV3Args
    {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;

        [ProtoMember(2)]
        public string TaskPrototypeId; 
    }

    [ProtoContract]
    public class TaskGlobalClaimListV3Result
    {
        [ProtoMember(1)]
        public List<TaskGlobalListV3Args> TaskList;

        [ProtoMember(2)]
        public List<TaskPoolInfoStatistics> TaskPoolInfoStatisticsList;

        /// <summary>
        /// Creating both lists here lets callers add to them or iterate them without null checks.
        /// </summary>
        public TaskGlobalClaimListV3Result()
        {
            this.TaskList = new List<TaskGlobalListV3Args>();
            TaskPoolInfoStatisticsList = new List<TaskPoolInfoStatistics>();
        }
    }
}
