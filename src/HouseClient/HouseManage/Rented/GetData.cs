/*
 * Protobuf request and reply types for fetching rented-house records: the request carries a
 * DateTime version and the reply a list of RentedHouseInfo.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace HouseClient.HouseManage.Rented
{
    [ProtoContract]
    public class GetDataArgs
    {
        [ProtoMember(1)]
        public DateTime Version = default(DateTime);
    }

    [ProtoContract]
    public class GetDataResult
    {
        [ProtoMember(1)]
        public List<RentedHouseInfo> List = new List<RentedHouseInfo>();
    }
}
