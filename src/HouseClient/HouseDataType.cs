namespace HouseClient
{
    /// <summary>
    /// 房源数据类型（出售/出租）。各站点采集与发布代码用不同的名字称呼同一类型，同义名共用一个值。
    /// </summary>
    public enum HouseDataType
    {
        /// <summary>出售（二手房）</summary>
        Sell = 0,
        /// <summary>出租</summary>
        Rent = 1,
        /// <summary>出售/出租</summary>
        SaleAndRent = 2,
        /// <summary>求购</summary>
        Buy = 3,
        /// <summary>成交</summary>
        Deal = 4,

        Sale = Sell,
        SALE = Sell,
        Saling = Sell,
        SaleData = Sell,
        SaleType = Sell,
        SaleHouse = Sell,
        ToSale = Sell,
        SellData = Sell,
        SellType = Sell,
        SellHouse = Sell,
        Second = Sell,
        SecondHand = Sell,
        SecondHandHouse = Sell,
        ERShou = Sell,
        ErShou = Sell,
        MaiFang = Sell,
        Shop_Sell = Sell,
        Normal = Sell,
        出售 = Sell,
        二手房 = Sell,
        房源出售 = Sell,
        二手房出售 = Sell,
        楼盘表 = Sell,

        RentType = Rent,
        RentData = Rent,
        RentHouse = Rent,
        Rental = Rent,
        Out = Rent,
        ZuFang = Rent,
        Shop_Rent = Rent,
        Bar = Rent,
        出租 = Rent,
        租房 = Rent,
        群租 = Rent,
        房源出租 = Rent,
        二手房出租 = Rent,
        发布租房 = Rent,

        BothType = SaleAndRent,
        出售出租 = SaleAndRent,
    }
}
