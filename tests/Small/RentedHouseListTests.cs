using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HouseClient.HouseManage.HasRentedHouse;
using HouseClient.HouseManage.HasRentedHouse.UI;
using HouseClient.HouseManage.Rented;
using HouseClient.Tests.Main;
using Xunit;

namespace HouseClient.Tests.Small
{
    public class RentedHouseListTests
    {
        internal static void Rented(string guid, HouseData house, int maturityDays)
        {
            RentedHouseInfo info = new RentedHouseInfo();
            info.RentedGuid = guid;
            info.HouseId = HouseDbHelper.SaveHouseData(house);
            info.RentTime = DateTime.Today.AddMonths(-6);
            info.MaturityTime = DateTime.Today.AddDays(maturityDays + 1).AddSeconds(-1);
            info.PayCycleOfMonth = 3;
            DataAccess.UpdateRentHouseInfo(info);
        }

        /// <summary>
        /// The list window's rows as "maturity day|title|message".
        /// </summary>
        private static List<string> Rows(HasRentedHouseListForm form)
        {
            return MessageBoxCatcher.Field<DevDataGridView>(form, "dgv").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells["dgv_MaturityTime"].Value, r.Cells["dgv_Title"].Value, Convert.ToString(r.Cells["dgv_Msg"].Value).Trim())).ToList();
        }

        private static string Day(int days)
        {
            return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
        }

        [Fact]
        public void TheListShowsDueMessagesSortsByMaturitySearchesAndDeletesTheExpired()
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseData sunny = user.House(HouseDataType.Rent, "阳光小区两室");
                HouseData garden = user.House(HouseDataType.Rent, "花园一室");
                HouseData river = user.House(HouseDataType.Rent, "江景三室");
                Rented("a", sunny, 30);
                Rented("b", garden, 3);
                Rented("c", garden, -2);
                Rented("d", river, 0);

                using (HasRentedHouseListForm form = new HasRentedHouseListForm())
                {
                    MessageBoxCatcher.Call(form, "button_Orderby_MaturityTime_Click", null, EventArgs.Empty);
                    MessageBoxCatcher.Call(form, "button_Orderby_MaturityTime_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { Day(-2) + "|花园一室|已到期", Day(0) + "|江景三室|今天到期", Day(3) + "|花园一室|距到期还有3天", Day(30) + "|阳光小区两室|" }, Rows(form));

                    MessageBoxCatcher.Field<TextBox>(form, "tb_Key").Text = "花园";
                    Assert.Equal(new[] { Day(-2) + "|花园一室|已到期", Day(3) + "|花园一室|距到期还有3天" }, Rows(form));

                    MessageBoxCatcher.Field<TextBox>(form, "tb_Key").Text = string.Empty;
                    Assert.Contains("删除已过期", MessageBoxCatcher.Run(() => MessageBoxCatcher.Call(form, "but_DeleteOld_Click", null, EventArgs.Empty)));
                    Assert.Equal(new[] { Day(0), Day(3), Day(30) }, Rows(form).Select(r => r.Split('|')[0]));
                }
            }
        }
    }
}
