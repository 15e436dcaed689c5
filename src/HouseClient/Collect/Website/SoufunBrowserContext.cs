/*
 * Holds the settings for one Soufun collecting run: what kind of data is collected, its business
 * subtype, rent type and template number. It also gives the data type the user sees.
 */
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowserContext
    {
        /// <summary>
        /// 采集数据的类型
        /// </summary>
        public SpiderType SpiderType;
        /// <summary>
        /// 业务类型
        /// </summary>
        public HouseDataSubType SubType;
        /// <summary>
        /// 租赁类型
        /// </summary>
        public RentType RentType;
        /// <summary>
        /// 使用的模板编号
        /// </summary>
        public int DataTemplateNO;
        /// <summary>
        /// 用户看到的数据类型
        /// </summary>
        public HouseDataType DataType
        {
            get
            {
                // Only the Deal spider type is shown as Deal. Every other spider type is shown as
                // Rent.
                if (SpiderType == SpiderType.Deal)
                    return HouseDataType.Deal;
                else
                    return HouseDataType.Rent;
            }
        }
    }
}
