/*
 * Holds the process-wide routing table that the workers read to find the global task server,
 * task-pool hosts and pool hosts. A client loads the table from the server, retrying once and
 * falling back to a built-in table on failure or a null reply; a server always uses the built-in
 * table. Workers read Routing directly, so one of the init methods must run first.
 */
using System;
using Partner.Common;
using HouseClient.WebInfoExtracter;
using HouseClient;
using HouseClient.Updater;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 客户端路由表
    /// </summary>
    public class ObletixRoutingClient
    {
        #region static
        /// <summary>
        /// 全局路由表
        /// </summary>
        public static ObletixServerRouting Routing = null;
        #endregion

        #region 初始化
        /// <summary>
        /// 客户端初始化
        /// </summary>
        public static void ClientInit()
        {
            // Only the first call loads; later calls keep whatever table is already set.
            if (Routing == null)
            {
                Routing = new ObletixServerRouting();      
                LoadFromSever();// 从服务器获取路由表
            }
        }
      
        /// <summary>
        /// 服务器端初始化
        /// </summary>
        public static void ServerInit()
        {
            // Replaces any existing table each time it is called.
            Routing = Build();
        }
        #endregion

        #region

        /// <summary>
        /// Builds the fixed default table: one global task host, a task pool with a single host,
        /// and pool hosts keyed by province name, where several provinces share one host object.
        /// </summary>
        private static ObletixServerRouting Build()
        {
            ObletixHost globalHost = new ObletixHost()
            {
                HostId = "taskglobal",
                ServerHost = "http://203.0.113.1:9001/"
            };

            TaskGlobalRouting gTaskGlobal = new TaskGlobalRouting()
            {
                Host = globalHost
            };

            ObletixHost taskPoolHost = new ObletixHost()
            {
                HostId = "taskpool1",
                ServerHost = "http://203.0.113.1:9002/"
            };

            TaskPoolRouting gTaskPool = new TaskPoolRouting();
            // The single "*" entry makes this the only task-pool host, so the random pick in
            // TaskPoolWorker.TryGetPerHost always lands on it.
            gTaskPool.HostDic.Add("*", taskPoolHost);

            ObletixPoolRouting gObletixPool = new ObletixPoolRouting();

            ObletixHost host1 = new ObletixHost()
            {
                HostId = "obletixpool1",
                ServerHost = "http://203.0.113.2/"
            };

            // Province names are the keys, so a lookup by a province absent from this list finds
            // no pool host in this table.
            gObletixPool.HostDic.Add("浙江", host1);
            gObletixPool.HostDic.Add("河南", host1);
            gObletixPool.HostDic.Add("北京", host1);
            gObletixPool.HostDic.Add("青海", host1);

            ObletixHost host2 = new ObletixHost()
            {
                HostId = "obletixpool2",
                ServerHost = "http://203.0.113.3/"
            };

            gObletixPool.HostDic.Add("广东", host2);
            gObletixPool.HostDic.Add("陕西", host2);
            gObletixPool.HostDic.Add("山西", host2);
            gObletixPool.HostDic.Add("新疆", host2);
            gObletixPool.HostDic.Add("贵州", host2);
            gObletixPool.HostDic.Add("西藏", host2);

            ObletixHost host3 = new ObletixHost()
            {
                HostId = "obletixpool3",
                ServerHost = "http://203.0.113.4/"
            };

            gObletixPool.HostDic.Add("广西", host3);
            gObletixPool.HostDic.Add("云南", host3);
            gObletixPool.HostDic.Add("吉林", host3);
            gObletixPool.HostDic.Add("四川", host3);
            gObletixPool.HostDic.Add("重庆", host3);
            gObletixPool.HostDic.Add("黑龙江", host3);

            ObletixHost host4 = new ObletixHost()
            {
                HostId = "obletixpool4",
                ServerHost = "http://203.0.113.5/"
            };

            gObletixPool.HostDic.Add("河北", host4);
            gObletixPool.HostDic.Add("江苏", host4);
            gObletixPool.HostDic.Add("内蒙古", host4);

            ObletixHost host5 = new ObletixHost()
            {
                HostId = "obletixpool5",
                ServerHost = "http://203.0.113.6/"
            };

            gObletixPool.HostDic.Add("山东", host5);
            gObletixPool.HostDic.Add("海南", host5);
            gObletixPool.HostDic.Add("上海", host5);

            ObletixHost host6 = new ObletixHost()
            {
                HostId = "obletixpool6",
                ServerHost = "http://203.0.113.7/"
            };

            gObletixPool.HostDic.Add("湖北", host6);
            gObletixPool.HostDic.Add("福建", host6);
            gObletixPool.HostDic.Add("湖南", host6);
            gObletixPool.HostDic.Add("宁夏", host6);
            gObletixPool.HostDic.Add("江西", host6);
            gObletixPool.HostDic.Add("辽宁", host6);
            gObletixPool.HostDic.Add("安徽", host6);

            ObletixHost host7 = new ObletixHost()
            {
                HostId = "obletixpool7",
                ServerHost = "http://203.0.113.8/"
            };

            gObletixPool.HostDic.Add("甘肃", host7);
            gObletixPool.HostDic.Add("天津", host7);


            ObletixServerRouting gRouting = new ObletixServerRouting()
            {
                TaskGlobal = gTaskGlobal,
                TaskPool = gTaskPool,
                ObletixPool = gObletixPool,
            };
            // Passes the finished table to ObletixHostSetting.Apply before it is returned, so it
            // runs on every table built here, on client fallback and on server init alike.
            ObletixHostSetting.Apply(gRouting);

            return gRouting;
        }

        /// <summary>
        /// 从服务器加载线路设置
        /// </summary>
        private static void LoadFromSever()
        {
            Exception fe = null;
            try
            {
                // The handler address is relative to StringResource.ServerHost, not to any host in
                // the routing table, since no table exists yet.
                var url = string.Format("{0}Handler/GetObletixRoutingHandler.ashx", StringResource.ServerHost);
                Routing = ProtobufHttpHelper.Post<string, ObletixServerRouting>(url, "demo_user");// 出参和入参类不一致，使用Common调用不会报：协议缓冲区不能反序列化以 0 开始的字段。
            }
            catch (Exception e)
            {
                fe = e;
                try
                {
                    // A single retry with the same request; the first exception is not rethrown.
                    var url = string.Format("{0}Handler/GetObletixRoutingHandler.ashx", StringResource.ServerHost);
                    Routing = ProtobufHttpHelper.Post<string, ObletixServerRouting>(url, "demo_user");// 出参和入参类不一致，使用Common调用不会报：协议缓冲区不能反序列化以 0 开始的字段。
                }
                catch
                {
                    PSVManager.___Log("get Routing fail,user default.");
                    Routing = Build();
                }
            }
            // Also covers a reply that deserialises to null without throwing, which the catch
            // blocks cannot see.
            if (Routing == null)
            {
                PSVManager.___Log("get Routing fail,user default.");
                Routing = Build();
            }
            else
            {
                PSVManager.___Log("get Routing success.");
            }
        }
        #endregion
    }
}
