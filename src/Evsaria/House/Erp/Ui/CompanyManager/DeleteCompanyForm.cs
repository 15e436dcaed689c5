using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.CompanyManager
{
    /// <summary>
    /// 删除公司:输入创建人的密码确认;付费有效期内的公司不能删除
    /// </summary>
    public class DeleteCompanyForm : DialogBaseForm
    {
        public CompanyPageForm Root;
        private TextBox textBox_Pwd;

        public DeleteCompanyForm(CompanyPageForm root)
        {
            this.Root = root;
            this.label_Title.Text = "删除公司";
            this.Size = new Size(420, 150);
            this.StartPosition = FormStartPosition.CenterParent;
            this.textBox_Pwd = new TextBox() { Location = new Point(100, 12), Width = 260, UseSystemPasswordChar = true };
            this.panel_body.Controls.Add(new Label() { Text = "登录密码", AutoSize = true, Location = new Point(12, 16) });
            this.panel_body.Controls.Add(this.textBox_Pwd);
            this.button_submit.Text = "删除";
            this.button_submit.Click += new EventHandler(button_Delete_Click);
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            string pwd = this.textBox_Pwd.Text;
            if (pwd.Length == 0)
            {
                ShowMessageFocus("请输入: 登录密码", this.textBox_Pwd);
                return;
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, panel_body, () => code = ErpService.UpdateCompanyIsDelete(Root.JoinCompanyInfo.CompanyInfo.CompanyId, pwd), () =>
            {
                if (code == ErpCodeEnum.OK)
                {
                    this.IsUpdate = true;
                    this.Close();
                    Root.ShowIsDelete();
                }
                else
                {
                    ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
                }
            });
        }
    }
}
