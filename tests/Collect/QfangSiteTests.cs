using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.Website;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// qfang: made-up detail pages in the site's three layouts go through the reader
    /// QfangSpiderForBrowser.GetData (the call its importer makes), each to the template that
    /// knows its layout.
    /// </summary>
    public class QfangSiteTests
    {
        [Theory]
        [InlineData("<h2>锦江花园 两室</h2><ul class=\"header-field-list\"><li>租金：2500元/月</li><li>面积：85㎡</li></ul>", "锦江花园 两室", 2500f, 85f)]
        [InlineData("<h2>锦江花园 三室</h2><span class=\"head-info-price fl\">3000</span><div class=\"basic-info clearfix\"><ul><li>面积：90平米</li></ul></div>", "锦江花园 三室", 3000f, 90f)]
        [InlineData("<h2>锦江花园 四室</h2><span class=\"head-info-price fl\">3500</span><div class=\"house-model\"><p>100平米</p></div>", "锦江花园 四室", 3500f, 100f)]
        public void ReaderPicksTheTemplateOfTheLayout(string body, string title, float price, float area)
        {
            string html = "<html><body>" + body + "</body></html>";
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = "http://gz.qfang.com/rent/103496323";
            context.Html = html;
            context.HtmlDocument = HtmlDocument.Create(html);
            HouseData data = new QfangSpiderForBrowser();

            QfangSpiderForBrowser.GetData(context, data);

            Assert.Equal(title, data.Title);
            Assert.Equal(price, data.Price);
            Assert.Equal(area, data.BuildArea);
        }
    }
}
