using HouseClient.WebInfoExtracter.Website;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// ganji: a made-up office detail page in the site's markup goes through the reader
    /// GanjiSpiderForBrowser.SetData, the call the ganji agent importer makes.
    /// </summary>
    public class GanjiSiteTests
    {
        private const string OfficePage =
            "<html><head><title>鹿城 写字楼出租 世贸中心 - 温州赶集网</title></head><body>" +
            "<p class=\"card-title\"><i>世贸中心 精装写字楼</i></p>" +
            "<ul class=\"er-card-pay\"><li><span class=\"price\">8000</span>元/月</li><li>面积：200㎡</li></ul>" +
            "<ul class=\"er-list\"><li>区域：鹿城-五马</li><li>楼盘名称：世贸中心</li><li>地址：解放路88号</li></ul>" +
            "<p><span class=\"fc-4b\">王先生</span></p><span class=\"phone_num js_person_phone\">13812345678</span>" +
            "<div class=\"describe\">交通便利</div>" +
            "<div class=\"small-img\"><ul><li data-image=\"http://image.ganjistatic1.com/gjfs01/M00/1_600-450_6-0.jpg\"></li></ul></div>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromOfficePage()
        {
            GanjiSpiderForBrowser data = new GanjiSpiderForBrowser();
            data.SetData("http://wz.ganji.com/fang8/1001x.htm", OfficePage);

            Assert.Equal("世贸中心 精装写字楼", data.Title);
            Assert.Equal(HouseDataSubType.Office, data.SubType);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(8000f, data.Price);
            Assert.Equal(200f, data.BuildArea);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马", data.CommName);
            Assert.Equal("世贸中心", data.AreaName);
            Assert.Equal("解放路88号", data.Address);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            Assert.Contains("交通便利", data.Content);
            Assert.Equal("http://image.ganjistatic1.com/gjfs01/M00/1.jpg", Assert.Single(data.Images).Image);
        }

        [Fact]
        public void ReaderFillsHouseFromWarehousePageWithoutErList()
        {
            const string page =
                "<html><head><title>鹿城 仓库出租 - 温州赶集网</title></head><body>" +
                "<p class=\"card-title\"><i>五马 临街仓库</i></p>" +
                "<ul class=\"basic-info\"><li>类型：仓库</li><li><span>面积：</span><span>500㎡</span></li>" +
                "<li>地址：鹿城-五马</li></ul>" +
                "</body></html>";
            GanjiSpiderForBrowser data = new GanjiSpiderForBrowser();
            data.SetData("http://wz.ganji.com/cangku/1001x.htm", page);

            Assert.Equal("五马 临街仓库", data.Title);
            Assert.Equal(HouseDataSubType.Warehouse, data.SubType);
            Assert.Equal(500f, data.BuildArea);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马", data.CommName);
        }
    }
}
