using System.Collections.Generic;
using ProtoBuf;
using HouseClient;

namespace HouseClientActions
{
    [ProtoContract]
    public class HouseFollowUpAddResult
    {
        /// <summary>200 为成功</summary>
        [ProtoMember(1)]
        public int Code;
    }
}
