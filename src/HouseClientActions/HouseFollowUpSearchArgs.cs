using System.Collections.Generic;
using ProtoBuf;
using HouseClient;

namespace HouseClientActions
{
    [ProtoContract]
    public class HouseFollowUpSearchArgs
    {
        [ProtoMember(1)]
        public int HouseId;
    }
}
