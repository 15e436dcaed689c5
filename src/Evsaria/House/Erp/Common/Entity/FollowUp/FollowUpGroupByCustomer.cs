/*
 * Builds per-customer follow-up grouping rows whose stage is a customer stage. TryParseStageType
 * maps a follow-up type to a customer stage. TryCreate uses it to turn one FollowUpInfo into a row
 * holding only ids and the stage, and returns false for types that have no stage. Create instead
 * reads an already aggregated row from a data reader, including the take-look count and last time.
 */
namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity.Customer;
    using Evsaria.House.Erp.Common.Entity.House;
    using Partner.Common;
    using System;
    using System.Data;

    /// <summary>
    /// 按客户分组分析
    /// </summary>
    public class FollowUpGroupByCustomer
    {
        public int CompanyId;
        public int HouseId;
        public int CustomerId;
        public Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum StageType;
        /// <summary>
        /// TakeLookCount and LastTime are filled only by Create; TryCreate leaves them at 0 and
        /// DateTime.MinValue, and neither factory sets HouseData.
        /// </summary>
        public int TakeLookCount;
        public DateTime LastTime;
        public CompanyHouseDataSimple HouseData;


        /// <summary>
        /// 将FollowUpType类型转为CustomerStageTypeEnum类型
        /// </summary>
        public static bool TryParseStageType(FollowUpTypeEnum followUpType, out Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum stageType)
        {
            // The out value starts as -1 cast to the enum and stays that way when the type has no
            // matching stage.
            stageType = (Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum)(-1);
            // Only Reserve, TakeLook, Bargain and Clinch map; FieldView and every other type
            // return false.
            if (followUpType == FollowUpTypeEnum.Reserve)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum.Reserve;
            }
            else if (followUpType == FollowUpTypeEnum.TakeLook)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum.TakeLook;
            }
            else if (followUpType == FollowUpTypeEnum.Bargain)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum.Bargain;
            }
            else if (followUpType == FollowUpTypeEnum.Clinch)
            {
                stageType = Evsaria.House.Erp.Common.Entity.Customer.CustomerStageTypeEnum.Clinch;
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
        public static bool TryCreate(FollowUpInfo followUpInfo, out FollowUpGroupByCustomer outInfo)
        {
            outInfo = null;

            CustomerStageTypeEnum stagType = (CustomerStageTypeEnum)(-1);
            if (TryParseStageType(followUpInfo.FollowUpType, out stagType))
            {
                outInfo = new FollowUpGroupByCustomer();
                outInfo.CompanyId = followUpInfo.CompanyId;
                outInfo.HouseId = followUpInfo.HouseId;
                outInfo.CustomerId = followUpInfo.CustomerId;
                outInfo.StageType = stagType;
            }
            // Success is judged by whether a row was built, so outInfo is null exactly when false
            // is returned.
            return (outInfo != null);
        }
        /// <summary>
        /// 格式创建
        /// </summary>
        public static FollowUpGroupByCustomer Create(IDataReader dr)
        {
            FollowUpGroupByCustomer outInfo = new FollowUpGroupByCustomer();
            // int.Parse on the column text throws if the value is DBNull or not a whole number, so
            // the query must supply every id and count.
            outInfo.CompanyId = int.Parse(dr["CompanyId"].ToString());
            outInfo.HouseId = int.Parse(dr["HouseId"].ToString());
            outInfo.CustomerId = int.Parse(dr["CustomerId"].ToString());
            outInfo.StageType = Partner.Common.ConvertUtils.To<CustomerStageTypeEnum>(dr["StageType"]);
            outInfo.TakeLookCount = int.Parse(dr["TakeLookCount"].ToString());
            // DateTime.Parse reads the text using the current culture's rules.
            outInfo.LastTime = DateTime.Parse(dr["LastTime"].ToString());
            return outInfo;
        }
    }
}
