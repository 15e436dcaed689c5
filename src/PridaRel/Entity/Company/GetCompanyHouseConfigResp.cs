/*
 * An obsolete ProtoBuf response carrying one CompanyHouseConfig as member 1.
 */
using System;
using ProtoBuf;

namespace PridaRel.Entity.Company
{
    [ProtoContract]
    [Obsolete]
    public class GetCompanyHouseConfigResp 
    {
        [ProtoMember(1)]
        public CompanyHouseConfig CompanyHouseConfig;
    }
}
