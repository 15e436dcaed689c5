/*
 * A protobuf reply to a company info update notification, holding only the result as field 1.
 */
namespace PridaRel.Entity.Company
{
    using ProtoBuf;
    using Evsaria.House.Erp.Common;

    [ProtoContract]
    public class UpdateCompanyInfoNotifyResp
    {
        [ProtoMember(1)]
        public UpdateCompanyInfoNotifyResultEnum Result;
    }
}
