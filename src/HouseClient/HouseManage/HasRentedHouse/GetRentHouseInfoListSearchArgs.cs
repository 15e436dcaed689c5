using System;

namespace HouseClient.HouseManage.HasRentedHouse
{
    /// <summary>
    /// One page of the rented list: the filters go in; TotalPage and TotalCount come back. A date
    /// range left at its default filters nothing.
    /// </summary>
    public class GetRentHouseInfoListSearchArgs
    {
        public int PageIndex = 1;
        public string Key = string.Empty;
        public DateTime RentTimeStart = DateTime.MinValue;
        public DateTime RentTimeEnd = DateTime.MaxValue;
        public DateTime MaturityTimeStart = DateTime.MinValue;
        public DateTime MaturityTimeEnd = DateTime.MaxValue;
        public OrderByArgs OrderByArgs = new OrderByArgs();

        public int TotalPage;
        public int TotalCount;
    }
}
