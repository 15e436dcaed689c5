using System;
using HouseClientActions;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The house records in the local database: what search finds, follow-ups. (Saving, the recycle
    /// bin, export and import are tested through the main window's commands.)
    /// </summary>
    public class DbHouseTests
    {
        [Theory]
        [InlineData("精装", 1)]
        [InlineData("阳光花园", 2)]
        [InlineData("ES001", 1)]
        [InlineData("没有这个", 0)]
        public void SearchFindsByTitleCompoundOrCode(string key, int count)
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseData a = user.House(HouseDataType.Sell, "阳光花园精装两房");
                a.UserDefineCode = "ES001";
                HouseDbHelper.SaveHouseData(a);
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园毛坯三房"));
                Assert.Equal(count, HouseDbHelper.GetHouseList(HouseDataType.Sell, key).Count);
            }
        }

        [Fact]
        public void FollowUpsAreSavedLocallyAndListedNewestFirst()
        {
            using (DbTestUser user = new DbTestUser())
            {
                int id = HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园精装两房"));
                foreach (string content in new string[] { "业主同意降价", "带客看房" })
                {
                    HouseFollowUpAddArgs args = new HouseFollowUpAddArgs();
                    args.HouseFollowUp = new HouseFollowUp();
                    args.HouseFollowUp.HouseId = id;
                    args.HouseFollowUp.Type = "电话沟通";
                    args.HouseFollowUp.Content = content;
                    args.HouseFollowUp.Time = DateTime.Now.AddMinutes(content == "带客看房" ? 1 : 0);
                    Assert.Equal(200, HouseFollowUpM.SaveHouseFollowUp(args).Code);
                }
                HouseFollowUpSearchArgs search = new HouseFollowUpSearchArgs();
                search.HouseId = id;
                HouseFollowUpSearchResult result = HouseFollowUpM.GetHouseFollowUpList(search);
                Assert.Equal(2, result.List.Count);
                Assert.Equal("带客看房", result.List[0].Content);
            }
        }
    }
}
