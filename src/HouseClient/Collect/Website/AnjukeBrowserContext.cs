
/*
 * Holds the per-session settings for the listing browser: the spider type, subtype, rent type and
 * a template number, with the collected data type derived from the spider type rather than stored.
 */
namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 安居客浏览器上下文
    /// </summary>
    public class AnjukeBrowserContext
    {
        /// <summary>
        /// Anjuke站类
        /// </summary>
        public WebInfoExtracter.SpiderType SpiderType;

        public HouseDataSubType SubType;

        /// <summary>
        /// 租房类型
        /// </summary>
        public RentType RentType;

        /// <summary>
        /// 采集房源数据类型,[Read]
        /// </summary>
        public HouseDataType DataType
        {
            get
            {
                // Only the independent rental browser spider type maps to rentals; every other
                // value, including the enum default, falls through to second-hand sale.
                if (this.SpiderType == WebInfoExtracter.SpiderType.租房独立浏览器)
                {
                    return HouseDataType.租房;
                }
                return HouseDataType.二手房;
            }
        }

        public int DataTemplateNO;
    }
}
