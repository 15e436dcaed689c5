using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.ErpControl;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.CompanyManager
{
    /// <summary>
    /// 系统设置:私盘转公盘天数、看客源须跟进、筛选重复、电脑授权、禁止的IP
    /// </summary>
    public class UpdateCompanyConfigForm : ErpBaseForm
    {
        public CompanyPageForm Root;
        public Panel MainPanel;
        private NumericUpDown num_Days;
        private CheckBox check_LookCustomer;
        private CheckBox check_FilteringRepeat;
        private CheckBox check_ComputerAuthorize;
        private CheckBox check_ForbidIP;
        private TextBox textBox_ForbidIP;

        public UpdateCompanyConfigForm(CompanyPageForm root)
        {
            this.Root = root;
            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White };
            CompanyHouseConfig config = root.CompanyHouseConfig;
            int y = 12;
            this.num_Days = new NumericUpDown() { Minimum = 1, Maximum = 99, Value = Math.Max(1, Math.Min(99, config.PrivateToPublicIntervalDays)), Width = 60 };
            Add("私盘转公盘(天)", this.num_Days, ref y);
            this.check_LookCustomer = new CheckBox() { Text = "查看客源须写跟进", Checked = config.LookCustomerMustAddFollow, AutoSize = true };
            Add("", this.check_LookCustomer, ref y);
            this.check_FilteringRepeat = new CheckBox() { Text = "登记房源时筛选重复", Checked = config.FilteringRepeat, AutoSize = true };
            Add("", this.check_FilteringRepeat, ref y);
            this.check_ComputerAuthorize = new CheckBox() { Text = "开启电脑授权(未授权的电脑不能打开门店)", Checked = config.OpenComputerAuthorize, AutoSize = true };
            Add("", this.check_ComputerAuthorize, ref y);
            this.check_ForbidIP = new CheckBox() { Text = "禁止以下IP访问", Checked = config.ForbidIP.Switch, AutoSize = true };
            Add("", this.check_ForbidIP, ref y);
            this.textBox_ForbidIP = new TextBox() { Multiline = true, Width = 260, Height = 80, ScrollBars = ScrollBars.Vertical };
            this.textBox_ForbidIP.Text = string.Join("\r\n", config.ForbidIP.List.ToArray());
            Add("IP(每行一个)", this.textBox_ForbidIP, ref y);
            ErpButton1 save = new ErpButton1() { Text = "保存", AutoSize = true, Location = new Point(130, y) };
            save.Click += new EventHandler(button_Save_Click);
            this.MainPanel.Controls.Add(save);
            this.Controls.Add(this.MainPanel);
        }

        private void Add(string text, Control control, ref int y)
        {
            this.MainPanel.Controls.Add(new Label() { Text = text, AutoSize = true, Location = new Point(12, y + 4) });
            control.Location = new Point(130, y);
            this.MainPanel.Controls.Add(control);
            y += control.Height + 10;
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            CompanyHouseConfig config = new CompanyHouseConfig();
            config.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            config.PrivateToPublicIntervalDays = ErpWinControlUtility.GetInt(this.num_Days);
            config.LookCustomerMustAddFollow = this.check_LookCustomer.Checked;
            config.FilteringRepeat = this.check_FilteringRepeat.Checked;
            config.RemoveRepeat = Root.CompanyHouseConfig.RemoveRepeat;
            config.OpenComputerAuthorize = this.check_ComputerAuthorize.Checked;
            config.ForbidIP.Switch = this.check_ForbidIP.Checked;
            foreach (string ip in this.textBox_ForbidIP.Lines)
            {
                config.ForbidIP.Append(ip);
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.CompConfig_Update(config, Root.JoinCompanyInfo), () =>
            {
                if (code == ErpCodeEnum.OK)
                {
                    Root.CompanyHouseConfig = config;
                    ShowMessage("保存成功", sender);
                }
                else
                {
                    ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
                }
            });
        }
    }
}
