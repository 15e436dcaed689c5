using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 用户加入的公司(门店)信息
    /// </summary>
    [ProtoContract]
    public class JoinCompanyInfo
    {
        [ProtoMember(1)]
        public CompanyInfo CompanyInfo;
        [ProtoMember(2)]
        public CompanyUserIndex CompanyUserIndex;
    }
}
