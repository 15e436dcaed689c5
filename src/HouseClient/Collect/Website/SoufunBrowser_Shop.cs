/*
 * Fills a shop record from a detail page. For rent and sell spider types it first stamps the shop
 * sub type, the matching data type and the context's rent type onto houseData. It then hands the
 * record to the parser for template 4, 5 or 6, chosen by the context's template number. Any other
 * template number leaves only those stamps, and any other spider type leaves the record untouched.
 */
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website {
    public class SoufunBrowser_Shop {

        /// <summary>
        /// houseData is passed by ref, so the chosen template parser fills the caller's own record.
        /// The parser runs only after SubType, DataType and RentType are set.
        /// </summary>
        public static void GetData(CollectContext context, SoufunBrowserContext browserContext, ref HouseData houseData) {
            switch (browserContext.SpiderType) {
                case SpiderType.Rent:
                    houseData.SubType = HouseDataSubType.Shop;
                    houseData.DataType = HouseDataType.Rent;
                    houseData.RentData.RentType = browserContext.RentType;
                    switch (browserContext.DataTemplateNO) {
                        case 4:
                            SoufunBrowser_Shop_Template4.GetDetailResult(context, ref houseData);
                            break;
                        case 5:
                            SoufunBrowser_Shop_Template5.GetDetailResult(context, ref houseData);
                            break;
                        case 6:
                            SoufunBrowser_Shop_Template6.GetDetailResult(context, ref houseData);
                            break;
                    }
                    break;
                case SpiderType.Sell:
                    houseData.SubType = HouseDataSubType.Shop;
                    houseData.DataType = HouseDataType.Sell;
                    // Sell records get the same RentType stamp and the same template dispatch as
                    // rent records; only DataType differs.
                    houseData.RentData.RentType = browserContext.RentType;
                    switch (browserContext.DataTemplateNO) {
                        case 4:
                            SoufunBrowser_Shop_Template4.GetDetailResult(context, ref houseData);
                            break;
                        case 5:
                            SoufunBrowser_Shop_Template5.GetDetailResult(context, ref houseData);
                            break;
                        case 6:
                            SoufunBrowser_Shop_Template6.GetDetailResult(context, ref houseData);
                            break;
                    }
                    break;
            }
        }
    }
}
