/*
 * Maps list pages to a fixed listing address: for the List page type, when the current user's city
 * is 广州, it returns a rental or sale URL chosen by site type; everything else passes originalUrl
 * through unchanged.
 */
namespace HouseClient.WebInfoExtracter
{
    public class Centaline
    {
        public static string GetListUrl(WebSiteUrl webSiteUrl, WebsitePageTypeEnum websitePageType, string originalUrl)
        {
            string resultUrl = originalUrl;
            if (websitePageType == WebsitePageTypeEnum.List)
            {
                if (HouseGlobal.CurrentUser.City == "广州")
                {
                    // Any site type other than Rent gets the sale address.
                    if (webSiteUrl.WebSiteType == WebSiteType.Rent)
                    {
                        resultUrl = "http://gz.centanet.com/rental/gz/";
                    }
                    else
                    {
                        resultUrl = "http://gz.centanet.com/sale/";
                    }
                }
            }
            return resultUrl;
        }
    }
}
