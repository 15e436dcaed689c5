using System.ComponentModel;

namespace PridaRel.Entity.Customer
{
    /// <summary>
    /// 消费类型枚举
    /// </summary>
    public enum  CustomerPayTypeEnum
    {
        /// <summary>
        /// 均可  0
        /// </summary>
        [Description("均可")]
        Both = 0,


        /// <summary>
        /// 全款
        /// </summary>
        [Description("全款")]
        Buy_All = 10,
        /// <summary>
        /// 商贷
        /// </summary>
        [Description("商贷")]
        Buy_Businessloan = 11,
        /// <summary>
        /// 公积金
        /// </summary>
        [Description("公积金")]
        Buy_ProvidentFund = 12,

        

        /// <summary>
        /// 日付
        /// </summary>
        [Description("日付")]
        Rent_Day = 20,
        /// <summary>
        /// 月付
        /// </summary>
        [Description("月付")]
        Rent_Month = 21,
        /// <summary>
        /// 季付
        /// </summary>
        [Description("季付")]
        Rent_season = 22,
        /// <summary>
        /// 半年
        /// </summary>
        [Description("半年付")]
        Rent_HalfAYear = 23,
        /// <summary>
        /// 年付
        /// </summary>
        [Description("年付")]
        Rent_Year = 24,
    }
}
