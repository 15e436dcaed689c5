/*
 * Groups follow-up activity by house with a house stage and a viewing count. TryCreate derives an
 * entry from one follow-up through TryParseStageType. Unlike the customer grouping, a FieldView
 * follow-up also maps to a stage here.
 */
using PridaRel.Entity.Customer;
using Partner.Common;

namespace PridaRel.Entity.FollowUp
{
    /// <summary>
    /// 跟进方式
    /// </summary>
    public class FollowUpGroupByHouse
    {
        public int CompanyId;

        public int CustomerId;

        public int HouseId;

        public HouseStageTypeEnum StageType;


        public int TakeLookCount;




        #region 静态方法 ----------
        /// <summary>
        /// Five follow-up types map to the house stage of the same name: FieldView, Reserve,
        /// TakeLook, Bargain and Clinch. Anything else returns false with stageType set to -1.
        /// </summary>
        public static bool TryParseStageType(FollowUpTypeEnum followUpType, out HouseStageTypeEnum stageType)
        {
            stageType = (HouseStageTypeEnum)(-1);

            if (followUpType == FollowUpTypeEnum.FieldView)
            {
                stageType = HouseStageTypeEnum.FieldView;
            }
            else if (followUpType == FollowUpTypeEnum.Reserve)
            {
                stageType = HouseStageTypeEnum.Reserve;
            }
            else if (followUpType == FollowUpTypeEnum.TakeLook)
            {
                stageType = HouseStageTypeEnum.TakeLook;
            }
            else if (followUpType == FollowUpTypeEnum.Bargain)
            {
                stageType = HouseStageTypeEnum.Bargain;
            }
            else if (followUpType == FollowUpTypeEnum.Clinch)
            {
                stageType = HouseStageTypeEnum.Clinch;
            }
            else
            {
                return false;
            }


            return true;
        }


        /// <summary>
        /// Only the ids and the mapped stage are copied, so TakeLookCount stays 0. On an unmapped
        /// type, outInfo is null and the result is false.
        /// </summary>
        public static bool TryCreate(FollowUpInfo followUpInfo, out FollowUpGroupByHouse outInfo)
        {
            outInfo = null;

            HouseStageTypeEnum stageType = (HouseStageTypeEnum)(-1);
            if (TryParseStageType(followUpInfo.FollowUpType, out stageType))
            {
                outInfo = new FollowUpGroupByHouse();

                outInfo.CompanyId = followUpInfo.CompanyId;
                outInfo.HouseId = followUpInfo.HouseId;
                outInfo.CustomerId = followUpInfo.CustomerId;
                outInfo.StageType = stageType;
            }


            return outInfo != null;
        }

        /// <summary>
        /// Parses CompanyId, HouseId, CustomerId and TakeLookCount from the row's text, so a NULL
        /// or malformed value throws. StageType is converted as a customer stage through
        /// ConvertUtils.To.
        /// </summary>
        public static FollowUpGroupByCustomer Create(System.Data.DataRow dr)
        {
            FollowUpGroupByCustomer info = new FollowUpGroupByCustomer();
            info.CompanyId = int.Parse(dr["CompanyId"].ToString());
            info.HouseId = int.Parse(dr["HouseId"].ToString());
            info.CustomerId = int.Parse(dr["CustomerId"].ToString());

            info.StageType = ConvertUtils.To<CustomerStageTypeEnum>(dr["StageType"]);

            info.TakeLookCount = int.Parse(dr["TakeLookCount"].ToString());

            return info;
        }
        #endregion 静态结束
    }
}
