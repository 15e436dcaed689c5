using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 公司用户索引(用户在公司中的状态)
    /// </summary>
    [ProtoContract]
    public class CompanyUserIndex
    {
        [ProtoMember(1)]
        public int UserId;
        [ProtoMember(2)]
        public CompanyUserStatusEnum UserStatus;
    }
}
