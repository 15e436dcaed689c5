/*
 * Protobuf request for an update call that pairs company house data (tag 1) with a rent type (tag
 * 2).
 */
using ProtoBuf;
using HouseClient;
using Evsaria.House.Erp.Common.Entity;

namespace Evsaria.House.Erp.Common
{
    [ProtoContractAttribute]
    public class UpdateCompanyHouseDataReq
    {
        [ProtoMemberAttribute(1)]
        public CompanyHouseData CompanyHouseData;
         [ProtoMemberAttribute(2)]
        public RentType RentType;
    }
}
