/*
 * Protobuf request and response that set one status on many houses at once: the request pairs a
 * company id and target status with the house ids, and the response returns one result.
 */
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    [ProtoBuf.ProtoContract]
    public class UpdateHouseStatusReq
    {
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;

        /// <summary>
        /// 房源状态
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public HouseStatusEnum HouseStatus;

        /// <summary>
        /// 要操作的房源id列表
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public List<int> HouseIdList;
    }

    [ProtoBuf.ProtoContract]
    public class UpdateHouseStatusResp
    {
        /// <summary>
        /// 更新结果
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public ErpRespResultEnum Result;
    }
}
