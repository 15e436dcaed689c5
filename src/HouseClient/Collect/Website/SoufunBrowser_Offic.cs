/*
 * Routes an office-building listing page to one of three layout parsers by spider type and
 * template number. GetData marks the record as a 写字楼 listing, sets rent or sale as its data type,
 * copies the context's RentType, and lets the chosen GetDetailResult fill the rest of the same
 * HouseData in place.
 */
using Openlab.Utils.Html;

using HouseClient.WebInfoExtracter;
namespace HouseClient.Collect.Website
{
    public class
        SoufunBrowser_Offic
    {
        public static void GetData(CollectContext context, SoufunBrowserContext browserContext, ref HouseData houseData)
        {
            // Only 出租房源 and 出售房源 are handled; for any other spider type the record is returned
            // untouched.
            switch (browserContext.SpiderType)
            {
                case SpiderType.出租房源:
                    {

                        houseData.SubType = HouseDataSubType.写字楼;
                        houseData.DataType = HouseDataType.房源出租;
                        houseData.RentData.RentType = browserContext.RentType;


                        // Templates 4, 5 and 6 map to the same classes for rent and sale, so each
                        // of those parsers receives both listing kinds; any other number leaves
                        // only the three fields above set.
                        switch (browserContext.DataTemplateNO)
                        {
                            case 4:
                                {

                                    SoufunBrowser_Office_Template4.GetDetailResult(context, ref houseData);
                                    break;
                                }

                            case 5:
                                {

                                    SoufunBrowser_Office_Template5.GetDetailResult(context, ref houseData);

                                    break;
                                }

                            case 6:

                                {
                                    SoufunBrowser_Office_Template6.GetDetailResult(context, ref houseData);
                                    break;
                                }
                        }

                        break;
                    }


                case SpiderType.出售房源:
                    {



                        houseData.SubType = HouseDataSubType.写字楼;
                        houseData.DataType = HouseDataType.房源出售;
                        // RentType is copied here even though the listing is a sale.
                        houseData.RentData.RentType = browserContext.RentType;


                        // Same template mapping as the rent branch; an unknown number parses
                        // nothing further.
                        switch (browserContext.DataTemplateNO)
                        {
                            case 4:
                                {

                                    SoufunBrowser_Office_Template4.GetDetailResult(context, ref houseData);
                                    break;
                                }

                            case 5:
                                {

                                    SoufunBrowser_Office_Template5.GetDetailResult(context, ref houseData);

                                    break;
                                }

                            case 6:

                                {
                                    SoufunBrowser_Office_Template6.GetDetailResult(context, ref houseData);
                                    break;
                                }


                        }

                        break;
                    }
            }
        }
    }
}
