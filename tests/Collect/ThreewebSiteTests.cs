using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using HouseClient.Collect.Import;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// the 58/anjuke agent back office: a made-up edit page of a second-hand listing goes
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

        private static string ManageRow(int id, string title, string summary)
        {
            return "<tr id=\"h" + id + "\"><td><a href=\"https://wz.anjuke.com/prop/view/" + id + "\">" + title + "</a><p>" + summary + "</p>"
                + "<a href=\"/combo/broker/edit/" + id + "\">编辑</a></td></tr>";
        }

        private static void AssertRow(ViewData row, string simpleInfo, HouseDataSubType subType, HouseDataType type)
        {
            Assert.Equal(simpleInfo, row.SimpleInfo);
            Assert.True(subType == row.SubType, simpleInfo);
            Assert.True(type == row.Type, simpleInfo);
        }

        private static string ManagePage(string rows, string next)
        {
            return "<html><body><table id=\"comboSpreadHouse\">" + rows + "</table>"
                + (next == null ? "" : "<a href=\"" + next + "\">下一页</a>") + "</body></html>";
        }

        /// <summary>
        /// The anjuke agent import (loaded from WexAnjuke.dll) reads the broker's management pages from a
        /// stand-in of the back office: every page of a table, the shop/office table once for both kinds,
        /// and each row with its own rent or sale type.
        /// </summary>
        [Fact]
        public void AnjukeImportReadsEveryManagePageOnce()
        {
            int shopOfficeRequests = 0;
            Action<HttpListenerContext> office = context =>
            {
                string path = context.Request.Url.AbsolutePath;
                string html = ManagePage("", null);
                if (path == "/combo/broker/manage/hz/v2/" && context.Request.QueryString["page"] == "2")
                {
                    html = ManagePage(ManageRow(3, "瓯海 三室", "三室两厅"), null);
                }
                else if (path == "/combo/broker/manage/hz/v2/")
                {
                    html = ManagePage(ManageRow(1, "五马街 临街商铺", "铺售 60平米") + ManageRow(2, "鹿城 两室", "两室一厅"), "/combo/broker/manage/hz/v2/?from=V1&page=2");
                }
                else if (path == "/combo/broker/manage/ajk/v2/")
                {
                    html = ManagePage(ManageRow(4, "龙湾 一室", "一室一厅"), null);
                }
                else if (path == "/combo/broker/manage/jp/")
                {
                    Interlocked.Increment(ref shopOfficeRequests);
                    html = ManagePage(ManageRow(5, "世贸中心 写字楼", "楼租 200平米") + ManageRow(6, "人民路 商铺", "铺租 40平米"), null);
                }
                SiteStandIn.Write(context, html, Encoding.UTF8);
            };
            using (SiteStandIn site = new SiteStandIn(office, "vip.anjuke.com"))
            {
                List<HouseDataSubType> subTypes = new List<HouseDataSubType>() { HouseDataSubType.二手房, HouseDataSubType.写字楼, HouseDataSubType.商铺 };
                WebInfoImportBase import = ImportCreateManager.Create("anjuke", new List<SpiderType>(), subTypes, new List<SpreadInventoryEnum>());
                import.HousePost = new ImportRunTests.AccountSession();
                import.HousePost.CurUrl = "http://vip.anjuke.com/combo/broker/manage/";
                List<ViewData> found = new List<ViewData>();
                import.GetNewViewDataHandler = item => found.Add(item.ViewData);
                import.LoadViewDataOverHandler = () => { };
                import.LoadViewList();

                Assert.Equal(6, found.Count);
                AssertRow(found[0], "五马街 临街商铺 - 铺售 60平米", HouseDataSubType.Shop, HouseDataType.Sell);
                AssertRow(found[1], "鹿城 两室 - 两室一厅", HouseDataSubType.House, HouseDataType.Rent);
                AssertRow(found[2], "瓯海 三室 - 三室两厅", HouseDataSubType.House, HouseDataType.Rent);
                AssertRow(found[3], "龙湾 一室 - 一室一厅", HouseDataSubType.House, HouseDataType.Sell);
                AssertRow(found[4], "世贸中心 写字楼 - 楼租 200平米", HouseDataSubType.Office, HouseDataType.Rent);
                AssertRow(found[5], "人民路 商铺 - 铺租 40平米", HouseDataSubType.Shop, HouseDataType.Rent);
                Assert.Equal(1, shopOfficeRequests);
            }
        }
    }
}
