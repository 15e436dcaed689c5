using System;

namespace HouseClient
{
    /// <summary>
    /// 商铺的经营限制（ShopData.Restrict 的标志位）。
    /// </summary>
    [Flags]
    public enum ShopRestrict
    {
        None = 0,
        /// <summary>可做餐饮</summary>
        Restaurant = 1,
        /// <summary>可排污</summary>
        CanDrainage = 2
    }
}
