/*
 * Holds the protobuf shapes for searching house follow-up records and an entity that builds a
 * follow-up house's address from a database row. The search arguments combine a required company
 * with optional store, house, follower, time-range and keyword filters plus paging. The obsolete
 * response returns a total count, a page count and the matching records. Create is the step that
 * turns a DataRow into a FollowUpHouseInfo.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;
using Evsaria.House.Erp.Common.Entity.FollowUp;
using System.Data;
namespace Evsaria.House.Erp.Common 
{
    /// <summary>
    /// Pages are numbered from 0 with PageSize rows each, so PageSize 20 and PageIndex 2 select
    /// rows 40 to 59.
    /// </summary>
    public class HouseFollowUpSerarchArgs
    {
        /// <summary>
        /// 分页每页记录数，大于0才分页
        /// </summary>
        [ProtoMember(1)]
        public int PageSize;
        /// <summary>
        /// 当前页序号，从0开始
        /// </summary>
        [ProtoMember(2)]
        public int PageIndex;
        /// <summary>
        /// 是否载入房源数据
        /// </summary>
        [ProtoMember(3)]
        public bool LoadHouseData;
        /// <summary>
        /// 必须
        /// </summary>
        [ProtoMember(4)]
        public int CompanyId; 

        [ProtoMember(5)]
        public int StoreId;

        /// <summary>
        /// 指定房源(可选)
        /// </summary>
        [ProtoMember(6)]
        public int HouseId;

        /// <summary>
        /// 指定跟进者的userid(可选)
        /// </summary>
        [ProtoMember(7)]
        public int FollowUpUserId;

        /// <summary>
        /// 指定跟进时间(可选)
        /// </summary>
        [ProtoMember(8)]
        public DateTime FollowUpTimeBegin;

        /// <summary>
        /// 指定跟进时间(可选)
        /// </summary>
        [ProtoMember(9)]
        public DateTime FollowUpTimeEnd;

        /// <summary>
        /// 搜索关键词 GoldHouse，PoolHouse，FollowUp
        /// </summary>
        [ProtoMember(10)]
        public string Type;

        /// <summary>
        /// 搜索关键词 区域
        /// </summary>
        [ProtoMember(11)]
        public string AreaName;
    }

    [ProtoContract]
    [Obsolete]
    public class GetErpHouseFollowUpResp
    {
        /// <summary>
        /// 服务器返回的记录总个数
        /// </summary>
        [ProtoMember(1)]
        public int DataCount;

        /// <summary>
        /// 要求分页时，服务器返回的总页数
        /// </summary>
        [ProtoMember(2)]
        public int PageCount;

        /// <summary>
        /// 返回的结果
        /// </summary>
        [ProtoMember(3)]
        public List<Entity.ErpHouseFollowUp> List;
    }
}
namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    /// <summary>
    /// 只能看到自己公司
    /// </summary>
    public class FollowUpHouseInfo
    {
        /// <summary>
        /// Create does not set this field, so it stays null unless a caller assigns it.
        /// </summary>
        public FollowUpInfo FollowUpInfo;

        public string AreaName;

        public string BuildingNO;

        public string BuildingUnit;

        public string BuildingDoorplate;

        /// <summary>
        /// Each column is read by name and passed through ToString, so a DBNull cell becomes an
        /// empty string rather than null, and a column missing from the row's table makes the
        /// indexer throw.
        /// </summary>
        public static FollowUpHouseInfo Create(DataRow dr)
        {
            return new FollowUpHouseInfo() 
            {
                AreaName = dr[@"AreaName"].ToString(),
                BuildingNO = dr[@"BuildingNO"].ToString(),
                BuildingUnit = dr[@"BuildingUnit"].ToString(),
                BuildingDoorplate = dr[@"BuildingDoorplate"].ToString(),
            };
        }
    }
}
