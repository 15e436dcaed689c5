using System;
using System.IO;
using Xunit;

namespace HouseClient.Tests.Post
{
    /// <summary>
    /// The posting settings as they are kept between runs: the site accounts (SiteUser.xml, the
    /// password stored through PwdHelper) and the personal settings (PostSetting.xml).
    /// </summary>
    public class PostSettingTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "posttest-" + Guid.NewGuid().ToString("N"));

        public PostSettingTests()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, PostWebSiteManager.SiteFileName),
                "<PostWebSite><site id=\"28\" key=\"zbfdc\" name=\"淄博\" /><site id=\"27\" key=\"dzfang\" name=\"德州\" end=\"2030-01-02\" /></PostWebSite>");
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private PostWebSiteManager Sites()
        {
            return new PostWebSiteManager(Path.Combine(_folder, PostWebSiteManager.SiteFileName), Path.Combine(_folder, PostWebSiteManager.UserFileName));
        }

        [Fact]
        public void AnAddedSiteAccountIsThereAfterARestartWithItsPassword()
        {
            PostWebSiteManager sites = Sites();
            sites.AddUser(sites.GetPostWebSite("zbfdc"), "13800000000", "pass!23", 0);
            sites.AddUser(sites.GetPostWebSite("dzfang"), "agent", "x", 2);
            sites.AddUser(sites.GetPostWebSite("zbfdc"), "13800000000", "newpass", 0);

            PostWebSiteManager again = Sites();
            PostWebSite zbfdc = again.GetPostWebSite(28);
            SiteUserInfo user = Assert.Single(zbfdc.Users);
            Assert.Equal("newpass", user.Password);
            Assert.Same(zbfdc, user.WebSite);
            Assert.Equal("zbfdc", user.SiteName);
            Assert.DoesNotContain("newpass", File.ReadAllText(Path.Combine(_folder, PostWebSiteManager.UserFileName)));
            Assert.True(again.GetPostWebSite("dzfang").Users[0].IsSmsModel);
            Assert.Equal(DateTime.MinValue, again.GetPostWebSite("dzfang").ServiceEndTime);

            again.RemoveUser(user);
            Assert.Empty(Sites().GetPostWebSite(28).Users);
        }

        [Fact]
        public void PersonalSettingsAreSavedAsTheyAreChanged()
        {
            string path = Path.Combine(_folder, PostEnableSiteManage.FileName);
            PostEnableSiteManage setting = PostEnableSiteManage.Load(path);
            int houseNo = setting.HouseNo;
            setting.UpdateHouseNo();
            setting.UpdateTopContent(true, "<p>开头</p>");
            setting.UpdateBottomContent(false, "<p>结尾</p>");
            setting.EditModel = true;

            PostEnableSiteManage again = PostEnableSiteManage.Load(path);
            Assert.Equal(houseNo + 1, again.HouseNo);
            Assert.Equal("<p>开头</p>", again.TopContent);
            Assert.Equal(string.Empty, again.BottomContent);
            Assert.Equal("<p>结尾</p>", again.BottomContentValue);
            Assert.True(again.EditModel);
            Assert.Equal(12, again.RefreshMinutes.Count);
        }
    }
}
