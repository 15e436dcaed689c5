/*
 * Obsolete protobuf request and response that fetch one company's house configuration by company
 * id.
 */
using System;

namespace Evsaria.House.Erp.Common
{
    [ProtoBuf.ProtoContract]
    [Obsolete]
    public class GetCompanyHouseConfigReq
    {
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;
    }

    [ProtoBuf.ProtoContract]
    [Obsolete]
    public class GetCompanyHouseConfigResp
    {
        [ProtoBuf.ProtoMember(1)]
        public CompanyHouseConfig CompanyHouseConfig;
    }
}
