/*
 * Wraps a FollowUpInfo record as a follow-up that carries customer information.
 */
using HouseClient;

namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    /// <summary>
    /// 带客户信息的跟进
    /// </summary>
    public class FollowUpCustomerInfo
    {
        public FollowUpInfo FollowUpInfo;
    }
}
