using System.Collections.Generic;
using HouseClient.Collect.Import;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Core
{
    /// <summary>
    /// The element lookups that the page readers make through OpenlabHtmlHelper, on made-up pages.
    /// </summary>
    public class HtmlLookupTests
    {
        private const string ListPage =
            "<html><body>" +
            "<table class=\"ui-table-wrap\"><tr data-id=\"9\"><td><input type=\"checkbox\"/></td><td><div><a href=\"http://x/h/9\">旧表</a></div></td></tr></table>" +
            "<table class=\"ui-table\">" +
            "<tr><th>房源</th></tr>" +
            "<tr data-id=\"1\"><td><input type=\"checkbox\"/></td><td><div class=\"t\"><a href=\"/edit/1\">编辑</a><a href=\"http://x/h/1\"><b>3室</b> &amp; 2厅</a></div></td></tr>" +
            "<tr data-id=\"2\"><td><input type=\"checkbox\"/></td><td><div><a href=\"\">无链接</a></div></td></tr>" +
            "</table>" +
            "<div class=\"page\"><a href=\"http://x/list?p=1\">上一页</a><a href=\"http://x/list?p=3\"><span>下一页</span></a></div>" +
            "</body></html>";

        private const string Page =
            "<html><head><title>t</title></head><body>" +
            "<div id=\"main\" class=\"house-info clearfix\" data-k=\"main\">" +
            "<h1 class=\"title\" data-k=\"title\">三室两厅 &amp; 南北通透</h1>" +
            "<ul class=\"pic-list\" data-k=\"pics\"><li><img src=\"a.jpg\" data-k=\"img1\"/></li><li><img src=\"c.jpg\"/></li></ul>" +
            "<input id=\"price\" name=\"totalPrice\" value=\" 120 \" data-k=\"price\"/>" +
            "<select name=\"industrytype\" data-k=\"indtype\"><option>餐饮</option></select>" +
            "<select name=\"industry\" data-k=\"ind\"><option selected=\"selected\">零售</option></select>" +
            "<div class=\"house-info\" data-k=\"inner\"><span class=\"total\">120</span>万</div>" +
            "</div>" +
            "<div class=\"pager\" data-k=\"pager\"><a href=\"/p1\">上一页</a><a href=\"/list?a=1&amp;b=2\" data-k=\"next\">下一页</a></div>" +
            "</body></html>";

        [Fact]
        public void ListPageReaderTakesRowsOfTheExactTableAndTheNextPageLink()
        {
            HtmlDocument doc = HtmlDocument.Create(ListPage);

            List<ImportDataItem> items = ThreeWebsiteCommon.GetList(doc, HouseDataSubType.Shop, HouseDataType.Rent);

            ImportDataItem item = Assert.Single(items);
            Assert.Equal("http://x/h/1", item.ViewData.Url);
            Assert.Equal("3室 & 2厅", item.ViewData.SimpleInfo);
            Assert.Equal(HouseDataSubType.Shop, item.ViewData.SubType);
            Assert.Equal(HouseDataType.Rent, item.ViewData.Type);

            string url;
            Assert.True(ThreeWebsiteCommon.TryGegNextPageUrl(doc, "http://x/list", out url));
            Assert.Equal("http://x/list?p=3", url);
        }

        [Theory]
        [InlineData(TryGetHEByTagEnum.Class, "div", "house-info", "inner")]
        [InlineData(TryGetHEByTagEnum.ClassAttrubiteLike, "div", "house-info", "main")]
        [InlineData(TryGetHEByTagEnum.Class, "div", "pager x", null)]
        [InlineData(TryGetHEByTagEnum.Tag_Id, "input", "price", "price")]
        [InlineData(TryGetHEByTagEnum.Id, "div", "price", null)]
        [InlineData(TryGetHEByTagEnum.NAME_EQUALS, "input", "totalPrice", "price")]
        [InlineData(TryGetHEByTagEnum.Name, "select", "industry", "indtype")]
        [InlineData(TryGetHEByTagEnum.None, "select", "\"industry\"", "ind")]
        [InlineData(TryGetHEByTagEnum.ATT_EQUALS, "ul", "pic-list", "pics")]
        [InlineData(TryGetHEByTagEnum.ByText, "a", "下一页", "next")]
        public void FindsTheFirstElementOfTheTagThatMatchesTheWay(TryGetHEByTagEnum by, string tag, string value, string expected)
        {
            HtmlDocument doc = HtmlDocument.Create(Page);
            HtmlElement he = null;

            bool found = OpenlabHtmlHelper.TryGetHtmlElement(doc, by, tag, value, ref he);

            Assert.Equal(expected != null, found);
            Assert.Equal(expected, he == null ? null : he.GetAttributeString("data-k", ""));
        }

        [Fact]
        public void NestedLookupsSearchOnlyBelowTheElementAndKeepTheOldValueWhenNothingMatches()
        {
            HtmlDocument doc = HtmlDocument.Create(Page);
            HtmlElement main = null;
            Assert.True(doc.TryGetHtmlElement(TryGetHEByTagEnum.ById, "div", "main", ref main));

            HtmlElement he = null;
            Assert.True(OpenlabHtmlHelper.TryGetTopHtmlElement(main, "img", ref he));
            Assert.Equal("a.jpg", he.GetAttributeString("src", ""));
            Assert.Equal(2, main.GetElementsByTagName("img").Count);

            Assert.False(main.TryGetHtmlElement(TryGetHEByTagEnum.ByText, "a", "下一页", ref he));
            Assert.Equal("img1", he.GetAttributeString("data-k", ""));

            HtmlElement pager = null;
            Assert.True(OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.div, "pager", ref pager));
            Assert.Equal("/list?a=1&b=2", pager.GetElementsByTagName("a")[1].GetAttributeString("href", ""));
        }
    }
}
