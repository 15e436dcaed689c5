using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 公司用户所属门店及角色
    /// </summary>
    [ProtoContract]
    public class CompanyUserRelation
    {
        [ProtoMember(1)]
        public int UserId;
        [ProtoMember(2)]
        public int StoreId;
        [ProtoMember(3)]
        public int RoleId;
    }
}
