using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using HouseCommon;

namespace HouseClient.Tests.Post
{
    /// <summary>
    /// Starts the site stand-in (out/PostSites.exe) on a free 127.0.0.1 port, with the account
    /// 13800000000/123456 on zbfdc and yes515 (and a private member's account on yes515), and points
    /// the sites' hosts at it through the host
    /// setting (HostMap.txt in the program folder). The captcha codes the stand-in prints are kept,
    /// as a person would read them off the picture. Stops it and restores the setting at the end.
    /// </summary>
    public class PostSitesFixture : IDisposable
    {
        public const string Account = "13800000000";
        public const string Password = "123456";
        /// <summary>A yes515 account of a private member, not a broker.</summary>
        public const string Member = "13900000000";

        private readonly Process _server;
        private readonly string _settings;
        private readonly string _mapPath = Path.Combine(CityManager.CurrentPath, HttpClient.HostMapFileName);
        private readonly string _oldMap;
        private readonly List<string> _captchas = new List<string>();
        private int _read;

        public PostSitesFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _settings = Path.GetTempFileName();
            File.WriteAllText(_settings, "<PostSites Port=\"0\"><Account Site=\"zbfdc\" UserName=\"" + Account + "\" Password=\"" + Password + "\" />"
                + "<Account Site=\"yes515\" UserName=\"" + Account + "\" Password=\"" + Password + "\" />"
                + "<Account Site=\"yes515\" UserName=\"" + Member + "\" Password=\"" + Password + "\" Broker=\"false\" /></PostSites>");
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(CityManager.CurrentPath, "PostSites.exe"), _settings, port));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            ManualResetEvent listening = new ManualResetEvent(false);
            _server = new Process();
            _server.StartInfo = psi;
            _server.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
            {
                if (e.Data == null)
                {
                    return;
                }
                if (e.Data.StartsWith("PostSites listening"))
                {
                    listening.Set();
                }
                else if (e.Data.StartsWith("captcha "))
                {
                    lock (_captchas)
                    {
                        _captchas.Add(e.Data.Substring(e.Data.LastIndexOf(' ') + 1));
                        Monitor.PulseAll(_captchas);
                    }
                }
            };
            _server.Start();
            _server.BeginOutputReadLine();
            if (!listening.WaitOne(20000))
            {
                throw new TimeoutException("PostSites did not start");
            }
            _oldMap = File.Exists(_mapPath) ? File.ReadAllText(_mapPath) : null;
            string target = "=127.0.0.1:" + port + "\n";
            File.WriteAllText(_mapPath, "*.zbfdc.com.cn" + target + "*.yes515.com" + target);
            File.SetLastWriteTimeUtc(_mapPath, DateTime.UtcNow.AddSeconds(1));
        }

        /// <summary>
        /// The code on the captcha picture shown last, once one has been shown since the last call.
        /// </summary>
        public string ReadCaptcha()
        {
            lock (_captchas)
            {
                DateTime until = DateTime.Now.AddSeconds(10);
                while (_captchas.Count == _read && DateTime.Now < until)
                {
                    Monitor.Wait(_captchas, 500);
                }
                _read = _captchas.Count;
                return _read == 0 ? null : _captchas[_read - 1];
            }
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
            File.Delete(_settings);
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
