using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HouseClient.Tests.Post
{
    /// <summary>
    /// The posting jobs of the main window through the program's own classes (AutoLoginForm,
    /// ImageCodeForm, PostHouseDataManager → CreateManager → the site's poster → HousePostData) against
    /// the site stand-in: the captcha is typed into the program's own prompt, results land in
    /// HousePostTable as the history window reads them.
    /// </summary>
    public class SitePostingTests : IClassFixture<PostSitesFixture>, IDisposable
    {
        private const int ZbfdcId = 28;
        private const int Yes515Id = 8;
        private readonly PostSitesFixture _sites;
        private readonly LoginUser _oldUser;

        public SitePostingTests(PostSitesFixture sites)
        {
            _sites = sites;
            _oldUser = HouseGlobal.CurrentUser;
            HouseGlobal.CurrentUser = new LoginUser { UserId = 7, UserName = "posttest", DisplayName = "张经理", MobileNO = PostSitesFixture.Account, City = "广州", PostVipDate = DateTime.Now.AddYears(1) };
        }

        public void Dispose()
        {
            HouseGlobal.CurrentUser = _oldUser;
        }

        /// <summary>Runs the window's messages until done() holds.</summary>
        private static void Pump(Func<bool> done, string what)
        {
            DateTime until = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), what);
        }

        /// <summary>Types the code into the captcha panel and presses its button, as the user does.</summary>
        private static void Type(ImageCodePanel panel, string code)
        {
            panel.Controls.OfType<TextBox>().First().Text = code;
            panel.Submit();
        }

        private static SiteUserInfo User(int siteId, string site, string userName)
        {
            PostWebSite webSite = new PostWebSite { SiteId = siteId, SiteKeyName = site, SiteName = site };
            SiteUserInfo user = new SiteUserInfo { SiteName = site, UserName = userName, Password = PostSitesFixture.Password, WebSite = webSite };
            webSite.Users.Add(user);
            return user;
        }

        private static HouseData House(int dbId, string title, bool picture)
        {
            HouseData house = new HouseData();
            house.DbId = dbId;
            house.DataType = HouseDataType.Sell;
            house.Title = title;
            house.Content = "<p>" + title + "，业主诚心出售。</p>";
            house.AreaName = "阳光花园";
            house.Wymc = "陵城区";
            house.CommName = "新区";
            house.Address = "阳光路1号";
            house.Price = 85;
            house.BuildArea = 96;
            house.HouseAge = 2012;
            house.HouseOri = "南北";
            house.FitmentType = "精装修";
            house.HouseType.RoomCount = 3;
            house.HouseType.OfficeCount = 2;
            house.HouseType.ToiletCount = 1;
            house.HouseFloor.ProFloor = 5;
            house.HouseFloor.FloorNum = 11;
            if (picture)
            {
                string path = Path.Combine(Path.GetTempPath(), "posttest-" + Guid.NewGuid().ToString("N") + ".jpg");
                using (Bitmap bitmap = new Bitmap(40, 30))
                {
                    bitmap.Save(path, ImageFormat.Jpeg);
                }
                house.Images.Add(new HouseImage { LocalImage = path, ImageType = HouseImageEnum.Show });
            }
            return house;
        }

        /// <summary>Runs the queued jobs and waits for count results, answering captcha prompts with the code on the picture.</summary>
        private List<HousePostStatus> Run(PostHouseDataManager manager, int count)
        {
            List<HousePostStatus> results = new List<HousePostStatus>();
            manager.ItemCompleted = delegate(SiteUserInfo user, HouseData house, HousePostStatus status)
            {
                lock (results)
                {
                    results.Add(status);
                }
            };
            manager.DoPost();
            Pump(delegate
            {
                foreach (ImageCodeForm prompt in Application.OpenForms.OfType<ImageCodeForm>().ToList())
                {
                    ImageCodePanel panel = prompt.Controls.OfType<ImageCodePanel>().First();
                    if (panel.Controls.OfType<TextBox>().First().Text.Length == 0)
                    {
                        Type(panel, _sites.ReadCaptcha());
                    }
                }
                lock (results)
                {
                    return results.Count >= count;
                }
            }, "the jobs did not finish");
            return results;
        }

        private static string Page(string url)
        {
            return new HousePostData(null, new HttpClient()).DownloadString(url);
        }

        [Fact]
        public void LoginWebSiteLogsInTheAccountWithTheCaptchaTypedInItsRow()
        {
            PostWebSite zbfdc = PostWebSiteManager.Instance.GetPostWebSite("zbfdc");
            SiteUserInfo user = PostWebSiteManager.Instance.AddUser(zbfdc, PostSitesFixture.Account, PostSitesFixture.Password, 0);
            try
            {
                using (AutoLoginForm form = new AutoLoginForm())
                {
                    form.Show();
                    form.Initial();
                    ListViewItem row = form.Controls.Find("pnlMain", false)[0].Controls.OfType<ListView>().First().Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == user.UserName);
                    Func<ImageCodePanel> prompt = () => form.Controls.Find("pnlMain", false)[0].Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ImageCodePanel>().FirstOrDefault();
                    Pump(() => prompt() != null, "no captcha row");
                    Assert.Equal("请在下方输入验证码", row.SubItems[2].Text);
                    _sites.ReadCaptcha();

                    Type(prompt(), "0000");
                    Pump(() => prompt().Controls.OfType<Label>().Any(l => l.Text == "验证码错误"), "a wrong code was not refused");
                    Type(prompt(), _sites.ReadCaptcha());
                    Pump(() => row.SubItems[2].Text != "请在下方输入验证码", "the login did not end");

                    Assert.Equal("登录成功", row.SubItems[2].Text);
                    Assert.Null(prompt());
                    Assert.True(PostHouseDataManager.Instance.GetPoster(user).CheckLogin());
                }
            }
            finally
            {
                PostWebSiteManager.Instance.RemoveUser(user);
            }
        }

        [Fact]
        public void PostHouseSendsTwoHousesAndTheHistoryShowsBothWithTheSitesIds()
        {
            PostHouseDataManager manager = new PostHouseDataManager();
            Form main = new Form();
            main.Show();
            manager.UserInputImageCode = args => ImageCodeForm.Ask(main, args);
            SiteUserInfo user = User(ZbfdcId, "zbfdc", PostSitesFixture.Account);
            int id = new Random().Next(100000, 900000);
            HouseData first = House(id, "阳光花园三室两厅" + id, true);
            HouseData second = House(id + 1, "阳光花园南北通透" + id, false);

            manager.AddPostInfo(new List<SiteUserInfo> { user }, new List<HouseData> { first, second }, null);
            List<HousePostStatus> posted = Run(manager, 2);
            main.Dispose();

            Assert.All(posted, s => Assert.True(s.IsSuccess, s.Message));
            foreach (HouseData house in new HouseData[] { first, second })
            {
                DataTable history = DbHelper.ExecuteQueryDataSet("SELECT [SiteId],[PostTime],[Title],[Url],[AccountName],SuccType,[DataId] FROM [HousePostTable] WHERE [HouseId]=" + house.DbId).Tables[0];
                DataRow row = Assert.Single(history.Rows.Cast<DataRow>());
                string refId = row["DataId"].ToString();
                Assert.Equal(ZbfdcId, Convert.ToInt32(row["SiteId"]));
                Assert.Equal("http://www.zbfdc.com.cn/web/house/details/" + refId, row["Url"].ToString());
                Assert.Equal(PostSitesFixture.Account, row["AccountName"].ToString());
                Assert.Equal("1", row["SuccType"].ToString());
                Assert.Contains(house.Title, Page(row["Url"].ToString()));
            }
        }

        [Fact]
        public void RefreshAndDeleteWorkOnTheSiteThroughTheSitesOwnIds()
        {
            PostHouseDataManager manager = new PostHouseDataManager();
            SiteUserInfo user = User(Yes515Id, "yes515", PostSitesFixture.Account);
            int id = new Random().Next(100000, 900000);
            HouseData house = House(id, "城南三室" + id + "南北通透精装修拎包入住近地铁站", true);
            manager.AddPostInfo(new List<SiteUserInfo> { user }, new List<HouseData> { house }, null);
            HousePostStatus posted = Run(manager, 1)[0];
            Assert.True(posted.IsSuccess, posted.Message);
            Assert.Equal("http://www.yes515.com/esf/sale_" + posted.RefId + ".html", posted.Url);
            Assert.Contains("刷新0次", Page(posted.Url));

            manager.AddRefreshInfo(new List<SiteUserInfo> { user }, new List<HouseData> { house }, DateTime.MinValue);
            HousePostStatus refreshed = Run(manager, 1)[0];
            Assert.True(refreshed.IsSuccess, refreshed.Message);
            Assert.Contains("刷新1次", Page(posted.Url));

            manager.AddDeleteInfo(new List<SiteUserInfo> { user }, new List<HouseData> { house });
            HousePostStatus deleted = Run(manager, 1)[0];
            Assert.True(deleted.IsSuccess, deleted.Message);
            Assert.DoesNotContain(id.ToString(), Page(posted.Url));
        }

        [Theory]
        [InlineData("zbfdc", PostSitesFixture.Account, "wrong", "账号或密码错误")]
        [InlineData("zbfdc", PostSitesFixture.Account, PostSitesFixture.Password, "试用期内电话必须一致")]
        [InlineData("yes515", PostSitesFixture.Member, PostSitesFixture.Password, "登录成功，但您不是经纪人")]
        public void TheSitesRefuseWithThePostersOwnMessages(string site, string account, string password, string message)
        {
            HouseGlobal.CurrentUser.PostVipDate = DateTime.Now.AddDays(-1);
            HouseGlobal.CurrentUser.MobileNO = "13700000000";
            PostHouseDataManager manager = new PostHouseDataManager();
            manager.UserInputImageCode = args => ThreadPool.QueueUserWorkItem(delegate
            {
                args.Sender.InputImageCodeCallback(_sites.ReadCaptcha(), delegate(bool close, string msg) { });
            });
            SiteUserInfo user = User(site == "zbfdc" ? ZbfdcId : Yes515Id, site, account);
            user.Password = password;

            string text;
            Assert.False(manager.Login(user, out text));
            Assert.Contains(message, text);
        }
    }
}
