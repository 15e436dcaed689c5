using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Company;
using Evsaria.House.Erp.Common.Entity.Customer;
using Evsaria.House.Erp.Common.Entity.FollowUp;
using Evsaria.House.Erp.Common.Entity.HKey;
using Evsaria.House.Erp.Common.Entity.Remind;
using Evsaria.House.Erp.Common.Entity.Task;
using Evsaria.House.Erp.Common.PBArgs.Customer;
using HouseClient.WebInfoExtracter;
using PridaRel.Entity.Remind;
using Xunit;

namespace HouseClient.Tests.Erp
{
    /// <summary>
    /// The company edition's jobs through ErpService and the store page against the server stand-in.
    /// </summary>
    public class ErpJobTests
    {
        internal static CompanyHouseData AddHouse(JoinCompanyInfo join, string areaName)
        {
            CompanyHouseData data = new CompanyHouseData();
            data.HouseData.DataType = HouseDataType.Sell;
            data.HouseData.AreaName = areaName;
            data.HouseData.Price = 150;
            House_Update_Resp resp = ErpService.House_Update(join, data);
            Assert.Equal(ErpCodeEnum.OK, resp.Result);
            return resp.HouseData;
        }

        private static List<CompanyHouseData> ListHouses(JoinCompanyInfo join)
        {
            House_GetList_Req req = new House_GetList_Req();
            req.HouseDataType = HouseDataType.Sell;
            req.PageSize = 20;
            req.PageIndex = 1;
            return ErpService.House_GetList(join, req).DataList;
        }

        private static JoinCompanyInfo JoinWithAgent(string storeName)
        {
            JoinCompanyInfo boss = ErpServerFixture.CreateStore(storeName);
            Assert.Equal(ErpCodeEnum.OK, ErpService.UserInvite_Join(boss, 1, "13900000000"));
            ErpServerFixture.As(1002);
            JoinCompanyInfo agent = ErpService.GetJoinCompanyList()[0];
            Assert.Equal(CompanyUserStatusEnum.Wait, agent.CompanyUserIndex.UserStatus);
            Assert.Equal(ErpCodeEnum.OK, ErpService.UserInvite_Agree(agent, 1002));
            agent = ErpService.GetJoinCompanyList()[0];
            ErpServerFixture.As(1001);
            return agent;
        }

        /// <summary>
        /// Opens the store page as the main window does (its panel in a window) and waits for it.
        /// </summary>
        private static CompanyPageForm OpenStorePage(Form window, JoinCompanyInfo join, Func<CompanyPageForm, bool> loaded)
        {
            window.Show();
            CompanyPageForm page = new CompanyPageForm(window, join);
            window.Controls.Add(page.PanelMain);
            Assert.True(ErpServerFixture.Pump(() => loaded(page)));
            return page;
        }

        internal static DataGridView Grid(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                DataGridView grid = c as DataGridView ?? Grid(c);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }

        [Fact]
        public void CreatedStoreOpensOnItsSellList()
        {
            using (new ErpServerFixture())
            using (Form window = new Form())
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                AddHouse(join, "阳光小区");
                CompanyPageForm page = OpenStorePage(window, join, p => p.PanelMain.Controls.Find("button_SellManage", true).Length > 0);
                Assert.Equal("浦东门店", page.StoreList[0].StoreName);
                Assert.True(page.CurrentUserRole.IsManager);
                Assert.Equal("张三", page.GetCompanyUserDiaplayName(1001));
                DataGridView grid = Grid(page.PanelMain.Controls.Find("button_SellManage", true)[0]);
                Assert.True(ErpServerFixture.Pump(() => grid.Rows.Count == 1));
                Assert.Equal("阳光小区", grid.Rows[0].Cells["Col_AreaName"].Value);
                ErpServerFixture.Settle();
            }
        }

        [Fact]
        public void InvitedUserAcceptsAndJoinsTheStaff()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo agent = JoinWithAgent("浦东门店");
                Assert.Equal(CompanyUserStatusEnum.Active, agent.CompanyUserIndex.UserStatus);
                CompanyUserInfo user = ErpService.User_GetList(agent, false).Find(u => u.UserInfo.UserId == 1002);
                Assert.Equal("李四", user.UserInfo.DisplayName);
                Assert.Equal(PermissionRole.SystemAgentRoleId, user.UserRelation.RoleId);
            }
        }

        [Fact]
        public void HousesAreListedAndChangedTogether()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                CompanyHouseData first = AddHouse(join, "阳光小区");
                CompanyHouseData second = AddHouse(join, "明月小区");
                List<int> ids = new List<int>() { first.HouseData.DbId, second.HouseData.DbId };
                Assert.Equal(ErpCodeEnum.OK, ErpService.House_UpdateLevel(join, HouseLevelEnum.HighGrade, ids));
                List<CompanyHouseData> list = ListHouses(join);
                Assert.Equal(new string[] { "明月小区", "阳光小区" }, list.ConvertAll(h => h.HouseData.AreaName).ToArray());
                Assert.True(list.TrueForAll(h => h.HouseLevel == HouseLevelEnum.HighGrade && h.StoreId == 1));
            }
        }

        [Fact]
        public void CustomersAndAFollowUpAreListed()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                foreach (string name in new string[] { "王先生", "赵女士" })
                {
                    CustomerInfo info = new CustomerInfo() { CustomerName = name, CustomerTel = "13600000000", SpiderType = SpiderType.Rent };
                    Assert.Equal(ErpCodeEnum.OK, ErpService.Customer_Update(join, info).GetResultCode());
                }
                Customer_GetList_Req req = new Customer_GetList_Req() { SpiderType = SpiderType.Rent, PubPrivStatus = PubPrivStatusEnum.all, PageSize = 20, PageIndex = 1 };
                Assert.Equal(2, ErpService.Customer_GetList(join, req).DataCount);

                CompanyHouseData house = AddHouse(join, "阳光小区");
                ErpReqArgsV3 args = new ErpReqArgsV3();
                args.Set("SourceType", (int)FollowUpSourceTypeEnum.House);
                args.Set("HouseId", house.HouseData.DbId);
                args.Set("FollowUpType", (int)FollowUpTypeEnum.TelTCommunication);
                args.Set("Content", "业主同意降价");
                args.Set("HouseStatus", -1);
                args.Set("CustomerDic", new Dictionary<int, string>());
                Assert.Equal(ErpCodeEnum.OK, ErpService.FollowUp_Add(join, args));
                FollowUp_GetList_Req fReq = new FollowUp_GetList_Req() { SourceType = FollowUpSourceTypeEnum.House, HouseId = house.HouseData.DbId, PageSize = 20, PageIndex = 1 };
                Assert.Equal("业主同意降价", ErpService.FollowUp_GetList(join, fReq).GetFollowList()[0].Content);
                Assert.Equal(1, ErpService.House_Get(join, house.HouseData.DbId).FollowUpCount);
            }
        }

        [Fact]
        public void KeyRemindAndTaskShowInListsAndToDoCounts()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                CompanyHouseData house = AddHouse(join, "阳光小区");
                HKeyInfo key = new HKeyInfo() { HouseId = house.HouseData.DbId, HKeyCount = 2, HKeyCode = "K01", ReceiveStoreId = 1, ReceiveUserId = 1001 };
                Assert.Equal(ErpCodeEnum.OK, ErpService.HKey_Info_Update(join, ref key));
                ErpPageListReq keys = new ErpPageListReq(new ErpReqArgsV3()) { PageSize = 20, PageIndex = 1 };
                Assert.Equal("K01", ErpService.HKey_Info_GetList(join, keys).GetDataList<HKeyInfo>()[0].HKeyCode);

                RemindInfo remind = new RemindInfo() { Content = "带客户看房", BeginTime = DateTime.Now.AddMinutes(-1), EndTime = DateTime.Now.AddHours(1) };
                remind.Target = RemindTargetConvert.ToJson(false, new List<int>(), new List<int>() { 1001 });
                Assert.Equal(ErpCodeEnum.OK, ErpService.Remind_Info_Update(join, ref remind));
                int remindCount;
                Assert.Equal(ErpCodeEnum.OK, ErpService.Remind_GetTodoCount(join, out remindCount));
                Assert.Equal(1, remindCount);

                TaskInfo task = new TaskInfo() { TaskName = "回访业主", ExecutorUserId = 1001, ExecutorStartTime = DateTime.Now, ExecutorEndTime = DateTime.Now.AddDays(1) };
                Assert.Equal(ErpCodeEnum.OK, ErpService.Task_Update(join, TaskStateEnum.Wait, new Dictionary<int, string>(), ref task));
                int todo, end;
                ErpService.Task_GetTodoCount(join, out todo, out end);
                Assert.Equal(1, todo);
                ErpPageListReq tasks = new ErpPageListReq(new ErpReqArgsV3()) { PageSize = 20, PageIndex = 1 };
                Assert.Equal("回访业主", ErpService.Task_GetList(join, tasks).GetDataList<TaskInfo>()[0].TaskName);
            }
        }

        /// <summary>
        /// The store page's pollers bring the to-do counts (and the remind pop-up), and its 业务 menu
        /// lists the key, the remind and the task.
        /// </summary>
        [Fact]
        public void StorePageCountsAndListsItsKeyRemindAndTask()
        {
            using (new ErpServerFixture())
            using (Form window = new Form())
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                CompanyHouseData house = AddHouse(join, "阳光小区");
                HKeyInfo key = new HKeyInfo() { HouseId = house.HouseData.DbId, HKeyCount = 1, HKeyCode = "K01", ReceiveStoreId = 1, ReceiveUserId = 1001 };
                ErpService.HKey_Info_Update(join, ref key);
                RemindInfo remind = new RemindInfo() { Content = "带客户看房", BeginTime = DateTime.Now.AddMinutes(-1), EndTime = DateTime.Now.AddHours(1) };
                remind.Target = RemindTargetConvert.ToJson(false, new List<int>(), new List<int>() { 1001 });
                ErpService.Remind_Info_Update(join, ref remind);
                TaskInfo task = new TaskInfo() { TaskName = "回访业主", BusinessInfo = "", ExecutorUserId = 1001, ExecutorStartTime = DateTime.Now, ExecutorEndTime = DateTime.Now.AddDays(1) };
                ErpService.Task_Update(join, TaskStateEnum.Wait, new Dictionary<int, string>(), ref task);

                CompanyPageForm page = OpenStorePage(window, join, p => p._todoForm.CountCollection.RemindCount == 1 && p._todoForm.CountCollection.Task_TodoCount == 1);
                Control todo = page.PanelMain.Controls.Find("Todo", true)[0];
                Assert.True(ErpServerFixture.Pump(() => todo.Parent.Controls.OfType<PictureBox>().Single().Visible));
                Assert.True(page._forthwithForm.Visible);
                foreach (string[] menu in new string[][] { new[] { "button_TaskManage", "dataGridView" }, new[] { "button_RemindManage", "dgv" }, new[] { "button_HKeyManage", "dgv" } })
                {
                    page.MenuClick("Business", menu[0]);
                    DataGridView grid = (DataGridView)page.PanelMain.Controls.Find(menu[0], true)[0].Controls.Find(menu[1], true)[0];
                    Assert.True(ErpServerFixture.Pump(() => grid.Rows.Count == 1), menu[0]);
                }
                ErpServerFixture.Settle();
                page._forthwithForm.Close();
            }
        }

        /// <summary>
        /// Reloading the store page (as after the creator changes) rebuilds its menu in place of the
        /// old one.
        /// </summary>
        [Fact]
        public void ReloadedStorePageShowsItsMenuOnce()
        {
            using (new ErpServerFixture())
            using (Form window = new Form())
            {
                JoinCompanyInfo join = ErpServerFixture.CreateStore("浦东门店");
                CompanyPageForm page = OpenStorePage(window, join, p => p.PanelMain.Controls.Find("button_SellManage", true).Length > 0);
                Assert.Single(page.PanelMain.Controls.Find("Todo", true));
                page.ReLoad();
                Control menu = page.PanelMain.Controls.Find("panel_Menu", true)[0];
                Assert.False(menu.Visible);
                Assert.True(ErpServerFixture.Pump(() => menu.Visible));
                Assert.Single(page.PanelMain.Controls.Find("Todo", true));
                ErpServerFixture.Settle();
            }
        }

        /// <summary>
        /// A refused list call (here: an invited user who has not yet agreed) gives an empty list.
        /// </summary>
        [Fact]
        public void HouseListOfAStoreNotYetJoinedIsEmpty()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo boss = ErpServerFixture.CreateStore("浦东门店");
                AddHouse(boss, "阳光小区");
                Assert.Equal(ErpCodeEnum.OK, ErpService.UserInvite_Join(boss, 1, "13900000000"));
                ErpServerFixture.As(1002);
                JoinCompanyInfo invited = ErpService.GetJoinCompanyList()[0];
                Assert.Equal(CompanyUserStatusEnum.Wait, invited.CompanyUserIndex.UserStatus);
                Assert.Empty(ListHouses(invited));
                ErpServerFixture.As(1001);
            }
        }

        [Fact]
        public void UnapprovedComputerGetsTheAuthorisationPageUntilApproved()
        {
            using (new ErpServerFixture())
            using (Form window = new Form())
            {
                JoinCompanyInfo agent = JoinWithAgent("浦东门店");
                JoinCompanyInfo boss = CompanyClientGlobal.JoinCompanyList[0];
                CompanyHouseConfig config = ErpService.CompConfig_Get(boss);
                config.OpenComputerAuthorize = true;
                Assert.Equal(ErpCodeEnum.OK, ErpService.CompConfig_Update(config, boss));

                ErpServerFixture.As(1002);
                CompanyPageForm page = OpenStorePage(window, agent, p => p.PanelMain.Controls.Find("mainPanel", false).Length == 1);
                Assert.Null(page.StoreList);
                Assert.Equal(ComputerAuthorizeStatusEnum.WaitReview, ErpService.CompAuth_Apply(agent).Status);

                ErpServerFixture.As(1001);
                ComputerAuthorize computer = ErpService.CompAuth_Getlist(boss)[0];
                computer.Status = ComputerAuthorizeStatusEnum.Pass;
                Assert.True(ErpService.Compauth_UpdateStatus(boss, computer));
                ErpServerFixture.As(1002);
                Assert.Equal("浦东门店", ErpService.Store_GetList(agent, false)[0].StoreName);
                ErpServerFixture.Settle();
            }
        }

        /// <summary>
        /// A store (company 1 of user 1001) already holding the given number of houses, unpaid or paid
        /// until next year.
        /// </summary>
        public static string Seed(int houses, bool paid)
        {
            StringBuilder rows = new StringBuilder();
            for (int i = 1; i <= houses; i++)
            {
                rows.Append(i > 1 ? "," : "").Append("{\"StoreId\":1,\"HouseData\":{\"DbId\":" + i + ",\"DataType\":0,\"UserId\":1001}}");
            }
            return "{\"Seq\":{\"Company\":1},\"Companies\":[{\"Info\":{\"CompanyId\":1,\"CreateUserId\":1001,\"DisplayName\":\"浦东门店\",\"MaxUserCount\":100,"
                + "\"MaxHouseCount\":5000,\"ServiceEndTime\":\"" + (paid ? DateTime.Now.AddYears(1) : new DateTime(2000, 1, 1)).ToString("s") + "\"},"
                + "\"Members\":[{\"UserId\":1001,\"Status\":0,\"StoreId\":1,\"RoleId\":0}],\"Stores\":[{\"CompanyId\":1,\"StoreId\":1,\"StoreName\":\"浦东门店\"}],"
                + "\"Roles\":[{\"RoleId\":0,\"CompanyId\":1,\"RoleName\":\"管理员\",\"Permissions\":\"\"}],"
                + "\"Config\":{\"CompanyId\":1,\"OpenComputerAuthorize\":false,\"ForbidIP\":{\"Switch\":false,\"List\":[]}},"
                + "\"Houses\":[" + rows + "],\"Seq\":{\"House\":" + houses + ",\"Store\":1}}]}";
        }

        [Theory]
        [InlineData(false, ErpCodeEnum.ReachLimit)]
        [InlineData(true, ErpCodeEnum.OK)]
        public void AThousandHousesFillAnUnpaidStore(bool paid, ErpCodeEnum expected)
        {
            using (new ErpServerFixture(Seed(CompanyDefaultValue.FreeHouseCount, paid)))
            {
                CompanyClientGlobal.InitJoinCompanyList();
                JoinCompanyInfo join = CompanyClientGlobal.JoinCompanyList[0];
                Assert.Equal(paid, join.CompanyInfo.IsVipCheckByClient);
                CompanyHouseData data = new CompanyHouseData();
                data.HouseData.AreaName = "阳光小区";
                Assert.Equal(expected, ErpService.House_Update(join, data).Result);
            }
        }
    }
}
