using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HouseClient.DravoRa;
using HouseClient.Tests.Start;
using HouseClient.WebInfoExtracter;
using HouseClientActions;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// Cloud storage (HouseSaveMode.Net) and the 共享房源 page against the company-server stand-in.
    /// </summary>
    public class CloudTests
    {
        /// <summary>
        /// Runs test with the program pointed at a stand-in of its own that knows users 1001 and 1002.
        /// </summary>
        private static void WithServer(Action test)
        {
            int port = HouseServerFixture.FreePort();
            string settings = Path.GetTempFileName();
            File.WriteAllText(settings, "<HouseServer><Account UserName=\"agent01\" UserId=\"1001\" SaveModel=\"1\" /><Account UserName=\"agent02\" UserId=\"1002\" SaveModel=\"2\" /></HouseServer>");
            Process server = HouseServerFixture.StartStandIn("HouseServer", settings, port);
            try
            {
                HouseServerFixture.WithSetting("serverhost.txt", "http://127.0.0.1:" + port + "/", test);
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
                File.Delete(settings);
                File.Delete(Path.ChangeExtension(settings, ".cloud.xml"));
            }
        }

        /// <summary>
        /// User 1002 saves a house with a photo to the cloud, as the edit screen does in cloud mode.
        /// </summary>
        private static HouseData SaveToCloud(DbTestUser user, string title)
        {
            HouseGlobal.CurrentUser.UserId = 1002;
            HouseGlobal.CurrentUser.SaveModel = HouseSaveMode.Net;
            HouseData data = user.House(HouseDataType.Sell, title, user.Photo(Color.Red));
            bool saved = false;
            CouldHelper.SaveHouseData(data, (ok, resp) => saved = ok && ((HouseSaveResponse)resp).Id > 0);
            Assert.True(saved);
            return data;
        }

        [Fact]
        public void HouseSavedToTheCloudComesBackWithItsPhotoAndFollowUp()
        {
            WithServer(delegate
            {
                using (DbTestUser user = new DbTestUser())
                {
                    HouseData data = SaveToCloud(user, "云端精装两房");
                    HouseFollowUpAddArgs args = new HouseFollowUpAddArgs();
                    args.HouseFollowUp = new HouseFollowUp();
                    args.HouseFollowUp.HouseId = data.DbId;
                    args.HouseFollowUp.Content = "带客看房";
                    Assert.Equal(200, HouseFollowUpM.SaveHouseFollowUp(args).Code);

                    HouseDbHelper.Remove(data.DbId);
                    HouseData back = null;
                    CouldHelper.GetHouseData(data.DbId, d => back = d);
                    Assert.Equal("云端精装两房", back.Title);
                    Assert.Single(back.Images);
                    Assert.Equal("云端精装两房", HouseDbHelper.GetHouseData(data.DbId).Title);
                    HouseFollowUpSearchArgs search = new HouseFollowUpSearchArgs();
                    search.HouseId = data.DbId;
                    Assert.Equal("带客看房", Assert.Single(HouseFollowUpM.GetHouseFollowUpList(search).List).Content);
                }
            });
        }

        [Fact]
        public void AnotherUsersHouseIsImportedFromTheSharePage()
        {
            WithServer(delegate
            {
                using (DbTestUser owner = new DbTestUser())
                {
                    SaveToCloud(owner, "共享精装两房");
                }
                using (DbTestUser user = new DbTestUser())
                using (MainForm form = new MainForm(new ClientLoginForm()))
                {
                    form.Show();
                    typeof(MainForm).GetMethod("ViewShareHouse", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                    DddWebbrowserBlankForm view = Application.OpenForms.OfType<DddWebbrowserBlankForm>().Single();
                    // The user opens the house's 选择 link, then the import link, as the page loads each.
                    foreach (string link in new string[] { "选择", "导入到我的房源" })
                    {
                        Pump();
                        Openlab.Utils.Html.HtmlElement a = Openlab.Utils.Html.HtmlDocument.Create(view.Browser.Html).GetElementsByTagName("a").First(e => e.Text == link);
                        view.Browser.Nav(a.GetAttributeString("href").GetAbsoluteUrl(view.Browser.Url));
                    }
                    view.Close();
                    HouseData imported = Assert.Single(HouseDbHelper.GetHouseList(HouseDataType.Sell, string.Empty));
                    Assert.Equal("共享精装两房", imported.Title);
                    Assert.True(File.Exists(Assert.Single(imported.Images).LocalImage));
                    form.Close();
                }
            });
        }

        private static void Pump()
        {
            for (DateTime end = DateTime.Now.AddSeconds(0.5); DateTime.Now < end; )
            {
                Application.DoEvents();
            }
        }
    }
}
