using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using HouseCommon;

namespace HouseClient.Tests.Start
{
    /// <summary>
    /// Starts the company-server stand-in (out/HouseServer.exe) on a free 127.0.0.1 port with its own
    /// settings (client version 100, account agent01/123456) and stops it at the end.
    /// </summary>
    public class HouseServerFixture : IDisposable
    {
        public readonly string Host;
        private readonly Process _server;
        private readonly string _settings;

        public HouseServerFixture()
        {
            int port = FreePort();
            Host = "http://127.0.0.1:" + port + "/";
            _settings = Path.GetTempFileName();
            File.WriteAllText(_settings, "<HouseServer Port=\"0\" Notify=\"通知\"><Upgrade LastVersion=\"100\" UpdaterVersion=\"1\" />"
                + "<Account UserName=\"agent01\" Password=\"123456\" UserId=\"1001\" City=\"上海\" SaveModel=\"1\" RegisterTime=\"2024-01-01 09:00:00\" /></HouseServer>");
            _server = StartStandIn("HouseServer", _settings, port);
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts out/NAME.exe with its settings file on the port and waits until it says it listens.
        /// </summary>
        public static Process StartStandIn(string name, string settings, int port)
        {
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(CityManager.CurrentPath, name + ".exe"), settings, port));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            ManualResetEvent listening = new ManualResetEvent(false);
            Process server = new Process();
            server.StartInfo = psi;
            server.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
            {
                if (e.Data != null && e.Data.StartsWith(name + " listening"))
                {
                    listening.Set();
                }
            };
            server.Start();
            server.BeginOutputReadLine();
            if (!listening.WaitOne(20000))
            {
                throw new TimeoutException(name + " did not start");
            }
            return server;
        }

        /// <summary>
        /// Runs action with the file in the program folder holding content, then puts the file back.
        /// </summary>
        public static void WithSetting(string fileName, string content, Action action)
        {
            string path = Path.Combine(CityManager.CurrentPath, fileName);
            string old = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                File.WriteAllText(path, content);
                action();
            }
            finally
            {
                if (old == null)
                {
                    File.Delete(path);
                }
                else
                {
                    File.WriteAllText(path, old);
                }
            }
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
            File.Delete(_settings);
            File.Delete(Path.ChangeExtension(_settings, ".rented.xml"));
        }
    }
}
