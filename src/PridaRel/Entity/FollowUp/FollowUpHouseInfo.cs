/*
 * Pairs a follow-up record with the area and building location text of its house.
 */
using System.Data;

namespace PridaRel.Entity.FollowUp
{
    public class FollowUpHouseInfo
    {
        public FollowUpInfo FollowUpInfo;
        public string AreaName;
        public string BuildingNO;
        public string BuildingUnit;
        public string BuildingDoorplate;

        /// <summary>
        /// Fills only the four location strings and leaves FollowUpInfo null; a DBNull column
        /// becomes an empty string and a missing column throws.
        /// </summary>
        public static FollowUpHouseInfo Create(DataRow dr)
        {
            return new FollowUpHouseInfo()
            {
                AreaName = dr["AreaName"].ToString(),
                BuildingNO = dr["BuildingNO"].ToString(),
                BuildingUnit = dr["BuildingUnit"].ToString(),
                BuildingDoorplate = dr["BuildingDoorplate"].ToString()
            };
        }
    }
}
