using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// Zhejiang sites: a made-up 0577home list page served on 127.0.0.1 goes through the
    /// task-pool list path (Spider.PerSV_GetInfoList → P0577homeSpider); a made-up detail page goes
    /// through the site reader P0577homeSpiderForBrowser.
    /// </summary>
    public class ZhejiangSiteTests
    {
        private const string ListPage =
            "<html><body><ul id=\"housesearchlist\">" +
            "<li><a class=\"cBlue f14px fB\" href=\"/chuzu/1001.html\">鹿城 两室一厅 拎包入住</a></li>" +
            "<li><span>广告</span></li>" +
            "<li><a class=\"cBlue f14px fB\" href=\"http://rent.0577home.net/chuzu/1002.html\">瓯海 三室 近地铁</a></li>" +
            "</ul><div class=\"pages\"><a href=\"/search/from/1.html\">前页</a><a href=\"/search/from/2.html\">后页</a></div></body></html>";

        private const string DetailPage =
            "<html><body><h1 class=\"newhouse_title\">鹿城区 精装两室 拎包入住</h1>" +
            "<div class=\"div_right div_500\"><div class=\"number price_rent hot_price\"><span>1800元/月</span>&nbsp;2室1厅1卫&nbsp;85平米<div>x</div></div>" +
            "<span>楼层：5/18</span><span>小区：锦江花园</span><span>装修：精装修</span></div><div class=\"agent_phone_box\"></div>" +
            "<div class=\"detailed2\"><span>所在板块：鹿城-五马街</span><span>地址：解放路88号</span></div><div class=\"newhouse_box\"></div>" +
            "<div class=\"div_left agent_name\"><b>王先生</b></div><div class=\"agent_phone\"><b>13812345678</b></div>" +
            "</body></html>";

        [Fact]
        public void ListTaskReadsEntriesAndNextPage()
        {
            using (PageServer server = new PageServer(ListPage))
            {
                Spider spider = Spider.CreateSpider("HouseClient", "HouseClient.Collect.Website.P0577homeSpider", new SpiderKey("0577home", "温州"));
                string next = null;
                List<RemindHouseInfo> list = spider.PerSV_GetInfoList(server.Url, "http://rent.0577home.net/", "0577home", "温州", HouseDataSubType.House, SpiderType.RentHouse, ref next);

                Assert.Equal(2, list.Count);
                Assert.Equal("http://rent.0577home.net/chuzu/1001.html", list[0].PageURL);
                Assert.Equal("鹿城 两室一厅 拎包入住", list[0].Title);
                Assert.Equal("0577home", list[0].WebsiteKey);
                Assert.Equal("http://rent.0577home.net/chuzu/1002.html", list[1].PageURL);
                Assert.Equal("http://rent.0577home.net/search/from/2.html", next);
            }
        }

        [Fact]
        public void ReaderFillsHouseFromDetailPage()
        {
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = "http://rent.0577home.net/chuzu/1001.html";
            context.Html = DetailPage;
            context.HtmlDocument = HtmlDocument.Create(DetailPage);
            HouseData data = new HouseData();

            P0577homeSpiderForBrowser.GetData(context, data);

            Assert.Equal("鹿城区 精装两室 拎包入住", data.Title);
            Assert.Equal(HouseDataType.Rent, data.DataType);
            Assert.Equal(1800f, data.Price);
            Assert.Equal(85f, data.BuildArea);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(5, data.HouseFloor.ProFloor);
            Assert.Equal(18, data.HouseFloor.FloorNum);
            Assert.Equal("锦江花园", data.AreaName);
            Assert.Equal("鹿城", data.Wymc);
            Assert.Equal("五马街", data.CommName);
            Assert.Equal("解放路88号", data.Address);
            Assert.Equal("王先生", data.CustomerData.Customer);
            Assert.Equal("13812345678", data.CustomerData.CustomerTel);
            Assert.Equal("精装修", data.FitmentType);
        }

        /// <summary>A qzfclm list page whose listing table starts with a title row of one cell.</summary>
        [Fact]
        public void QzfclmListSkipsRowsWithFewerCells()
        {
            string page = "<html><body><table bgcolor=\"#f4f4f4\">" +
                "<tr><td colspan=\"8\">个人房源</td></tr>" +
                "<tr><td>1</td><td><a href=\"/cz/1001.html\">鹿城 两室一厅</a></td><td>2室</td><td>85</td><td>5/18</td><td>1800</td><td>鹿城</td><td>[" + DateTime.Now.ToString("yyyy-MM-dd") + "]</td></tr>" +
                "</table></body></html>";
            using (SiteStandIn site = new SiteStandIn(context => SiteStandIn.Write(context, page, Encoding.GetEncoding("gb2312")), "www.qzfclm.com"))
            {
                Spider spider = Spider.CreateSpider("HouseClient", "HouseClient.Collect.Website.QzfclmSpider", new SpiderKey("qzfclm", "衢州"));
                string next = null;
                List<RemindHouseInfo> list = spider.PerSV_GetInfoList("http://www.qzfclm.com/cz/?infotype=%B8%F6%C8%CB", "http://www.qzfclm.com/cz/", "qzfclm", "衢州", HouseDataSubType.House, SpiderType.House_rent, ref next);

                Assert.Single(list);
                Assert.Equal("http://www.qzfclm.com/cz/1001.html", list[0].PageURL);
                Assert.Equal("鹿城 两室一厅", list[0].Title);
            }
        }

        /// <summary>A 0579fang sale page, whose info block shows the total price.</summary>
        [Fact]
        public void Fang0579ReaderTakesASalePageAsASale()
        {
            string page = "<html><body><h1 class=\"title\">鹿城 锦江花园 两室</h1>" +
                "<div class=\"info\"><p>总价：<em>120万</em></p><p>面积：<em>85m²</em></p><i class=\"iconfont\"></i></div>" +
                "</body></html>";
            CollectContext context = new CollectContext();
            context.IsBrowser = true;
            context.PageUrl = "http://www.0579fang.com/esfdetail/1001.html";
            context.Html = page;
            context.HtmlDocument = HtmlDocument.Create(page);
            HouseData data = new HouseData();

            Fang0579SpiderForBrowser.GetData(context, data);

            Assert.Equal(HouseDataType.Sell, data.DataType);
            Assert.Equal(120f, data.Price);
        }

        /// <summary>
        /// Serves one page on a free 127.0.0.1 port, whatever path is asked for.
        /// </summary>
        private sealed class PageServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly byte[] _body;

            public PageServer(string html)
            {
                _body = Encoding.UTF8.GetBytes(html);
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                _listener.Start();
                Url = "http://127.0.0.1:" + port + "/search/from/1.html";
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public string Url { get; private set; }

            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.OutputStream.Write(_body, 0, _body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                _listener.Close();
            }
        }
    }
}
