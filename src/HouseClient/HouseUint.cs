using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 单元信息：栋、单元、门牌。
    /// </summary>
    [ProtoContract]
    public class HouseUint
    {
        [ProtoMember(1)]
        public int HouseId;
        [ProtoMember(2)]
        public int UserId;
        /// <summary>栋号</summary>
        [ProtoMember(3)]
        public string BuildingValue;
        /// <summary>栋（幢、号楼）</summary>
        [ProtoMember(4)]
        public string BuildingType;
        [ProtoMember(5)]
        public string Unit;
        [ProtoMember(6)]
        public string UnitType;
        [ProtoMember(7)]
        public string Housenumber;

        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(BuildingValue) && string.IsNullOrEmpty(Unit) && string.IsNullOrEmpty(Housenumber); }
        }
    }
}
