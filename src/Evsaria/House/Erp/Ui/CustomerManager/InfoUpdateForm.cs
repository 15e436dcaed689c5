using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using HouseClient.WebInfoExtracter;
using Partner.Common;
using PridaRel.Entity.Permission;

namespace Evsaria.House.Erp.Ui.CustomerManager
{
    /// <summary>
    /// 客户详情的"修改信息":客户资料和需求;保存后关闭客户详情
    /// </summary>
    public class InfoUpdateForm : Form
    {
        public CompanyPageForm Root;
        private InfoMainForm _parent;
        public Panel MainPanel;
        private ComboBox cbox_SpiderType;
        private TextBox textBox_Name;
        private TextBox textBox_Tel;
        private ComboBox cbox_Sex;
        private ComboBox cbox_Level;
        private ComboBox cbox_Status;
        private ComboBox cbox_Source;
        private ComboBox cbox_PubPriv;
        private TextBox textBox_AreaName;
        private NumericUpDown num_Price_B;
        private NumericUpDown num_Price_E;
        private NumericUpDown num_Area_B;
        private NumericUpDown num_Area_E;
        private NumericUpDown num_Room_B;
        private NumericUpDown num_Room_E;
        private TextBox textBox_Remark;
        private int _y = 10;

        public InfoUpdateForm(CompanyPageForm root, InfoMainForm parent)
        {
            this.Root = root;
            this._parent = parent;
            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White, AutoScroll = true };
            this.cbox_SpiderType = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbox_SpiderType.Items.AddRange(new object[] { "求租", "求购" });
            Add("类型", this.cbox_SpiderType);
            this.textBox_Name = new TextBox();
            Add("客户姓名", this.textBox_Name);
            this.textBox_Tel = new TextBox();
            Add("电话", this.textBox_Tel);
            this.cbox_Sex = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbox_Sex.Items.AddRange(new object[] { "先生", "女士" });
            Add("称呼", this.cbox_Sex);
            this.cbox_Level = new ComboBox();
            ErpWinControlUtility.BindComboBoxByEnum<CustomerLevelEnum>(this.cbox_Level, false);
            Add("等级", this.cbox_Level);
            this.cbox_Status = new ComboBox();
            ErpWinControlUtility.BindCustomerStatus(this.cbox_Status, false);
            Add("状态", this.cbox_Status);
            this.cbox_Source = new ComboBox();
            ErpWinControlUtility.BindComboBoxByEnum<SourceEnum>(this.cbox_Source, false);
            Add("来源", this.cbox_Source);
            this.cbox_PubPriv = new ComboBox();
            ErpWinControlUtility.BindPubPrivStatus(this.cbox_PubPriv, "客", false);
            Add("公私", this.cbox_PubPriv);
            this.textBox_AreaName = new TextBox();
            Add("意向小区", this.textBox_AreaName);
            this.num_Price_B = Number();
            this.num_Price_E = Number();
            Add("价格", this.num_Price_B, this.num_Price_E);
            this.num_Area_B = Number();
            this.num_Area_E = Number();
            Add("面积", this.num_Area_B, this.num_Area_E);
            this.num_Room_B = Number();
            this.num_Room_E = Number();
            Add("房间数", this.num_Room_B, this.num_Room_E);
            this.textBox_Remark = new TextBox() { Multiline = true, Height = 60 };
            Add("备注", this.textBox_Remark);
            this.Controls.Add(this.MainPanel);
        }

        private static NumericUpDown Number()
        {
            return new NumericUpDown() { Maximum = 100000000, Width = 100 };
        }

        private void Add(string text, Control control, Control second = null)
        {
            this.MainPanel.Controls.Add(new Label() { Text = text, AutoSize = true, Location = new Point(12, _y + 4) });
            control.Location = new Point(100, _y);
            if (second == null && control.Width < 200)
            {
                control.Width = 220;
            }
            this.MainPanel.Controls.Add(control);
            if (second != null)
            {
                second.Location = new Point(control.Right + 10, _y);
                this.MainPanel.Controls.Add(second);
            }
            _y += control.Height + 8;
        }

        public void LoadData()
        {
            CustomerInfo info = this._parent._customerInfo;
            this.cbox_SpiderType.SelectedIndex = info.SpiderType == SpiderType.Rent ? 0 : 1;
            this.textBox_Name.Text = info.CustomerName;
            this.textBox_Tel.Text = info.CustomerTel;
            this.textBox_Tel.Enabled = info.CustomerId == 0 || PermissionCheck.Customer_HasWriteLandlordLimit(info, Root.CurrentCompanyUserInfo, Root.CurrentUserRole);
            this.cbox_Sex.SelectedIndex = info.Sex ? 0 : 1;
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Level, info.Level.ToString());
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Status, info.Status.ToString());
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Source, info.Source.ToString());
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_PubPriv, info.PubPrivStatus.ToString());
            this.textBox_AreaName.Text = info.Require.AreaName;
            this.num_Price_B.Value = info.Require.Price_B;
            this.num_Price_E.Value = info.Require.Price_E;
            this.num_Area_B.Value = info.Require.Aear_B;
            this.num_Area_E.Value = info.Require.Aear_E;
            this.num_Room_B.Value = info.Require.Room_B;
            this.num_Room_E.Value = info.Require.Room_E;
            this.textBox_Remark.Text = info.Remark;
        }

        public void button_Save_Click(object sender, EventArgs e)
        {
            CustomerInfo info = this._parent._customerInfo;
            if (this.textBox_Name.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入: 客户姓名");
                return;
            }
            info.SpiderType = this.cbox_SpiderType.SelectedIndex == 0 ? SpiderType.Rent : SpiderType.Sales;
            info.CustomerName = this.textBox_Name.Text.Trim();
            info.CustomerTel = this.textBox_Tel.Text.Trim();
            info.Sex = this.cbox_Sex.SelectedIndex == 0;
            info.Level = ErpWinControlUtility.GetComboBoxValue<CustomerLevelEnum>(this.cbox_Level);
            info.Status = ErpWinControlUtility.GetCustomerStatus(this.cbox_Status);
            info.Source = ErpWinControlUtility.GetComboBoxValue<SourceEnum>(this.cbox_Source);
            info.PubPrivStatus = ErpWinControlUtility.GetPubPrivStatus(this.cbox_PubPriv);
            info.Require.AreaName = this.textBox_AreaName.Text.Trim();
            info.Require.Price_B = ErpWinControlUtility.GetInt(this.num_Price_B);
            info.Require.Price_E = ErpWinControlUtility.GetInt(this.num_Price_E);
            info.Require.Aear_B = ErpWinControlUtility.GetInt(this.num_Area_B);
            info.Require.Aear_E = ErpWinControlUtility.GetInt(this.num_Area_E);
            info.Require.Room_B = ErpWinControlUtility.GetInt(this.num_Room_B);
            info.Require.Room_E = ErpWinControlUtility.GetInt(this.num_Room_E);
            info.Remark = this.textBox_Remark.Text.Trim();
            ErpRespArgsV3 resp = null;
            Root.AsynCall(sender, this.MainPanel, () => resp = ErpService.Customer_Update(Root.JoinCompanyInfo, info), () =>
            {
                if (resp.GetResultCode() == ErpCodeEnum.OK)
                {
                    this._parent._customerInfo = resp.GetData<CustomerInfo>("Info") ?? info;
                    this._parent.IsUpdate = true;
                    this._parent.Close();
                }
                else
                {
                    MessageBox.Show("操作失败:" + EnumText.Get<ErpCodeEnum>(resp.GetResultCode()));
                }
            });
        }
    }
}
