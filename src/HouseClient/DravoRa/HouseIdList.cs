using System.Collections.Generic;
using ProtoBuf;

namespace HouseClient.DravoRa
{
    /// <summary>
    /// 发往云端的一组房源编号（取房源、加入或移出微店）。
    /// </summary>
    [ProtoContract]
    public class HouseIdList
    {
        [ProtoMember(1)]
        public List<int> Ids = new List<int>();
        [ProtoMember(2)]
        public int UserId;
        [ProtoMember(3)]
        public string DownIp;
    }
}
