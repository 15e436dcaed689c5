/*
 * Protobuf request and response pair for fetching one company's user list, optionally from a
 * cache, returned as CompanyUserInfo entries.
 */
using Evsaria.House.Erp.Common;
using ProtoBuf;
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    [ProtoContract]
    public class GetCompanyUserListReq
    { 
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public bool FromCache;
    }
    [ProtoContract]
    public class GetCompanyUserListResp
    {

        [ProtoMember(1)]
        public List<Common.CompanyUserInfo> List;

    }

}
