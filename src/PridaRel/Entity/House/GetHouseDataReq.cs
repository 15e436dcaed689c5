/*
 * Protobuf contracts that ask for one house by HouseId and UserId and return its data with a rent
 * type; tag numbers fix wire positions.
 */
using Evsaria.House.Erp.Common;
using ProtoBuf;
using HouseClient;

namespace PridaRel.Entity.House
{
    [ProtoContract]
    public class GetHouseDataReq
    {
        [ProtoMember(1)]
        public int HouseId;
        [ProtoMember(2)]
        public int UserId;
    }

    [ProtoContract]
    public class GetHouseDataResp
    {
        [ProtoMember(1)]
        public CompanyHouseData HouseData;

        [ProtoMember(2)]
        public RentType RentType;
    }
}
