using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using belteRo.PSV2.PBArgs;
using HouseClient.Tests.Start;
using Partner.Obletix.Task.Common;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// The task pool against the task-server stand-in: a list task claimed, read and submitted, its
    /// listings read as detail tasks into the pool; the built-in routing table never names a fixed address.
    /// </summary>
    [Collection("Pool")]
    public class PoolTests
    {
        private readonly PoolFixture _pool;

        public PoolTests(PoolFixture pool)
        {
            _pool = pool;
        }

        [Fact]
        public void ListTaskAndItsDetailTasksFillThePool()
        {
            TaskGlobalWorker listWorker = new TaskGlobalWorker(new TaskGlobalClaimListV3Args() { ClientInfo = PSVManager.ClientInfo });
            listWorker.Work();

            Assert.Single(listWorker.ClaimTaskResult.TaskList);
            TaskGlobalSubmitListResultV3 result = listWorker.SubmitTaskArgs.ExecResultList[0];
            Assert.True(result.IsSuccess, result.Error);
            Assert.Equal(2, result.ListCount);
            Assert.Equal(200, listWorker.SubmitTaskResult.Code);

            for (int i = 0; i < 2; i++)
            {
                new TaskPoolWorker(new TaskPoolClaimInfoArgs() { ClientInfo = PSVManager.ClientInfo }).Work();
            }

            DrabetecSearchReq req = new DrabetecSearchReq();
            req.Arg = new ObletixSearchArg() { PageIndex = 1, PageSize = 30, City = "上海", SpiderType = 1, WebsiteKey = "0577home", Year = -1, SubType = -1, Room = -1, Floor = -1, Fitment = -1, Price_B = -1, Price_E = -1, BuileArea_B = -1, BuileArea_E = -1 };
            Hashtable found = (Hashtable)JSON.JsonDecode(Partner.Common.ProtoJsonHttpHelper.Post(PSVManager.Host.ServerHost + "S.aspx", req, 30));
            Assert.Equal("2", found["DataCount"].ToString());
            Hashtable first = (Hashtable)((ArrayList)found["DataList"])[0];
            Assert.Equal("瓯海区 三室 近地铁", System.Net.WebUtility.UrlDecode(first["Title"].ToString()));
            Assert.Equal("13812345679", System.Net.WebUtility.UrlDecode(first["ContacterTelNO"].ToString()));
        }

        [Fact]
        public void BuiltInRoutingTableUsesTheTaskServerSetting()
        {
            HouseServerFixture.WithSetting(ObletixHostSetting.FileName, "http://127.0.0.1:9/", delegate
            {
                ObletixServerRouting saved = ObletixRoutingClient.Routing;
                try
                {
                    ObletixRoutingClient.ServerInit();
                    ObletixServerRouting routing = ObletixRoutingClient.Routing;
                    Assert.Equal("http://127.0.0.1:9/", routing.TaskGlobal.Host.ServerHost);
                    Assert.All(routing.TaskPool.HostDic.Values, h => Assert.Equal("http://127.0.0.1:9/", h.ServerHost));
                    Assert.All(routing.ObletixPool.HostDic.Values, h => Assert.Equal("http://127.0.0.1:9/", h.ServerHost));
                }
                finally
                {
                    ObletixRoutingClient.Routing = saved;
                }
            });
        }
    }

    [CollectionDefinition("PoolLoop")]
    public class PoolLoopCollection : ICollectionFixture<PoolFixture>
    {
    }

    /// <summary>
    /// A company user's main window starts the task pool's background work (PSVManager.Start) on a task server of
    /// its own: the loop Start picks (list or detail tasks) claims a task and submits its result, and
    /// the new-listing poll raises the main window's tip.
    /// </summary>
    [Collection("PoolLoop")]
    public class PoolLoopTests
    {
        private readonly PoolFixture _pool;

        public PoolLoopTests(PoolFixture pool)
        {
            _pool = pool;
        }

        [Fact]
        public void CompanyUsersMainWindowRunsTheTaskLoopAndShowsTheNewListingTip()
        {
            // A list read first, so detail tasks wait whichever loop Start picks.
            new TaskGlobalWorker(new TaskGlobalClaimListV3Args() { ClientInfo = PSVManager.ClientInfo }).Work();
            lock (_pool.Log)
            {
                _pool.Log.Clear();
            }
            // What the update server answers for the latest client (the loops run only there).
            PSVManager.ClientInfo.IsLatestVersion = true;
            try
            {
                CollectJoinTests.WithMainForm("上海", form =>
                {
                    ToolStripItem tip = (ToolStripItem)typeof(MainForm).GetField("lblTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Func<string, bool> seen = op => { lock (_pool.Log) return _pool.Log.Exists(l => l != null && l.EndsWith(" o=" + op)); };
                    Assert.True(CollectJoinTests.PumpUntil(() => tip.Text == "有新的个人房源"
                        && ((seen("claimlisttaskv3") && seen("submitlisttaskresultv3")) || (seen("claiminfo") && seen("submitinfo")))), string.Join("\n", _pool.Log));
                }, true);
            }
            finally
            {
                PSVManager.Stop();
            }
        }
    }
}
