using System.Collections.Generic;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 别墅信息。
    /// </summary>
    [ProtoContract]
    public class VillaData
    {
        public VillaData()
        {
            HaveList = new List<string>();
        }

        /// <summary>建筑形式</summary>
        [ProtoMember(1)]
        public string BuildeType;
        /// <summary>厅结构</summary>
        [ProtoMember(2)]
        public string RoomType;
        [ProtoMember(3)]
        public string BasementType;
        [ProtoMember(4)]
        public float BasementSize;
        [ProtoMember(5)]
        public float GardenSize;
        [ProtoMember(6)]
        public int CarStoreCount;
        [ProtoMember(7)]
        public int CarParkingPlace;
        /// <summary>配套</summary>
        [ProtoMember(8)]
        public List<string> HaveList;
    }
}
