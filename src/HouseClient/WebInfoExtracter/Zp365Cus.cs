/*
 * Chooses a list-page URL for a site: for List pages it returns a fixed site root when no format
 * prefix is set, otherwise it appends a sell or rent page name to the prefix; other page types
 * keep originalUrl.
 */
namespace HouseClient.WebInfoExtracter
{
    public class Zp365Cus
    {
        public static string GetListUrl(WebSiteUrl webSiteUrl, WebsitePageTypeEnum websitePageType, string originalUrl)
        {
            string resultUrl = originalUrl;
            if (websitePageType == WebsitePageTypeEnum.List)
            {
                string format = string.Empty;
                if (string.IsNullOrEmpty(format))
                {
                    resultUrl = "http://www.zpb365.com/";
                }
                else
                {
                    // Site types other than Sell and Rent leave resultUrl equal to originalUrl.
                    if (webSiteUrl.WebSiteType == WebSiteType.Sell)
                    {
                        resultUrl = FFHelper.CombineUrl1(format, "esf.shtml");
                    }
                    else if (webSiteUrl.WebSiteType == WebSiteType.Rent)
                    {
                        resultUrl = FFHelper.CombineUrl1(format, "rent.shtml");
                    }
                }
            }
            return resultUrl;
        }
    }
}
