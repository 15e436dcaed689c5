using ProtoBuf;

namespace PridaRel.Entity.Company
{
    /// <summary>
    /// GetCompanyDeleteInfoReq
    /// </summary>
    [ProtoContract]
    public class GetCompanyDeleteInfoReq
    {
        /// <summary>
        /// 公司id
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
    }
}
