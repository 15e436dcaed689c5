using System.Collections.Generic;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 出租信息：出租方式、付款方式、配套（HouseHave，出售也用）。
    /// </summary>
    [ProtoContract]
    public class HouseRentData
    {
        public HouseRentData()
        {
            HouseHave = new List<string>();
            Payment = new HousePayment();
        }

        [ProtoMember(1)]
        public RentType RentType;
        [ProtoMember(2)]
        public HousePayment Payment;
        /// <summary>配套设施</summary>
        [ProtoMember(3)]
        public List<string> HouseHave;
        [ProtoMember(4)]
        public string YjhTitle;
        [ProtoMember(5)]
        public string Orientation;
        /// <summary>合租限制</summary>
        [ProtoMember(6)]
        public string Restrict;
        /// <summary>合租房间</summary>
        [ProtoMember(7)]
        public string Room;

        /// <summary>出租方式的文字：整租、合租、求租</summary>
        public string RentTypeString
        {
            get
            {
                switch (RentType)
                {
                    case RentType.All:
                        return "整租";
                    case RentType.Seeking:
                        return "求租";
                    default:
                        return "合租";
                }
            }
        }

        /// <summary>配套设施，以逗号隔开</summary>
        public string HouseHaveString
        {
            get { return HouseHave == null ? string.Empty : string.Join(",", HouseHave); }
        }
    }
}
