namespace PridaRel.Client.Common
{
    public class CrawlHandler
    {
        static public void Init()
        {
            // The facade lives in a separately loaded assembly and is bound by type name.
            HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Crawl.CrawlFacade", null);
        }
    }
}
