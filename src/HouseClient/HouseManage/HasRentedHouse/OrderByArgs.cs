namespace HouseClient.HouseManage.HasRentedHouse
{
    /// <summary>
    /// Sort of the rented list: newest added first until the user picks another.
    /// </summary>
    public class OrderByArgs
    {
        public OrderByEnum OrderBy = OrderByEnum.AddTime;
        public AscOrDescEnum AscOrDesc = AscOrDescEnum.Desc;
    }
}
