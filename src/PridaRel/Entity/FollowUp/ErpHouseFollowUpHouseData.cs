/*
 * Serializable address details of a followed-up house: area name, building number, unit and
 * doorplate, tagged 1 to 4 for protobuf. Create copies these values from a DataRow as strings.
 */
namespace PridaRel.Entity.FollowUp
{
    using System;
    using ProtoBuf;
    using System.Data;

    [ProtoContract]
    [Obsolete]
    public class ErpHouseFollowUpHouseData
    {
        [ProtoMember(1)]
        public string AreaName;
        [ProtoMember(2)]
        public string BuildingNO;
        [ProtoMember(3)]
        public string BuildingUnit;
        [ProtoMember(4)]
        public string BuildingDoorplate;

        /// <summary>
        /// ToString turns a DBNull column into an empty string, so null database values become
        /// empty text. A column missing from the row throws ArgumentException.
        /// </summary>
        public static ErpHouseFollowUpHouseData Create(DataRow dr)
        {
            ErpHouseFollowUpHouseData value = new ErpHouseFollowUpHouseData();
            value.AreaName = dr["AreaName"].ToString();
            value.BuildingNO = dr["BuildingNO"].ToString();
            value.BuildingUnit = dr["BuildingUnit"].ToString();
            value.BuildingDoorplate = dr["BuildingDoorplate"].ToString();
            return value;
        }
    }
}
