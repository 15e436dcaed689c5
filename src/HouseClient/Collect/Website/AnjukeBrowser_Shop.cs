/*
 * Marks the record as a shop, as a rental when the spider type is 员工 and as a sale otherwise. It
 * then picks one of three template parsers by DataTemplateNO; any other number leaves only those
 * two fields set.
 */
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_Shop
    {
        public static void GetData(CollectContext context, AnjukeBrowserContext browserContext, ref HouseData houseData)
        {
            houseData.DataType = browserContext.SpiderType == SpiderType.员工 ? HouseDataType.出租 : HouseDataType.出售;
            houseData.SubType = HouseDataSubType.商铺;

            switch (browserContext.DataTemplateNO)
            {
                case 1: AnjukeBrowser_Shop_T_1.GetDetailResult(context, ref houseData); break;
                case 2: AnjukeBrowser_Shop_T_2.GetDetailResult(context, ref houseData); break;
                case 3: AnjukeBrowser_Shop_T_3.GetDetailResult(context, ref houseData); break;
            }
        }
    }
}
