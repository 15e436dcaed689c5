/*
 * Protobuf bundle of the three routing tables: the global task host, the task-pool hosts and the
 * pool-server hosts.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class ObletixServerRouting
    {
        [ProtoMember(1)]
        public TaskGlobalRouting TaskGlobal;
        [ProtoMember(2)]
        public TaskPoolRouting TaskPool;
        [ProtoMember(3)]
        public ObletixPoolRouting ObletixPool;
    }
}
