namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 网站列表页的种类：出售、出租，及个人房源（聚合、智580）的列表。同义名共用一个值。
    /// </summary>
    public enum WebSiteType
    {
        /// <summary>出售（二手房）</summary>
        Sell = 0,
        /// <summary>出租</summary>
        Rent = 1,
        /// <summary>个人房源（网页版）</summary>
        聚合 = 2,
        /// <summary>个人房源（窗口版）</summary>
        智580 = 3,

        House = Sell,
        佣金 = Rent,
    }
}
