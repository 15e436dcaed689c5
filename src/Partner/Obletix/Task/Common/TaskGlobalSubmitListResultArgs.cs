/*
 * Protobuf contracts for submitting a task's list results with client info and getting back a
 * numeric code. The ProtoMember numbers, not the field names, define the wire format.
 */
using HouseClient;
using ProtoBuf;
using System.Collections.Generic;

namespace Partner.Obletix.Task.Common {
    [ProtoContract]
    public class TaskGlobalSubmitListResultArgs {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;
        [ProtoMember(2)]
        public List<TaskGlobalSubmitListResult> ExecResultList;
        [ProtoMember(3)]
        public string Id;
        [ProtoMember(4)]
        public string TaskId;
    }

    [ProtoContract]
    public class TaskGlobalSubmitListResultResult {
        [ProtoMember(1)]
        public int Code;
    }
}
