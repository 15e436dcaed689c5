/*
 * Protobuf request carrying a company id and password, and its response carrying a result enum;
 * both are marked Obsolete.
 */
using System;
using ProtoBuf;
using PridaRel.Entity;

namespace PridaRel.Entity.Company
{
    [ProtoContract]
    [Obsolete]
    public class UpdateCompanyIsDeleteReq
    {
        /// <summary>
        /// ProtoMember numbers are the wire field tags and must stay fixed.
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public string Pwd;
    }
    /// <summary>
    /// UpdateCompanyIsDelete
    /// </summary>
    [Obsolete]
    [ProtoContract]
    public class UpdateCompanyIsDeleteResp
    {
        [ProtoMember(1)]
        public UpdateCompanyIsDeleteResultEnum Result;
    }
}
