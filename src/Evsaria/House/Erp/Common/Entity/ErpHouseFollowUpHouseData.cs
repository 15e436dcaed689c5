/*
 * Obsolete Protocol Buffers contract holding a house's area name and building number, unit and
 * doorplate, filled from a DataRow by column name.
 */
namespace Evsaria.House.Erp.Common.Entity
{
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity.House;
    using ProtoBuf;
    using Partner.Common;
    using System;
    using System.Data;

    [ProtoBuf.ProtoContract]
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
        /// Each column is read by name and turned into text with ToString, so a missing column
        /// throws and a DBNull value becomes an empty string rather than null.
        /// </summary>
        public static ErpHouseFollowUpHouseData Create(DataRow dr)
        {
            ErpHouseFollowUpHouseData outInfo = new ErpHouseFollowUpHouseData();
            outInfo.AreaName = dr["AreaName"].ToString();
            outInfo.BuildingNO = dr["BuildingNO"].ToString();
            outInfo.BuildingUnit = dr["BuildingUnit"].ToString();
            outInfo.BuildingDoorplate = dr["BuildingDoorplate"].ToString();
            return outInfo;
        }
    }
}
