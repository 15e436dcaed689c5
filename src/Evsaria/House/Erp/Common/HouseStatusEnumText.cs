/*
 * Turns a house status into Chinese display text, where the Pause and Already wording depends on
 * the data type: Rent gets rental wording and every other type gets sale wording.
 */
using HouseClient;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 房源状态的枚举值转换成文字
    /// </summary>
    public class HouseStatusEnumText
    {
        public static string GetText(HouseStatusEnum houseStatusEnum,HouseDataType houseDataType)
        {
            // A status without a case, such as an unlisted enum value, returns this empty string
            // rather than null.
            string retStr = string.Empty;
            switch (houseStatusEnum)
            {
                case HouseStatusEnum.Effective:
                    retStr = "有效";
                    break;
                case HouseStatusEnum.UnEffective:
                    retStr = "无效";
                    break;
                case HouseStatusEnum.Pause:
                    if (houseDataType == HouseDataType.Rent)
                        retStr = "暂不租";
                    else
                        retStr = "暂不售";
                    break;
                case HouseStatusEnum.Already:
                    if (houseDataType == HouseDataType.Rent)
                        retStr = "已租";
                    else
                        retStr = "已售";
                    break;
            }

            return retStr;
        }
        
    }
}
