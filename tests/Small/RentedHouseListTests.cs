using System;
using System.Collections.Generic;
using System.Linq;
using HouseClient.HouseManage.HasRentedHouse;
using HouseClient.HouseManage.Rented;
using HouseClient.Tests.Main;
using Xunit;

namespace HouseClient.Tests.Small
{
    public class RentedHouseListTests
    {
        private static RentedHouseInfo Rented(string guid, HouseData house, int maturityDays)
        {
            RentedHouseInfo info = new RentedHouseInfo();
            info.RentedGuid = guid;
            info.HouseId = HouseDbHelper.SaveHouseData(house);
            info.RentTime = DateTime.Today.AddMonths(-6);
            info.MaturityTime = DateTime.Today.AddDays(maturityDays + 1).AddSeconds(-1);
            info.PayCycleOfMonth = 3;
            return info;
        }

        [Fact]
        public void RecordsAreListedSearchedSortedAndExpiredOnesDeleted()
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseData sunny = user.House(HouseDataType.Rent, "阳光小区两室");
                HouseData garden = user.House(HouseDataType.Rent, "花园一室");
                DataAccess.UpdateRentHouseInfo(Rented("a", sunny, 30));
                DataAccess.UpdateRentHouseInfo(Rented("b", garden, 3));
                DataAccess.UpdateRentHouseInfo(Rented("c", garden, -2));

                GetRentHouseInfoListSearchArgs args = new GetRentHouseInfoListSearchArgs();
                args.OrderByArgs.OrderBy = OrderByEnum.MaturityTime;
                args.OrderByArgs.AscOrDesc = AscOrDescEnum.Asc;
                List<RentedHouseInfo> list = DataAccess.GetRentHouseInfoList(ref args);
                Assert.Equal(new[] { "c", "b", "a" }, list.Select(i => i.RentedGuid));
                Assert.Equal("阳光小区两室", list[2].HouseDataSimple.Title);
                Assert.Equal(3, args.TotalCount);

                args.Key = "花园一";
                Assert.Equal(new[] { "c", "b" }, DataAccess.GetRentHouseInfoList(ref args).Select(i => i.RentedGuid));

                DataAccess.DeleteOldRentHouseInfo();
                Assert.Equal(new[] { "a", "b" }, DataAccess.GetRentHouseInfoList().Select(i => i.RentedGuid).OrderBy(g => g));
            }
        }
    }
}
