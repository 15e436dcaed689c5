using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using HouseClient.Tests.Start;
using HouseClient.WebInfoExtracter;
using HouseCommon;
using Partner.Obletix.Task.Common;
using Xunit;

namespace HouseClient.Tests.Collect
{
    [CollectionDefinition("Pool")]
    public class PoolCollection : ICollectionFixture<PoolFixture>
    {
    }

    /// <summary>
    /// The task-server stand-in (out/TaskServer.exe) on a free 127.0.0.1 port, with one list task
    /// (a made-up 0577home list page served here, whose two listing pages are served here too) and two
    /// listings in the pool from the start; the signed-in user is in 上海/浦东 and the program's
    /// routing table is loaded from the stand-in (serverhost.txt pointing at it).
    /// </summary>
    public class PoolFixture : IDisposable
    {
        public const string ListPage =
            "<html><body><ul id=\"housesearchlist\">" +
            "<li><a class=\"cBlue f14px fB\" href=\"/chuzu/1001.html\">鹿城 两室一厅 拎包入住</a></li>" +
            "<li><a class=\"cBlue f14px fB\" href=\"/chuzu/1002.html\">瓯海 三室 近地铁</a></li>" +
            "</ul></body></html>";

        private const string DetailPage =
            "<html><body><h1 class=\"newhouse_title\">{0}</h1>" +
            "<div class=\"div_right div_500\"><div class=\"number price_rent hot_price\"><span>{1}元/月</span>&nbsp;2室1厅1卫&nbsp;85平米<div>x</div></div>" +
            "<span>楼层：5/18</span><span>小区：锦江花园</span><span>装修：精装修</span></div><div class=\"agent_phone_box\"></div>" +
            "<div class=\"detailed2\"><span>所在板块：鹿城-五马街</span><span>地址：解放路88号</span></div><div class=\"newhouse_box\"></div>" +
            "<div class=\"div_left agent_name\"><b>王先生</b></div><div class=\"agent_phone\"><b>{2}</b></div>" +
            "</body></html>";

        public readonly string Host;
        /// <summary>What the stand-in prints: one line per request, and the results it was given.</summary>
        public readonly List<string> Log = new List<string>();
        private readonly HttpListener _pages = new HttpListener();
        private readonly Process _server;
        private readonly string _settings;

        public PoolFixture()
        {
            string pages = "http://127.0.0.1:" + HouseServerFixture.FreePort() + "/";
            _pages.Prefixes.Add(pages);
            _pages.Start();
            new Thread(ServePages) { IsBackground = true }.Start();

            int port = HouseServerFixture.FreePort();
            Host = "http://127.0.0.1:" + port + "/";
            _settings = Path.GetTempFileName();
            File.WriteAllText(_settings, "<TaskServer>"
                + "<ListTask Id=\"t1\" WebsiteKey=\"0577home\" Province=\"上海\" ProvinceKey=\"shanghai\" City=\"上海\" CityKey=\"shanghai\" Wymc=\"浦东\" SubType=\"House\" SpiderType=\"RentList\" WymcUrl=\"" + pages + "search/from/1.html\" />"
                + House("1", "陆家嘴 两室 房东直租", "陆家嘴") + House("2", "张江 一室 近地铁", "张江")
                + "</TaskServer>");
            _server = HouseServerFixture.StartStandIn("TaskServer", _settings, port);
            _server.OutputDataReceived += (sender, e) => { lock (Log) Log.Add(e.Data); };

            HouseGlobal.CurrentUser = new LoginUser() { UserId = 1001, UserName = "agent01", City = "上海", CityArea = "浦东" };
            ObleTixGlobal.TaskGlobalWorker_exectaskitem_intervalSeconds = 0;
            ObleTixGlobal.TaskGlobalWorker_exectask_intervalSeconds = 0;
            HouseServerFixture.WithSetting("serverhost.txt", Host, delegate
            {
                PerRegion region = PSVManager.ClientInfo.Region = PSVManager.CreatePerRegion();
                ObletixRoutingClient.Routing = null;
                ObletixRoutingClient.ClientInit();
                PSVManager.Host = ObletixRoutingClient.Routing.ObletixPool.GetObletixRouting(region);
            });
        }

        private static string House(string id, string title, string common)
        {
            return string.Format("<House WebsiteKey=\"58agent\" Province=\"上海\" ProvinceKey=\"shanghai\" City=\"上海\" CityKey=\"shanghai\" SubType=\"House\" SpiderType=\"Rent\" "
                + "PageURL=\"http://127.0.0.1/house/{0}.html\" Title=\"{1}\" PublishTime=\"2024-05-0{0} 10:00\" Price=\"5000元/月\" Area=\"60平米\" Wymc=\"浦东\" CommName=\"{2}\" "
                + "AreaName=\"花园{0}\" Address=\"浦东路{0}号\" Contacter=\"李先生\" ContacterTel=\"1390000000{0}\" />", id, title, common);
        }

        private void ServePages()
        {
            while (_pages.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _pages.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                string html = path.EndsWith("1001.html") ? string.Format(DetailPage, "鹿城区 精装两室 拎包入住", 1800, "13812345678")
                    : path.EndsWith("1002.html") ? string.Format(DetailPage, "瓯海区 三室 近地铁", 2600, "13812345679")
                    : ListPage;
                byte[] body = Encoding.UTF8.GetBytes(html);
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
            File.Delete(_settings);
            _pages.Stop();
            HouseGlobal.CurrentUser = null;
        }
    }
}
