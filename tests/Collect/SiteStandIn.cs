using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// A web site's stand-in on a free 127.0.0.1 port: while it lives, HostMap.txt in the program
    /// folder sends the named hosts to it, and each request is answered by the test's handler.
    /// </summary>
    internal sealed class SiteStandIn : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _mapPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HttpClient.HostMapFileName);
        private readonly string _oldMap;
        private readonly Action<HttpListenerContext> _handler;

        public SiteStandIn(Action<HttpListenerContext> handler, params string[] hosts)
        {
            _handler = handler;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            _oldMap = File.Exists(_mapPath) ? File.ReadAllText(_mapPath) : null;
            StringBuilder map = new StringBuilder();
            foreach (string host in hosts)
            {
                map.Append(host + "=127.0.0.1:" + port + "\n");
            }
            File.WriteAllText(_mapPath, map.ToString());
        }

        /// <summary>Answers with a page in the given encoding.</summary>
        public static void Write(HttpListenerContext context, string html, Encoding encoding)
        {
            byte[] body = encoding.GetBytes(html);
            context.Response.ContentType = "text/html; charset=" + encoding.WebName;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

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
                _handler(context);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
            if (_oldMap == null)
            {
                File.Delete(_mapPath);
            }
            else
            {
                File.WriteAllText(_mapPath, _oldMap);
            }
        }
    }
}
