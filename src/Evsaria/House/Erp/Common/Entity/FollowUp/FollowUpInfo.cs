/*
 * Holds one follow-up record that points at a house, a customer or both, and builds it from a
 * database row. Create parses the follow-up, company and user ids with int.Parse, so those columns
 * must hold integer text. The other ids and the two enums go through ConvertUtils.To. The
 * constructor sets Time to now, and Create then overwrites it with the stored value. IsValid
 * accepts a record only when the company and user ids are positive, at least one of house or
 * customer id is positive, and the content is not empty.
 */
using System;

using System.Data;

namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    /// <summary>
    /// 客户跟进的信息
    /// </summary>
    public class FollowUpInfo : ICloneable
    {
        /// <summary>
        /// 跟进Id
        /// </summary>
        public int HouseFollowUpId;
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId;
        [Obsolete]
        public int StoreId;
        /// <summary>
        /// 人员Id
        /// </summary>
        public int UserId;
        /// <summary>
        /// 来源类型
        /// </summary>
        public FollowUpSourceTypeEnum SourceType;
        /// <summary>
        /// 楼盘Id
        /// </summary>
        public int HouseId;
        /// <summary>
        /// 客户Id
        /// </summary>
        public int CustomerId;
        /// <summary>
        /// 跟进类型
        /// </summary>
        public FollowUpTypeEnum FollowUpType;
        /// <summary>
        /// 跟进内容
        /// </summary>
        public string Content;
        /// <summary>
        /// 系统楼盘跟进内容
        /// </summary>
        public string SysHouseContent;
        /// <summary>
        /// 系统客户跟进内容
        /// </summary>
        public string SysCustomerContent;
        /// <summary>
        /// 跟进时间
        /// </summary>
        public DateTime Time;

        public FollowUpInfo()
        {
            // Gives a new record a default timestamp; Create replaces it with the Time column.
            Time = DateTime.Now;
        }

        public object Clone()
        {
            // Copies every field as it is; the only reference fields are strings, and the copy
            // shares those instances.
            return this.MemberwiseClone();
        }

        public bool IsValid
        {

            get 
            {
                // Example: CompanyId 3, UserId 5, HouseId 0, CustomerId 8 and Content "x" gives
                // true; with both HouseId and CustomerId at 0 it gives false. StoreId is not
                // checked.
                return CompanyId > 0 && (HouseId>0 || CustomerId>0) && UserId > 0 && !string.IsNullOrEmpty(Content); 
            }
        }

        public static FollowUpInfo Create(DataRow dr)
        {
            FollowUpInfo item = new FollowUpInfo();
            // int.Parse throws on non-integer text. A DBNull value turns into an empty string
            // here, so these three columns must be filled.
            item.HouseFollowUpId = int.Parse(dr["HouseFollowUpId"].ToString());
            item.CompanyId = int.Parse(dr["CompanyId"].ToString());
            item.UserId = int.Parse(dr["UserId"].ToString());
            // StoreId is not read and stays 0.
            item.SourceType = Partner.Common.ConvertUtils.To<FollowUpSourceTypeEnum>(dr["SourceType"]);
            item.HouseId = Partner.Common.ConvertUtils.To<int>(dr["HouseId"]);
            item.CustomerId = Partner.Common.ConvertUtils.To<int>(dr["CustomerId"]);
            item.FollowUpType = Partner.Common.ConvertUtils.To<FollowUpTypeEnum>(dr["FollowUpType"]);
            // DBNull turns into an empty string rather than null, so a row with no content loads
            // but then fails IsValid.
            item.Content = dr["Content"].ToString();
            item.SysHouseContent = dr["SysHouseContent"].ToString();
            item.SysCustomerContent = dr["SysCustomerContent"].ToString();
            // Convert.ToDateTime cannot convert DBNull, so the Time column must be filled.
            item.Time = Convert.ToDateTime(dr["Time"]);
            return item;
        }


        /// <summary>
        /// 看房，跟进，成交,需要关联用户
        /// </summary>
        /// <param name="followUpType"></param>
        /// <returns></returns>
        public static bool IsNeedAssociated(FollowUpTypeEnum followUpType)
        {
            if (followUpType == FollowUpTypeEnum.TakeLook ||
                followUpType == FollowUpTypeEnum.Bargain ||
                followUpType==FollowUpTypeEnum.Clinch)
            {
                return true;
            }
            return false;
        }

    }
}
