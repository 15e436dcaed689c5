using System.Collections;
using belteRo.PSV2.PBArgs;
using HouseClient.Tests.Start;
using Partner.Obletix.Task.Common;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// 032's task pool against the task-server stand-in: a list task claimed, read and submitted, its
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
}
