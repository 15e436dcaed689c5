/*
 * Obsolete protobuf response that bundles three lists used for permission checks: system
 * permissions, monopoly permission roles and company user relations, serialized as members 1 to 3.
 */
using System;
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    [ProtoBuf.ProtoContract]
    [Obsolete]
    public class GetPermissionResp
    {
        /// <summary>
        /// 系统权限列表
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<SystemPermission> SystemPermissionList;

        /// <summary>
        /// 垄断权限列表
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public List<PermissionRole> PermissionRoleList;

        /// <summary>
        /// 公司人员列表
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public List<CompanyUserRelation> CompanyUserRelationList;
    }
}
