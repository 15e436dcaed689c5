/*
 * Builds per-house follow-up grouping rows whose stage is a house stage. TryParseStageType maps a
 * follow-up type to a house stage, including FieldView. TryCreate turns one FollowUpInfo into a
 * row holding ids and the stage, or returns false with a null row. Create reads an aggregated
 * DataRow into a FollowUpGroupByCustomer, with a customer stage and a take-look count.
 */
namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    using Partner.Common;
    using System.Data;
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity.Customer;

    /// <summary>
    /// 按户型分析
    /// </summary>
    public class FollowUpGroupByHouse
    {
        public int CompanyId;
        public int CustomerId;
        public int HouseId;
        public Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum StageType;
        /// <summary>
        /// TryCreate leaves TakeLookCount at 0.
        /// </summary>
        public int TakeLookCount;

        /// <summary>
        /// 将FollowUpType类型转为HouseStageTypeEnum类型
        /// </summary>
        public static bool TryParseStageType(FollowUpTypeEnum followUpType, out Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum stageType)
        {
            // The value -1 cast to the enum is the out value when no stage matches.
            stageType = (Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum)(-1);
            // Five types map here: FieldView, Reserve, TakeLook, Bargain and Clinch; anything else
            // returns false.
            if (followUpType == FollowUpTypeEnum.FieldView)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum.FieldView;
            }
            else if (followUpType == FollowUpTypeEnum.Reserve)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum.Reserve;
            }
            else if (followUpType == FollowUpTypeEnum.TakeLook)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum.TakeLook;
            }
            else if (followUpType == FollowUpTypeEnum.Bargain)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum.Bargain;
            }
            else if (followUpType == FollowUpTypeEnum.Clinch)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.HouseStageTypeEnum.Clinch;
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 尝试创建
        /// </summary>
        public static bool TryCreate(FollowUpInfo followUpInfo, out FollowUpGroupByHouse outInfo)
        {
            outInfo = null;

            HouseStageTypeEnum stagType = (HouseStageTypeEnum)(-1);
            if (TryParseStageType(followUpInfo.FollowUpType, out stagType))
            {
                outInfo = new FollowUpGroupByHouse();
                outInfo.CompanyId = followUpInfo.CompanyId;
                outInfo.HouseId = followUpInfo.HouseId;
                outInfo.CustomerId = followUpInfo.CustomerId;
                outInfo.StageType = stagType;
            }
            // Returns true exactly when a row was built, so a false result always comes with a
            // null outInfo.
            return (outInfo != null);
        }
        /// <summary>
        /// 格式创建
        /// </summary>
        public static FollowUpGroupByCustomer Create(DataRow dr)
        {
            FollowUpGroupByCustomer outInfo = new FollowUpGroupByCustomer();
            // The ids and the count go through int.Parse on the column text, which throws for
            // DBNull or non-numeric values.
            outInfo.CompanyId = int.Parse(dr["CompanyId"].ToString());
            outInfo.HouseId = int.Parse(dr["HouseId"].ToString());
            outInfo.CustomerId = int.Parse(dr["CustomerId"].ToString());
            outInfo.StageType = Partner.Common.ConvertUtils.To<CustomerStageTypeEnum>(dr["StageType"]);
            outInfo.TakeLookCount = int.Parse(dr["TakeLookCount"].ToString());
            return outInfo;
        }
    }
}
