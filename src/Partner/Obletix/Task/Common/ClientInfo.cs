/*
 * Protobuf client description: region, latest-version flag and version type, attached to task
 * claims.
 */
using ProtoBuf;
namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class ClientInfo
    {
        [ProtoMember(1)]
        public PerRegion Region;

        [ProtoMember(2)]
        public bool IsLatestVersion;

        [ProtoMember(3)]
        public ObletixVersionTypeEnum PVType;
    }
}
