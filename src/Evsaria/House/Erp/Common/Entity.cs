/*
 * Protocol Buffers message contracts, all marked obsolete, for reading and updating a
 * configuration tied to a company and a user. The get request and the update request each name the
 * company and user by id. The get reply carries the configuration; the update request also carries
 * a configuration plus a list of type values, and its reply carries a result code.
 */
namespace Evsaria.House.Erp.Common
{
    using Evsaria.House.Erp.Common.Entity;
    using Evsaria.House.Erp.Common.Entity.Company;
    using Evsaria.House.Erp.Common.Entity.Customer;
    using Evsaria.House.Erp.Common.Entity.FollowUp;
    using Evsaria.House.Erp.Common.Entity.House;
    using ProtoBuf;
    using HouseClient;
    using Partner.Common;
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract]
    [Obsolete]
    public class GetCompanyUserConfigArgsReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int UserId;
    }

    [ProtoContract]
    [Obsolete]
    public class GetCompanyUserConfigArgsResp
    {
        [ProtoMember(1)]
        public Evsaria.House.Erp.Common.CompanyUserConfig Config;
    }

    [ProtoBuf.ProtoContract]
    [Obsolete]
    public class UpdateCompanyUserConfigArgsReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int UserId;
        [ProtoMember(3)]
        public Evsaria.House.Erp.Common.CompanyUserConfig Config;
        /// <summary>
        /// ProtoMember numbers are the wire tags, so renumbering them breaks messages that were
        /// already encoded.
        /// </summary>
        [ProtoMember(4)]
        public List<Evsaria.House.Erp.Common.CompanyUserConfigTypeEnum> TypeList;
    }

    [ProtoBuf.ProtoContract]
    [Obsolete]
    public class UpdateCompanyUserConfigArgsResp
    {
        [ProtoMember(1)]
        public Evsaria.House.Erp.Common.ErpCodeEnum Result;
    }
}
