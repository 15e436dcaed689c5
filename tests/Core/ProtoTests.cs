using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evsaria.House.Erp.Common;
using Newtonsoft.Json.Linq;
using Partner.Common;
using Partner.Common.Protobuf.Json;
using Partner.Obletix.Task.Common;
using Xunit;

namespace HouseClient.Tests.Core
{
    public class ProtoTests
    {
        [Fact]
        public void ProtobufPostWritesAndReadsTheContractsFieldNumbers()
        {
            TaskGlobalRouting routing = new TaskGlobalRouting();
            routing.Host = new ObletixHost();
            routing.Host.HostId = "h1";
            routing.Host.ServerHost = "http://127.0.0.1/";

            // TaskPoolInfoStatistics: 1 = TaskPoolHost { 1 = HostId }, 2 = CountDic entries { 1 = key, 2 = value }.
            byte[] reply = { 0x0A, 0x04, 0x0A, 0x02, (byte)'p', (byte)'1',
                             0x12, 0x04, 0x08, 0x01, 0x10, 0x05,
                             0x12, 0x05, 0x08, 0x03, 0x10, 0xAC, 0x02 };
            byte[] sent = null;
            TaskPoolInfoStatistics result;
            using (OneShotServer server = new OneShotServer(body => { sent = body; return reply; }))
            {
                result = ProtobufHttpHelper.Post<TaskGlobalRouting, TaskPoolInfoStatistics>(server.Url, routing, 30);
            }

            // TaskGlobalRouting: 1 = Host { 1 = HostId, 2 = ServerHost }.
            byte[] expected = new byte[] { 0x0A, 0x17, 0x0A, 0x02, (byte)'h', (byte)'1', 0x12, 0x11 }
                .Concat(Encoding.ASCII.GetBytes("http://127.0.0.1/")).ToArray();
            Assert.Equal(expected, sent);
            Assert.Equal("p1", result.TaskPoolHost.HostId);
            Assert.Equal(2, result.CountDic.Count);
            Assert.Equal(5, result.CountDic[TaskStateTypeEnum.Claim]);
            Assert.Equal(300, result.CountDic[TaskStateTypeEnum.Over]);
        }

        [Fact]
        public void ErpArgsTravelAsJsonAndRepliesReadBackTyped()
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            CompanyInfo info = new CompanyInfo();
            info.DisplayName = "测试门店";
            reqArgs.Set("Info", info);

            string reply = "{\"Code\":200,\"Data\":{\"Info\":{\"CompanyId\":7,\"DisplayName\":\"总店\",\"CreateTime\":\"2024-05-01T08:30:00\"},"
                + "\"DataCount\":2,\"List\":[{\"RemindId\":11,\"BeginTime\":\"2024-05-01T08:30:00\"},{\"RemindId\":\"12\"}]}}";
            string sent = null;
            string respJson;
            using (OneShotServer server = new OneShotServer(body => { sent = Encoding.UTF8.GetString(body); return Encoding.UTF8.GetBytes(reply); }))
            {
                respJson = JsonHttp.PostData(server.Url, reqArgs.Serialize(), 30);
            }
            ErpRespArgsV3 respArgs = new ErpRespArgsV3();
            respArgs.Deserialize(respJson);

            JObject req = JObject.Parse(sent);
            Assert.Equal("", (string)req["Mac"]);
            Assert.Equal(0, (int)req["CompanyId"]);
            Assert.Equal("测试门店", (string)req["Info"]["DisplayName"]);

            Assert.Equal(200, (int)respArgs.GetResultCode());
            CompanyInfo got = respArgs.GetData<CompanyInfo>("Info");
            Assert.Equal(7, got.CompanyId);
            Assert.Equal("总店", got.DisplayName);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 30, 0), got.CreateTime);
            Assert.Null(respArgs.GetDataString("Missing"));

            ErpPageListResp page = new ErpPageListResp(respArgs);
            Assert.Equal(2, page.DataCount);
            List<Hashtable> rows = page.GetDataList<Hashtable>();
            Assert.Equal(11, new HashtableConvert(rows[0]).GetInt("RemindId"));
            Assert.Equal(new DateTime(2024, 5, 1, 8, 30, 0), new HashtableConvert(rows[0]).GetDateTime("BeginTime"));
            Assert.Equal(12, new HashtableConvert(rows[1]).GetInt("RemindId"));
            Assert.Equal(0, new HashtableConvert(rows[1]).GetInt("ConfirmState"));
        }

        [Fact]
        public void AJsonListReplyWithoutRowsReadsAsEmpty()
        {
            ErpRespArgsV3 respArgs = new ErpRespArgsV3();
            respArgs.Deserialize("{\"Code\":200,\"Data\":{\"DLPType\":1,\"DataCount\":0}}");
            Assert.Empty(new ErpPageListResp(respArgs).GetDataList<Hashtable>());
        }

        /// <summary>
        /// Answers one POST on 127.0.0.1 (a free port) with the bytes the handler returns.
        /// </summary>
        private sealed class OneShotServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;

            public string Url { get; private set; }

            public OneShotServer(Func<byte[], byte[]> handler)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                _thread = new Thread(() =>
                {
                    HttpListenerContext ctx = _listener.GetContext();
                    MemoryStream ms = new MemoryStream();
                    ctx.Request.InputStream.CopyTo(ms);
                    byte[] answer = handler(ms.ToArray());
                    ctx.Response.ContentLength64 = answer.Length;
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                });
                _thread.IsBackground = true;
                _thread.Start();
            }

            public void Dispose()
            {
                _thread.Join(10000);
                _listener.Close();
            }
        }
    }
}
