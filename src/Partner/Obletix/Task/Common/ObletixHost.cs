/*
 * Protobuf pair of a host id and its server base address, used as a routing target.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class ObletixHost
    {
        [ProtoMember(1)]
        public string HostId;

        [ProtoMember(2)]
        public string ServerHost;
         
        public ObletixHost() { }
    }
}
