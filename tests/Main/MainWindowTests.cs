using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The main window as sign-in opens it: menus and tool bar from Menu.xml/Toolbar.xml, and its
    /// commands on the signed-in user's houses, with the dialogs they open answered as a user would.
    /// </summary>
    public class MainWindowTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Get<T>(object target, string field)
        {
            Type type = target.GetType();
            while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Opens the main window for a new unpaid local-storage user in 上海 and closes it afterwards.
        /// </summary>
        private static void WithMainForm(Action<MainForm, DbTestUser> test)
        {
            using (DbTestUser user = new DbTestUser())
            using (MainForm form = new MainForm(new ClientLoginForm()))
            {
                form.Show();
                test(form, user);
                form.Close();
            }
        }

        /// <summary>
        /// Runs a command of the main window; each modal window it opens is given, in the order they
        /// open, to the next step (run from the window's own message loop once the window has been up
        /// for 0.3 s). A step that throws, a window no step was left for, or a window still open
        /// after 30 s is closed and the command's run fails. Mono's file dialog's own notice that its
        /// last folder is gone is just closed.
        /// </summary>
        private static void Command(Action command, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Dictionary<Form, DateTime> opened = new Dictionary<Form, DateTime>();
            List<Form> seen = new List<Form>();
            DateTime deadline = DateTime.Now.AddSeconds(30);
            string error = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        if (!opened.ContainsKey(form))
                        {
                            opened[form] = DateTime.Now;
                        }
                        if (DateTime.Now > deadline)
                        {
                            error = error ?? "still open after 30 s: " + Describe(form);
                            form.DialogResult = DialogResult.Cancel;
                        }
                        else if (Describe(form).EndsWith("Please verify that you have entered the correct directory name."))
                        {
                            form.DialogResult = DialogResult.OK;
                        }
                        else if (!seen.Contains(form) && DateTime.Now > opened[form].AddMilliseconds(300))
                        {
                            seen.Add(form);
                            if (queue.Count == 0)
                            {
                                error = error ?? "unexpected window: " + Describe(form);
                                form.DialogResult = DialogResult.Cancel;
                                continue;
                            }
                            Action<Form> step = queue.Dequeue();
                            form.BeginInvoke(new MethodInvoker(delegate
                            {
                                try
                                {
                                    step(form);
                                }
                                catch (Exception ex)
                                {
                                    error = error ?? Describe(form) + ": " + ex;
                                    form.DialogResult = DialogResult.Cancel;
                                }
                            }));
                        }
                    }
                };
                timer.Start();
                command();
            }
            Assert.True(error == null, error);
            Assert.Empty(queue);
        }

        private static string Describe(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return form.GetType().Name + " " + form.Text + (text == null ? string.Empty : " " + text.GetValue(form));
        }

        private static void Menu(MainForm form, string key)
        {
            Call(form, "MenuClicked", new HouseMenuItem { Key = key, Text = key });
        }

        /// <summary>
        /// Answers a message box (确认 or 提示) with the given button.
        /// </summary>
        private static Action<Form> Answer(DialogResult result)
        {
            return box =>
            {
                Assert.NotNull(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance));
                box.DialogResult = result;
            };
        }

        /// <summary>
        /// In an open or save file dialog (Mono's): shows the list without thumbnails, goes to the
        /// files' folder, types their names and presses its open/save button.
        /// </summary>
        private static Action<Form> ChooseFiles(params string[] files)
        {
            return dialog =>
            {
                FileDialog owner = Get<FileDialog>(dialog, "owner");
                ListView view = Get<ListView>(owner, "mwfFileView");
                view.View = View.List;
                view.GetType().GetMethod("ChangeDirectory", new Type[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(files[0]) });
                string[] names = files.Select(Path.GetFileName).ToArray();
                Get<ComboBox>(owner, "fileNameComboBox").Text = names.Length == 1 ? names[0] : "\"" + string.Join("\" \"", names) + "\"";
                Get<Button>(owner, "openSaveButton").PerformClick();
            };
        }

        /// <summary>
        /// JPEG photos for the editor's file dialog, in a folder of their own and named without an
        /// image extension: Mono's file dialog makes thumbnails of the images it lists on a thread
        /// that may call the dialog after it has closed, which ends the process.
        /// </summary>
        private static string[] Photos(DbTestUser user, params Color[] colors)
        {
            string folder = Directory.CreateDirectory(Path.Combine(CityManager.UserPath, "photos")).FullName;
            return colors.Select(color =>
            {
                string file = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".photo");
                File.Move(user.Photo(color), file);
                return file;
            }).ToArray();
        }

        private static void Type(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>
        /// Brings the tab pages that hold the button to the front, then clicks it.
        /// </summary>
        private static void Click(Form form, string name)
        {
            Button button = (Button)form.Controls.Find(name, true)[0];
            for (Control c = button; c.Parent != null; c = c.Parent)
            {
                TabPage page = c as TabPage;
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }
            button.PerformClick();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Fills the house editor as a user does a new house: the district from its list, the rest
        /// typed or chosen, the photos added through its file dialog (the next step) and titled, then OK.
        /// </summary>
        private static Action<Form> NewHouse(string title, string price, string photoButton = null)
        {
            return edit =>
            {
                foreach (string name in new string[] { "txtWymc", "cbofitmentType", "cbBuildType", "cboPrivilege" })
                {
                    ((ComboBox)edit.Controls.Find(name, true)[0]).SelectedIndex = 0;
                }
                Type(edit, "txtCommonName", "张江");
                Type(edit, "txtcommName", "阳光花园");
                Type(edit, "txtprice", price);
                Type(edit, "txtHouseAge", "2008");
                Type(edit, "txtbuildArea", "89");
                Type(edit, "txtroomNum", "2");
                Type(edit, "txthallNum", "1");
                Type(edit, "txttoiletNum", "1");
                Type(edit, "txtProFloor", "3");
                Type(edit, "txtFloorNum", "6");
                Type(edit, "txtProName", title);
                Control[] html = edit.Controls.Find("htmlEditor1", true);
                (html.Length > 0 ? html[0] : edit.Controls.Find("textEditor", true)[0]).Text = title + "，采光好，近地铁，业主诚心，看房方便，欢迎来电。";
                Click(edit, "btnHousePhoto");
                if (photoButton != null)
                {
                    Click(edit, photoButton);
                }
                foreach (ImageControl photo in All(edit).OfType<ImageControl>())
                {
                    photo.Text = "客厅";
                }
                Click(edit, "btnOK");
                if (edit.Visible)
                {
                    // 出售房源未填户室号时先提醒一次，再按确定保存
                    Click(edit, "btnOK");
                }
            };
        }

        [Fact]
        public void SignedInWindowHasTheMenusAndToolBarOfItsXmlFiles()
        {
            WithMainForm((form, user) =>
            {
                MenuStrip menu = Get<MenuStrip>(form, "msMain");
                Assert.Equal(6, menu.Items.Count);
                Assert.Equal("帮助(&A)", menu.Items[5].Text);
                ToolStrip toolStrip = Get<ToolStrip>(form, "toolStrip");
                Assert.Equal("新增房源", toolStrip.Items[0].Text);
                Assert.Equal("申请成为上海代理", toolStrip.Items[toolStrip.Items.Count - 1].Text);
            });
        }

        [Theory]
        [InlineData("HouseRentist", "mainRentPage")]
        [InlineData("HouseSellList", "mainSellPage")]
        public void ListCommandsSelectTheirTab(string key, string page)
        {
            WithMainForm((form, user) =>
            {
                Get<TabControl>(form, "mainTab").SelectedIndex = key == "HouseRentist" ? 0 : 1;
                Menu(form, key);
                Assert.Equal(page, Get<TabControl>(form, "mainTab").SelectedTab.Name);
            });
        }

        [Fact]
        public void AddedSaleAndRentHousesAreSavedWithTheirPhotos()
        {
            WithMainForm((form, user) =>
            {
                string[] photos = Photos(user, Color.Red, Color.Green);
                Command(() => Menu(form, "HouseEdit"), NewHouse("阳光花园精装两房南北通透", "350"), ChooseFiles(photos));
                Menu(form, "HouseRentist");
                Command(() => Menu(form, "HouseEdit"), NewHouse("阳光花园整租两房拎包入住", "4500"), ChooseFiles(photos[0]));

                HouseData sale = HouseDbHelper.GetHouseList(HouseDataType.Sell, null).Single();
                Assert.Equal("浦东", sale.Wymc);
                Assert.Equal(350f, sale.Price);
                Assert.Equal(2, sale.Images.Count);
                Assert.All(sale.Images, img => Assert.StartsWith(Path.Combine(DBKey.Default.ImagePath, sale.DbId.ToString()), img.LocalImage));
                Assert.True(((Bitmap)ImageDeal.GetImageFromFile(sale.Images[1].LocalImage)).GetPixel(250, 200).G > 100);
                HouseData rent = HouseDbHelper.GetHouseList(HouseDataType.Rent, null).Single();
                Assert.Equal(4500f, rent.Price);
                Assert.True(File.Exists(rent.Images.Single().LocalImage));
                Assert.Equal(rent.DbId, ((HouseData)Get<DevDataGridView>(form, "dataGridRent").Rows[0].Tag).DbId);
            });
        }

        [Fact]
        public void TheSetWaterButtonMarksThePhotoThatIsSaved()
        {
            WithMainForm((form, user) =>
            {
                File.WriteAllText(HouseClientHelper.WaterSetting.Instance.WaterPath, "<water><item type=\"text\" text=\"[电话]\" color=\"FFFFFF\" fontsize=\"14\" left=\"10\" top=\"268\" /></water>");
                HouseClientHelper.WaterSetting.Instance.Reload();
                Command(() => Menu(form, "HouseEdit"), NewHouse("阳光花园精装两房南北通透", "350", "btnSetWater"), ChooseFiles(Photos(user, Color.Blue)));
                Bitmap saved = (Bitmap)ImageDeal.GetImageFromFile(HouseDbHelper.GetHouseList(HouseDataType.Sell, null).Single().Images[0].LocalImage);
                int white = 0;
                for (int x = 0; x < saved.Width; x++)
                {
                    for (int y = saved.Height / 2; y < saved.Height; y++)
                    {
                        Color c = saved.GetPixel(x, y);
                        white += c.R > 180 && c.G > 180 ? 1 : 0;
                    }
                }
                Assert.True(white > 100, white + " white pixels");
            });
        }

        [Fact]
        public void TheFeeSummaryTakesTheLandCessRateAndDropsBusinessTaxForASmallerArea()
        {
            WithMainForm((form, user) =>
            {
                string fees = null;
                Command(() => Menu(form, "HouseEdit"), edit =>
                {
                    Call(edit, "llFeeCount_LinkClicked", null, null);
                    Type(edit, "txtbuildArea", "150");
                    Type(edit, "txtbuildArea", "80");
                    Type(edit, "txtprice", "300");
                    ((ComboBox)edit.Controls.Find("cbIsPrivate", true)[0]).SelectedIndex = 1;
                    Type(edit, "txtLandCess", "2");
                    fees = edit.Controls.Find("txtFeeInfo", true)[0].Text;
                    Click(edit, "btnCancel");
                });
                Assert.Contains("土地出让金：6万元", fees);
                Assert.DoesNotContain("营业税", fees);
            });
        }

        [Fact]
        public void AnEditedHouseKeepsItsPhotosAndTakesTheNewPrice()
        {
            WithMainForm((form, user) =>
            {
                HouseData house = user.House(HouseDataType.Sell, "阳光花园精装两房南北通透", user.Photo(Color.Red));
                house.Content = "阳光花园精装两房，南北通透，采光好，近地铁，业主诚心出售，看房方便。";
                house.HouseAge = 2008;
                house.FitmentType = "精装修";
                house.BuildType = "多层";
                house.Privilege = "商品房";
                int id = HouseDbHelper.SaveHouseData(house);
                Call(form, "btnSearch_Click", null, EventArgs.Empty);
                Get<DevDataGridView>(form, "dataGrid").Rows[0].Selected = true;
                Command(() => Call(form, "cmGridEdit_Click", null, EventArgs.Empty), edit =>
                {
                    Type(edit, "txtprice", "380");
                    Click(edit, "btnOK");
                    if (edit.Visible)
                    {
                        Click(edit, "btnOK");
                    }
                });
                HouseData back = HouseDbHelper.GetHouseData(id);
                Assert.Equal(380f, back.Price);
                Assert.True(File.Exists(back.Images.Single().LocalImage));
                Assert.Equal(380f, ((HouseData)Get<DevDataGridView>(form, "dataGrid").Rows[0].Tag).Price);
            });
        }

        [Fact]
        public void SearchListsTheSavedHousesThatMatchTheKeyword()
        {
            WithMainForm((form, user) =>
            {
                HouseDbHelper.SaveHouseData(new HouseData { Title = "浦东花园两房", DataType = HouseDataType.Sell });
                HouseDbHelper.SaveHouseData(new HouseData { Title = "徐汇公寓出租", DataType = HouseDataType.Rent });
                HouseDbHelper.SaveHouseData(new HouseData { Title = "浦东新村出租", DataType = HouseDataType.Rent });
                Get<TextBox>(form, "txtKeyword").Text = "浦东";
                Call(form, "btnSearch_Click", null, EventArgs.Empty);
                DataGridView sell = Get<DevDataGridView>(form, "dataGrid");
                DataGridView rent = Get<DevDataGridView>(form, "dataGridRent");
                Assert.Equal(1, sell.Rows.Count);
                Assert.Equal("浦东花园两房", ((HouseData)sell.Rows[0].Tag).Title);
                Assert.Equal(1, rent.Rows.Count);
                Assert.Equal("浦东新村出租", ((HouseData)rent.Rows[0].Tag).Title);
            });
        }

        [Fact]
        public void ADeletedHouseIsRestoredFromTheRecycleBin()
        {
            WithMainForm((form, user) =>
            {
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园精装两房", user.Photo(Color.Red)));
                Call(form, "btnSearch_Click", null, EventArgs.Empty);
                DevDataGridView grid = Get<DevDataGridView>(form, "dataGrid");
                grid.Rows[0].Selected = true;
                Command(() => Call(form, "cmGridDelete_Click", null, EventArgs.Empty), Answer(DialogResult.Yes));
                Assert.Equal(0, grid.Rows.Count);
                Command(() => Menu(form, "DeleteListHouse"), bin =>
                {
                    ((ListView)bin.Controls.Find("lvHouse", true)[0]).Items[0].Checked = true;
                    Click(bin, "btnRestore");
                    bin.Close();
                });
                Assert.Equal("阳光花园精装两房", ((HouseData)grid.Rows[0].Tag).Title);
                Assert.True(File.Exists(((HouseData)grid.Rows[0].Tag).Images[0].LocalImage));
            });
        }

        [Fact]
        public void BackedUpHousesAreImportedAgainAsNewHousesWithPhotos()
        {
            WithMainForm((form, user) =>
            {
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园精装两房", user.Photo(Color.Red), user.Photo(Color.Green)));
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Rent, "阳光花园整租两房", user.Photo(Color.Blue)));
                string file = Path.Combine(CityManager.UserPath, "backup.hbk");
                Command(() => Menu(form, "BackupAllHouse"), ChooseFiles(file), Answer(DialogResult.OK));
                Command(() => Menu(form, "ImportHouse"), ChooseFiles(file), Answer(DialogResult.OK));
                DevDataGridView grid = Get<DevDataGridView>(form, "dataGrid");
                Assert.Equal(2, grid.Rows.Count);
                HouseData copy = (HouseData)grid.Rows[0].Tag;
                Assert.Equal("阳光花园精装两房", copy.Title);
                Assert.NotEqual(copy.DbId, ((HouseData)grid.Rows[1].Tag).DbId);
                Assert.StartsWith(Path.Combine(DBKey.Default.ImagePath, copy.DbId.ToString()), copy.Images[1].LocalImage);
                Assert.True(File.Exists(copy.Images[1].LocalImage));
                Assert.Equal(2, Get<DevDataGridView>(form, "dataGridRent").Rows.Count);
            });
        }

        [Fact]
        public void AFileThatIsNotABackupIsRefusedWithItsMessage()
        {
            WithMainForm((form, user) =>
            {
                string file = Path.Combine(CityManager.UserPath, "notes.hbk");
                File.WriteAllText(file, "not a backup");
                Command(() => Menu(form, "ImportHouse"), ChooseFiles(file), box =>
                {
                    Assert.EndsWith("不是房源备份文件", Describe(box));
                    box.DialogResult = DialogResult.OK;
                });
                Assert.Equal(0, Get<DevDataGridView>(form, "dataGrid").Rows.Count);
            });
        }

        [Theory]
        [InlineData("user/UpdatePwd.aspx", true)]
        [InlineData("http://www.anjuke.com/calculator/loan", false)]
        public void WebPagesWithoutHostAreOnTheServer(string url, bool onServer)
        {
            Assert.Equal(onServer ? StringResource.ServerHost + url : url, MainForm.GetWebSiteUrl(url));
        }

        [Fact]
        public void ACollectedPhotoIsCroppedByTheSitesOffsetWhenCaptureIsOn()
        {
            WithMainForm((form, user) =>
            {
                bool capture = PostEnableSiteManage.Instance.IsCaptureImage;
                bool clearWater = PostEnableSiteManage.Instance.IsAutoClearWater;
                string path = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N") + ".jpg");
                try
                {
                    PostEnableSiteManage.Instance.IsCaptureImage = true;
                    PostEnableSiteManage.Instance.IsAutoClearWater = false;
                    // A wide 58 photo: the site's offset trims 150 pixels off its width.
                    HouseData data = new HouseClient.Collect.Website.TC58SpiderForBrowser();
                    Dictionary<HouseImage, Image> images = new Dictionary<HouseImage, Image>();
                    images[new HouseImage { LocalImage = path }] = new Bitmap(400, 200);
                    Get<Dictionary<HouseData, Dictionary<HouseImage, Image>>>(form, "_tempHouseImgs")[data] = images;
                    Call(form, "ClearHouseImage", data, "58agent");
                    using (Image saved = Image.FromFile(path))
                    {
                        Assert.Equal(new Size(250, 200), saved.Size);
                    }
                }
                finally
                {
                    PostEnableSiteManage.Instance.IsCaptureImage = capture;
                    PostEnableSiteManage.Instance.IsAutoClearWater = clearWater;
                    File.Delete(path);
                }
            });
        }
    }
}
