using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.UI;
using HouseClient.WebInfoExtracter.UI.Collection;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Collect
{
    /// <summary>
    /// The main window's collecting joins, served by stand-in sites on 127.0.0.1: a list page opened
    /// in the collecting tab (SelectHouseList), its listings captured into house records with their
    /// photos (the listing window's capture button and the GetCurrentData command), the import
    /// screen (ImportSoufunHouse) running 58's agent importer into house records, and the listing
    /// window giving up a captcha page.
    /// </summary>
    public class CollectJoinTests
    {
        private const string ListPage =
            "<html><body><ul id=\"housesearchlist\">" +
            "<li><a class=\"cBlue f14px fB\" href=\"/chuzu/1001.html\" target=\"_blank\">鹿城 两室</a></li>" +
            "<li><a class=\"cBlue f14px fB\" href=\"/chuzu/1002.html\">瓯海 三室</a></li>" +
            "</ul></body></html>";

        private const string DetailPage =
            "<html><body><h1 class=\"newhouse_title\">{0}</h1>" +
            "<div class=\"div_right div_500\"><div class=\"number price_rent hot_price\"><span>1800元/月</span>&nbsp;2室1厅1卫&nbsp;85平米<div>x</div></div>" +
            "<span>小区：锦江花园</span></div><div class=\"agent_phone_box\"></div>" +
            "<div class=\"focusbox-2\"><a href=\"/photo/{1}/p1.jpg\">1</a></div>" +
            "<div class=\"div_left agent_name\"><b>王先生</b></div><div class=\"agent_phone\"><b>1381234{1}</b></div>" +
            "</body></html>";

        private static readonly byte[] Photo = MakePhoto();

        private static byte[] MakePhoto()
        {
            using (Bitmap bmp = new Bitmap(400, 300))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.SteelBlue);
                }
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>Answers .jpg paths with a photo, others with the page the test gives for the path.</summary>
        private static Action<HttpListenerContext> Site(Func<string, string> page)
        {
            return context =>
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.EndsWith(".jpg"))
                {
                    context.Response.ContentType = "image/jpeg";
                    context.Response.OutputStream.Write(Photo, 0, Photo.Length);
                }
                else
                {
                    SiteStandIn.Write(context, page(path), Encoding.UTF8);
                }
            };
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Pumps the UI thread's messages until done holds (at most 60 s).</summary>
        internal static bool PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Opens the main window for a new local-storage user (a company user if asked) in the city and closes it afterwards.
        /// </summary>
        internal static void WithMainForm(string city, Action<MainForm> test, bool isCompanyUser = false)
        {
            HouseGlobal.CurrentUser = new LoginUser { UserId = 9, UserName = "collect" + Guid.NewGuid().ToString("N").Substring(0, 8), City = city, SaveModel = HouseSaveMode.Local, RegisterTime = DateTime.Today, PostVipDate = DateTime.Today.AddDays(-1), IsCompanyUser = isCompanyUser };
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

        /// <summary>Checks the saved rent houses: their titles, and one downloaded photo each.</summary>
        private static void AssertSaved(MainForm form, params string[] titles)
        {
            List<HouseData> saved = HouseDbHelper.GetHouseList(HouseDataType.Rent, string.Empty);
            Assert.Equal(titles.OrderBy(t => t), saved.Select(h => h.Title).OrderBy(t => t));
            foreach (HouseData house in saved)
            {
                Assert.Single(house.AllImagesWithoutDefault);
                Assert.True(File.Exists(house.AllImagesWithoutDefault[0].LocalImage));
            }
            DataGridView grid = (DataGridView)typeof(MainForm).GetField("dataGridRent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(titles.Length, grid.Rows.Count);
        }

        [Fact]
        public void CollectingTabCapturesTwoListingsWithPhotos()
        {
            Func<string, string> pages = path => path.StartsWith("/chuzu/")
                ? string.Format(DetailPage, path.Contains("1001") ? "鹿城 精装两室" : "瓯海 三室 近地铁", path.Substring(7, 4))
                : ListPage;
            using (SiteStandIn site = new SiteStandIn(Site(pages), "rent.0577home.net"))
            {
                WithMainForm("温州", form =>
                {
                    TabControl mainTab = (TabControl)typeof(MainForm).GetField("mainTab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    mainTab.SelectedIndex = 1;
                    // The dialog is modal: a timer picks the site's rent list in it and confirms.
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                    {
                        DateTime end = DateTime.Now.AddSeconds(30);
                        timer.Interval = 50;
                        timer.Tick += delegate
                        {
                            SelectHouseList dialog = Application.OpenForms.OfType<SelectHouseList>().FirstOrDefault(f => f.Visible);
                            if (dialog == null)
                            {
                                return;
                            }
                            ListBox lists = dialog.Controls.OfType<ListBox>().Single();
                            lists.SelectedIndex = lists.FindStringExact("温州房产网");
                            if (lists.SelectedIndex >= 0)
                            {
                                dialog.Controls.OfType<Button>().Single(b => b.Text == "确认").PerformClick();
                            }
                            else if (DateTime.Now > end)
                            {
                                dialog.Close();
                            }
                        };
                        timer.Start();
                        Call(form, "MenuClicked", new HouseMenuItem { Key = "SelectHouseList", Text = "获取列表" });
                    }
                    TabPage tab = mainTab.SelectedTab;
                    HouseListPageForm page = (HouseListPageForm)tab.Tag;
                    Assert.Equal("http://rent.0577home.net/search/from/1.html", page.Browser.Url);
                    ListBox links = ((SplitContainer)page.Browser.Kernel).Panel2.Controls.OfType<ListBox>().Single();

                    // A listing that opens in a new window comes up in the listing window: capture it there.
                    links.SelectedIndex = 0;
                    Call(links, "OnDoubleClick", EventArgs.Empty);
                    using (HouseViewForm view = Application.OpenForms.OfType<HouseViewForm>().Last())
                    {
                        Assert.Equal("http://rent.0577home.net/chuzu/1001.html", view.Browser.Url);
                        Find<Button>(view, "button_Collection").PerformClick();
                    }

                    // A listing opened in the tab itself is captured with the GetCurrentData command
                    // (back on the collecting tab: a capture shows the house list).
                    mainTab.SelectedTab = tab;
                    links.SelectedIndex = 1;
                    Call(links, "OnDoubleClick", EventArgs.Empty);
                    Assert.Equal("http://rent.0577home.net/chuzu/1002.html", page.Browser.Url);
                    Call(form, "MenuClicked", new HouseMenuItem { Key = "GetCurrentData", Text = "获取当前房源" });

                    AssertSaved(form, "鹿城 精装两室", "瓯海 三室 近地铁");
                    Assert.Equal("13812341001", HouseDbHelper.GetHouseList(HouseDataType.Rent, "鹿城")[0].CustomerData.CustomerTel);
                });
            }
        }

        [Fact]
        public void ImportScreenImportsTheAccountsListingsIntoHouseRecords()
        {
            string listPage = "<html><body><table class=\"basetb\"><tr><td>" +
                "<div class=\"divpos\">当前：个人&gt;住宅&gt;租房 <a href=\"http://wz.58.com/zufang/1x.shtml\">鹿城 两室 1</a></div>" +
                "<div class=\"divpos\">当前：个人&gt;住宅&gt;租房 <a href=\"http://wz.58.com/zufang/2x.shtml\">鹿城 两室 2</a></div>" +
                "</td></tr></table></body></html>";
            Func<string, string> pages = path => path.StartsWith("/xinxiguanli/") ? listPage : TC58SiteTests.RentPage.Replace("鹿城 两室一厅", path.Substring(8, 1) == "1" ? "鹿城 两室一厅" : "瓯海 三室一厅");
            int oldCount = UserWebInfoImportConfig.TodayImportCount;
            using (SiteStandIn site = new SiteStandIn(Site(pages), "mypost.58.com", "wz.58.com"))
            {
                WithMainForm("温州", form =>
                {
                    UserWebInfoImportConfig.TodayImportCount = 0;
                    Call(form, "MenuClicked", new HouseMenuItem { Key = "ImportSoufunHouse", Text = "导入网站房源" });
                    using (ImportWebsiteHouseForm screen = Application.OpenForms.OfType<ImportWebsiteHouseForm>().Single())
                    {
                        try
                        {
                            // The user adds an account of one of the city's import sites and reads its listings
                            // (58's sign-in class is not in the program: the importer reads with a fresh session).
                            ComboBox sites = screen.Controls.OfType<ComboBox>().Last();
                            sites.SelectedIndex = sites.FindStringExact("58经纪人");
                            screen.Controls.OfType<TextBox>().First().Text = "agent01";
                            screen.Controls.OfType<Button>().Single(b => b.Text == "添加账号").PerformClick();
                            Assert.Equal("58经纪人 - agent01", screen.Controls.OfType<ComboBox>().First().Text);
                            screen.Controls.OfType<Button>().Single(b => b.Text == "读取房源").PerformClick();
                            ListView list = screen.Controls.OfType<ListView>().Single();
                            Assert.True(PumpUntil(() => list.CheckedItems.Count == 2 && screen.Controls.OfType<Label>().Single().Text.StartsWith("共读取到")));
                            list.Items[0].Checked = false;

                            // The import runs on a thread of its own, as the screen's button starts it, and
                            // saves each listing on this (UI) thread.
                            Thread import = new Thread(screen.ImportSelected);
                            import.IsBackground = true;
                            import.Start();
                            bool over = PumpUntil(() => !import.IsAlive);
                            if (!over)
                            {
                                // Not to call on the screen once the test has closed it.
                                import.Abort();
                            }
                            Assert.True(over);
                            Assert.Equal("导入完成", screen.Controls.OfType<Label>().Single().Text);
                            Assert.Equal(new[] { string.Empty, "导入成功" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                        }
                        finally
                        {
                            UserWebInfoImportConfig.TodayImportCount = oldCount;
                        }
                    }
                    AssertSaved(form, "整租瓯海 三室一厅 拎包入住");
                });
            }
        }

        [Fact]
        public void ListingWindowGivesUpACaptchaPage()
        {
            using (SiteStandIn site = new SiteStandIn(AnjukeSiteTests.AnswerOrCaptcha, "wz.zu.anjuke.com"))
            {
                HousePageFormArgs args = new HousePageFormArgs()
                {
                    WebSiteUrl = HouseViewForm.GetSiteUrl("anjuke", WebSiteType.Rent),
                    Url = "https://wz.zu.anjuke.com/fangyuan/1002",
                    Title = "安居客",
                    SourceType = HousePageFormSourceEnum.Normal
                };
                using (HouseViewForm view = HouseViewForm.Create(args))
                {
                    view.Show();
                    Button capture = Find<Button>(view, "button_Collection");
                    Assert.True(PumpUntil(() => !capture.Enabled));
                    Assert.Equal("加载中.", capture.Text);
                    Assert.Contains("/captcha-verify/", view.Browser.Url);
                }
            }
        }
    }
}
