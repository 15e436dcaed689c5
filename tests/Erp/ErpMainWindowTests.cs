using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using HouseClient.Tests.Main;
using HouseClient.WebInfoExtracter;
using Xunit;

namespace HouseClient.Tests.Erp
{
    /// <summary>
    /// The main window's company-edition commands 客源管理 and 门店房源 against the server stand-in.
    /// </summary>
    public class ErpMainWindowTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static TabControl MainTab(MainForm main)
        {
            return (TabControl)typeof(MainForm).GetField("mainTab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        /// <summary>
        /// Creates a store and opens its page in the shown main window, once the page's menu has loaded.
        /// </summary>
        private static CompanyPageForm OpenStorePage(MainForm main)
        {
            JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
            main.Show();
            Call(main, "ShowStorePageForm", join);
            CompanyPageForm page = MainTab(main).SelectedTab.Tag as CompanyPageForm;
            Assert.True(ErpServerFixture.Pump(() => page.PanelMain.Controls.Find("button_SellManage", true).Length > 0));
            return page;
        }

        /// <summary>
        /// Runs a menu command of the main window; the store list (我的门店) it may open is answered
        /// by clicking 进入 on its first store, or closed after 20 s.
        /// </summary>
        private static void Command(MainForm main, string key)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    CompanyListForm list = Application.OpenForms.OfType<CompanyListForm>().FirstOrDefault(f => f.Visible);
                    if (list != null)
                    {
                        timer.Stop();
                        DataGridView dgv = (DataGridView)list.Controls.Find("dgv", true)[0];
                        Call(list, "Dgv_CellClick", dgv, new DataGridViewCellEventArgs(dgv.Columns["Column_Button1"].Index, 0));
                        if (list.Visible)
                        {
                            list.Close();
                        }
                    }
                    else if (DateTime.Now > end)
                    {
                        timer.Stop();
                    }
                };
                timer.Start();
                Call(main, "MenuClicked", new HouseMenuItem { Key = key, Text = key });
            }
        }

        private static TabPage StoreTab(CompanyPageForm page)
        {
            TabControl tabs = (TabControl)page.PanelMain.Controls.Find("mainTab", false)[0];
            return tabs.TabCount == 0 ? null : tabs.SelectedTab;
        }

        [Fact]
        public void CustomerManageEntersTheStoreOnItsRentCustomers()
        {
            using (new ErpServerFixture())
            using (new DbTestUser())
            using (MainForm main = new MainForm(new ClientLoginForm()))
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                CustomerInfo info = new CustomerInfo() { CustomerName = "王先生", CustomerTel = "13600000000", SpiderType = SpiderType.Rent };
                Assert.Equal(ErpCodeEnum.OK, ErpService.Customer_Update(join, info).GetResultCode());
                main.Show();
                Command(main, "CustomerManage");
                CompanyPageForm page = MainTab(main).SelectedTab.Tag as CompanyPageForm;
                Assert.Equal("浦东门店", page.JoinCompanyInfo.CompanyInfo.DisplayName);
                Assert.True(ErpServerFixture.Pump(() => StoreTab(page) != null && StoreTab(page).Name == "button_CustomerManage_ToHire"
                    && ErpJobTests.Grid(StoreTab(page)).Rows.Count == 1));
                Assert.Equal("王先生", ErpJobTests.Grid(StoreTab(page)).Rows[0].Cells["Col_CustomerName"].Value);
                ErpServerFixture.Settle();
                main.Close();
            }
        }

        [Fact]
        public void StoresHouseDataTurnsTheOpenStoreBackToItsSellList()
        {
            using (new ErpServerFixture())
            using (new DbTestUser())
            using (MainForm main = new MainForm(new ClientLoginForm()))
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                ErpJobTests.AddHouse(join, "阳光小区");
                main.Show();
                Call(main, "ShowStorePageForm", join);
                CompanyPageForm page = MainTab(main).SelectedTab.Tag as CompanyPageForm;
                Assert.True(ErpServerFixture.Pump(() => page.PanelMain.Controls.Find("button_SellManage", true).Length > 0));
                page.MenuClick("Business", "button_TaskManage");
                MainTab(main).SelectedIndex = 0;

                Command(main, "StoresHouseData");
                Assert.Same(page, MainTab(main).SelectedTab.Tag);
                Assert.True(ErpServerFixture.Pump(() => StoreTab(page).Name == "button_SellManage"));
                Assert.Equal("阳光小区", ErpJobTests.Grid(StoreTab(page)).Rows[0].Cells["Col_AreaName"].Value);
                ErpServerFixture.Settle();
                main.Close();
            }
        }

        /// <summary>
        /// Entering another store, with pages open in the first, puts its tab in the first one's
        /// place; 系统 › 关闭当前标签 on it then leaves the two list tabs.
        /// </summary>
        [Fact]
        public void EnteringAnotherStoreThenClosingItLeavesTheListTabs()
        {
            using (new ErpServerFixture())
            using (new DbTestUser())
            using (MainForm main = new MainForm(new ClientLoginForm()))
            {
                CompanyPageForm page = OpenStorePage(main);
                page.MenuClick("House", "button_FollowUp");
                page.MenuClick("House", "button_Recycle");
                ErpServerFixture.Settle();
                LoginUser user = HouseGlobal.CurrentUser;
                ErpServerFixture.As(1002);
                JoinCompanyInfo other = ErpServerFixture.CreateStore("徐汇门店");
                Assert.Equal(ErpCodeEnum.OK, ErpService.UserInvite_Join(other, 1, "13800000000"));
                HouseGlobal.CurrentUser = user;
                Assert.Equal(ErpCodeEnum.OK, ErpService.UserInvite_Agree(ErpService.GetJoinCompanyList()[1], 1001));
                Call(main, "ShowStorePageForm", ErpService.GetJoinCompanyList()[1]);
                ErpServerFixture.Settle();
                Assert.Equal(new[] { "出售房源", "出租房源", "门店-徐汇门店" }, MainTab(main).TabPages.Cast<TabPage>().Select(t => t.Text));
                Call(main, "MenuClicked", new HouseMenuItem { Key = "Close", Text = "关闭当前标签" });
                ErpServerFixture.Settle();
                Assert.Equal(2, MainTab(main).TabCount);
                main.Close();
            }
        }

        /// <summary>
        /// A page's message shows on the main window, the page being embedded in it: 系统设置 says
        /// 保存成功.
        /// </summary>
        [Fact]
        public void ASavedSettingIsToldOnTheMainWindow()
        {
            using (new ErpServerFixture())
            using (new DbTestUser())
            using (MainForm main = new MainForm(new ClientLoginForm()))
            {
                CompanyPageForm page = OpenStorePage(main);
                page.MenuClick("System", "button_UpdateCompanyConfig");
                Button save = page._updateCompanyConfigForm.MainPanel.Controls.OfType<Button>().Single();
                Assert.Equal("保存", save.Text);
                save.PerformClick();
                FieldInfo field = typeof(Evsaria.House.Erp.Ui.ErpBaseForm).GetField("_toolTip", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True(ErpServerFixture.Pump(() => field.GetValue(page._updateCompanyConfigForm) != null));
                // Mono's ToolTip keeps the window it shows the text in.
                Control window = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(field.GetValue(page._updateCompanyConfigForm));
                Assert.True(ErpServerFixture.Pump(() => window.Visible));
                Assert.Equal("保存成功", window.Text);
                ErpServerFixture.Settle();
                main.Close();
            }
        }

        /// <summary>
        /// 注销 drops the store list: the next user to sign in sees that user's stores, not the last one's.
        /// </summary>
        [Fact]
        public void AfterSignOutTheStoreListIsTheNextUsers()
        {
            using (new ErpServerFixture())
            using (new DbTestUser())
            using (ClientLoginForm login = new ClientLoginForm())
            using (MainForm main = new MainForm(login))
            {
                ErpServerFixture.CreateStore("浦东门店");
                main.Show();
                Call(main, "MenuClicked", new HouseMenuItem { Key = "UserUnRegister", Text = "注销" });
                ErpServerFixture.As(1002);
                Assert.Empty(CompanyClientGlobal.JoinCompanyList);
            }
        }
    }
}
