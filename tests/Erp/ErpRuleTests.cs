using System.Collections.Generic;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using PridaRel.Entity.Permission;
using Xunit;

namespace HouseClient.Tests.Erp
{
    /// <summary>
    /// Rules the company server keeps and the client follows: role permissions, forbidden IPs,
    /// one store per user.
    /// </summary>
    public class ErpRuleTests
    {
        [Fact]
        public void AnAgentChangesHouseLevelsOnlyOnceHisRoleMayDoSo()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo boss = ErpServerFixture.CreateStore("浦东门店");
                Assert.Equal(ErpCodeEnum.OK, ErpService.UserInvite_Join(boss, 1, "13900000000"));
                ErpServerFixture.As(1002);
                JoinCompanyInfo agent = ErpService.GetJoinCompanyList()[0];
                ErpService.UserInvite_Agree(agent, 1002);
                CompanyHouseData data = new CompanyHouseData();
                data.HouseData.AreaName = "阳光小区";
                List<int> ids = new List<int>() { ErpService.House_Update(agent, data).HouseData.HouseData.DbId };
                Assert.Equal(ErpCodeEnum.Forbidden, ErpService.House_UpdateLevel(agent, HouseLevelEnum.HighGrade, ids));

                ErpServerFixture.As(1001);
                List<PermissionRole> roles = ErpService.Permission_Get(boss);
                PermissionRole agentRole = roles.Find(r => r.RoleId == PermissionRole.SystemAgentRoleId);
                Assert.False(agentRole.ContainsPermissions(SystemPermissionEnum.房源等级设置));
                agentRole.Permissions += "," + SystemPermission.GetSystemPermission(SystemPermissionEnum.房源等级设置).SytemPermissionCode;
                Assert.Equal(ErpCodeEnum.OK, ErpService.Permission_UpdateRole(boss, roles));

                ErpServerFixture.As(1002);
                Assert.True(ErpService.Permission_Get(agent).Find(r => r.RoleId == PermissionRole.SystemAgentRoleId).ContainsPermissions(SystemPermissionEnum.房源等级设置));
                Assert.Equal(ErpCodeEnum.OK, ErpService.House_UpdateLevel(agent, HouseLevelEnum.HighGrade, ids));
            }
        }

        [Fact]
        public void AForbiddenIpIsTurnedAway()
        {
            using (new ErpServerFixture())
            {
                JoinCompanyInfo boss = ErpServerFixture.CreateStore("浦东门店");
                CompanyHouseConfig config = ErpService.CompConfig_Get(boss);
                config.ForbidIP.Switch = true;
                config.ForbidIP.Append(" 127.0.0.1 ");
                Assert.Equal(ErpCodeEnum.OK, ErpService.CompConfig_Update(config, boss));
                Assert.Equal(ErpCodeEnum.ForbidIP, ErpService.PostPool(boss, "store_getlist", new ErpReqArgsV3()).GetResultCode());
            }
        }

        [Fact]
        public void AUserCreatesOneStoreOnly()
        {
            using (new ErpServerFixture())
            {
                ErpServerFixture.CreateStore("浦东门店");
                Assert.Equal(ErpCodeEnum.ReachLimit, ErpService.CreateCompany("静安门店"));
                Assert.Equal(ErpCodeEnum.BadRequest, ErpService.CreateCompany("店"));
            }
        }
    }
}
