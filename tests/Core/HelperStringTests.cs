using System.Collections.Generic;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Xunit;

namespace HouseClient.Tests.Core
{
    /// <summary>
    /// The string rules the page readers and posters rest on: cutting text between markers,
    /// element contents, clearing markup, numbers and URLs.
    /// </summary>
    public class HelperStringTests
    {
        [Theory]
        [InlineData(1, "<b>a</b><b>b</b>", "<b>", "</b>", true, "a")]
        [InlineData(2, "<b>a</b><b>b</b>", "<b>", "</b>", true, "a</b><b>b")]
        [InlineData(3, "<b>a</b><b>b</b>", "<b>", "</b>", true, "b")]
        [InlineData(4, "<b>a</b><b>b</b>", "<b>", "</b>", true, "b")]
        [InlineData(3, "http://x.com/sale/123.html", "/", ".html", true, "123")]
        [InlineData(3, "http://x.com/a.b/p_1.jpg", ".", "", true, "jpg")]
        [InlineData(2, "http://x.com/a/p_1.jpg", "", "/", true, "http://x.com/a")]
        [InlineData(2, "URLs:{\"k\":{\"a\":1,\"b\":2}},", "", ",", true, "URLs:{\"k\":{\"a\":1,\"b\":2}}")]
        [InlineData(1, "price=120&id=7", "price=", "", true, "120&id=7")]
        [InlineData(1, "price=120", "", "=", true, "price")]
        [InlineData(1, "abc", "x", "c", false, "")]
        [InlineData(1, "abc", "a", "x", false, "")]
        [InlineData(3, "abc", "c", "a", false, "")]
        [InlineData(1, null, "", "", false, "")]
        public void TrySubStringCutsBetweenTheFirstOrLastMarkers(int form, string s, string start, string end, bool found, string expected)
        {
            string result;
            bool ok = form == 1 ? s.TrySubString1(start, end, out result)
                : form == 2 ? s.TrySubString2(start, end, out result)
                : form == 3 ? s.TrySubString3(start, end, out result)
                : s.TrySubString4(start, end, out result);

            Assert.Equal(found, ok);
            Assert.Equal(expected, result);
        }

        [Fact]
        public void ASkipLooksForTheEndMarkerPastTheLabelsOwnClosingTag()
        {
            string html = "<span class=\"c_888\">面积:</span><span>89㎡</span>";
            string result;

            Assert.True(html.TrySubString1("面积:", "</span>", out result));
            Assert.Equal(string.Empty, result);
            Assert.True(html.TrySubString1("面积:", 5, "</span>", out result));
            Assert.Equal("</span><span>89㎡", result);
            Assert.False(html.TrySubString1("面积:", 500, "</span>", out result));
        }

        [Fact]
        public void CrawlHelperRefFormKeepsTheOldValueWhereTheOutFormClearsIt()
        {
            string kept = "old";
            string cleared = "old";

            Assert.False(CrawlHelper.TrySubString("{\"msg\":\"x\"}", "\"retMsg\":\"", "\"", ref kept));
            Assert.False(CrawlHelper.TrySubString("{\"msg\":\"x\"}", "\"retMsg\":\"", "\"", out cleared));
            Assert.Equal("old", kept);
            Assert.Equal(string.Empty, cleared);
            Assert.True(CrawlHelper.TrySubString("{\"msg\":\"\\u6210\\u529f\"}", "\"msg\":\"", "\"", ref kept));
            Assert.Equal("成功", CrawlHelper.ConvertUnionToGB2312(kept));
        }

        [Theory]
        [InlineData("<h1 class=\"t\">标题</h1>", "<h1", true, "标题")]
        [InlineData("<div class=\"price\"><div>120</div>万</div><div>x</div>", "\"price\"", true, "<div>120</div>万")]
        [InlineData("name:<i>张</i>", "name:", true, "")]
        [InlineData("<div class=\"price\">120", "\"price\"", false, "")]
        [InlineData("<p>1</p>", "\"price\"", false, "")]
        public void TrySubString5TakesTheContentOfTheElementCarryingTheMark(string html, string mark, bool found, string expected)
        {
            string result;

            Assert.Equal(found, FFHelper.TrySubString5(html, mark, out result));
            Assert.Equal(expected, result);
        }

        [Fact]
        public void ClearingMarkupAndReadingLinkTexts()
        {
            Assert.Equal("a b<c>", FFHelper.ClearHTML("<p>a&nbsp;b</p>\r\n<script>var x='<p>';</script>&lt;c&gt;"));
            Assert.Equal(new List<string> { "西湖", "文三路" }, "<a href=\"/x\">西湖</a>-<a><b>文三路</b></a><a></a>".SplitByHtmlElement("a"));
            Assert.Equal(2005, "建于2005年 共18层".SubLastIntFromString("年"));
            Assert.Equal(120f, FFHelper.SubMaxFloatFromString("30-120平米"));
        }

        [Fact]
        public void AWantedToBuyPageGivesPriceLayoutAreaPlaceAndContact()
        {
            CollectContext context = new CollectContext();
            context.Html = "<html><body><h1 class=\"bigtitle\"><span>求购</span>两房一厅</h1>" +
                "<header class=\"header\"><a>杭州</a><cite></cite><a>西湖二手房</a><cite></cite><a>文三路二手房</a></header>" +
                "<ul class=\"suUl\"><li>价格：<em>80-120</em>万</li><li>户型：<span>2室1厅1卫</span></li>" +
                "<li>面积：<b>建筑面积 89.5</b>㎡</li><li>地址：<a href=\"#\">西湖区</a> 文三路&nbsp;18号</li></ul>" +
                "<script>var info = {username:'王先生', phone:'13800001111'};</script></body></html>";
            HouseData data = new HouseData();

            TC58Browser_House_ToBuy.GetDetailResult(context, ref data);

            Assert.Equal("求购两房一厅", data.Title);
            Assert.Equal(80f, data.Price);
            Assert.Equal("2室1厅1卫", data.HouseType.ToString());
            Assert.Equal(89.5f, data.BuildArea);
            Assert.Equal("西湖", data.Wymc);
            Assert.Equal("文三路", data.CommName);
            Assert.Equal("西湖区 文三路 18号", data.Address);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13800001111", data.CustomerData.CustomerTel);
        }

        [Theory]
        [InlineData("pn3/", "http://bj.58.com/zufang/pn2/", "http://bj.58.com/zufang/pn2/pn3/")]
        [InlineData("/esf/1.html", "http://bj.58.com/zufang/pn2/", "http://bj.58.com/esf/1.html")]
        [InlineData("//pic.58.com/1.jpg", "https://bj.58.com/", "https://pic.58.com/1.jpg")]
        [InlineData("javascript:void(0)", "http://bj.58.com/", "javascript:void(0)")]
        public void GetAbsoluteUrlResolvesAgainstThePage(string url, string page, string expected)
        {
            Assert.Equal(expected, url.GetAbsoluteUrl(page));
        }

        [Theory]
        [InlineData("http://srv/app", "S.aspx", "http://srv/app/S.aspx")]
        [InlineData("http://x.com/list/p1.html", "p2.html", "http://x.com/list/p2.html")]
        [InlineData("5", "7", "5/7")]
        public void CombineUrl1JoinsFoldersAndResolvesPages(string first, string second, string expected)
        {
            Assert.Equal(expected, first.CombineUrl1(second));
        }

        [Fact]
        public void AnAnjukeRentalPageGivesTheAgentsPhoneAndNameAndTheSortedPhotos()
        {
            string html = "<html><body><h1> 精装两房 </h1>" +
                "<div class=\"images\"><img src=\"http://pic.test/1.jpg\" alt=\"房型图\"/><img data-src=\"http://pic.test/2.jpg\" alt=\"客厅\"/></div>" +
                "<div class=\"broker\"><span class=\"tel_jingji\"><strong>138 0000 1111</strong><em>经纪人</em>王先生</span></div>" +
                "</body></html>";
            HouseData data = new HouseData();

            new AnjukeBrowser_House_Rent_Template1(data, html).SetData();

            Assert.Equal("精装两房", data.Title);
            Assert.Equal("138 0000 1111", data.CustomerData.CustomerTel);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("http://pic.test/1.jpg", Assert.Single(data.HouseTypeImages).Image);
            HouseImage photo = Assert.Single(data.Images);
            Assert.Equal("http://pic.test/2.jpg", photo.Image);
            Assert.Equal("客厅", photo.Title);
        }
    }
}
