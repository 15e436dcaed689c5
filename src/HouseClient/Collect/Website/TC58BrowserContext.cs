/*
 * Holds the settings a listing-page scraper reads: whether the listing is a rental or a sale, its
 * sub type, its rent type and its template number.
 */
namespace HouseClient.Collect.Website
{
    public class TC58BrowserContext
    {
        public HouseDataType DataType
        {
            get
            {
                // Only SpiderType.Rent maps to HouseDataType.Rent. Every other spider type is
                // reported as Sell, including RentAsRealestate and ToHire_RentAndSell.
                if (SpiderType == WebInfoExtracter.SpiderType.Rent)
                {
                    return HouseDataType.Rent;
                }
                else
                    return HouseDataType.Sell;
            }
        }

        /// <summary>
        /// 出租或者出售
        /// </summary>
        public WebInfoExtracter.SpiderType SpiderType;
        /// <summary>
        /// 商铺或者写字楼
        /// </summary>
        public HouseDataSubType SubType;

        /// <summary>
        /// 合租或者整租
        /// </summary>
        public RentType RentType;

        /// <summary>
        /// 对应的模板编号：商铺或者写字楼为0，其他从1开始，依照网站数据分布而定
        /// </summary>
        public int DataTemplateNO;
    }
}
