/*
 * Defines the protobuf contracts for listing houses: a filter-and-paging request, and two paged
 * responses, one holding CompanyHouseData items and one holding RentedHouse items. The ProtoMember
 * numbers are wire tags. Each must stay unique within its class and unchanged, or data written by
 * one end will not decode on the other. The response constructors start with zero counts and an
 * empty list. The request constructor sets None and -1 defaults for several filters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using PridaRel.Entity.Rented;

namespace PridaRel.Entity.House
{
    [ProtoContract]
    public class House_GetList_Req
    {
        [ProtoMember(1)]
        public Int32 PageSize;
        [ProtoMember(2)]
        public Int32 PageIndex;
        [ProtoMember(3)]
        public Boolean IsAttention = false;
       
        [ProtoMember(4)]
        public Int32 StoreId;
        [ProtoMember(5)]
        public Int32 UserId;
        [ProtoMember(6)]
        public Int32 HouseId;
        [ProtoMember(7)]
        public Int64 TCTel;
      
        /// <summary>
        /// Protobuf serialises enum members as their numeric values, so renumbering HouseDataType
        /// or the other enums used here changes what the other side reads.
        /// </summary>
        [ProtoMember(8)]
        public HouseClient.HouseDataType HouseDataType;
        [ProtoMember(9)]
        public HouseClient.HouseDataSubType SubType;
        [ProtoMember(10)]
        public HouseLevelEnum HouseLevel;
        [ProtoMember(11)]
        public PubPrivStatusEnum PubPrivStatus;

        [ProtoMember(12)]
        public Int32 RoomCount;
        [ProtoMember(13)]
        public Int32 BuildArea_B;
        [ProtoMember(14)]
        public Int32 BuildArea_E;
        [ProtoMember(15)]
        public Int32 Price_B;
        [ProtoMember(16)]
        public Int32 Price_E;
        [ProtoMember(17)]
        public String Ori;

        [ProtoMember(18)]
        public String Wymc;
        [ProtoMember(19)]
        public String CommName;
        [ProtoMember(20)]
        public String AreaName;
        [ProtoMember(21)]
        public String Keyword;
        [ProtoMember(22)]
        public DateTime HouseCreateDate_B;
        [ProtoMember(23)]
        public DateTime HouseCreateDate_E;
        [ProtoMember(24)]
        public Int32 AgentId;
        [ProtoMember(25)]
        public String OrderBy;
        /// <summary>
        /// OrderByText has no ProtoMember attribute, so it is not part of the contract and stays
        /// with the object that set it.
        /// </summary>
        public String OrderByText;

        [ProtoMember(26)]
        public Int32 CompanyId;
        [ProtoMember(27)]
        public HouseStatusEnum HouseStatus;
        [ProtoMember(28)]
        public String FitmentType;

        [ProtoMember(29)]
        public int ProFloor_B;
        [ProtoMember(30)]
        public int ProFloor_E;

        [ProtoMember(31)]
        public int WeidianStatus;

        /// <summary>
        /// 楼号
        /// </summary>
        [ProtoMember(32)]
        public String BuildingNO;
        [ProtoMember(33)]
        public String BuildingUnit;
        [ProtoMember(34)]
        public String BuildingDoorplate;

        [ProtoMember(35)]
        public String HouseCode;

        [ProtoMember(36)]
        public bool IsLogicDelete;

        /// <summary>
        /// 是否已经满仔 -1:不过滤;1:已满仔;0:尚未满仔
        /// </summary>
        [ProtoMember(37)]
        public int IsRentedFull;
               
        /// <summary>
        /// Enum filters start at their None member. IsRentedFull starts at -1, which its own
        /// comment gives as no filtering, and WeidianStatus also starts at -1. Other numeric fields
        /// keep zero and string fields stay null.
        /// </summary>
        public House_GetList_Req()
        {
            SubType = HouseClient.HouseDataSubType.None;
            PubPrivStatus = PubPrivStatusEnum.None ;
            HouseStatus = HouseStatusEnum.None ;
            HouseLevel = HouseLevelEnum.None ;

            IsLogicDelete = false;

            IsRentedFull = -1;
            WeidianStatus = -1;
        }
    }

    [ProtoContract]
    public class House_GetList_Resp
    {
        [ProtoMember(1)]
        public int DataCount;
        [ProtoMember(2)]
        public int PageCount;
        [ProtoMember(3)]
        public List<CompanyHouseData> DataList;

        /// <summary>
        /// DataList starts as an empty list, so a response built here never has a null list.
        /// House_GetList in HouseRemoting still checks for null after decoding.
        /// </summary>
        public House_GetList_Resp()
        {
            this.DataCount = 0;
            this.PageCount = 0;
            this.DataList = new List<CompanyHouseData>();
        }
    }


    [ProtoContract]
    public class Rent_House_GetList_Resp
    {
        [ProtoMember(1)]
        public int DataCount;
        [ProtoMember(2)]
        public int PageCount;
        [ProtoMember(3)]
        public List<RentedHouse> DataList;

        /// <summary>
        /// Mirrors House_GetList_Resp with RentedHouse items and the same tags, 1 to 3.
        /// </summary>
        public Rent_House_GetList_Resp()
        {
            this.DataCount = 0;
            this.PageCount = 0;
            this.DataList = new List<RentedHouse>();
        }
    }
}
