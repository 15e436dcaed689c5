/*
 * Holds a spider's settings. DataType is derived from SpiderType: 卖字条模板2 gives 出租 and every other
 * value gives 出售.
 */
using HouseClient.WebInfoExtracter;

namespace HouseClient
{
    public class MytophomeContext
    {
        public SpiderType SpiderType;
        public HouseDataSubType SubType;
        public RentType RentType;
        public int DataTemplateNO;

        public HouseDataType DataType
        {
            get
            {
                if (SpiderType == SpiderType.卖字条模板2)
                    return HouseDataType.出租;
                return HouseDataType.出售;
            }
        }
    }

}
