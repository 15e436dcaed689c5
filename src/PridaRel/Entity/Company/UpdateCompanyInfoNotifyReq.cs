/*
 * A protobuf message that carries the company info for an update notification as field 1.
 */
namespace PridaRel.Entity.Company
{
    using ProtoBuf;
    using Evsaria.House.Erp.Common;

    [ProtoContract]
    public class UpdateCompanyInfoNotifyReq
    {
        [ProtoMember(1)]
        public CompanyInfo CompanyInfo;
    }
}
