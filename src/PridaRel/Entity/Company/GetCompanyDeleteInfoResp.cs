/*
 * A ProtoBuf response carrying one CompanyDeleteInfo as member 1.
 */
using ProtoBuf;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.Company
{
    [ProtoContract]
    public class GetCompanyDeleteInfoResp
    {
        [ProtoMember(1)]
        public CompanyDeleteInfo CompanyDeleteInfo;
    }
}
