/*
 * Holds two counters for rent-payment and contract-expiry reminders.
 */
using HouseCommon;

namespace HouseClient.HouseManage.HasRentedHouse
{
    public class HasRentedHouseRemind
    {
        public int ChargeCount = 0;       //缴费提醒数
        public int MaturityCount = 0;     //合同到期数
    }
}
