using System;
using System.Threading;
using System.Windows.Forms;
using HouseClient.HouseManage.HasRentedHouse;
using HouseClient.HouseManage.HasRentedHouse.UI;
using HouseClient.Tests.Main;
using WorkerRemind;
using Xunit;

namespace HouseClient.Tests.Small
{
    public class HasRentedRemindTests
    {
        [Fact]
        public void ALeaseEndingThisWeekPopsUpInTheMainWindowAndTheClickOpensTheRentedList()
        {
            using (DbTestUser user = new DbTestUser())
            {
                RentedHouseListTests.Rented("a", user.House(HouseDataType.Rent, "花园一室"), 3);
                RentedHouseListTests.Rented("b", user.House(HouseDataType.Rent, "江景三室"), 30);
                using (MainForm main = new MainForm(new ClientLoginForm()))
                {
                    main.Show();
                    // The count the manager's worker (started by the main window) makes after its minute's wait.
                    ThreadPool.QueueUserWorkItem(delegate { HasRentedHouseRemindManager.Remind(); });
                    NotifyWindow popup = MessageBoxCatcher.WaitForm<NotifyWindow>(w => MessageBoxCatcher.Field<Label>(w, "_title").Text == "已出租房源提醒");
                    Assert.NotNull(popup);
                    Assert.Equal("\r\n缴费提醒：0 套\r\n合同到期提醒：1 套", MessageBoxCatcher.Field<Label>(popup, "_text").Text);

                    MessageBoxCatcher.Call(MessageBoxCatcher.Field<Label>(popup, "_text"), "OnClick", EventArgs.Empty);
                    HasRentedHouseListForm list = MessageBoxCatcher.WaitForm<HasRentedHouseListForm>(f => true);
                    Assert.NotNull(list);
                    list.Close();
                    popup.Close();
                    main.Close();
                }
            }
        }
    }
}
