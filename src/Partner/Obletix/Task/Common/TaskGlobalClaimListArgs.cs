/*
 * Protobuf request carrying only ClientInfo for a global list claim.
 */
using ProtoBuf;
namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalClaimListArgs
    {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;
    }
}
