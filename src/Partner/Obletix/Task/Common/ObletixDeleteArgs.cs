/*
 * Protobuf message carrying client info, a year, a spider type and a house id; tags one to four
 * fix its wire layout.
 */
using ProtoBuf;
using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    [global::ProtoBuf.ProtoContract]
    public class ObletixDeleteArgs
    {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;

        [ProtoMember(2)]
        public int Year;

        [ProtoMember(3)]
        public SpiderType SpiderType;

        [ProtoMember(4)]
        public int HouseId;
    }
}
