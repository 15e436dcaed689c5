/*
 * A light summary of one house row, read from an IDataReader, covering type, area, layout, floors,
 * price and address. When HouseTableId is DBNull, the object is only flagged IsNull and every
 * other field keeps its default. Callers should therefore check IsNull before reading anything
 * else.
 */
namespace PridaRel.Entity.House
{
    using System;
    using HouseClient;
    using System.Data;
    using Partner.Common;

    public class CompanyHouseDataSimple
    {
        public HouseDataSubType SubType;
        public HouseDataType DataType;
        public string AreaName;
        public float BuildArea;
        public HouseType HouseType;
        public HouseFloor HouseFloor;
        public float Price;
        public string BuildingNO;
        public string BuildingUnit;
        public string BuildingDoorplate;
        public bool IsNull;

        public static CompanyHouseDataSimple Create(IDataReader dr)
        {
            CompanyHouseDataSimple value = new CompanyHouseDataSimple();
            if (dr["HouseTableId"] == DBNull.Value)
            {
                value.IsNull = true;
            }
            else
            {
                value.IsNull = false;
                // SubType is read from the RootType column.
                value.SubType = dr["RootType"].ToEnum<HouseDataSubType>();
                value.DataType = dr["DataType"].ToEnum<HouseDataType>();
                value.AreaName = ConvertUtils.ToString(dr["AreaName"]);
                value.BuildArea = dr["BuildArea"].To<float>();
                // HouseType and HouseFloor are created only on this path, so they stay null when
                // IsNull is true.
                value.HouseType = new HouseType();
                value.HouseType.RoomCount = dr["RoomCount"].ToInt();
                value.HouseType.OfficeCount = dr["OfficeCount"].ToInt();
                value.HouseType.ToiletCount = dr["ToiletCount"].ToInt();
                value.HouseType.BalconyCount = dr["BalconyCount"].ToInt();
                // The source column is named CookromCount, and this name must match the query's
                // column exactly.
                value.HouseType.CookroomCount = dr["CookromCount"].ToInt();
                value.HouseFloor = new HouseFloor();
                value.HouseFloor.ProFloor = dr["ProFloor"].ToInt();
                value.HouseFloor.FloorNum = dr["FloorNum"].ToInt();
                value.Price = dr["Price"].To<float>();
                value.BuildingNO = ConvertUtils.ToString(dr["BuildingNO"]);
                value.BuildingUnit = ConvertUtils.ToString(dr["BuildingUnit"]);
                value.BuildingDoorplate = ConvertUtils.ToString(dr["BuildingDoorplate"]);
            }

            return value;
        }
    }
}
