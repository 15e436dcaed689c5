using System;
using System.Text;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.A;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// soufun: made-up detail pages in the site's markup go through the reader
    /// SouFunSpiderForBrowser.SetData, the call the importers make; a detail task of the task pool
    /// goes through the spider the site list names, fetching the page from a stand-in of the site.
    /// </summary>
    public class SoufunSiteTests
    {
        private const string RentPage =
            "<html><body><div class=\"tab-cont clearfix\"><h1 class=\"title\">鹿城区 精装两室 拎包入住</h1></div>" +
            "<div class=\"tab-cont-right\"><div class=\"trl-item sty1\">2500<i>元/月</i></div>" +
            "<div class=\"trl-item1 w146\"><div class=\"tt\">合租</div><div class=\"font14\">出租方式</div></div>" +
            "<div class=\"trl-item1 w182\"><div class=\"tt\">2室1厅1卫</div><div class=\"font14\">户型</div></div>" +
            "<div class=\"trl-item1 w132\"><div class=\"tt\">85平米</div><div class=\"font14\">建筑面积</div></div>" +
            "<div class=\"trl-item1 w146\"><div class=\"tt\">南</div><div class=\"font14\">朝向</div></div>" +
            "<div class=\"trl-item1 w182\"><div class=\"tt\">5/18层</div><div class=\"font14\">楼层</div></div>" +
            "<div class=\"trl-item1 w132\"><div class=\"tt\">精装修</div><div class=\"font14\">装修</div></div></div>" +
            "<div class=\"trl-item2 clearfix\"><div class=\"lab\">小区</div><div class=\"rcont\"><a>锦江花园</a><a>鹿城</a><a>五马</a></div></div>" +
            "<div class=\"trl-item2 clearfix\"><div class=\"lab\">地址</div><div class=\"rcont\">解放路88号</div></div>" +
            "<p><span class=\"zf_mfname\">王先生</span><span class=\"zf_mftel\">13812345678</span></p>" +
            "<div class=\"content-item zf_new_ptss\"><ul><li>空调</li><li>洗衣机</li></ul></div>" +
            "<div class=\"cont yc\">房东直租</div>" +
            "<div class=\"bigImg\"><img src=\"//img.fang.com/viewimage/a/b/600x450c.jpg\"/><img src=\"//img.fang.com/a/84x60c.jpg\"/></div>" +
            "</body></html>";

        private const string EditPage =
            "<html><body><input id=\"input_PROJNAME\" value=\"锦江花园\"/><input id=\"input_ADDRESS\" value=\"解放路88号\"/>" +
            "<input id=\"input_PRICE\" value=\"2500\"/><input id=\"input_ROOM\" value=\"2\"/><input id=\"input_HALL\" value=\"1\"/>" +
            "<input id=\"input_TOILET\" value=\"1\"/><input id=\"input_y_num_BUILDINGAREA\" value=\"85\"/>" +
            "<input id=\"input_FLOOR\" value=\"5\"/><input id=\"input_ALLFLOOR\" value=\"18\"/>" +
            "<input id=\"houseTitle\" value=\"鹿城 锦江花园 精装两室\"/><textarea id=\"input_n_str_CONTENT\">房东直租</textarea>" +
            "<script>SetSelValue('input_n_str_FITMENT','精装修');SetSelValue('input_n_str_FORWARD','南');</script>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromRentPage()
        {
            SouFunSpiderForBrowser data = new SouFunSpiderForBrowser();
            data.SetData("http://zu.wz.fang.com/chuzu/3_1234_1.htm", RentPage);

            Assert.Equal("鹿城区 精装两室 拎包入住", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(HouseDataSubType.House, data.SubType);
            Assert.Equal(RentType.合租, data.RentData.RentType);
            Assert.Equal(2500f, data.Price);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马", data.CommName);
            Assert.Equal("解放路88号", data.Address);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            Assert.Equal(new[] { "空调", "洗衣机" }, data.RentData.HouseHave);
            Assert.Contains("房东直租", data.Content);
            // The 84x60 thumbnail is dropped and the photo is asked for in its large size.
            Assert.Single(data.Images);
            Assert.Equal("http://img.fang.com/viewimage/a/b/1800x1800.jpg", data.Images[0].Image);
        }

        /// <summary>The importers hand over the agent's own edit page from the back office.</summary>
        [Fact]
        public void ReaderFillsHouseFromBackOfficeEditPage()
        {
            SouFunSpiderForBrowser data = new SouFunSpiderForBrowser();
            data.SetData("http://agent.fang.com/magent/house/lease/leaseinput.aspx?houseid=1001", EditPage);

            Assert.Equal("鹿城 锦江花园 精装两室", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(2500f, data.Price);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal("解放路88号", data.Address);
            Assert.Equal("房东直租", data.Content);
        }

        [Fact]
        public void DetailTaskReadsListingThroughTheSpider()
        {
            using (SiteStandIn site = new SiteStandIn(context => SiteStandIn.Write(context, RentPage, Encoding.GetEncoding("gb2312")), "zu.wz.fang.com"))
            {
                Website website;
                Assert.True(WebsiteConfig.TryGetWebsiteFromAll("soufun", out website));
                Spider spider = Spider.CreateSpider(website.SpiderAssembly, website.SpiderClassName, new SpiderKey("soufun", "温州"));

                RemindHouseInfo info = spider.PerSV_GetHouseInfo("http://zu.wz.fang.com/chuzu/3_1234_1.htm", "鹿城 两室", DateTime.Now, "soufun", "温州", HouseDataSubType.House, SpiderType.Rent);

                Assert.Equal("鹿城 两室", info.Title);
                Assert.Equal("鹿城区 精装两室 拎包入住", info.HouseInfo.Title);
                Assert.Equal("锦江花园", info.HouseInfo.AreaName);
                Assert.Equal("13812345678", info.HouseInfo.ContacterTel);
            }
        }
    }
}
