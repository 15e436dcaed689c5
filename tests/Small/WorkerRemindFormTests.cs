using System;
using System.Windows.Forms;
using HouseClient.WorkerRemind.UI;
using Xunit;

namespace HouseClient.Tests.Small
{
    public class WorkerRemindFormTests
    {
        [Theory]
        [InlineData("", 1, "'内容' 不能为空")]
        [InlineData("给房东回电话", -1, "提醒时间应大于当前系统时间")]
        public void SaveRefusesEmptyTextAndPastDate(string text, int daysAhead, string message)
        {
            using (UpdateRemindItemFrom form = new UpdateRemindItemFrom(null))
            {
                MessageBoxCatcher.Field<TextBox>(form, "txtbox_Text").Text = text;
                MessageBoxCatcher.Field<DateTimePicker>(form, "timePicker_SelectRemind").Value = DateTime.Today.AddDays(daysAhead);

                string shown = MessageBoxCatcher.Run(() => MessageBoxCatcher.Call(form, "but_Save_Click", null, EventArgs.Empty));

                Assert.Contains(message, shown);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
