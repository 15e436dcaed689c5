using System.Collections.Generic;
using ProtoBuf;
using HouseClient;

namespace HouseClientActions
{
    [ProtoContract]
    public class HouseFollowUpSearchResult
    {
        [ProtoMember(1)]
        public int Code;
        [ProtoMember(2)]
        public List<HouseFollowUp> List;
    }
}
