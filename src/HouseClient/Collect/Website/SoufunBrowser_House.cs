/*
 * Routes one scraped residential listing page to the parser that matches its listing kind and page
 * layout. GetData reads the spider type and template number from the browser context, stamps the
 * listing's sub-type and data type where the branch calls for it, and then hands the same
 * CollectContext and HouseData to one static GetDetailResult, which fills the remaining fields in
 * place. Nothing is kept between calls, so each page is routed on its own.
 */
using Openlab.Utils.Html;

using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    internal class
        SoufunBrowser_House
        
    {

        


        /// <summary>
        /// Only the 出租房源 and 出售房源 branches set SubType and DataType here; the 找房 and 求购 parsers
        /// receive the record without them.
        /// </summary>
        public static void GetData(CollectContext context, SoufunBrowserContext browserContext, ref HouseData houseData)
        {
            switch (browserContext.SpiderType)
            {
                case SpiderType.出租房源:
                    {

                        houseData.SubType = HouseDataSubType.住宅;
                        houseData.DataType = HouseDataType.房源出租;
                        // The context's RentType is only a starting value: the rent templates 7
                        // and 8 reset it to 整租 as their first step and may change it again from
                        // the page.
                        houseData.RentData.RentType = browserContext.RentType;


                        // A template number other than 6, 7 or 8 leaves the record with just the
                        // three fields set above and no parsed details.
                        switch (browserContext.DataTemplateNO)
                        {
                            case 6:
                                {

                                    SoufunBrowser_House_Rent_Template6.GetDetailResult(context, ref houseData);
                                    break;
                                }

                            case 7:
                                {

                                    SoufunBrowser_House_Rent_Template7.GetDetailResult(context, ref houseData);

                                    break;
                                }

                            case 8:
                                {

                                    SoufunBrowser_House_Rent_Template8.GetDetailResult(context, ref houseData);

                                    break;
                                }
                        }

                        break;
                    }


                case SpiderType.出售房源:
                    {


                        houseData.SubType = HouseDataSubType.住宅;
                        houseData.DataType = HouseDataType.房源出售;


                        // RentType is not copied for sale listings; only SubType and DataType are
                        // set before parsing.
                        switch (browserContext.DataTemplateNO)
                        {
                            case 4:
                                {

                                    SoufunBrowser_House_Sell_Template4.GetDetailResult(context, ref houseData);
                                    break;
                                }

                            case 5:
                                {

                                    SoufunBrowser_House_Sell_Template5.GetDetailResult(context, ref houseData);

                                    break;
                                }

                            // Template 200 goes to a separate parser rather than a sale template
                            // class; any number other than 4, 5 or 200 parses nothing.
                            case 200:
                                {

                                    SoufunBrowser_House_New.GetDetailResult(context, ref houseData);

                                    break;
                                }
                        }


                        break;
                    }

                // These two kinds skip the SubType and DataType stamping and go straight to their
                // parser.
                case SpiderType.找房:
                    {
                        SoufunBrowser_House_ToHire.GetDetailResult(context, ref houseData);

                        break;
                    }

                case SpiderType.求购:
                    {
                        SoufunBrowser_House_ToBuy.GetDetailResult(context, ref houseData);

                        break;
                    }

                // 写字楼 and any unlisted spider type fall through without touching houseData.
                case SpiderType.写字楼:
                    break;
                default:
                    break;
            }

        }








    }
}
