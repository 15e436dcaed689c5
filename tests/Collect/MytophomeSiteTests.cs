using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.Website;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// mytophome: a made-up rent detail page in the site's markup goes through the reader
    /// MytophomeSpiderForBrowser.GetHouseData, the call its importer makes.
    /// </summary>
    public class MytophomeSiteTests
    {
        private const string RentPage =
            "<html><body><div class=\"maintitle\"><h1>锦江花园 两室出租&nbsp;<span>编号1001</span></h1></div>" +
            "<div class=\"ctn_l_box\"><p><span class=\"big_price\">2500</span>元/月</p>" +
            "<p>户型：2室1厅1卫&nbsp;85平</p><p>装修：精装修</p><p>朝向：南</p><p>楼龄：2010年</p>" +
            "<p>地址：<a>越秀</a><a>东山口</a><a>锦江花园</a></p></div>" +
            "<script>transFloorView('5','18')</script>" +
            "<input id=\"iagentName\" value=\"王先生\"/><input id=\"telephone\" value=\"13812345678\"/>" +
            "<dl><h2>分析点评</h2><dd>房东直租，拎包入住，随时看房</dd></dl>" +
            "<div id=\"detailbox1\"><dl><dd>室内<img src=\"http://img.mytophome.com/1.jpg\"/></dd>" +
            "<dd>间隔<img src=\"http://img.mytophome.com/2.jpg\"/></dd></dl></div>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromRentPage()
        {
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = "http://gz.mytophome.com/rent/1001.html";
            context.Html = RentPage;
            context.HtmlDocument = HtmlDocument.Create(RentPage);
            HouseData data = new MytophomeSpiderForBrowser();

            MytophomeSpiderForBrowser.GetHouseData(context, data);

            Assert.Equal("锦江花园 两室出租", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(2500f, data.Price);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal("越秀", data.Wymc);
            Assert.Equal("东山口", data.CommName);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            Assert.Equal("房东直租，拎包入住，随时看房", data.Content);
            Assert.Equal("http://img.mytophome.com/1.jpg", Assert.Single(data.Images).Image);
            Assert.Equal("http://img.mytophome.com/2.jpg", Assert.Single(data.HouseTypeImages).Image);
        }
    }
}
