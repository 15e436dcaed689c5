using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Xunit;

namespace HouseClient.Tests.Post
{
    /// <summary>
    /// Posting through the program's own classes (PostHouseDataManager → CreateManager → the site's
    /// poster → HousePostData) to the site stand-in: log in with the captcha typed into the prompt,
    /// post, find the result in HousePostTable as the history window reads it, delete on the site.
    /// </summary>
    public class SitePostingTests : IClassFixture<PostSitesFixture>, IDisposable
    {
        private readonly PostSitesFixture _sites;
        private readonly LoginUser _oldUser;
        private readonly List<string> _prompts = new List<string>();

        public SitePostingTests(PostSitesFixture sites)
        {
            _sites = sites;
            _oldUser = HouseGlobal.CurrentUser;
            HouseGlobal.CurrentUser = new LoginUser { UserId = 7, UserName = "posttest", DisplayName = "张经理", MobileNO = PostSitesFixture.Account, City = "德州", PostVipDate = DateTime.Now.AddYears(1) };
        }

        public void Dispose()
        {
            HouseGlobal.CurrentUser = _oldUser;
        }

        /// <summary>
        /// The captcha prompt as the user works it: a mistyped code first when asked, then the code
        /// on a fresh picture. Answers arrive on another thread, as from the window.
        /// </summary>
        private void Prompt(InputImageCodeArgs args, bool mistypeFirst)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                string code = _sites.ReadCaptcha();
                lock (_prompts)
                {
                    _prompts.Add(args.Hint);
                }
                if (mistypeFirst)
                {
                    args.Sender.InputImageCodeCallback("0000", delegate(bool close, string msg)
                    {
                        lock (_prompts)
                        {
                            _prompts.Add(close + ":" + msg);
                        }
                        if (!close)
                        {
                            args.Sender.ReGetImageCode(delegate(Image image)
                            {
                                args.Sender.InputImageCodeCallback(_sites.ReadCaptcha(), delegate(bool close2, string msg2) { });
                            });
                        }
                    });
                }
                else
                {
                    args.Sender.InputImageCodeCallback(code, delegate(bool close, string msg) { });
                }
            });
        }

        private static SiteUserInfo User(string site, int siteId, string userName)
        {
            PostWebSite webSite = new PostWebSite { SiteId = siteId, SiteKeyName = site, SiteName = site };
            SiteUserInfo user = new SiteUserInfo { SiteName = site, UserName = userName, Password = PostSitesFixture.Password, WebSite = webSite };
            webSite.Users.Add(user);
            return user;
        }

        private static HouseData House(int dbId, string title, string image)
        {
            HouseData house = new HouseData();
            house.DbId = dbId;
            house.DataType = HouseDataType.Sell;
            house.Title = title;
            house.Content = "<p>" + title + "，业主诚心出售。</p>";
            house.AreaName = "阳光花园";
            house.CommName = "陵城区";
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
            house.UintInfo = new HouseUint();
            if (image != null)
            {
                house.Images.Add(new HouseImage { LocalImage = image, ImageType = HouseImageEnum.Show });
            }
            return house;
        }

        private static string Picture()
        {
            string path = Path.Combine(Path.GetTempPath(), "posttest-" + Guid.NewGuid().ToString("N") + ".jpg");
            using (Bitmap bitmap = new Bitmap(40, 30))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>
        /// Runs the queued jobs and waits for count results.
        /// </summary>
        private static List<HousePostStatus> Run(PostHouseDataManager manager, int count)
        {
            List<HousePostStatus> results = new List<HousePostStatus>();
            using (CountdownEvent done = new CountdownEvent(count))
            {
                manager.ItemCompleted = delegate(SiteUserInfo user, HouseData house, HousePostStatus status)
                {
                    lock (results)
                    {
                        results.Add(status);
                    }
                    done.Signal();
                };
                manager.DoPost();
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "posting did not finish");
            }
            return results;
        }

        private static string Page(string url)
        {
            return new HousePostData(null, new HttpClient()).DownloadString(url);
        }

        [Fact]
        public void ZbfdcLogsInWithTheTypedCaptchaPostsTwoHousesAndDeletesOne()
        {
            PostHouseDataManager manager = new PostHouseDataManager();
            manager.UserInputImageCode = args => Prompt(args, true);
            SiteUserInfo user = User("zbfdc", 9101, PostSitesFixture.Account);
            int id = new Random().Next(100000, 900000);
            HouseData first = House(id, "阳光花园三室两厅" + id, Picture());
            HouseData second = House(id + 1, "阳光花园南北通透" + id, null);

            manager.AddPostInfo(new List<SiteUserInfo> { user }, new List<HouseData> { first, second }, null);
            List<HousePostStatus> posted = Run(manager, 2);

            Assert.Equal(new List<string> { "请输入登录验证码", "False:验证码错误" }, _prompts);
            Assert.All(posted, s => Assert.True(s.IsSuccess, s.Message));
            Assert.Equal("http://www.zbfdc.com.cn/web/house/details/" + posted[0].RefId, posted[0].Url);
            Assert.NotEqual(posted[0].RefId, posted[1].RefId);
            DataTable history = DbHelper.ExecuteQueryDataSet("SELECT [SiteId],[PostTime],[Title],[Url],[AccountName],SuccType FROM [HousePostTable] WHERE [HouseId]=" + id).Tables[0];
            Assert.Equal(1, history.Rows.Count);
            Assert.Equal(9101, Convert.ToInt32(history.Rows[0][0]));
            Assert.Equal(posted[0].Url, history.Rows[0][3].ToString());
            Assert.Equal(PostSitesFixture.Account, history.Rows[0][4].ToString());
            Assert.Equal("1", history.Rows[0]["SuccType"].ToString());
            Assert.Contains(first.Title, Page(posted[0].Url));

            manager.AddDeleteInfo(new List<SiteUserInfo> { user }, new List<HouseData> { first });
            Assert.True(Run(manager, 1)[0].IsSuccess);
            Assert.DoesNotContain(first.Title, Page(posted[0].Url));
            Assert.Contains(second.Title, Page(posted[1].Url));
        }

        [Theory]
        [InlineData("wrong", "账号或密码错误")]
        [InlineData(PostSitesFixture.Password, "试用期内电话必须一致")]
        public void ZbfdcRefusesAWrongPasswordAndAFreeUserWithAnotherPhone(string password, string message)
        {
            HouseGlobal.CurrentUser.PostVipDate = DateTime.Now.AddDays(-1);
            HouseGlobal.CurrentUser.MobileNO = "13700000000";
            PostHouseDataManager manager = new PostHouseDataManager();
            manager.UserInputImageCode = args => Prompt(args, false);
            SiteUserInfo user = User("zbfdc", 9101, PostSitesFixture.Account);
            user.Password = password;

            string text;
            Assert.False(manager.Login(user, out text));
            Assert.Contains(message, text);
        }

        [Fact]
        public void DzFangPostsThroughItsHtmlFormAndFindsTheNewListingsId()
        {
            PostHouseDataManager manager = new PostHouseDataManager();
            manager.UserInputImageCode = args => Prompt(args, false);
            SiteUserInfo user = User("dzfang", 9102, PostSitesFixture.Account);
            int id = new Random().Next(100000, 900000);
            HouseData house = House(id, "德城区精装三室" + id, Picture());

            manager.AddPostInfo(new List<SiteUserInfo> { user }, new List<HouseData> { house }, null);
            HousePostStatus status = Run(manager, 1)[0];

            Assert.True(status.IsSuccess, status.Message);
            Assert.Equal("http://www.dzfang.com/OldHouse/TradeHouse_" + status.RefId + ".html", status.Url);
            string page = Page(status.Url);
            Assert.Contains(house.Title, page);
            Assert.Contains("/uploads/", page);
        }
    }
}
