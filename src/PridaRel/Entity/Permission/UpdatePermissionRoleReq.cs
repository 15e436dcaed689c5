/*
 * Protobuf contracts sending a company's permission-role list and returning the update result; the
 * request is marked Obsolete, so every use draws a warning.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PridaRel.Entity.Permission
{
    [ProtoContract]
    [Obsolete]
    public class UpdatePermissionRoleReq
    {
        [ProtoMember(1)]
        public int CompanyId;

        [ProtoMember(2)]
        public List<PermissionRole> PermissionRoleList;
    }

    [ProtoContract]
    public class UpdatePermissionRoleResp
    {
        [ProtoMember(1)]
        public UpdatePermissionRoleResultEnum Result;
    }
}
