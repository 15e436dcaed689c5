using System.Collections.Generic;
using HouseClient.Collect.Import;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// 034 (the 58/anjuke agent back office): a made-up edit page of a second-hand listing goes
    /// through Threeweb_EditHouse, the reader the 58 vip importer (loaded from Wex58.dll) hands
    /// each listing to.
    /// </summary>
    public class ThreewebSiteTests
    {
        private const string EditPage =
            "<html><body><h1 id=\"ui-title-1\">编辑二手房</h1>" +
            "<div class=\"ui-form publish-auto-wrap\"><span>锦江花园</span></div>" +
            "<div class=\"ui-form publish-auto-wrap\"><span>鹿城-五马</span></div>" +
            "<input name=\"address58\" value=\"解放路88号\"/>" +
            "<input name=\"shi\" value=\"2\"/><input name=\"ting\" value=\"1\"/><input name=\"wei\" value=\"1\"/>" +
            "<select name=\"zhuangXiuQingKuang\"><option value=\"1\">毛坯</option><option value=\"3\" selected=\"selected\">精装修</option></select>" +
            "<select name=\"chaoXiang\"><option value=\"1\" selected=\"selected\">南</option></select>" +
            "<input name=\"suoZaiLouCeng\" value=\"5\"/><input name=\"zongLouCeng\" value=\"18\"/>" +
            "<input name=\"mianJi\" value=\"85\"/>" +
            "<input id=\"totalPrice\" name=\"totalPrice\" value=\"120\"/>" +
            "<input name=\"title\" value=\"鹿城 锦江花园 精装两室\"/>" +
            "<textarea id=\"txt_1\">业主诚心出售</textarea>" +
            "</body></html>";

        [Fact]
        public void ReaderFillsHouseFromEditPage()
        {
            WebInfoImportBase import = ImportCreateManager.Create("58vip", new List<SpiderType>(), new List<HouseDataSubType>(), new List<SpreadInventoryEnum>());
            import.HousePost = new ImportRunTests.AccountSession();
            CollectContext context = new CollectContext();
            context.PageUrl = "http://vip.58.com/house/publish/ershou?infoid=1001";
            context.Html = EditPage;
            context.HtmlDocument = HtmlDocument.Create(EditPage);
            HouseData data = new TC58SpiderForBrowser();

            Threeweb_EditHouse.GetData(import, context, ref data);

            Assert.Equal("鹿城 锦江花园 精装两室", data.Title);
            Assert.Equal(HouseDataType.Sell, data.DataType);
            Assert.Equal(HouseDataSubType.House, data.SubType);
            Assert.Equal(120f, data.Price);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(1, data.HouseType.OfficeCount);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("精装修", data.FitmentType);
            Assert.Equal("南", data.HouseOri);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马", data.CommName);
            Assert.Equal("解放路88号", data.Address);
            Assert.Equal("业主诚心出售", data.Content);
        }
    }
}
