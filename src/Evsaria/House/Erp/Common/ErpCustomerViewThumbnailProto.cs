/*
 * Protobuf request and response for a customer's house data: the request names a company and a
 * customer phone number, and the response returns house ids plus the latest viewing record.
 */
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    [ProtoBuf.ProtoContract]
    public class GetCustomerHouseDataReq
    {
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;

        [ProtoBuf.ProtoMember(2)]
        public string CustomerTel;
    }

    [ProtoBuf.ProtoContract]
    public class GetCustomerHouseDataResp
    {
        [ProtoBuf.ProtoMember(1)]
        public List<int> HouseIdList;

        /// <summary>
        /// 最近的客户看房信息
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public CompanyHouseData LastHouseData;
    }
}
