using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Downloads a listing page and passes its HTML to the browser spider for parsing.
    /// </summary>
    public class AnjukeCrawl : CrawlWebsiteBase
    {
        public AnjukeCrawl(CrawlHouseContext context)
            : base(context)
        {
            Context.IsCrawlWebsite = true;
        }
        public override bool TryDownloadPage()
        {
            string statusCode = string.Empty;
            string pageText = PageDownload.Download(Context.Url, Context.Url, out statusCode);
            // An empty body, or a status containing "captcha-verify", counts as a failed download,
            // and Html is left unset.
            if (string.IsNullOrEmpty(pageText) || FFHelper.ContainsString(statusCode, "captcha-verify"))
            {
                return false;
            }
            Context.Html = pageText;
            return true;
        }

        public override void Analyze()
        {
            // Pages of 20000 characters or fewer are not marked as analysed and are not handed on.
            // Context.HouseData must be an AnjukeSpiderForBrowser; otherwise spiderForBrowser is
            // null.
            if (Context.Html.Length > 20000)
            {
                Context.IsAnalyzeOver = true;
                AnjukeSpiderForBrowser spiderForBrowser = Context.HouseData as AnjukeSpiderForBrowser;
                spiderForBrowser.SetData(Context.Url, Context.Html);
            }
        }
    }
}
