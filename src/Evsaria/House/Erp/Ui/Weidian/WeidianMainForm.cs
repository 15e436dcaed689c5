using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.ErpControl;

namespace Evsaria.House.Erp.Ui.Weidian
{
    /// <summary>
    /// 微店:进入放到微店的出租、出售房源
    /// </summary>
    public class WeidianMainForm : ErpBaseForm
    {
        public CompanyPageForm Root;
        public Panel MainPanel;

        public WeidianMainForm(CompanyPageForm root)
        {
            this.Root = root;
            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White };
            this.MainPanel.Controls.Add(new Label() { Text = "房源列表中选中房源,用\"批量操作-微店\"放到微店或从微店撤下.", AutoSize = true, Location = new Point(12, 12) });
            ErpButton1 rent = new ErpButton1() { Text = "微店出租房源", AutoSize = true, Location = new Point(12, 40) };
            rent.Click += delegate { Root.MenuClick("Weidian", "button_RentManage_Weidian"); };
            ErpButton1 sell = new ErpButton1() { Text = "微店出售房源", AutoSize = true, Location = new Point(140, 40) };
            sell.Click += delegate { Root.MenuClick("Weidian", "button_SellManage_Weidian"); };
            this.MainPanel.Controls.Add(rent);
            this.MainPanel.Controls.Add(sell);
            this.Controls.Add(this.MainPanel);
        }
    }
}
