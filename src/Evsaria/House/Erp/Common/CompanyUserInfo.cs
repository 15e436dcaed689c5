/*
 * Protobuf message that bundles a user's simple info, company index and company relation at tags 1
 * to 3.
 */
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 公司用户信息
    /// </summary>
    [ProtoContract]
    public class CompanyUserInfo
    {
        [ProtoMember(1)]
        public SimpleUserInfo UserInfo;
        [ProtoMember(2)]
        public CompanyUserIndex CompanyUserIndex;
        [ProtoMember(3)]
        public CompanyUserRelation UserRelation;
    }
}
