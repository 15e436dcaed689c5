using System;
using HouseClient.HouseManage.Rented;
using Xunit;

namespace HouseClient.Tests.Small
{
    public class RentedHouseInfoTests
    {
        /// <summary>
        /// The list's due messages: "今天到期" (remind, day 0), "距到期还有N天" (remind, day N),
        /// nothing beyond a week, "已到期" once the maturity day is over.
        /// </summary>
        [Theory]
        [InlineData(0, false, true, 0)]
        [InlineData(3, false, true, 3)]
        [InlineData(10, false, false, 0)]
        [InlineData(-1, true, true, -1)]
        public void MaturityReminderCountsWholeDaysToTheEndOfTheLease(int daysAhead, bool expired, bool remind, int day)
        {
            RentedHouseInfo info = new RentedHouseInfo();
            info.MaturityTime = DateTime.Today.AddDays(daysAhead + 1).AddSeconds(-1);

            int dayCount;
            Assert.Equal(remind, info.IsTimeToRemindOfMaturity(out dayCount));
            Assert.Equal(day, dayCount);
            Assert.Equal(expired, info.IsMaturity);
        }
    }
}
