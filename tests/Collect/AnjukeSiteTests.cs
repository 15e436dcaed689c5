using System.Net;
using System.Text;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// anjuke: a made-up rent detail page in the site's markup goes through the reader
    /// AnjukeSpiderForBrowser.SetData; the page crawler, fetching from a stand-in of the site on
    /// 127.0.0.1 (named in HostMap.txt), gives up when the site answers with its captcha page.
    /// </summary>
    public class AnjukeSiteTests
    {
        private const string RentPage =
            "<html><body><div class=\"p_1180 p_crumbs\"><a href=\"/\">温州安居客</a> &gt; <a href=\"/rent/\">温州租房</a> &gt; " +
            "<a>鹿城租房</a> &gt; <a>五马租房</a> &gt; <a>锦江花园</a></div>" +
            "<h3>鹿城 锦江花园 精装两室</h3>" +
            "<div class=\"right-info\"><span class=\"light info-tag\"><em>2500</em></span>元/月</div>" +
            "<ul class=\"title-label cf\"><li class=\"title-label-item rent\">合租</li></ul>" +
            "<ul class=\"house-info-zufang cf\"><li>面积：<span>85平方米</span></li><li>户型：<span>2室1厅1卫</span></li>" +
            "<li>楼层：<span>5/18层</span></li><li>装修：<span>精装修</span></li><li>朝向：<span>南</span></li>" +
            "<li>类型：<span>普通住宅</span></li></ul>" +
            "<ul class=\"house-info-peitao cf\"><li><div>冰箱</div></li><li><div>空调</div></li></ul>" +
            "<div class=\"auto-general\">房东直租</div>" +
            "<p class=\"broker-name\">王先生</p><p class=\"broker-mobile\">13812345678</p>" +
            "<div id=\"room_pic_wrap\"><img data-src=\"https://pic1.ajkimg.com/display/anjuke/c968/600x450.jpg\"/>" +
            "<img src=\"https://pages.anjukestatic.com/img/big-deft-img.png\"/></div>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromRentPage()
        {
            AnjukeSpiderForBrowser data = new AnjukeSpiderForBrowser();
            data.SetData("https://wz.zu.anjuke.com/fangyuan/1001", RentPage);

            Assert.Equal("鹿城 锦江花园 精装两室", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(HouseDataSubType.House, data.SubType);
            Assert.Equal(RentType.Part, data.RentData.RentType);
            Assert.Equal(2500f, data.Price);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马", data.CommName);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal(new[] { "冰箱", "空调" }, data.RentData.HouseHave);
            Assert.Equal("房东直租", data.Content);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            // The placeholder picture is dropped.
            Assert.Single(data.Images);
            Assert.Contains("/c968/", data.Images[0].Image);
        }

        /// <summary>/fangyuan/1001 is a listing; any other listing is sent on to the captcha page.</summary>
        internal static void AnswerOrCaptcha(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (path == "/fangyuan/1001")
            {
                SiteStandIn.Write(context, RentPage, Encoding.UTF8);
            }
            else if (path.StartsWith("/captcha-verify/"))
            {
                SiteStandIn.Write(context, "<html><body>请输入验证码</body></html>", Encoding.UTF8);
            }
            else
            {
                context.Response.StatusCode = 302;
                context.Response.RedirectLocation = "/captcha-verify/?callback=shield";
            }
        }

        [Theory]
        [InlineData("/fangyuan/1001", true)]
        [InlineData("/fangyuan/1002", false)]
        public void CrawlGivesUpOnCaptchaPage(string path, bool downloaded)
        {
            using (SiteStandIn site = new SiteStandIn(AnswerOrCaptcha, "wz.zu.anjuke.com"))
            {
                CrawlHouseContext context = new CrawlHouseContext();
                context.Url = "https://wz.zu.anjuke.com" + path;
                context.HouseData = new AnjukeSpiderForBrowser();
                AnjukeCrawl crawl = new AnjukeCrawl(context);

                Assert.Equal(downloaded, crawl.TryDownloadPage());
                Assert.Equal(downloaded, context.Html != null);
            }
        }
    }
}
