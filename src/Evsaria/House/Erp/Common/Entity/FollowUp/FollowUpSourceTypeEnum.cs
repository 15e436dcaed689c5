/*
 * Marks whether a follow-up's source is a house or a customer.
 */
namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    /// <summary>
    /// 跟进来源类型枚举
    /// </summary>
    public enum FollowUpSourceTypeEnum
    {
        /// <summary>
        /// Zero is the enum default, so an unset value reads as House.
        /// </summary>
        House = 0,
        Customer = 1
    }
}
