using System;
using System.Data.SQLite;
using System.Windows.Forms;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The posting history of a house (发布历史), read from the house database's HousePostTable.
    /// </summary>
    public class DbHistoryTests
    {
        [Fact]
        public void TheHistoryListsEachPostWithItsSiteAndOnlySuccessfulOnesLink()
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseData house = user.House(HouseDataType.Sell, "阳光花园精装两房");
                int id = HouseDbHelper.SaveHouseData(house);
                PostWebSite site = PostWebSiteManager.Instance.WebSiteList[0];
                foreach (int succ in new int[] { 1, 0 })
                {
                    DbHelper.ExecuteNonQuery("insert into [HousePostTable] ([HouseId], [UserId], [SiteId], [AccountName], [Title], [Url], [PostTime], [SuccType]) values (@h, 1001, @s, 'agent01', @t, @u, @p, @succ)",
                        new SQLiteParameter("@h", id), new SQLiteParameter("@s", site.SiteId), new SQLiteParameter("@t", house.Title),
                        new SQLiteParameter("@u", succ == 1 ? "http://127.0.0.1/house/1.html" : "标题重复"), new SQLiteParameter("@p", DateTime.Now), new SQLiteParameter("@succ", succ));
                }
                using (ShowHistory history = new ShowHistory())
                {
                    history.CurrentData = HouseDbHelper.GetHouseData(id);
                    history.HouseId = id;
                    DataGridView grid = (DataGridView)history.Controls.Find("dgvHistory", true)[0];
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal(site.SiteName, grid.Rows[0].Cells[1].Value);
                    Assert.Equal("agent01", grid.Rows[0].Cells[2].Value);
                    Assert.Equal("查看", grid.Rows[0].Cells[4].Value);
                    Assert.Equal("http://127.0.0.1/house/1.html", grid.Rows[0].Tag);
                    Assert.Equal("标题重复", grid.Rows[1].Cells[4].Value);
                    Assert.Null(grid.Rows[1].Tag);
                }
            }
        }
    }
}
