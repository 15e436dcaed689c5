using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The main window as sign-in opens it: menus and tool bar from Menu.xml/Toolbar.xml, the
    /// commands, and the house lists of the signed-in user's local database.
    /// </summary>
    public class MainWindowTests
    {
        private static object Call(MainForm form, string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static T Get<T>(MainForm form, string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Opens the main window for a new unpaid local-storage user and closes it afterwards.
        /// </summary>
        private static void WithMainForm(Action<MainForm> test)
        {
            HouseGlobal.CurrentUser = new LoginUser { UserId = 7, UserName = "mainform" + Guid.NewGuid().ToString("N").Substring(0, 8), City = "上海", SaveModel = HouseSaveMode.Local, RegisterTime = DateTime.Today, PostVipDate = DateTime.Today.AddDays(-1) };
            string userPath = CityManager.UserPath;
            try
            {
                using (MainForm form = new MainForm(new ClientLoginForm()))
                {
                    form.Show();
                    test(form);
                    form.Close();
                }
            }
            finally
            {
                DbHelper.Close();
                HouseGlobal.CurrentUser = null;
                Directory.Delete(userPath, true);
            }
        }

        [Fact]
        public void SignedInWindowHasTheMenusAndToolBarOfItsXmlFiles()
        {
            WithMainForm(form =>
            {
                MenuStrip menu = Get<MenuStrip>(form, "msMain");
                Assert.Equal(6, menu.Items.Count);
                Assert.Equal("帮助(&A)", menu.Items[5].Text);
                ToolStrip toolStrip = Get<ToolStrip>(form, "toolStrip");
                Assert.Equal("新增房源", toolStrip.Items[0].Text);
                Assert.Equal("申请成为上海代理", toolStrip.Items[toolStrip.Items.Count - 1].Text);
            });
        }

        [Theory]
        [InlineData("HouseRentist", "mainRentPage")]
        [InlineData("HouseSellList", "mainSellPage")]
        public void ListCommandsSelectTheirTab(string key, string page)
        {
            WithMainForm(form =>
            {
                Get<TabControl>(form, "mainTab").SelectedIndex = key == "HouseRentist" ? 0 : 1;
                Call(form, "MenuClicked", new HouseMenuItem { Key = key, Text = key });
                Assert.Equal(page, Get<TabControl>(form, "mainTab").SelectedTab.Name);
            });
        }

        [Fact]
        public void SearchListsTheSavedHousesThatMatchTheKeyword()
        {
            WithMainForm(form =>
            {
                HouseDbHelper.SaveHouseData(new HouseData { Title = "浦东花园两房", DataType = HouseDataType.Sell });
                HouseDbHelper.SaveHouseData(new HouseData { Title = "徐汇公寓出租", DataType = HouseDataType.Rent });
                HouseDbHelper.SaveHouseData(new HouseData { Title = "浦东新村出租", DataType = HouseDataType.Rent });
                Get<TextBox>(form, "txtKeyword").Text = "浦东";
                Call(form, "btnSearch_Click", null, EventArgs.Empty);
                DataGridView sell = Get<DevDataGridView>(form, "dataGrid");
                DataGridView rent = Get<DevDataGridView>(form, "dataGridRent");
                Assert.Equal(1, sell.Rows.Count);
                Assert.Equal("浦东花园两房", ((HouseData)sell.Rows[0].Tag).Title);
                Assert.Equal(1, rent.Rows.Count);
                Assert.Equal("浦东新村出租", ((HouseData)rent.Rows[0].Tag).Title);
            });
        }

        [Theory]
        [InlineData("user/UpdatePwd.aspx", true)]
        [InlineData("http://www.anjuke.com/calculator/loan", false)]
        public void WebPagesWithoutHostAreOnTheServer(string url, bool onServer)
        {
            Assert.Equal(onServer ? StringResource.ServerHost + url : url, MainForm.GetWebSiteUrl(url));
        }
    }
}
