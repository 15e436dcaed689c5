/*
 * Customer enums for grade, buying goal and payment method, each member carrying a Description
 * label.
 */
using System.Windows.Forms;
using Evsaria.House.Erp.ErpControl;
using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.Customer
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public enum CustomerLevelEnum
    {
        /// <summary>
        /// Numbered by position: A to D are 0 to 3, and the goal enum runs from JustNeed 0 to
        /// Office 5.
        /// </summary>
        [Description("A级")]
        A,
        [Description("B级")]
        B,
        [Description("C级")]
        C,
        [Description("D级")]
        D
    }

    /// <summary>
    /// 定价目标
    /// </summary>
    public enum CustomerGoalEnum
    {
        [Description("刚需")]
        JustNeed,
        [Description("改善")]
        Improve,
        [Description("置换")]
        Change,
        [Description("投资")]
        Investment,
        [Description("学区")]
        School,
        [Description("办公")]
        Office
    }

    /// <summary>
    /// 购方类型
    /// </summary>
    public enum CustomerPayTypeEnum
    {
        /// <summary>
        /// Values are grouped by tens. 0 means either, 10 to 12 are purchase methods and 20 to 24
        /// are rent periods from daily to yearly. Only these exact numbers map to named members.
        /// </summary>
        [Description("均可")]
        Both = 0,
        [Description("全款")]
        Buy_All = 10,
        [Description("商贷")]
        Buy_Businessloan = 11,
        [Description("公积金")]
        Buy_ProvidentFund = 12,
        [Description("日付")]
        Rent_Day = 20,
        [Description("月付")]
        Rent_Month = 21,
        [Description("季付")]
        Rent_season = 22,
        [Description("半年付")]
        Rent_HalfAYear = 23,
        [Description("年付")]
        Rent_Year = 24
    }
}
