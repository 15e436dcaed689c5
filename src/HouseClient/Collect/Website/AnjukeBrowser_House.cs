

/*
 * Routes an ordinary residential listing page to the parser for its template number. GetData first
 * marks houseData as a Generic sub-type of rent or sale. It then hands the collected page to one
 * template class, which fills the same houseData through ref. A SpiderType other than Rent or Sell
 * leaves houseData untouched.
 */
namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_House
    {
        /// <summary>
        /// 解释页面数据
        /// </summary>
        public static void GetData(HouseClient.WebInfoExtracter.CollectContext context, AnjukeBrowserContext browserContext, ref HouseData houseData)
        {
            switch (browserContext.SpiderType)
            {
                case WebInfoExtracter.SpiderType.Rent:
                    houseData.SubType = HouseDataSubType.Generic;
                    houseData.DataType = HouseDataType.Rent;

                    // Rent template numbers outside 1 to 3 match no case, so only DataType and
                    // SubType are set.
                    switch (browserContext.DataTemplateNO)
                    {
                        case 1:
                            // Template 1 is the only rent parser built as an instance over the raw
                            // HTML; its SetData writes into the houseData given to the
                            // constructor.
                            AnjukeBrowser_House_Rent_Template1 at = new AnjukeBrowser_House_Rent_Template1(houseData, context.Html);
                            at.SetData();
                            break;
                        case 2:
                            AnjukeBrowser_House_Rent_Template2.GetDetailResult(context, ref houseData);
                            break;
                        case 3:
                            AnjukeBrowser_House_Rent_Template3.GetDetailResult(context, ref houseData);
                            break;
                    }

                    break;
                case WebInfoExtracter.SpiderType.Sell:
                    houseData.SubType = HouseDataSubType.Generic;
                    houseData.DataType = HouseDataType.Sell;

                    // AnjukeSpiderForBrowser's detection gives 6 for gongsi- URLs, 7 for loupan
                    // URLs and 90 for xinfang URLs; the other numbers come from stylesheet markers
                    // in the page.
                    switch (browserContext.DataTemplateNO)
                    {
                        case 1:
                            AnjukeBrowser_House_Sell_Template1.GetDetailResult(context, ref houseData);
                            break;
                        case 2:
                            AnjukeBrowser_House_Sell_Template2.GetDetailResult(context, ref houseData);
                            break;
                        case 3:
                            AnjukeBrowser_House_Sell_Template3.GetDetailResult(context, ref houseData);
                            break;
                        case 4:
                            AnjukeBrowser_House_Sell_Template4.GetDetailResult(context, ref houseData);
                            break;
                        case 5:
                            AnjukeBrowser_House_Sell_Template5.GetDetailResult(context, ref houseData);
                            break;
                        case 6:
                            AnjukeBrowser_House_Sell_Gongsi_T1.GetDetailResult(context, ref houseData);
                            break;
                        case 7:
                            AnjukeBrowser_House_Loupan_Template.GetDetailResult(context, ref houseData);
                            break;
                        case 90:
                            New_M.GetDetailResult(context, ref houseData);
                            break;
                        // Every other number falls through to this parser, including a number that
                        // detection never set.
                        default:
                            AnjukeBrowser_House_Sell_Template2020_11_11.GetDetailResult(context, ref houseData);
                            break;
                    }
                    break;
            }
        }
    }
}
