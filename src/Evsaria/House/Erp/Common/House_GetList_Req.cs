/*
 * Filter and paging request for a store's house list, serialized by protobuf-net under member
 * numbers 1 to 37. The constructor puts -1 into the optional enum and int filters, so "no
 * restriction" differs from a real value of 0. HouseDataType gets no such default and must be set
 * by the caller. Paired _B/_E fields give the begin and end bounds of the area, price, floor and
 * creation-date ranges.
 */
using System;
using ProtoBuf;

namespace Evsaria.House.Erp.Common {
    /// <summary>
    /// 获取门店房源列表
    /// </summary>
    [ProtoContract]
    public class House_GetList_Req {
        /// <summary>
        /// PageSize and PageIndex select one page, while DataCount and PageCount in the reply
        /// describe the whole filtered set.
        /// </summary>
        [ProtoMember(1)]
        public int PageSize;
        [ProtoMember(2)]
        public int PageIndex;
        [ProtoMember(3)]
        public bool IsAttention = false;     //为true的时候，只返回关注的房源
        [ProtoMember(4)]
        public int StoreId;
        [ProtoMember(5)]
        public int UserId;
        [ProtoMember(6)]
        public int HouseId;
        [ProtoMember(7)]
        public long TCTel;
        /// <summary>
        /// 出租还是出售
        /// 必须指定，不可以为-1
        /// </summary>
        [ProtoMember(8)]
        public HouseClient.HouseDataType HouseDataType;
        /// <summary>
        /// 写字楼其他
        /// </summary>
        [ProtoMember(9)]
        public HouseClient.HouseDataSubType SubType;
        /// <summary>
        /// 房源等级
        /// </summary>
        [ProtoMember(10)]
        public HouseLevelEnum HouseLevel;
        /// <summary>
        /// 交易状态
        /// </summary>
        [ProtoMember(11)]
        public PubPrivStatusEnum PubPrivStatus;
        [ProtoMember(12)]
        public int RoomCount;
        /// <summary>
        /// Unlike the -1 filters, the _B/_E area bounds are left at 0 by the constructor.
        /// </summary>
        [ProtoMember(13)]
        public int BuildArea_B;
        [ProtoMember(14)]
        public int BuildArea_E;
        /// <summary>
        /// The price bounds also start at 0, because the constructor does not touch them.
        /// </summary>
        [ProtoMember(15)]
        public int Price_B;
        [ProtoMember(16)]
        public int Price_E;
        [ProtoMember(17)]
        public string Ori;
        [ProtoMember(18)]
        public string Wymc;
        [ProtoMember(19)]
        public string CommName;
        [ProtoMember(20)]
        public string AreaName;
        [ProtoMember(21)]
        public string Keyword;
        /// <summary>
        /// The creation-date bounds are never set by the constructor, so they start at
        /// DateTime.MinValue.
        /// </summary>
        [ProtoMember(22)]
        public DateTime HouseCreateDate_B;
        [ProtoMember(23)]
        public DateTime HouseCreateDate_E;
        [ProtoMember(24)]
        public int AgentId;         //只计算该房源的userid
        [ProtoMember(25)]
        public string OrderBy;
        /// <summary>
        /// OrderByText has no ProtoMember attribute, so protobuf-net does not serialize it. Only
        /// OrderBy crosses the wire.
        /// </summary>
        public string OrderByText;
        /// <summary>
        /// 公司门店查看门店房源
        /// </summary>
        [ProtoMember(26)]
        public int CompanyId;
        /// <summary>
        /// 房源状态
        /// </summary>
        [ProtoMember(27)]
        public HouseStatusEnum HouseStatus;
        /// <summary>
        /// 装修标准
        /// </summary>
        [ProtoMember(28)]
        public string FitmentType;
        /// <summary>
        /// The floor bounds start at 0, like the other _B/_E pairs.
        /// </summary>
        [ProtoMember(29)]
        public int ProFloor_B;
        [ProtoMember(30)]
        public int ProFloor_E;
        /// <summary>
        /// 委店状态: -1返回所有 0自己房源 1委店请求  2同意委店 3拒绝委店
        /// </summary>
        [ProtoMember(31)]
        public int WeidianStatus;
        [ProtoMember(32)]
        public string BuildingNO;
        [ProtoMember(33)]
        public string BuildingUnit;
        [ProtoMember(34)]
        public string BuildingDoorplate;
        [ProtoMember(35)]
        public string HouseCode;
        /// <summary>
        /// 过滤逻辑删除的
        /// </summary>
        [ProtoMember(36)]
        public bool IsLogicDelete;
        /// <summary>
        /// 是否出租满房,-1则不限制
        /// </summary>
        [ProtoMember(37)]
        public int IsRentedFull;
        public House_GetList_Req() {
            // unchecked lets the constant -1 convert to this enum whatever its underlying type. If
            // that type is unsigned, the value wraps to its all-ones value instead of failing to
            // compile.
            SubType = unchecked((HouseClient.HouseDataSubType)(-1));
            PubPrivStatus = (PubPrivStatusEnum)(-1);
            HouseStatus = (HouseStatusEnum)(-1);
            HouseLevel = (HouseLevelEnum)(-1);
            IsLogicDelete = false;
            // A value of -1 means no restriction for both IsRentedFull and WeidianStatus, as their
            // field comments state.
            IsRentedFull = -1;
            WeidianStatus = -1;
        }
    }
}
