/*
 * Defines protobuf request and response messages for replacing a company's permission roles and
 * for changing its administrator user.
 */
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    [System.Obsolete()] 
    [ProtoContract()]
    public class UpdatePermissionRoleReq
    {
        /// <summary>
        /// The ProtoMember numbers are the wire field tags, so they must stay stable for both sides
        /// to decode these messages.
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;//公司Id
        [ProtoMember(2)]
        public System.Collections.Generic.List<PermissionRole> PermissionRoleList;//权限的集合
    }

    [ProtoContract()]
    public class UpdatePermissionRoleResp
    {
        /// <summary>
        /// Unlike the other three types here, this response is not marked obsolete.
        /// </summary>
        [ProtoMember(1)]
        public UpdatePermissionRoleResultEnum Result;//结果
    }

    [System.Obsolete()] 
    [ProtoContract()]
    public class UpdateCreateUserReq
    {
        [ProtoMember(1)]
        public int CompanyId;//公司Id
        [ProtoMember(2)]
        public string Pwd;//密码
        [ProtoMember(3)]
        public int OldCreateUserId;//原管理员
        [ProtoMember(4)]
        public int NewCreateUserId;//新管理员
    }
    [System.Obsolete()] 
    [ProtoContract()]
    public class UpdateCreateUserResp
    {
        [ProtoMember(1)]
        public UpdateCreateUserResultEnum Result;//结果
    }
}
