/*
 * Flattened house summary read from a data reader row, where IsNull flags rows whose HouseTableId
 * is DBNull. Create checks that column first. When it is DBNull, only IsNull is set, so every
 * other field keeps its default and HouseType and HouseFloor stay null. Otherwise each column is
 * converted, and the room counts and floor values are gathered into new HouseType and HouseFloor
 * objects.
 */
namespace Evsaria.House.Erp.Common.Entity.House
{
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity;
    using HouseClient;
    using Partner.Common;
    using System;
    using System.Data;

    public class CompanyHouseDataSimple
    {
        public HouseClient.HouseDataSubType SubType;
        public HouseClient.HouseDataType DataType;
        public string AreaName;
        public float BuildArea;
        public HouseClient.HouseType HouseType;
        public HouseClient.HouseFloor HouseFloor;
        public float Price;
        public string BuildingNO;
        public string BuildingUnit;
        public string BuildingDoorplate;
        /// <summary>
        /// Callers should test IsNull before reading HouseType or HouseFloor, because both are null
        /// when it is true.
        /// </summary>
        public bool IsNull = false;

        /// <summary>
        /// 格式创建
        /// </summary>
        public static CompanyHouseDataSimple Create(IDataReader dr)
        {
            CompanyHouseDataSimple outInfo = new CompanyHouseDataSimple();
            if (dr["HouseTableId"] == DBNull.Value)
            {
                outInfo.IsNull = true;
            }
            else
            {
                outInfo.IsNull = false;
                // SubType comes from the RootType column, not from a column named SubType.
                outInfo.SubType = Partner.Common.ConvertUtils.ToEnum<HouseClient.HouseDataSubType>(dr["RootType"]);
                outInfo.DataType = Partner.Common.ConvertUtils.ToEnum<HouseClient.HouseDataType>(dr["DataType"]);
                outInfo.AreaName = Partner.Common.ConvertUtils.ToString(dr["AreaName"]);
                outInfo.BuildArea = Partner.Common.ConvertUtils.To<float>(dr["BuildArea"]);
                // A new HouseType is created for each row, so rows never share count objects.
                outInfo.HouseType = new HouseClient.HouseType();
                outInfo.HouseType.RoomCount = Partner.Common.ConvertUtils.ToInt(dr["RoomCount"]);
                outInfo.HouseType.OfficeCount = Partner.Common.ConvertUtils.ToInt(dr["OfficeCount"]);
                outInfo.HouseType.ToiletCount = Partner.Common.ConvertUtils.ToInt(dr["ToiletCount"]);
                outInfo.HouseType.BalconyCount = Partner.Common.ConvertUtils.ToInt(dr["BalconyCount"]);
                // The column name is read as CookromCount, so the query must use that exact
                // spelling.
                outInfo.HouseType.CookroomCount = Partner.Common.ConvertUtils.ToInt(dr["CookromCount"]);
                outInfo.HouseFloor = new HouseClient.HouseFloor();
                outInfo.HouseFloor.ProFloor = Partner.Common.ConvertUtils.ToInt(dr["ProFloor"]);
                outInfo.HouseFloor.FloorNum = Partner.Common.ConvertUtils.ToInt(dr["FloorNum"]);
                outInfo.Price = Partner.Common.ConvertUtils.To<float>(dr["Price"]);
                outInfo.BuildingNO = Partner.Common.ConvertUtils.ToString(dr["BuildingNO"]);
                outInfo.BuildingUnit = Partner.Common.ConvertUtils.ToString(dr["BuildingUnit"]);
                outInfo.BuildingDoorplate = Partner.Common.ConvertUtils.ToString(dr["BuildingDoorplate"]);
            }
            return outInfo;
        }
    }
}
