namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集（抓取）类型：出售、出租、求租、求购，以及各站点页面的其它种类。
    /// 各站点代码用不同的名字称呼同一类型，同义名共用一个值；同一 switch 或同一字典里并列的名字取不同的值。
    /// </summary>
    public enum SpiderType
    {
        /// <summary>出售</summary>
        Sell = 0,
        /// <summary>出租</summary>
        Rent = 1,
        /// <summary>求租</summary>
        WantedRent = 2,
        /// <summary>求购</summary>
        WantedBuy = 3,
        /// <summary>商铺信息</summary>
        ToShop = 4,
        /// <summary>写字楼</summary>
        写字楼 = 5,
        RentAsRealestate = 6,
        SellAsRealestate = 7,
        ProductRent = 8,
        ProductSell = 9,
        RentSell = 10,
        RecentRentList = 11,
        RecentSellList = 12,
        SolrParseDataList = 13,
        /// <summary>成交</summary>
        Deal = 14,
        Browser = 15,
        Listpager = 16,
        NewData = 17,
        Refresh = 18,
        Anjuke = 19,
        Fang = 20,
        Soufang = 21,
        Focus = 22,
        Gipms = 23,
        Pinggu = 24,

        Sale = Sell,
        Sales = Sell,
        SellSpider = Sell,
        SellList = Sell,
        AllSellList = Sell,
        HouseSell = Sell,
        House_sell = Sell,
        ToSell = Sell,
        SecondHand = Sell,
        SecondHandHouse = Sell,
        SourceShow_Sell = Sell,
        SzFwSpider_SellList = Sell,
        EsfItem = Sell,
        MobileContactPage = Sell,
        qiugou = Sell,
        出售房源 = Sell,
        二手房 = Sell,
        出售_个人房源 = Sell,

        RentSpider = Rent,
        RentList = Rent,
        AllRentList = Rent,
        RentHouse = Rent,
        HouseRent = Rent,
        House_rent = Rent,
        ToRent = Rent,
        SourceShow_Lease = Rent,
        SzFwSpider_RentList = Rent,
        EsfFull = Rent,
        MobilePage = Rent,
        Bar = Rent,
        qiuzu = Rent,
        出租 = Rent,
        出租房 = Rent,
        出租房源 = Rent,
        租房_个人房源 = Rent,
        租房独立浏览器 = Rent,
        卖字条模板2 = Rent,
        员工 = Rent,

        Hire = WantedRent,
        ToHire = WantedRent,
        ToHireList = WantedRent,
        ToHire_RentAndSell = WantedRent,
        ToRentSpider = WantedRent,
        HouseToHire = WantedRent,
        EsfQiuZu = WantedRent,
        求租房 = WantedRent,
        求租_个人房源 = WantedRent,
        找房 = WantedRent,

        Buy = WantedBuy,
        ToBuy = WantedBuy,
        ToBuyList = WantedBuy,
        ToBuySpider = WantedBuy,
        HouseToBuy = WantedBuy,
        Fk58 = WantedBuy,
        求购 = WantedBuy,
        求购房 = WantedBuy,
        求购_个人房源 = WantedBuy,
    }
}
