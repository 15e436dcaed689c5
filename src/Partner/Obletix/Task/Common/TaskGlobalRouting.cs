/*
 * Protobuf wrapper naming the single host for global task calls.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalRouting
    {
        [ProtoMember(1)]
        public ObletixHost Host;
    }
}
