using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 房东（业主）信息。
    /// </summary>
    [ProtoContract]
    public class CustomerData
    {
        [ProtoMember(1)]
        public string Customer;
        [ProtoMember(2)]
        public string CustomerTel;
        /// <summary>页面上电话号码图片的地址</summary>
        [ProtoMember(3)]
        public string CustomerTelImgUrl;
        [ProtoMember(4)]
        public string BuildingNo;
        [ProtoMember(5)]
        public string HouseUnit;
        [ProtoMember(6)]
        public string HouseNo;
        [ProtoMember(7)]
        public string HouseAddress;
        /// <summary>钥匙</summary>
        [ProtoMember(8)]
        public string CKey;
        [ProtoMember(9)]
        public string Remark;
    }
}
