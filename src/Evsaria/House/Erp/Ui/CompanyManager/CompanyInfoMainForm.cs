using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.ErpControl;
using HouseClient;

namespace Evsaria.House.Erp.Ui.CompanyManager
{
    /// <summary>
    /// 公司管理:公司信息、有效期和存储上限;修改信息、转让创建人、续费、删除公司
    /// </summary>
    public class CompanyInfoMainForm : ErpBaseForm
    {
        public CompanyPageForm Root;
        private Label label_Info;

        public CompanyInfoMainForm(CompanyPageForm root)
        {
            this.Root = root;
            FlowLayoutPanel bar = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            AddButton(bar, "修改公司信息", delegate
            {
                using (UpdateCompanyInfoForm form = new UpdateCompanyInfoForm(Root))
                {
                    form.ShowDialog();
                }
                BindInfo();
            });
            AddButton(bar, "转让创建人", delegate
            {
                using (ChangeCreateUserForm form = new ChangeCreateUserForm(Root))
                {
                    form.ShowDialog();
                }
            });
            AddButton(bar, "续费", delegate { HouseGlobal.OpenUrl(PayAlertForm.GetPayUrl(Root.JoinCompanyInfo.CompanyInfo.CompanyId)); });
            AddButton(bar, "删除公司", delegate
            {
                using (DeleteCompanyForm form = new DeleteCompanyForm(Root))
                {
                    form.ShowDialog();
                }
            });
            this.label_Info = new Label() { Dock = DockStyle.Fill, Padding = new Padding(12), BackColor = Color.White };
            this.Controls.Add(this.label_Info);
            this.Controls.Add(bar);
            this.Dock = DockStyle.Fill;
            BindInfo();
        }

        private static void AddButton(FlowLayoutPanel bar, string text, EventHandler click)
        {
            ErpButton1 button = new ErpButton1() { Text = text, AutoSize = true, Height = 24 };
            button.Click += click;
            bar.Controls.Add(button);
        }

        private void BindInfo()
        {
            CompanyInfo info = Root.JoinCompanyInfo.CompanyInfo;
            this.label_Info.Text = string.Format("公司名称: {0}\r\n公司编号: {1}\r\n创建人: {2}\r\n城市: {3}\r\n创建时间: {4:yyyy.MM.dd}\r\n员工: {5}/{6}\r\n房源上限: {7}\r\n服务到期: {8}",
                info.DisplayName, info.CompanyId, Root.FormatAgentDisplayName(info.CreateUserId), info.City, info.CreateTime,
                info.UserCount, info.MaxUserCount, info.CurrMaxHouseCount, info.IsVipCheckByClient ? info.ServiceEndTime.ToString("yyyy.MM.dd") : "未付费");
        }
    }
}
