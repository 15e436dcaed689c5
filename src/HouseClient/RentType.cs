namespace HouseClient
{
    /// <summary>
    /// 出租方式：0 为合租（单间），1 为整租。各站点代码用不同的名字称呼同一方式，同义名共用一个值。
    /// </summary>
    public enum RentType
    {
        /// <summary>合租（单间出租）</summary>
        Single = 0,
        /// <summary>整租</summary>
        All = 1,
        /// <summary>求租</summary>
        Seeking = 2,

        Share = Single,
        Together = Single,
        Part = Single,
        Group = Single,
        RoomRent = Single,
        RentWithOthers = Single,
        HeZu = Single,
        HezuRent = Single,
        Frp = Single,
        合租 = Single,

        Whole = All,
        WholeRent = All,
        WholeHouse = All,
        AllHouse = All,
        Entire = All,
        Floors = All,
        Min_whole = All,
        Generic = All,
        ZhengZu = All,
        整租 = All,
    }
}
