/*
 * Represents follow-up activity grouped by customer and house, with a stage, a viewing count and
 * the latest time. TryCreate turns a single follow-up into a group entry through
 * TryParseStageType, while Create reads an aggregated row from a data reader. Neither of them
 * fills HouseData.
 */
using System;
using Partner.Common;
using PridaRel.Entity.House;
using PridaRel.Entity.Customer;

namespace PridaRel.Entity.FollowUp
{
    /// <summary>
    /// 跟进方式, Group By 客源
    /// </summary>
    public class FollowUpGroupByCustomer
    {
        public int CompanyId;
        public int HouseId;
        public int CustomerId;

        public PridaRel.Entity.Customer.CustomerStageTypeEnum StageType;

        /// <summary>
        /// 看房次数
        /// </summary>
        public int TakeLookCount;

        /// <summary>
        /// 最近一次时间
        /// </summary>
        public DateTime LastTime;


        /// <summary>
        /// 房源数据 --- 这是额外的
        /// </summary>
        public CompanyHouseDataSimple HouseData;

        #region 静态方法 ----------
        /// <summary>
        /// Maps Reserve, TakeLook, Bargain and Clinch to the customer stage of the same name. Any
        /// other follow-up type, FieldView included, returns false and leaves stageType at the
        /// out-of-range value -1.
        /// </summary>
        public static bool TryParseStageType(FollowUpTypeEnum followUpType, out PridaRel.Entity.Customer.CustomerStageTypeEnum stageType)
        {
            stageType = (PridaRel.Entity.Customer.CustomerStageTypeEnum)(-1);

            if (followUpType == FollowUpTypeEnum.Reserve)
            {
                stageType = PridaRel.Entity.Customer.CustomerStageTypeEnum.Reserve;
            }
            else if (followUpType == FollowUpTypeEnum.TakeLook)
            {
                stageType = PridaRel.Entity.Customer.CustomerStageTypeEnum.TakeLook;
            }
            else if (followUpType == FollowUpTypeEnum.Bargain)
            {
                stageType = PridaRel.Entity.Customer.CustomerStageTypeEnum.Bargain;
            }
            else if (followUpType == FollowUpTypeEnum.Clinch)
            {
                stageType = PridaRel.Entity.Customer.CustomerStageTypeEnum.Clinch;
            }
            else
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Copies only CompanyId, HouseId, CustomerId and the mapped stage, so TakeLookCount,
        /// LastTime and HouseData keep their defaults. On an unmapped type, outInfo stays null and
        /// the method returns false.
        /// </summary>
        public static bool TryCreate(FollowUpInfo followUpInfo, out FollowUpGroupByCustomer outInfo)
        {
            outInfo = null;

            PridaRel.Entity.Customer.CustomerStageTypeEnum stageType = (PridaRel.Entity.Customer.CustomerStageTypeEnum)(-1);
            if (TryParseStageType(followUpInfo.FollowUpType, out stageType))
            {
                outInfo = new FollowUpGroupByCustomer();

                outInfo.CompanyId = followUpInfo.CompanyId;
                outInfo.HouseId = followUpInfo.HouseId;
                outInfo.CustomerId = followUpInfo.CustomerId;
                outInfo.StageType = stageType;
            }


            return outInfo != null;
        }


        /// <summary>
        /// Expects the columns CompanyId, HouseId, CustomerId, StageType, TakeLookCount and
        /// LastTime. Numbers and the time are parsed from text, so a NULL or malformed value throws
        /// FormatException.
        /// </summary>
        public static FollowUpGroupByCustomer Create(System.Data.IDataReader dr)
        {
            FollowUpGroupByCustomer info = new FollowUpGroupByCustomer();
            info.CompanyId = int.Parse(dr["CompanyId"].ToString());
            info.HouseId = int.Parse(dr["HouseId"].ToString());
            info.CustomerId = int.Parse(dr["CustomerId"].ToString());

            info.StageType = ConvertUtils.To<PridaRel.Entity.Customer.CustomerStageTypeEnum>(dr["StageType"]);

            info.TakeLookCount = int.Parse(dr["TakeLookCount"].ToString());

            info.LastTime = DateTime.Parse(dr["LastTime"].ToString());

            return info;
        }
        #endregion 静态结束
    }
}
