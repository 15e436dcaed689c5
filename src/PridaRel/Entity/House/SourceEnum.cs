using System.ComponentModel;

namespace PridaRel.Entity.House
{
    /// <summary>
    /// 房源来源
    /// </summary>
    public enum SourceEnum
    {
        /// <summary>
        /// 网络
        /// </summary>
        [Description("网络")]
        Crawl = 0,

        /// <summary>
        /// 扫楼
        /// </summary>
        [Description("扫楼")]
        SweepTheFloor = 1,

        /// <summary>
        /// 到店
        /// </summary>
        [Description("到店")]
        ToStore = 2,

        /// <summary>
        /// 开发
        /// </summary>
        [Description("开发")]
        Develop = 3,

        /// <summary>
        /// 分配  
        /// </summary>
        [Description("分配")]
        Allot = 4,        
    }
}
