using System;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 房源跟进记录（个人版），本地保存或经云服务保存（HouseFollowUpM）。
    /// </summary>
    [ProtoContract]
    public class HouseFollowUp
    {
        [ProtoMember(1)]
        public int Id;
        /// <summary>房源 DbId</summary>
        [ProtoMember(2)]
        public int HouseId;
        [ProtoMember(3)]
        public int UserId;
        /// <summary>跟进方式，如 电话沟通、实勘看房</summary>
        [ProtoMember(4)]
        public string Type;
        [ProtoMember(5)]
        public string Content;
        [ProtoMember(6)]
        public DateTime Time;
    }
}
