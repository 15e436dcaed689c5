using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 搬家请求
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class HouseMigrateReq
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;

        /// <summary>
        /// 搬到哪家门店
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int ToStoreId;

        /// <summary>
        /// 搬到哪个经纪人
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public int ToUserId;

        /// <summary>
        /// 要搬家的房源ID列表
        /// </summary>
        [ProtoBuf.ProtoMember(4)]
        public List<int> HouseIdList;

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid
        {
            // A move request is valid only when the company, store and user ids are all positive
            // and at least one listing id is present. A null or empty HouseIdList makes it
            // invalid.
            get { return (this.CompanyId > 0 && this.ToStoreId > 0 && this.ToUserId > 0 && this.HouseIdList != null && this.HouseIdList.Count > 0); }
        }
    }

    /// <summary>
    /// 搬家响应
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class HouseMigrateResp
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public ErpRespResultEnum Result;
    }
}
