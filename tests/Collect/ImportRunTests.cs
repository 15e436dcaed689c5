using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// Import path: ImportCreateManager loads the 58 agent importer from Wex58.dll by file name,
    /// reads the account's listing page from a stand-in of mypost.58.com on 127.0.0.1 (named in
    /// HostMap.txt) and imports the selected listings through the save handler the import screen
    /// sets. The agent import keeps at most 100 items, and the day's 300 imports end the run.
    /// </summary>
    public class ImportRunTests
    {
        /// <summary>A posting session that is already logged in: the importer only reads pages through it.</summary>
        internal sealed class AccountSession : HousePostBase
        {
            public AccountSession() : base(Encoding.UTF8)
            {
            }

            protected override void LoginProc()
            {
            }

            protected override void PostHouseData()
            {
            }
        }

        [Fact]
        public void AgentImportStopsAt100ItemsAndAtTheDailyLimit()
        {
            StringBuilder list = new StringBuilder("<html><body><table class=\"basetb\"><tr><td>");
            for (int i = 1; i <= 120; i++)
            {
                list.Append("<div class=\"divpos\">当前：个人&gt;住宅&gt;租房 <a href=\"http://wz.58.com/zufang/" + i + "x.shtml\">鹿城 两室 " + i + "</a></div>");
            }
            list.Append("</td></tr></table><a href=\"/xinxiguanli/?page=2\">下一页</a></body></html>");

            LoginUser oldUser = HouseGlobal.CurrentUser;
            int oldCount = UserWebInfoImportConfig.TodayImportCount;
            int listRequests = 0;
            string listPage = list.ToString();
            Action<HttpListenerContext> account = context =>
            {
                bool isList = context.Request.Url.AbsolutePath.StartsWith("/xinxiguanli/");
                if (isList)
                {
                    Interlocked.Increment(ref listRequests);
                }
                SiteStandIn.Write(context, isList ? listPage : TC58SiteTests.RentPage, Encoding.UTF8);
            };
            using (SiteStandIn site = new SiteStandIn(account, "mypost.58.com", "wz.58.com"))
            using (Control ui = new Control())
            {
                HouseGlobal.CurrentUser = new LoginUser() { UserId = 1001, UserName = "agent01", City = "温州" };
                try
                {
                    WebInfoImportBase import = ImportCreateManager.Create("58agent", new List<SpiderType>(), new List<HouseDataSubType>(), new List<SpreadInventoryEnum>());
                    Assert.NotNull(import);
                    Assert.Equal("HouseClient.Collect.Website.TC58agentImport", import.GetType().FullName);

                    import.HousePost = new AccountSession();
                    import.CurrentSiteUser = new SiteUserInfo() { UserName = "agent01" };
                    List<ImportDataItem> found = new List<ImportDataItem>();
                    import.GetNewViewDataHandler = item => found.Add(item);
                    import.LoadViewDataOverHandler = () => { };
                    import.LoadViewList();

                    Assert.Equal(100, found.Count);
                    Assert.Equal(100, import.ImportData.RentList.Count);
                    Assert.Equal("http://wz.58.com/zufang/1x.shtml", found[0].ViewData.Url);
                    Assert.Equal(1, listRequests);

                    // The screen imports what the user selected: two items, one import left today.
                    import.ImportData.SelectList.AddRange(import.ImportData.RentList.GetRange(0, 2));
                    UserWebInfoImportConfig.TodayImportCount = UserWebInfoImportConfig.EveryDayImportCount - 1;
                    List<HouseData> saved = new List<HouseData>();
                    Exception error = null;
                    bool over = false;
                    IntPtr handle = ui.Handle;
                    WebInfoImportBase.DownloadImgAndSaveDBHandlerControl = ui;
                    WebInfoImportBase.DownloadImgAndSaveDBHandler = (house, key, done) => { saved.Add(house); done(house); };
                    import.ImportItemDataBeginHandler = item => { };
                    import.ImportItemDataEndHandler = (ok, item) => { };
                    import.ErrorHandler = ex => error = ex;
                    import.ImportOverHandler = () => over = true;
                    import.Import();

                    Assert.Single(saved);
                    Assert.Equal("整租鹿城 两室一厅 拎包入住", saved[0].Title);
                    Assert.Equal("13812345678", saved[0].CustomerData.CustomerTel);
                    Assert.Equal(1001, saved[0].UserId);
                    Assert.Equal("http://wz.58.com/zufang/1x.shtml", saved[0].CurrentUrl);
                    Assert.NotNull(error);
                    Assert.Contains("每天只能导入300条房源", error.Message);
                    Assert.False(over);
                }
                finally
                {
                    HouseGlobal.CurrentUser = oldUser;
                    UserWebInfoImportConfig.TodayImportCount = oldCount;
                    WebInfoImportBase.DownloadImgAndSaveDBHandler = null;
                    WebInfoImportBase.DownloadImgAndSaveDBHandlerControl = null;
                }
            }
        }

        [Fact]
        public void GanjiAgentImportTypesEachRowByItsOwnCategory()
        {
            string listPage = "<html><body><table class=\"t-comment\">" +
                "<tr><td><a gjalog=\"detail@atype=click\" href=\"http://wz.ganji.com/fang5/1x.htm\">鹿城 两室 出售</a></td><td><a class=\"fc-000\">房产-二手房</a></td></tr>" +
                "<tr><td><a gjalog=\"detail@atype=click\" href=\"http://wz.ganji.com/fang1/2x.htm\">鹿城 两室 出租</a></td><td><a class=\"fc-000\">房产-租房</a></td></tr>" +
                "<tr><td><a gjalog=\"detail@atype=click\" href=\"http://wz.ganji.com/che/3x.htm\">二手车 出售</a></td><td><a class=\"fc-000\">车辆</a></td></tr>" +
                "</table></body></html>";
            using (SiteStandIn site = new SiteStandIn(context => SiteStandIn.Write(context, listPage, Encoding.UTF8), "www.ganji.com"))
            {
                WebInfoImportBase import = ImportCreateManager.Create("ganjiagent", new List<SpiderType>(), new List<HouseDataSubType>(), new List<SpreadInventoryEnum>());
                Assert.NotNull(import);
                import.HousePost = new AccountSession();
                List<ImportDataItem> found = new List<ImportDataItem>();
                bool over = false;
                import.GetNewViewDataHandler = item => found.Add(item);
                import.LoadViewDataOverHandler = () => over = true;
                import.LoadViewList();

                Assert.True(over);
                Assert.Equal(2, found.Count);
                Assert.Equal("http://wz.ganji.com/fang5/1x.htm", found[0].ViewData.Url);
                Assert.Equal(HouseDataType.Sell, found[0].ViewData.Type);
                Assert.Equal("http://wz.ganji.com/fang1/2x.htm", found[1].ViewData.Url);
                Assert.Equal(HouseDataType.Rent, found[1].ViewData.Type);
            }
        }

        [Fact]
        public void QfangImportEndsWhenAListPageIsNotJson()
        {
            string rentReply = "{\"message\":\"查询成功\",\"result\":{\"roomList\":{\"pageCount\":1,\"roomCommentList\":[{\"roomCommentId\":\"103496323\",\"title\":\"锦江花园 两室\"}]}}}";
            string errorPage = "<html><body>服务器忙，请稍后再试</body></html>";
            using (SiteStandIn site = new SiteStandIn(context => SiteStandIn.Write(context, context.Request.Url.AbsolutePath.EndsWith("/rent") ? rentReply : errorPage, Encoding.UTF8), "gz.qfang.com"))
            {
                WebInfoImportBase import = ImportCreateManager.Create("qfang", new List<SpiderType>(), new List<HouseDataSubType>(), new List<SpreadInventoryEnum>());
                Assert.NotNull(import);
                AccountSession session = new AccountSession();
                session.CityId = "gz";
                import.HousePost = session;
                List<ImportDataItem> found = new List<ImportDataItem>();
                bool over = false;
                import.GetNewViewDataHandler = item => found.Add(item);
                import.LoadViewDataOverHandler = () => over = true;
                import.LoadViewList();

                Assert.True(over);
                Assert.Equal("http://gz.qfang.com/rent/103496323", Assert.Single(found).ViewData.Url);
            }
        }
    }
}
