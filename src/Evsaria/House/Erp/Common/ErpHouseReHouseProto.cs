using System;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// The request carries only the company whose listing configuration is requested.
    /// </summary>
    [Google.ProtoBuf.ProtoContract]
    [Obsolete]
    public class GetCompanyHouseConfigReq
    {
        [Google.ProtoBuf.ProtoMember(1)]
        public int CompanyId;
    }

    [Google.ProtoBuf.ProtoContract]
    [Obsolete]
    public class GetCompanyHouseConfigResp
    {
        [Google.ProtoBuf.ProtoMember(1)]
        public CompanyHouseConfig CompanyHouseConfig;
    }
}
