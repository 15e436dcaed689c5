/*
 * The rent-payment record for one rented item and period. It can be read from a SqlDataReader row,
 * and two records can be compared by company, house, item and calendar day.
 */
using System;

using System.Windows.Forms;
using Partner.Common;
using PridaRel.Common.Data;
using PridaRel.Common;
using System.Data.SqlClient;

namespace PridaRel.Entity.Rented
{
    /// <summary>
    /// 出租房源各项目租金月份记录
    /// </summary>
    public class RentedItemCharge
    {
        public Int32 CompanyId;
        public Int32 HouseId;
        public Int32 ItemId;
        /// <summary>
        /// Not read by the row constructor defaults or by IsSame.
        /// </summary>
        public Int32 ChargeIndex;
        public DateTime ChargeTime;
        public Boolean IsCharge;

        public RentedItemCharge()
        {
            this.IsCharge = false;
            // Defaults to the current local time, so a new record counts as unpaid today.
            this.ChargeTime = System.DateTime.Now;
        }

        public static RentedItemCharge Create(SqlDataReader dr)
        {
            return new RentedItemCharge()
            {
                CompanyId = int.Parse(dr["CompanyId"].ToString()),
                HouseId = int.Parse(dr["HouseId"].ToString()),
                ItemId = int.Parse(dr["ItemId"].ToString()),
                ChargeIndex = int.Parse(dr["ChargeIndex"].ToString()),
                IsCharge = bool.Parse(dr["IsCharge"].ToString()),
                ChargeTime = DateTime.Parse(dr["ChargeTime"].ToString())
            };
        }

        public static Boolean IsSame(RentedItemCharge charge1, RentedItemCharge charge2)
        {
            // Compares only the date part of ChargeTime, so 10:00 and 18:00 on the same day match.
            // ChargeIndex and IsCharge are ignored.
            return charge1.CompanyId == charge2.CompanyId
                && charge1.HouseId == charge2.HouseId
                && charge1.ItemId == charge2.ItemId
                && charge1.ChargeTime.Year == charge2.ChargeTime.Year
                && charge1.ChargeTime.Month == charge2.ChargeTime.Month
                && charge1.ChargeTime.Day == charge2.ChargeTime.Day;
        }
    }
}
