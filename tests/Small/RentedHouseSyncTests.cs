using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HouseClient.HouseManage.HasRentedHouse;
using HouseClient.HouseManage.HasRentedHouse.UI;
using HouseClient.HouseManage.Rented;
using HouseClient.Tests.Main;
using HouseClient.Tests.Start;
using Xunit;

namespace HouseClient.Tests.Small
{
    /// <summary>
    /// The rented records against the company-server stand-in: what is saved, edited and deleted
    /// here is what another computer of the same user pulls after signing in.
    /// </summary>
    public class RentedHouseSyncTests : IClassFixture<HouseServerFixture>
    {
        private readonly HouseServerFixture _server;

        public RentedHouseSyncTests(HouseServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Signs in as agent01 at the login window, keeping the test user's folder.
        /// </summary>
        private static void SignIn()
        {
            string folder = HouseGlobal.CurrentUser.UserName;
            using (ClientLoginForm form = new ClientLoginForm())
            {
                form.Show();
                form.Controls.Find("txtUserName", true)[0].Text = "agent01";
                form.Controls.Find("txtPassword", true)[0].Text = "123456";
                ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
                foreach (MainForm main in Application.OpenForms.OfType<MainForm>().ToList())
                {
                    main.Close();
                }
                form.Close();
            }
            Assert.Equal("agent01", HouseGlobal.CurrentUser.UserName);
            HouseGlobal.CurrentUser.UserName = folder;
        }

        private static void Save(HouseData house, string rentedGuid, int maturityDays, string remarks)
        {
            using (HasRentedHouseInfoForm form = new HasRentedHouseInfoForm(house, rentedGuid))
            {
                MessageBoxCatcher.Field<DateTimePicker>(form, "time_RentTime").Value = DateTime.Today.AddMonths(-6);
                MessageBoxCatcher.Field<DateTimePicker>(form, "time_MaturityTime").Value = DateTime.Today.AddDays(maturityDays);
                MessageBoxCatcher.Field<TextBox>(form, "tb_Remarks").Text = remarks;
                Assert.Equal(string.Empty, MessageBoxCatcher.Run(() => MessageBoxCatcher.Call(form, "but_Save_Click", null, EventArgs.Empty)));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        private static List<string> Local()
        {
            return DataAccess.GetRentHouseInfoList().Select(i => string.Join("|", i.RentedGuid, i.HouseId, i.MaturityTime.ToString("yyyy-MM-dd"), i.Remarks)).OrderBy(s => s).ToList();
        }

        [Fact]
        public void AnotherComputerPullsWhatWasSavedEditedAndDeletedHere()
        {
            HouseServerFixture.WithSetting("serverhost.txt", _server.Host, delegate
            {
                using (DbTestUser user = new DbTestUser())
                {
                    SignIn();
                    HouseData sunny = user.House(HouseDataType.Rent, "阳光小区两室");
                    HouseData garden = user.House(HouseDataType.Rent, "花园一室");
                    HouseDbHelper.SaveHouseData(sunny);
                    HouseDbHelper.SaveHouseData(garden);
                    Save(sunny, "", 30, "押一付三");
                    Save(garden, "", 3, string.Empty);
                    RentedHouseInfo first = DataAccess.GetRentHouseInfoList().Single(i => i.HouseId == sunny.DbId);
                    Assert.False(string.IsNullOrEmpty(first.RentedGuid));
                    Save(sunny, first.RentedGuid, 60, "续租一年");
                    HasRentedHouseRemindManager.Delete(DataAccess.GetRentHouseInfoList().Single(i => i.HouseId == garden.DbId));
                    List<string> here = Local();
                    Assert.Equal(new[] { string.Join("|", first.RentedGuid, sunny.DbId, DateTime.Today.AddDays(60).ToString("yyyy-MM-dd"), "续租一年") }, here);

                    // Another computer of the same user: nothing stored yet, then the pull after sign-in.
                    DataAccess.DeleteRentedHouseInfo(first.RentedGuid);
                    SignIn();
                    HasRentedHouseRemindManager.GetDataFromServer();
                    Assert.Equal(here, Local());
                    Assert.Equal(HouseGlobal.CurrentUser.RentedVersion, RentHouseConfig.ClientRentedVersion);
                }
            });
        }

        [Fact]
        public void TheRentedHouseManagerCommandOpensTheUsersPageOnTheServer()
        {
            HouseServerFixture.WithSetting("serverhost.txt", _server.Host, delegate
            {
                using (DbTestUser user = new DbTestUser())
                using (MainForm main = new MainForm(new ClientLoginForm()))
                {
                    main.Show();
                    MessageBoxCatcher.Call(main, "MenuClicked", new HouseMenuItem { Key = "RentedHouseManager", Text = "已出租房源管理" });
                    TabPage tab = MessageBoxCatcher.Field<TabControl>(main, "mainTab").SelectedTab;
                    Assert.Equal("已出租房源", tab.Text);
                    Assert.Contains("已出租房源管理(服务器版)", ((IDddWebBrowser)tab.Tag).Html);
                    main.Close();
                }
            });
        }
    }
}
