/*
 * Resolves the root URL and first list-page URL for a website, city, area and listing type. Six
 * website keys go to their own prototype's TryGetPageNOOneUrl. Any other key builds a Spider and
 * Listpager from WebsiteConfig and reads the URLs the Listpager computes. ContainsWebsiteKey tests
 * a fixed set of seven keys.
 */
using HouseClient;
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.A;
using HouseCommon;
namespace Partner.Obletix.Task.Common
{
    public class TaskPrototypeHelper
    {
        public static bool TryGetRootUrlAndStartPageUrl(string websiteKey, string cityText, string wymcText, HouseDataSubType subType, SpiderType spiderType, out string rootUrl, out string startPageUrl)
        {
            rootUrl = string.Empty;
            startPageUrl = string.Empty;
            // Receives the URL from the chosen prototype. For most sites it becomes both rootUrl
            // and startPageUrl.
            string text = string.Empty;
            if (FFHelper.EqualsString(websiteKey, "58agent"))
            {
                if (TC58ListPageTaskPrototype.TryGetPageNOOneUrl(cityText, subType, spiderType, ref text))
                {
                    rootUrl = text;
                    startPageUrl = text;
                }
            }
            else if (FFHelper.EqualsString(websiteKey, "ganjiagent"))
            {
                if (GanjiListPageTaskPrototype.TryGetPageNOOneUrl(cityText, subType, spiderType, ref text))
                {
                    rootUrl = text;
                    startPageUrl = text;
                }
            }
            else if (FFHelper.EqualsString(websiteKey, "fccs"))
            {
                if (FccsListPageTaskPrototype.TryGetPageNOOneUrl(cityText, subType, spiderType, ref text))
                {
                    rootUrl = text;
                    startPageUrl = text;
                }
            }
            else if (FFHelper.EqualsString(websiteKey, "sinalejufree"))
            {
                if (SinalejufreeListPageTaskPrototype.TryGetPageNOOneUrl(cityText, subType, spiderType, ref text))
                {
                    rootUrl = text;
                    startPageUrl = text;
                }
            }
            else if (FFHelper.EqualsString(websiteKey, "zp365"))
            {
                if (Zp365ListPageTaskPrototype.TryGetPageNOOneUrl(cityText, subType, spiderType, ref text))
                {
                    // zp365 is the one prototype whose root URL is the city's domain rather than
                    // the start page.
                    rootUrl = Zp365ListPageTaskPrototype.GetDomain(cityText);
                    startPageUrl = text;
                }
            }
            else if (FFHelper.EqualsString(websiteKey, "5khouse"))
            {
                // For 5khouse, subType is replaced with Who. For example, 苏州, area 常熟 and Rent
                // yield the rent list URL on the cs subdomain as both outputs.
                if (P5khouseListPageTaskPrototype.TryGetPageNOOneUrl(cityText, wymcText, HouseDataSubType.Who, spiderType, ref text))
                {
                    rootUrl = text;
                    startPageUrl = text;
                }
            }
            else
            {
                Website website;
                // This path assumes websiteKey exists in WebsiteConfig, since the lookup's result
                // is not checked before website is used.
                WebsiteConfig.TryGetWebsiteFromAll(websiteKey, out website);
                SpiderKey spiderKey = new SpiderKey(websiteKey, cityText);
                Spider spider = Spider.CreateSpider(website.SpiderAssembly, website.SpiderClassName, spiderKey);
                ListpagerKey key = new ListpagerKey(spiderKey, string.Empty, string.Empty, subType, spiderType, string.Empty);
                Listpager listpager = new Listpager(key);
                listpager.Spider = spider;
                // CanCollect runs before RootUrl and CurrPageUrl are read, and its return value is
                // ignored.
                listpager.CanCollect();
                rootUrl = listpager.RootUrl;
                startPageUrl = listpager.CurrPageUrl;
            }
            // Success depends only on startPageUrl. A prototype that returns false leaves both
            // outputs empty, so the method returns false.
            return !string.IsNullOrEmpty(startPageUrl);
        }
        public static bool ContainsWebsiteKey(string websiteKey)
        {
            // soufun is accepted here but has no branch of its own above, so
            // TryGetRootUrlAndStartPageUrl resolves it through the Listpager path.
            return FFHelper.EqualsString(websiteKey, "58agent") || FFHelper.EqualsString(websiteKey, "ganjiagent") || FFHelper.EqualsString(websiteKey, "soufun") || FFHelper.EqualsString(websiteKey, "fccs") || FFHelper.EqualsString(websiteKey, "sinalejufree") || FFHelper.EqualsString(websiteKey, "zp365") || FFHelper.EqualsString(websiteKey, "5khouse");
        }
    }
}
