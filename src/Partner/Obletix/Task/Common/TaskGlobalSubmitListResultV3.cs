/*
 * Protobuf messages for batch-reporting the results of global list tasks. The args carry
 * ClientInfo and one result per task and prototype, and the server replies with a code.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalSubmitListResultV3
    {

        [ProtoMember(1)]
        public string TaskId;

        [ProtoMember(2)]
        public string TaskPrototypeId;

        [ProtoMember(3)]
        public bool IsSuccess;
        [ProtoMember(4)]
        public string Error;

        [ProtoMember(5)]
        public int ListCount;
        [ProtoMember(6)]
        public string ListVersion;
    }
    
    /// <summary>
    /// One request can carry the results of several tasks in ExecResultList.
    /// </summary>
    [ProtoContract]
    public class TaskGlobalSubmitListResultV3Args
    {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;

        [ProtoMember(2)]
        public List<TaskGlobalSubmitListResultV3> ExecResultList;
    }

    /// <summary>
    /// Only a code comes back, and its meaning is set by the server.
    /// </summary>
    [ProtoContract]
    public class TaskGlobalSubmitListResultV3Result
    {
        [ProtoMember(1)]
        public int Code;
    }
}
