using System.Diagnostics;
using System.Drawing;
using System.IO;
using HouseClient.DravoRa;
using HouseClient.Tests.Start;
using HouseClientActions;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// Cloud storage (HouseSaveMode.Net) against the company-server stand-in.
    /// </summary>
    public class CloudTests
    {
        [Fact]
        public void HouseSavedToTheCloudComesBackWithItsPhotoAndFollowUp()
        {
            int port = HouseServerFixture.FreePort();
            string settings = Path.GetTempFileName();
            File.WriteAllText(settings, "<HouseServer><Account UserName=\"agent02\" Password=\"123456\" UserId=\"1002\" SaveModel=\"2\" RegisterTime=\"2024-01-01 09:00:00\" /></HouseServer>");
            Process server = HouseServerFixture.StartStandIn("HouseServer", settings, port);
            try
            {
                HouseServerFixture.WithSetting("serverhost.txt", "http://127.0.0.1:" + port + "/", delegate
                {
                    using (DbTestUser user = new DbTestUser())
                    {
                        HouseGlobal.CurrentUser.UserId = 1002;
                        HouseGlobal.CurrentUser.SaveModel = HouseSaveMode.Net;
                        HouseData data = user.House(HouseDataType.Sell, "云端精装两房", user.Photo(Color.Red));
                        bool saved = false;
                        CouldHelper.SaveHouseData(data, (ok, resp) => saved = ok && ((HouseSaveResponse)resp).Id > 0);
                        Assert.True(saved);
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
            finally
            {
                server.Kill();
                server.WaitForExit();
                File.Delete(settings);
                File.Delete(Path.ChangeExtension(settings, ".cloud.xml"));
            }
        }
    }
}
