/*
 * Protobuf response to a company house data update, with the result code at tag 1, the house data
 * at tag 2 and RepeatList at tag 3. The constructor makes RepeatList an empty list, so code that
 * builds a new instance can add to it or loop over it without a null check.
 */
using System.Collections.Generic;
using ProtoBuf;
using HouseClient;
using Evsaria.House.Erp.Common.Entity;

namespace Evsaria.House.Erp.Common
{
    [ProtoContractAttribute]
    public class UpdateCompanyHouseDataResp
    {
        [ProtoMemberAttribute(1)]
        public UpdateCompanyHouseDataResultEnum Result;
        [ProtoMemberAttribute(2)]
        public CompanyHouseData CompanyHouseData;

        [ProtoMemberAttribute(3)]
        public List<string> RepeatList;

        public UpdateCompanyHouseDataResp()
        {
            this.RepeatList = new List<string>();
        }
    }
}
