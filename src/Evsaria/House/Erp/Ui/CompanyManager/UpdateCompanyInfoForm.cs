using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using HouseClient;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.CompanyManager
{
    /// <summary>
    /// 修改公司名称(3-20个字)和城市
    /// </summary>
    public class UpdateCompanyInfoForm : DialogBaseForm
    {
        public CompanyPageForm Root;
        private TextBox textBox_Name;
        private TextBox textBox_City;

        public UpdateCompanyInfoForm(CompanyPageForm root)
        {
            this.Root = root;
            this.label_Title.Text = "修改公司信息";
            this.Size = new Size(420, 180);
            this.StartPosition = FormStartPosition.CenterParent;
            this.textBox_Name = new TextBox() { Text = root.JoinCompanyInfo.CompanyInfo.DisplayName, Location = new Point(100, 12), Width = 260 };
            this.textBox_City = new TextBox() { Text = root.JoinCompanyInfo.CompanyInfo.City, Location = new Point(100, 44), Width = 260 };
            this.panel_body.Controls.Add(new Label() { Text = "公司名称", AutoSize = true, Location = new Point(12, 16) });
            this.panel_body.Controls.Add(new Label() { Text = "城市", AutoSize = true, Location = new Point(12, 48) });
            this.panel_body.Controls.Add(this.textBox_Name);
            this.panel_body.Controls.Add(this.textBox_City);
            this.button_submit.Click += new EventHandler(button_Save_Click);
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            string name = this.textBox_Name.Text.Trim();
            if (name.Length < 3 || name.Length > 20)
            {
                ShowMessageFocus("公司名称:3-20个字", this.textBox_Name);
                return;
            }
            CompanyInfo info = CompanyInfo.Clone(Root.JoinCompanyInfo.CompanyInfo);
            info.DisplayName = name;
            info.City = this.textBox_City.Text.Trim();
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, panel_body, () => code = ErpService.UpdateCompanyInfo(info, HouseGlobal.CurrentUser.UserId), () =>
            {
                if (code == ErpCodeEnum.OK)
                {
                    Root.JoinCompanyInfo.CompanyInfo.DisplayName = info.DisplayName;
                    Root.JoinCompanyInfo.CompanyInfo.City = info.City;
                    this.IsUpdate = true;
                    this.Close();
                }
                else
                {
                    ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
                }
            });
        }
    }
}
