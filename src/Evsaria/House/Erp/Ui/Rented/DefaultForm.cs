using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.ErpControl.LeftMenu;
using Evsaria.House.Erp.Rented;

namespace Evsaria.House.Erp.Ui.Rented
{
    /// <summary>
    /// 出租统计:出租房源、已出租的间和收租的数目;点击转到对应的列表
    /// </summary>
    public class DefaultForm : ErpBaseForm
    {
        public CompanyPageForm Root;
        public Panel MainPanel;
        private LinkLabel link_Houses;
        private LinkLabel link_Full;
        private LinkLabel link_Items;
        private LinkLabel link_Expire;
        private LinkLabel link_Charge;
        private LinkLabel link_UnCharge;

        public DefaultForm(CompanyPageForm root)
        {
            this.Root = root;
            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White };
            int y = 12;
            this.link_Houses = Add(ref y, delegate { Go("Rented", "button_Rented_HouseManage", 0, null); });
            this.link_Full = Add(ref y, delegate { Go("Rented", "button_Rented_HouseManage", 1, a => a.Set("IsRentedFull", true)); });
            this.link_Items = Add(ref y, delegate { Go("Rented", "button_Rented_ItemManage", 0, null); });
            this.link_Expire = Add(ref y, delegate
            {
                Go("Rented", "button_Rented_ItemManage", 1, a => { a.Set("EndTime_B", DateTime.Today); a.Set("EndTime_E", DateTime.Today.AddDays(7)); });
            });
            this.link_Charge = Add(ref y, delegate
            {
                Go("Rented", "button_Rented_ItemChargeManage", 1, a => { a.Set("ChargeTime_B", DateTime.Today); a.Set("ChargeTime_E", DateTime.Today.AddDays(7)); });
            });
            this.link_UnCharge = Add(ref y, delegate
            {
                Go("Rented", "button_Rented_ItemChargeManage", 1, a => { a.Set("ChargeTime_B", Partner.Common.ConvertUtils.MinDateTime); a.Set("ChargeTime_E", DateTime.Today); });
            });
            this.Controls.Add(this.MainPanel);
        }

        private LinkLabel Add(ref int y, EventHandler click)
        {
            LinkLabel link = new LinkLabel() { AutoSize = true, Location = new Point(12, y) };
            link.Click += click;
            this.MainPanel.Controls.Add(link);
            y += 28;
            return link;
        }

        private void Go(string g1, string g2, int no, Action<MenuControlEventArgs> set)
        {
            MenuControlEventArgs args = new MenuControlEventArgs();
            args.Set("NO", no);
            if (set != null)
            {
                set(args);
            }
            if (g2 == "button_Rented_HouseManage")
            {
                Root.MenuClick_RentedManage(args);
            }
            else if (g2 == "button_Rented_ItemManage")
            {
                Root.MenuClick_RentedItemManage(args);
            }
            else
            {
                Root.MenuClick_RentedItemChargeManage(args);
            }
        }

        public void LoadData()
        {
            RentedStatistics s = null;
            Root.AsynCall(this.MainPanel, this.MainPanel, () => s = ErpService.Rented_GetStatistics(Root.JoinCompanyInfo), () =>
            {
                this.link_Houses.Text = string.Format("出租房源: {0}套", s.RentedHouse_Count);
                this.link_Full.Text = string.Format("满租: {0}套", s.RentedHouse_FullCount);
                this.link_Items.Text = string.Format("已出租: {0}间 (在租 {1}间)", s.RentedItem_Count, s.RentedItem_RentingCount);
                this.link_Expire.Text = string.Format("今天到期: {0}间, 一周内到期: {1}间", s.RentedItem_ExpireTodayCount, s.RentedItem_ExpireWithInWeekCount);
                this.link_Charge.Text = string.Format("今天收租: {0}笔, 一周内收租: {1}笔", s.Charge_TodayCount, s.Charge_WithInWeekCount);
                this.link_UnCharge.Text = string.Format("未收租金: {0}笔", s.Charge_UnChargeCount);
            });
        }
    }
}
