/*
 * A protobuf request that pairs a company house record (field 1) with its rent type (field 2).
 */
namespace PridaRel.Entity.House
{
    using ProtoBuf;
    using HouseClient;

    [ProtoContract]
    public class UpdateCompanyHouseDataReq
    {
        [ProtoMember(1)]
        public CompanyHouseData CompanyHouseData;
        [ProtoMember(2)]
        public RentType RentType;
    }
}
