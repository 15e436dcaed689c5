using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.Website;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// ihk: a made-up rent detail page in the site's markup goes through the reader
    /// IhkSpiderForBrowser.
    /// </summary>
    public class IhkSiteTests
    {
        private const string RentPage =
            "<html><body><div class=\"mian_van\"><a>首页</a><a>租房</a><a>天河租房</a><a>珠江新城租房</a><a>汇景新城</a></div>" +
            "<div class=\"x_mianpictit\"> 汇景新城 整租两房 </div>" +
            "<div class=\"x_mianpiclt\"><img src=\"/upload/1.jpg\" alt=\"客厅\"/></div>" +
            "<div class=\"x_mianpicr\"><strong id=\"h_shoujia\">4500</strong>元/月 整租" +
            "<span>户型：<strong>2室1厅1卫</strong></span><span>面积：<strong>85平方米</strong></span>" +
            "<span>装修：精装修</span><span>朝向：南</span><span>楼层：5/18层</span><span>年代：2010年</span></div>" +
            "<div class=\"x_mianpicradd\"><span>物业地址：天河区华夏路88号</span></div>" +
            "<strong id=\"jingjirenName\">王先生</strong><strong id=\"jingjirenPhono\">13812345678</strong>" +
            "<div class=\"x_Comment\"><p>业主自住，保养好</p></div>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromRentPage()
        {
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = "http://gz.ihk.cn/zu/1001.html";
            context.Html = RentPage;
            context.HtmlDocument = HtmlDocument.Create(RentPage);
            HouseData data = new IhkSpiderForBrowser();

            IhkSpiderForBrowser.GetData(context, data);

            Assert.Equal("汇景新城 整租两房", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(RentType.Entire, data.RentData.RentType);
            Assert.Equal(4500f, data.Price);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("天河区华夏路88号", data.Address);
            Assert.Equal("天河", data.Wymc);
            Assert.Equal("珠江新城", data.CommName);
            Assert.Equal("汇景新城", data.AreaName);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            Assert.Contains("业主自住", data.Content);
            Assert.Single(data.Images);
            Assert.Equal("http://gz.ihk.cn/upload/1.jpg", data.Images[0].Image);
        }
    }
}
