using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// 58: a made-up rent detail page in the site's markup goes through the reader
    /// TC58SpiderForBrowser.SetData, which the breadcrumb sends to the house rent template.
    /// </summary>
    public class TC58SiteTests
    {
        internal const string RentPage =
            "<html><body><div class=\"nav-top-bar\"><a href=\"/\">温州58同城</a> &gt; <a href=\"/chuzu/\">温州租房</a></div>" +
            "<div class=\"house-title\"><h1 class=\"c_333 f20\">【整租】鹿城 两室一厅 拎包入住</h1></div>" +
            "<div class=\"house-pay-way f16\">2500元/月</div>" +
            "<div class=\"house-basic-desc\"><ul>" +
            "<li>房屋类型：2室1厅1卫&nbsp;85㎡&nbsp;精装修</li>" +
            "<li>朝向楼层：南&nbsp;5/18层</li>" +
            "<li>所在小区：锦江花园（鹿城 五马）</li>" +
            "<li>所属区域：<a href=\"/lucheng/\">鹿城</a><a href=\"/wuma/\">五马</a></li>" +
            "<li>详细地址：<span>解放路88号</span></li></ul></div>" +
            "<div class=\"house-agent-info\"><p class=\"c_000\">王先生</p>" +
            "<span class=\"house-chat-phone pr\"><em>电话</em><em>13812345678</em></span></div>" +
            "<ul class=\"house-disposal\"><li>空调</li><li>热水器</li></ul>" +
            "<ul id=\"housePicList\"><li><img lazy_src=\"/p1/big/n_v2abc.jpg\"/></li></ul>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromRentPage()
        {
            TC58SpiderForBrowser data = new TC58SpiderForBrowser();
            data.SetData("http://wz.58.com/zufang/1001x.shtml", RentPage);

            Assert.Equal("整租鹿城 两室一厅 拎包入住", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(RentType.Whole, data.RentData.RentType);
            Assert.Equal(2500f, data.Price);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马", data.CommName);
            Assert.Equal("解放路88号", data.Address);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            Assert.Equal(new[] { "空调", "热水器" }, data.RentData.HouseHave);
            Assert.Single(data.Images);
            // The photo is asked for in its full size.
            Assert.Equal("http://wz.58.com/p1/big/2000x2000a.jpg", data.Images[0].Image);
        }

        [Fact]
        public void SellPageWithoutSummaryIsReadWhileTheTaskHasNoHouseInfoYet()
        {
            string html = "<html><body><h1 class=\"c_333 f20\">鹿城 锦江花园 两室</h1></body></html>";
            CollectContext context = new CollectContext();
            context.PageUrl = "http://wz.58.com/ershoufang/1001x.shtml";
            context.Html = html;
            context.HtmlDocument = HtmlDocument.Create(html);
            // A task's listing before its detail page was read: HouseInfo is still null.
            context.RemindInfo = new RemindHouseInfo(new ListpagerKey(new SpiderKey("58", "温州"), string.Empty, string.Empty, HouseDataSubType.不限, SpiderType.Listpager));
            HouseData data = new HouseData();

            TC58Browser_House_Sell_Template2.GetDetailResult(context, ref data);

            Assert.Equal("鹿城 锦江花园 两室", data.Title);
            Assert.False(data.IsCompleteData);
        }
    }
}
