using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using HouseClient.Tests.Start;
using HouseCommon;

namespace HouseClient.Tests.Erp
{
    /// <summary>
    /// Starts the company-server stand-in (out/ErpServer.exe) on a free 127.0.0.1 port with its own
    /// users (1001 agent01, 1002 agent02) and data file (optionally seeded), points websitehost.txt at
    /// it, and puts everything back at the end.
    /// </summary>
    public class ErpServerFixture : IDisposable
    {
        public readonly string Host;
        public readonly string DataFile;
        private readonly Process _server;
        private readonly string _settings;
        private readonly string _hostFile = Path.Combine(CityManager.CurrentPath, "websitehost.txt");
        private readonly string _oldHost;

        public ErpServerFixture(string seedJson = null)
        {
            int port = HouseServerFixture.FreePort();
            Host = "http://127.0.0.1:" + port + "/";
            DataFile = Path.GetTempFileName();
            File.WriteAllText(DataFile, seedJson ?? "{}");
            _settings = Path.GetTempFileName();
            File.WriteAllText(_settings, "<ErpServer Port=\"0\" DataFile=\"" + DataFile + "\">"
                + "<User UserId=\"1001\" UserName=\"agent01\" Password=\"123456\" DisplayName=\"张三\" MobileNO=\"13800000000\" />"
                + "<User UserId=\"1002\" UserName=\"agent02\" Password=\"123456\" DisplayName=\"李四\" MobileNO=\"13900000000\" /></ErpServer>");
            _oldHost = File.Exists(_hostFile) ? File.ReadAllText(_hostFile) : null;
            File.WriteAllText(_hostFile, Host);
            _server = HouseServerFixture.StartStandIn("ErpServer", _settings, port);
            As(1001);
        }

        /// <summary>
        /// Signs in as the given user (the server knows 1001 agent01 and 1002 agent02).
        /// </summary>
        public static void As(int userId)
        {
            HouseGlobal.CurrentUser = new LoginUser() { UserId = userId, UserName = "agent0" + (userId - 1000) };
        }

        /// <summary>
        /// Creates a store as the current user and returns it from the user's store list.
        /// </summary>
        public static JoinCompanyInfo CreateStore(string name)
        {
            Assert(ErpService.CreateCompany(name) == ErpCodeEnum.OK, "createcompany");
            CompanyClientGlobal.InitJoinCompanyList();
            return CompanyClientGlobal.JoinCompanyList.Find(j => j.CompanyInfo.DisplayName == name);
        }

        /// <summary>
        /// Runs the window loop until done() or the timeout.
        /// </summary>
        public static bool Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Runs the window loop a second longer, so that page calls still in flight finish before
        /// their window closes (one left waiting on a closed window keeps the test domain alive).
        /// </summary>
        public static void Settle()
        {
            DateTime end = DateTime.Now.AddSeconds(1);
            Pump(() => DateTime.Now >= end);
        }

        private static void Assert(bool ok, string what)
        {
            if (!ok)
            {
                throw new InvalidOperationException(what + " failed");
            }
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
            if (_oldHost == null)
            {
                File.Delete(_hostFile);
            }
            else
            {
                File.WriteAllText(_hostFile, _oldHost);
            }
            File.Delete(_settings);
            File.Delete(DataFile);
        }
    }
}
