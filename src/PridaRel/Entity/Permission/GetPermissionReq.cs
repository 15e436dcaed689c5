/*
 * Protobuf request carrying company and user numbers as fields 1 and 2; the Obsolete mark makes
 * any use raise a compiler warning.
 */
using System;


namespace PridaRel.Entity.Permission
{
    [ProtoBuf.ProtoContract()]
    [Obsolete]
    public  class GetPermissionReq
    {
        /// <summary>
        /// 公司的编号
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1)]
        public int CompanyId;

        /// <summary>
        /// 用户编号
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2)]
        public int UserId;
    }
}
