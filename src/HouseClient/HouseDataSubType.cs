namespace HouseClient
{
    /// <summary>
    /// 房源物业类型。值与房源编辑界面 cbHouseType 的顺序一致（普通住宅、别墅、商铺、写字楼、厂房、仓库、土地、车位、求购），
    /// -1 表示不限。各站点代码用不同的名字称呼同一类型，同义名共用一个值。
    /// </summary>
    public enum HouseDataSubType
    {
        /// <summary>不限</summary>
        None = -1,
        /// <summary>普通住宅</summary>
        House = 0,
        /// <summary>别墅</summary>
        Villa = 1,
        /// <summary>商铺</summary>
        Shop = 2,
        /// <summary>写字楼</summary>
        Office = 3,
        /// <summary>厂房</summary>
        Factory = 4,
        /// <summary>仓库</summary>
        Warehouse = 5,
        /// <summary>土地</summary>
        Land = 6,
        /// <summary>车位</summary>
        Parking = 7,
        /// <summary>求购</summary>
        Want = 8,
        /// <summary>海外物业</summary>
        HaiwaiPropertyShow = 9,

        不限 = None,

        Residence = House,
        ResidenceRent = House,
        ResidenceHouseRent = House,
        ResidentialQuarters = House,
        Res = House,
        home = House,
        Home = House,
        Generic = House,
        Ordinary = House,
        Normal = House,
        Default = House,
        DefaultHouse = House,
        HouseInfo = House,
        One = House,
        Who = House,
        Worker = House,
        Dwelling = House,
        Flat = House,
        fangwu = House,
        PlainHouse = House,
        LoftHouse = House,
        Mansion = House,
        NewHouse = House,
        SecondHand = House,
        SecondHouse = House,
        ErShouFang = House,
        ZhuZhai = House,
        ShangYePuTong = House,
        住宅 = House,
        二手房 = House,
        住宅二手房 = House,

        Other = Villa,
        VillaInfo = Villa,
        VillaHouse = Villa,
        VillaQuarters = Villa,
        BieShu = Villa,
        bieshu = Villa,
        ShangYeBieShu = Villa,
        LouYu = Villa,
        WuYe = Villa,
        别墅 = Villa,
        另墅 = Villa,

        shop = Shop,
        Shops = Shop,
        ShopRent = Shop,
        ShopHouse = Shop,
        Store = Shop,
        StoreAndShop = Shop,
        AgencyShop = Shop,
        Supermarket = Shop,
        Business = Shop,
        Commer = Shop,
        CommerceHouse = Shop,
        CommercialRent = Shop,
        SpArea = Shop,
        Transfer = Shop,
        Apartment = Shop,
        商铺 = Shop,
        旧商铺 = Shop,

        office = Office,
        Offi = Office,
        OfficeRent = Office,
        OfficeHouse = Office,
        OfficeBuilding = Office,
        HighRiseOffice = Office,
        CommercialSell = Office,
        XzLou = Office,
        XieZiLou = Office,
        写字楼 = Office,

        other = Factory,
        FacHouse = Factory,
        AgencyFactory = Factory,
        CfArea = Factory,
        Building = Factory,
        ChangFang = Factory,

        Storage = Warehouse,
        CangKu = Warehouse,
        仓储 = Warehouse,

        Ground = Land,
        Place = Land,
        LandAuction = Land,
        Workshop = Land,
        TuDi = Land,

        ParkingL = Parking,
        ParkingSpace = Parking,
        CarPark = Parking,
        CarPort = Parking,
        CarGarage = Parking,
        CheWei = Parking,

        Bungalow = Want,
    }
}
