using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter.UI;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// The personal-listing pool window (ObletixSVHouseListForm3), opened from the main window,
    /// searching the task-server stand-in's pool: the city's rent listings on opening, then a keyword
    /// search; the 采集设置 command opens its site settings.
    /// </summary>
    [Collection("Pool")]
    public class ScreenPoolTests
    {
        public ScreenPoolTests(PoolFixture pool)
        {
        }

        [Fact]
        public void PoolWindowOpensFromTheMainWindowListsTheCitysListingsAndSearchesByKeyword()
        {
            CollectJoinTests.WithMainForm("上海", host =>
            {
                CollectJoinTests.Call(host, "MenuClicked", new HouseMenuItem { Key = "ShowPersonHouseSrc" });
                DataGridView grid = (DataGridView)host.Controls.Find("dataGridView", true)[0];
                List<string> titles = WaitForTitles(grid, t => t.Contains("张江 一室 近地铁"));
                Assert.Contains("陆家嘴 两室 房东直租", titles);

                host.Controls.Find("textBox_c_keyword", true)[0].Text = "陆家嘴";
                ((Button)host.Controls.Find("button_c_search", true)[0]).PerformClick();
                titles = WaitForTitles(grid, t => !t.Contains("张江 一室 近地铁"));
                Assert.Equal(new[] { "陆家嘴 两室 房东直租" }, titles);

                // 采集设置 opens the pool window's site settings
                bool shown = false;
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                {
                    timer.Interval = 100;
                    timer.Tick += delegate
                    {
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open is WebsiteConfigForm && open.Visible)
                            {
                                shown = true;
                                open.Close();
                                return;
                            }
                        }
                    };
                    timer.Start();
                    CollectJoinTests.Call(host, "MenuClicked", new HouseMenuItem { Key = "ObleTixSetting" });
                }
                Assert.True(shown);
            });
        }

        /// <summary>
        /// Pumps the window's messages until the grid's titles satisfy done (at most 20 s).
        /// </summary>
        private static List<string> WaitForTitles(DataGridView grid, Predicate<List<string>> done)
        {
            List<string> titles = new List<string>();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                titles = new List<string>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    titles.Add(Convert.ToString(row.Cells["col_title"].Value));
                }
                if (titles.Count > 0 && done(titles))
                {
                    break;
                }
                Thread.Sleep(50);
            }
            return titles;
        }
    }
}
