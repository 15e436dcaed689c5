/*
 * Protobuf reply to a task-pool list submission, carrying only a code.
 */
using ProtoBuf;
using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskPoolSubmitListResult
    {
        [ProtoMember(1)]
        public int Code;
    }
}
