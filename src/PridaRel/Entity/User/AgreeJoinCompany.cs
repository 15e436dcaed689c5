/*
 * Protobuf request naming a company and a user, and its response carrying a result enum; both are
 * marked Obsolete.
 */
using System;
using ProtoBuf;

namespace PridaRel.Entity.User
{
    [ProtoContract]
    [Obsolete]
    public class AgreeJoinCompanyReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int UserId;
    }

    /// <summary>
    /// AgreeJoinCompany
    /// </summary>
    [ProtoContract]
    [Obsolete]
    public class AgreeJoinCompanyResp
    {
        [ProtoMember(1)]
        public AgreeJoinCompanyResultEnum Result;
    }
}
