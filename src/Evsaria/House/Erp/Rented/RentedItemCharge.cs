/*
 * Charge record for one fee item of a rented house. It holds the company, house and item ids, the
 * charge's sequence number, whether the fee was collected, and the charge date. Create builds a
 * record from a SqlDataReader row. IsSame treats two records as the same charge when their ids
 * match and their dates fall on the same calendar day.
 */
using System;
using System.Data.SqlClient;

namespace Evsaria.House.Erp.Rented
{
   /// <summary>
   /// 租房收费项实例
   /// </summary>
    public class RentedItemCharge
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId;
        /// <summary>
        /// 房屋Id
        /// </summary>
        public int HouseId;
        /// <summary>
        /// 项ID
        /// </summary>
        public int ItemId;
        /// <summary>
        /// 费用是否已经收费，否则关闭收费通知
        /// </summary>
        public bool IsCharge;

        /// <summary>
        /// 第几次收费,如果第一次 为 1
        /// </summary>
        public int ChargeIndex;

        /// <summary>
        /// 收费日期
        /// </summary>
        public DateTime ChargeTime;
      

        /// <summary>
        /// 构造函数
        /// </summary>
        public RentedItemCharge()
        {
            // A new instance starts as not collected and is dated to the local current time.
            this.IsCharge = false;
            this.ChargeTime = DateTime.Now;
        }

        /// <summary>
        /// Sql转成实例;
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <returns>实例</returns>
        public static RentedItemCharge Create(SqlDataReader dr)
        {
            // Each column is read as text and then parsed, so a DBNull value or a missing column
            // throws instead of defaulting. IsCharge must read as True or False, which is how a
            // SQL bit value prints through ToString.
            return new RentedItemCharge()
            {

                CompanyId = int.Parse(dr["CompanyId"].ToString()),
                HouseId = int.Parse(dr["HouseId"].ToString()),
                ItemId = int.Parse(dr["ItemId"].ToString()),
                ChargeIndex=int.Parse(dr["ChargeIndex"].ToString()),
                IsCharge=bool.Parse(dr["IsCharge"].ToString()),
                ChargeTime = DateTime.Parse(dr["ChargeTime"].ToString())
            };
        }
        /// <summary>
        /// 比对实例
        /// </summary>
        /// <param name="charge1">实例1</param>
        /// <param name="charge2">实例2</param>
        /// <returns>true相同</returns>
        public static bool IsSame(RentedItemCharge charge1, RentedItemCharge charge2)
        {

            // ChargeIndex, IsCharge and the time of day are not compared. For example, charges for
            // the same item at 9:00 and 18:00 on one day compare equal, as do charges with index 1
            // and index 2. A null argument throws.
            return
                charge1.CompanyId == charge2.CompanyId &&
                charge1.HouseId == charge2.HouseId &&
                charge1.ItemId == charge2.ItemId &&
                charge1.ChargeTime.Year==charge2.ChargeTime.Year&&
                charge1.ChargeTime.Month==charge2.ChargeTime.Month&&
                charge1.ChargeTime.Day==charge2.ChargeTime.Day;
                 
        }
    }
}
