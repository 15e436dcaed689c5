namespace HouseCommon
{
    /// <summary>
    /// 房源主类别20130229
    /// </summary>
    public enum HouseDataMainType
    {
        /// <summary>
        /// 普通住房
        /// </summary>
        House = 1,
        /// <summary>
        /// 别墅
        /// </summary>
        Villa = 2,
        /// <summary>
        /// 店面
        /// </summary>
        Shop = 4,
        /// <summary>
        /// 写字楼
        /// </summary>
        Office = 8,
        /// <summary>
        /// 厂房
        /// </summary>
        Factory = 16,
        /// <summary>
        /// 仓库
        /// </summary>
        Store = 32,
        /// <summary>
        /// 土地
        /// </summary>
        Ground = 64,
        /// <summary>
        /// 车位
        /// </summary>
        Car = 128,
        /// <summary>
        /// 全部
        /// </summary>
        All = 255,
        /// <summary>
        /// 求租房
        /// </summary>
        Want = 256,
    }
}
