using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HouseClient.WorkerRemind;
using HouseClient.WorkerRemind.UI;
using HouseClient.Tests.Main;
using WorkerRemind;
using Xunit;

namespace HouseClient.Tests.Small
{
    /// <summary>
    /// A test user's reminder database, written from the template on first use. The database's
    /// path is fixed when DataAccess is first used, so the tests share one user.
    /// </summary>
    public class WorkerRemindDbFixture : IDisposable
    {
        private DbTestUser _user = new DbTestUser();

        public WorkerRemindDbFixture()
        {
            DataAccess.InitDB();
        }

        public void Dispose()
        {
            _user.Dispose();
        }
    }

    public class WorkerRemindDbTests : IClassFixture<WorkerRemindDbFixture>
    {
        // The database may be one that earlier runs used: this run's reminders carry their own tag.
        private static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        private static WorkerRemindItem Find(string text)
        {
            return DataAccess.GetWorkerRemindItemAll(Tag).Single(i => i.Text.StartsWith(text));
        }

        private static void SaveForm(WorkerRemindItem item, string text, bool daily)
        {
            using (UpdateRemindItemFrom form = new UpdateRemindItemFrom(item))
            {
                MessageBoxCatcher.Field<TextBox>(form, "txtbox_Text").Text = text;
                MessageBoxCatcher.Field<RadioButton>(form, daily ? "radioBut_Reremind" : "radioBut_SelectRemind").Checked = true;
                MessageBoxCatcher.Field<DateTimePicker>(form, "timePicker_SelectRemind").Value = DateTime.Today.AddDays(1);
                Assert.Equal(string.Empty, MessageBoxCatcher.Run(() => MessageBoxCatcher.Call(form, "but_Save_Click", null, EventArgs.Empty)));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        private static void ClickGrid(WorkerRemindConfigFrom form, string text, string column)
        {
            DataGridView dgv = MessageBoxCatcher.Field<DataGridView>(form, "dgv_All");
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => ((WorkerRemindItem)r.Tag).Text == text);
            MessageBoxCatcher.Run(() => MessageBoxCatcher.Call(typeof(DGVAllViewProxy), "Dgv_Website_CellClick", dgv, new DataGridViewCellEventArgs(dgv.Columns[column].Index, row.Index)));
        }

        [Fact]
        public void RemindersAreAddedEditedToggledAndDeleted()
        {
            SaveForm(null, "签合同 dated " + Tag, false);
            SaveForm(null, "看房 daily " + Tag, true);
            Assert.Equal(WorkerRemindType.SelectTime, Find("签合同").RemindType);
            Assert.Equal(DateTime.Today.AddDays(1), Find("签合同").RemindTimeOfShotDate);
            Assert.Equal(WorkerRemindType.RepeatEveryDay, Find("看房").RemindType);

            SaveForm(Find("签合同"), "签合同 moved " + Tag, false);
            Assert.Equal("签合同 moved " + Tag, Find("签合同").Text);

            using (WorkerRemindConfigFrom form = new WorkerRemindConfigFrom())
            {
                ClickGrid(form, "看房 daily " + Tag, "dgv_All_C_Stop");
                Assert.False(Find("看房").IsActive);
                ClickGrid(form, "看房 daily " + Tag, "dgv_All_C_Stop");
                Assert.True(Find("看房").IsActive);
                ClickGrid(form, "看房 daily " + Tag, "dgv_All_C_Delete");
                Assert.DoesNotContain(DataAccess.GetWorkerRemindItemAll(Tag), i => i.Text.StartsWith("看房"));
            }
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            DataAccess.SaveConfig(false, true, 30);
            WorkerRemindConfig.Init();
            Assert.False(WorkerRemindConfig.IsOpenRemind);
            Assert.True(WorkerRemindConfig.IsOpenVoiceRemind);
            Assert.Equal(30, WorkerRemindConfig.ReremindMinute);
        }

        [Fact]
        public void DueReminderPopsUpInTheMainWindowUntilNoMoreRemindIsClicked()
        {
            // Due this minute, saved as the reminder form saves it, while the manager may already
            // run (an earlier main window started it).
            if (DateTime.Now.Second > 50)
            {
                Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            }
            WorkerRemindItem item = new WorkerRemindItem();
            DateTime due = DateTime.Now;
            item.Text = "交房租 due " + Tag;
            item.RemindTimeOfShotDate = due;
            item.RemindTimeOfHour = due.Hour;
            item.RemindTimeOfMinute = due.Minute;
            DataAccess.AddWorkerRemindItem(item);
            DataAccess.SaveConfig(true, false, 0);
            WorkerRemindManager.Add(item);

            using (MainForm main = new MainForm(new ClientLoginForm()))
            {
                main.Show();
                NotifyWindow popup = MessageBoxCatcher.WaitForm<NotifyWindow>(w => w.Tag is WorkerRemindItem && ((WorkerRemindItem)w.Tag).WorkerId == item.WorkerId);
                Assert.NotNull(popup);
                Button button = popup.Controls.OfType<Button>().Single();
                Assert.Equal("不再提醒", button.Text);
                button.PerformClick();
                Assert.True(popup.IsDisposed);
                Assert.DoesNotContain(DataAccess.GetWorkerRemindItemListByIsActive(), i => i.WorkerId == item.WorkerId);
                main.Close();
            }
        }

        [Fact]
        public void AReminderWhoseMinutePassedUnseenStillPopsUp()
        {
            DataAccess.SaveConfig(true, false, 0);
            using (MainForm main = new MainForm(new ClientLoginForm()))
            {
                main.Show();
                // The manager runs and has fired what was overdue when it started; this reminder's
                // minute then goes by without a pass seeing it, as when the machine sleeps.
                DateTime until = DateTime.Now.AddSeconds(2);
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                WorkerRemindItem item = new WorkerRemindItem();
                DateTime due = DateTime.Now.AddMinutes(-2);
                item.Text = "交房租 missed " + Tag;
                item.RemindTimeOfShotDate = due;
                item.RemindTimeOfHour = due.Hour;
                item.RemindTimeOfMinute = due.Minute;
                DataAccess.AddWorkerRemindItem(item);
                WorkerRemindManager.Add(item);

                NotifyWindow popup = MessageBoxCatcher.WaitForm<NotifyWindow>(w => w.Tag is WorkerRemindItem && ((WorkerRemindItem)w.Tag).WorkerId == item.WorkerId);
                Assert.NotNull(popup);
                popup.Controls.OfType<Button>().Single().PerformClick();
                Assert.DoesNotContain(DataAccess.GetWorkerRemindItemListByIsActive(), i => i.WorkerId == item.WorkerId);
                main.Close();
            }
        }
    }
}
