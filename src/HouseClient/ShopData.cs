using System.Collections.Generic;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 商铺信息。
    /// </summary>
    [ProtoContract]
    public class ShopData
    {
        public ShopData()
        {
            BaseService = new List<string>();
            AimOperastion = new List<string>();
        }

        [ProtoMember(1)]
        public string Type;
        [ProtoMember(2)]
        public string ShopType;
        /// <summary>经营状态</summary>
        [ProtoMember(3)]
        public string State;
        [ProtoMember(4)]
        public string ShopIndustry;
        [ProtoMember(5)]
        public string ShopIndustry1;
        /// <summary>限制（ShopRestrict 位）</summary>
        [ProtoMember(6)]
        public int Restrict;
        [ProtoMember(7)]
        public string RestrictOther;
        /// <summary>转让费</summary>
        [ProtoMember(8)]
        public float TransferPrcie;
        [ProtoMember(9)]
        public float RentalIncome;
        [ProtoMember(10)]
        public string Hitsory;
        /// <summary>面宽</summary>
        [ProtoMember(11)]
        public float Width;
        /// <summary>层高</summary>
        [ProtoMember(12)]
        public float Height;
        /// <summary>进深</summary>
        [ProtoMember(13)]
        public float Deep;
        /// <summary>配套设施</summary>
        [ProtoMember(14)]
        public List<string> BaseService;
        /// <summary>目标业态</summary>
        [ProtoMember(15)]
        public List<string> AimOperastion;
    }
}
