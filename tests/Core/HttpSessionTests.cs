using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace HouseClient.Tests.Core
{
    /// <summary>
    /// A stand-in site on 127.0.0.1 that the host setting (HostMap.txt in the program folder)
    /// names as www.house-standin.test and *.standin58.test. /login sets two cookies and
    /// redirects to /home; /home echoes the cookies and the original host it was asked for;
    /// /echo echoes a posted body; /gbk answers a gb2312 page that declares its charset only in a
    /// meta tag.
    /// </summary>
    public sealed class StandInSite : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _mapPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HttpClient.HostMapFileName);

        public StandInSite()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            File.WriteAllText(_mapPath, "# test stand-in\nwww.house-standin.test=127.0.0.1:" + port + "\n*.standin58.test = 127.0.0.1:" + port + "\n");
            Port = port;
        }

        public int Port { get; private set; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                HttpListenerResponse response = context.Response;
                byte[] body;
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/login":
                        response.Headers.Add("Set-Cookie", "sid=abc123; Path=/; HttpOnly");
                        response.Headers.Add("Set-Cookie", "lang=zh; Domain=.house-standin.test; Expires=Wed, 01-Jan-2031 00:00:00 GMT; Path=/");
                        response.StatusCode = 302;
                        response.RedirectLocation = "/home";
                        body = new byte[0];
                        break;
                    case "/echo":
                        MemoryStream posted = new MemoryStream();
                        context.Request.InputStream.CopyTo(posted);
                        response.ContentType = "text/plain; charset=utf-8";
                        body = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.ContentType + "|" + Encoding.UTF8.GetString(posted.ToArray()));
                        break;
                    case "/gbk":
                        response.ContentType = "text/html";
                        body = Encoding.GetEncoding("gb2312").GetBytes("<html><head><meta charset=\"gb2312\"></head><body>整租房源</body></html>");
                        break;
                    default:
                        response.ContentType = "text/plain; charset=utf-8";
                        body = Encoding.UTF8.GetBytes("cookie=" + context.Request.Headers["Cookie"] + "|host=" + context.Request.Headers["X-Forwarded-Host"]);
                        break;
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
        }

        public void Dispose()
        {
            File.Delete(_mapPath);
            _listener.Close();
        }
    }

    public class HttpSessionTests : IClassFixture<StandInSite>
    {
        private readonly StandInSite _site;

        public HttpSessionTests(StandInSite site)
        {
            _site = site;
        }

        private static HousePostData NewSession(Encoding encoding)
        {
            HousePostData post = new HousePostData(encoding, new HttpClient());
            post.IsSleep = false;
            post.Timeout = 10000;
            return post;
        }

        [Fact]
        public void CookiesSetOnARedirectAreKeptForTheNextRequestsToTheNamedHost()
        {
            HousePostData post = NewSession(Encoding.UTF8);

            string body = post.DownloadString("http://www.house-standin.test/login", "http://www.house-standin.test/");

            Assert.Equal("http://www.house-standin.test/home", post.Url);
            Assert.Equal("www.house-standin.test", post.BrowseModel.Response.ResponseUri.Host);
            Assert.Contains("sid=abc123", body);
            Assert.Contains("lang=zh", body);
            Assert.EndsWith("|host=www.house-standin.test", body);

            body = post.DownloadString("https://www.house-standin.test/account?x=1");

            Assert.Contains("sid=abc123", body);
            Assert.Equal("abc123", post.FindCookie("http://www.house-standin.test/", "sid").Value);
            Assert.Null(post.FindCookie("http://other.test/", "sid"));
        }

        [Fact]
        public void WithRedirectOffTheLoginReplyAndItsCookiesAreReadDirectly()
        {
            HousePostData post = NewSession(Encoding.UTF8);
            post.BrowseModel.Redirect = false;

            string body = post.DownloadString("http://www.house-standin.test/login");
            CookieCollection cookies = post.GetCookiesFromReponseHead(post.BrowseModel.Response.Headers["Set-Cookie"], post.BrowseModel.Response.ResponseUri.Host);

            Assert.Equal(string.Empty, body);
            Assert.Equal("http://www.house-standin.test/home", post.Url);
            Assert.Equal(2, cookies.Count);
            Assert.Equal("abc123", cookies["sid"].Value);
            Assert.Equal("www.house-standin.test", cookies["sid"].Domain);
            Assert.Equal(".house-standin.test", cookies["lang"].Domain);
            Assert.Equal(2031, cookies["lang"].Expires.Year);
            Assert.NotNull(post.FindCookie("http://www.house-standin.test/", "sid"));
        }

        [Theory]
        [InlineData("http://bj.standin58.test/home", true)]
        [InlineData("http://standin58.test.invalid/home", false)]
        public void OnlyHostsNamedInTheSettingGoToTheStandIn(string url, bool served)
        {
            HousePostData post = NewSession(Encoding.UTF8);
            string body = null;
            string msg = null;

            bool ok = post.DownloadString(url, null, null, ref body, ref msg);

            Assert.Equal(served, body.StartsWith("cookie="));
            Assert.True(!served || (ok && msg == "OK"));
        }

        [Fact]
        public void AFormIsPostedInTheSitesEncodingWithItsFilesAsMultipartAndJsonAsItStands()
        {
            string photo = Path.Combine(Path.GetTempPath(), "hc-post-photo.jpg");
            File.WriteAllText(photo, "JPEGDATA");
            HousePostWebPage page = HousePostWebPage.Create("<form><input name=\"title\" value=\"三室 两厅\"/><input type=\"checkbox\" name=\"tag\" value=\"1\"/><input type=\"checkbox\" name=\"lift\" value=\"1\" checked/></form>");
            string body = null;

            Assert.True(NewSession(Encoding.GetEncoding("gbk")).PostForm("http://www.house-standin.test/echo", page, ref body));
            Assert.Equal("POST application/x-www-form-urlencoded|title=%c8%fd%ca%d2+%c1%bd%cc%fc&lift=1", body);

            page.AddField(new FileTextField(null, new HouseImage { LocalImage = photo }, "pic", "image/jpeg"));
            Assert.True(NewSession(Encoding.UTF8).UploadImages("http://www.house-standin.test/echo", null, page, null, out body));
            Assert.StartsWith("POST multipart/form-data; boundary=", body);
            Assert.Contains("name=\"title\"\r\n\r\n三室 两厅\r\n", body);
            Assert.Contains("name=\"pic\"; filename=\"hc-post-photo.jpg\"\r\nContent-Type: image/jpeg\r\n\r\nJPEGDATA\r\n", body);
            Assert.DoesNotContain("name=\"tag\"", body);

            HousePostWebPage json = new HousePostWebPage();
            json.AddField(new TextField("aa", "{\"id\":7}", TextFieldType.ApplicationJson));
            NewSession(Encoding.UTF8).PostForm("http://www.house-standin.test/echo", null, json, null, out body);
            Assert.Equal("POST application/json; charset=utf-8|{\"id\":7}", body);
        }

        [Fact]
        public void APageIsDecodedWithTheSitesEncodingOrTheCharsetItDeclares()
        {
            Assert.Contains("整租房源", NewSession(null).DownloadString("http://www.house-standin.test/gbk"));
            Assert.Contains("整租房源", NewSession(Encoding.GetEncoding("gbk")).DownloadString("http://www.house-standin.test/gbk"));
            Assert.DoesNotContain("整租房源", NewSession(Encoding.UTF8).DownloadString("http://www.house-standin.test/gbk"));
        }
    }
}
