/*
 * Obsolete protobuf request and response types for updating a company's house configuration; field
 * numbers fix the wire order.
 */
using ProtoBuf;


namespace PridaRel.Entity.Company
{
    [ProtoContract]
    [System.Obsolete]
    public class UpdateCompanyHouseConfigReq
    {
        [ProtoMember(1)]
        public CompanyHouseConfig CompanyHouseConfig;
    }

    [System.Obsolete]
    [ProtoContract]
    public class UpdateCompanyHouseConfigResp
    {
        [ProtoMember(1)]
        public PridaRel.Entity.House.ErpRespResultEnum Result;
    }
}
