using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HouseClient.UpdaterV2;
using Xunit;

namespace HouseClient.Tests.Start
{
    /// <summary>
    /// The start path: the update decision against the update server, then sign-in at the login
    /// window against the sign-in service (both the HouseServer stand-in).
    /// </summary>
    public class StartTests : IClassFixture<HouseServerFixture>
    {
        private readonly HouseServerFixture _server;

        public StartTests(HouseServerFixture server)
        {
            _server = server;
        }

        [Theory]
        [InlineData(100, false)]
        [InlineData(99, true)]
        public void UpgradeIsNeededOnlyWhenTheServerHasAnotherVersionThenTheUpgraderIsFetchedAndStarted(long clientVersion, bool expected)
        {
            HouseServerFixture.WithSetting("ClientVersionTemp.config", string.Format(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><LastVersionConfig MainProgramVersion=\"{0}\" UpdaterProgramVersion=\"0\" UpgradeServerHost=\"{1}\" />", clientVersion, _server.Host), delegate
            {
                SystemSettingManager.TrySetSystemSetting();
                bool? needUpgrade = null;
                ManualResetEvent done = new ManualResetEvent(false);
                HouseClient.Updater.UpdaterManager.StartUpdater(delegate(bool need)
                {
                    needUpgrade = need;
                    done.Set();
                });
                Assert.True(done.WaitOne(20000));
                Assert.Equal(expected, needUpgrade);
                if (expected)
                {
                    // what Program.CheckUpdater does before the program ends
                    File.Delete(UpdaterManager.UpdaterFileName);
                    UpdaterManager.StartUpdater();
                    Process upgrader = null;
                    for (int i = 0; i < 50 && upgrader == null; i++)
                    {
                        Thread.Sleep(100);
                        upgrader = StartedUpgrader();
                    }
                    Assert.NotNull(upgrader);
                    upgrader.Kill();
                }
            });
        }

        /// <summary>
        /// The running AutoUpdater.exe that was given this process's id, or null.
        /// </summary>
        private static Process StartedUpgrader()
        {
            string args = "AutoUpdater.exe\0" + Process.GetCurrentProcess().Id + "\0";
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains(args))
                    {
                        return Process.GetProcessById(int.Parse(Path.GetFileName(dir)));
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        [Theory]
        [InlineData("", "123456", "请输入用户名")]
        [InlineData("agent01", "", "请输入密码")]
        [InlineData("agent01", "654321", "用户名或密码错误")]
        public void SignInIsRefusedWithTheFormsMessage(string userName, string password, string message)
        {
            HouseGlobal.CurrentUser = null;
            Assert.Equal(message, SignIn(userName, password));
            Assert.Null(HouseGlobal.CurrentUser);
        }

        [Fact]
        public void SignInWithTheRightPasswordSetsTheUnpaidCurrentUser()
        {
            SignIn("agent01", "123456");
            try
            {
                Assert.Equal("agent01", HouseGlobal.CurrentUser.UserName);
                Assert.Equal(1001, HouseGlobal.CurrentUser.UserId);
                Assert.Equal("上海", HouseGlobal.CurrentUser.City);
                Assert.True(HouseGlobal.CurrentUser.PostVipDate < HouseGlobal.SrvDateTime);
            }
            finally
            {
                HouseGlobal.CurrentUser = null;
            }
        }

        /// <summary>
        /// Types into the login window and clicks 登录, with the sign-in service at the stand-in;
        /// returns the form's message.
        /// </summary>
        private string SignIn(string userName, string password)
        {
            string message = null;
            HouseServerFixture.WithSetting("serverhost.txt", _server.Host, delegate
            {
                using (ClientLoginForm form = new ClientLoginForm())
                {
                    form.Show();
                    form.Controls.Find("txtUserName", true)[0].Text = userName;
                    form.Controls.Find("txtPassword", true)[0].Text = password;
                    ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
                    message = form.Controls.Find("lblMessage", true)[0].Text;
                    form.Close();
                }
            });
            return message;
        }
    }
}
