using System.Collections.Generic;
using ProtoBuf;
using HouseClient;

namespace HouseClientActions
{
    [ProtoContract]
    public class HouseFollowUpAddArgs
    {
        [ProtoMember(1)]
        public HouseFollowUp HouseFollowUp;
    }
}
